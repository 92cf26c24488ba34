namespace FirstOutlookAddIn.Pelmelin.Enity
{
    /// <summary>
    /// 联系人
    /// </summary>
    public class ContactEntity
    {
        /// <summary>
        /// 名
        /// </summary>
        public string FirstName { get; set; }
        /// <summary>
        /// 姓
        /// </summary>
        public string LastName { get; set; }
        /// <summary>
        /// 客户ID
        /// </summary>
        public string CustomerID { get; set; }
        /// <summary>
        /// 邮箱
        /// </summary>
        public string Email1Address { get; set; }
        /// <summary>
        /// 城市
        /// </summary>
        public string MailingAddressCity { get; set; }
        /// <summary>
        /// 省
        /// </summary>
        public string MailingAddressState { get; set; }
        /// <summary>
        /// 街道
        /// </summary>
        public string MailingAddressStreet { get; set; }
        /// <summary>
        /// 电话
        /// </summary>
        public string PrimaryTelephoneNumber { get; set; }
    }
}
