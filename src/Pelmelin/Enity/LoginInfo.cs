/*
 * Holds the current account's login data as one process-wide object. The constructor is private
 * and CreateInstance returns the same instance every time, so values written by one caller are
 * seen by all later callers. CreateInstance uses double-checked locking: the outer null test skips
 * the lock once the object exists, and the inner test stops two threads that both saw null from
 * each creating an instance.
 */
namespace FirstOutlookAddIn.Pelmelin.Enity
{
    public class LoginInfo
    {
        #region 属性定义
        /// <summary>
        /// 用户名
        /// </summary>
        public string AccountID { get; set; }
        /// <summary>
        /// 密码
        /// </summary>
        public string AccountPassWord { get; set; }

        /// <summary>
        /// 记住密码
        /// </summary>
        public bool AIsreMember { get; set; }
        /// <summary>
        /// 登录时间
        /// </summary>
        public long AccountLoginTime { get; set; }

        /// <summary>
        /// 鉴权码
        /// </summary>
        public string ASecretkey { get; set; }
        /// <summary>
        /// 返回值
        /// </summary>
        public bool Aresult { get; set; }

        /// <summary>
        /// CardDAV地址
        /// </summary>
        public string Dvurl { get; set; }
        #endregion
        #region 单例
        /// <summary>
        /// 单例
        /// </summary>
        private LoginInfo()
        {

        }
        /// <summary>
        /// Created on the first CreateInstance call and never reset, so its fields keep their
        /// values until they are overwritten.
        /// </summary>
        private static LoginInfo _Singleton = null;
        private static readonly object Singleton_Lock = new object();
        /// <summary>
        /// 单例构造对象
        /// </summary>
        /// <returns></returns>
        public static LoginInfo CreateInstance()
        {
            if (_Singleton == null)
            {
                lock (Singleton_Lock)
                {
                    if (_Singleton == null)
                    {
                        _Singleton = new LoginInfo();
                    }
                }
            }

            return _Singleton;
        }
        #endregion
    }
}
