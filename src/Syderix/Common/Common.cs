using System;

namespace FirstOutlookAddIn.Syderix.Common
{
    /// <summary>
    /// 公共方法
    /// </summary>
    public class Common
    {
        /// <summary>
        /// 获取时间戳（Unix时间，秒）
        /// </summary>
        /// <returns></returns>
        public static long GetTimeStamp()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }
    }
}
