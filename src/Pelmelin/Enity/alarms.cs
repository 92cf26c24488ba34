namespace FirstOutlookAddIn.Pelmelin.Enity
{
    /// <summary>
    /// 提醒
    /// </summary>
    public class alarms
    {
        /// <summary>
        /// 固定写死“DISPLAY”
        /// </summary>
        public string action { get; set; }

        /// <summary>
        /// 固定写死“START”
        /// </summary>
        public string related { get; set; }

        /// <summary>
        /// 触发时间
        /// </summary>
        public string trigger { get; set; }
    }
}
