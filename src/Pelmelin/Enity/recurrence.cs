namespace FirstOutlookAddIn.Pelmelin.Enity
{
    /// <summary>
    /// 重复类型
    /// </summary>
    public class recurrence
        {
            /// <summary>
            /// 重复ID										
            /// </summary>
            public int recurrence_id { get; set; }

            /// <summary>
            /// 年月日                                        d									
            /// </summary>
            public string FREQ { get; set; }

            /// <summary>
            /// 固定写死1                                    									
            /// </summary>
            public int INTERVAL { get; set; }

            /// <summary>
            /// 月坐标4：固定写死1                                        									
            /// </summary>
            public int BYMONTHDAY { get; set; }
        }
}
