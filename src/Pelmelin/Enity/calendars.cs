using System.Collections.Generic;
namespace FirstOutlookAddIn.Pelmelin.Enity
{
    /// <summary>
    /// 日历
    /// </summary>
    public class calendars
    {
        /// <summary>
        /// 事件集合
        /// </summary>
        public List<events> events { get; set; }
        /// <summary>
        /// 日历id
        /// </summary>
        public string calendar_id { get; set; }

        /// <summary>
        /// 用户ID
        /// </summary>
        public string user_id { get; set; }

        /// <summary>
        /// 日历名字
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 提醒
        /// </summary>
        public string showalarms { get; set; }
    }
}
