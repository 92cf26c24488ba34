using System.Collections.Generic;

namespace FirstOutlookAddIn.Pelmelin.Enity
{
    /// <summary>
    /// 登录返回对象
    /// </summary>
    public class calendarslist
    {

        /// <summary>
        /// 登录状态
        /// </summary>
        public string status { get; set; }
        /// <summary>
        /// 内容
        /// json组装
        /// </summary>
        public List<calendars> data { get; set; }

        /// <summary>
        /// 状态原因
        /// </summary>
        public string msg { get; set; }
    }
}
