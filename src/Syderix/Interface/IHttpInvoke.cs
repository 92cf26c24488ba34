using FirstOutlookAddIn.Pelmelin.Enity;
using System.Collections.Generic;

namespace FirstOutlookAddIn.Syderix.Interface
{
    /// <summary>
    /// 请求http接口
    /// </summary>
   public interface IHttpInvoke
    {
        /// <summary>
        /// 追加一些头部后发送请求
        /// </summary>
        /// <param name="url"></param>
        /// <param name="dic"></param>
        /// <returns></returns>
        string Post(string url, Dictionary<string, string> dic);
        /// <summary>
        /// 保存追加的头
        /// </summary>
        /// <param name="loginInfo"></param>
        /// <returns></returns>
        Dictionary<string, string> dic(LoginInfo loginInfo);
        /// <summary>
        /// 意思就是将 User_Secret_key + “:” + timestamp 的 UTF-8 格式值进行 HMAC SHA256 加密处理
        /// 得到的结果用 Base64 算法进行编码 得到签名
        /// </summary>
        /// <param name="loginInfo"></param>
        /// <returns></returns>
        string CreateASecretkey(LoginInfo loginInfo);
        /// <summary>
        /// 取md5钥
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        string MD5(string msg);
        /// <summary>
        /// 编码
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        string Base64Encode(string str);
        /// <summary>
        /// 解码
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        string Base64Decode(string str);
        /// <summary>
        /// 登录
        /// </summary>
        /// <param name="loginInfo"></param>
        /// <returns></returns>
        calendarslist Login(LoginInfo loginInfo);
        /// <summary>
        /// 写入log文件中
        /// </summary>
        /// <param name="msg"></param>
        void Writelog(string msg);
        /// <summary>
        /// 写入文本中
        /// </summary>
        /// <param name="namePath"></param>
        /// <param name="txt"></param>
        void WriteTxT(string namePath, object txt);
        /// <summary>
        /// 获取json信息
        /// </summary>
        /// <param name="namePath"></param>
        /// <returns></returns>
        string ReadTxt(string namePath);
    }
}
