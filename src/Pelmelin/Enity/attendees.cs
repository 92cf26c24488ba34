namespace FirstOutlookAddIn.Pelmelin.Enity
{
    /// <summary>
    /// 参与者
    /// </summary>
    public class attendees
    {
        /// <summary>
        /// 邮箱
        /// </summary>
        public string email { get; set; }
    }
}
