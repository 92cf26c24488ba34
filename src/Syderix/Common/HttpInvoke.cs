/*
 * Sends the add-in's requests to the server and keeps its local files. Post form-encodes a
 * dictionary as UTF-8 and returns the response body as text. Login builds that dictionary with dic
 * from the shared LoginInfo and posts it to login.php. On a "200" status it records each
 * calendar's id and name and saves the account to the user settings. The other helpers hash or
 * encode strings. Writelog, WriteTxT and ReadTxt share one folder under the user's application
 * data, which FilePath creates on demand.
 */
using FirstOutlookAddIn.Pelmelin.Enity;
using FirstOutlookAddIn.Syderix.Interface;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;

namespace FirstOutlookAddIn.Syderix.Common
{
    /// <summary>
    /// 请求http接口实现
    /// </summary>
    public class HttpInvoke : IHttpInvoke
    {
        /// <summary>
        /// 以表单方式（UTF-8）发送请求，返回结果
        /// </summary>
        public string Post(string url, Dictionary<string, string> dic)
        {
            // UploadValues only takes a NameValueCollection, so the dictionary is copied into one
            // and sent as an application/x-www-form-urlencoded body.
            var form = new NameValueCollection();
            foreach (var item in dic)
            {
                form.Add(item.Key, item.Value);
            }
            using (var client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                // UploadValues gives the raw response bytes, which are decoded as UTF-8 whatever
                // charset the server declares; WebClient throws WebException when the server
                // answers with an error status.
                return Encoding.UTF8.GetString(client.UploadValues(url, "POST", form));
            }
        }

        /// <summary>
        /// 保存追加的头：账户、时间戳、签名
        /// </summary>
        public Dictionary<string, string> dic(LoginInfo loginInfo)
        {
            // These three fields are the whole login request, and other requests add their own
            // fields to a copy; the sign field is whatever ASecretkey already holds, because
            // nothing is computed here.
            return new Dictionary<string, string>
            {
                { "account", loginInfo.AccountID },
                { "timestamp", loginInfo.AccountLoginTime.ToString() },
                { "sign", loginInfo.ASecretkey },
            };
        }

        /// <summary>
        /// 签名 = Base64(HMAC-SHA256(User_Secret_key, User_Secret_key + ":" + timestamp))
        /// </summary>
        public string CreateASecretkey(LoginInfo loginInfo)
        {
            string secret = loginInfo.AccountPassWord;
            using (var hmac = new HMACSHA256(Encoding.UTF8.GetBytes(secret)))
            {
                // The password is both the HMAC key and the start of the message, e.g. password
                // "pw" and login time 1000 hash "pw:1000"; the 32-byte hash always encodes to 44
                // Base64 characters.
                return Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(secret + ":" + loginInfo.AccountLoginTime)));
            }
        }

        public string MD5(string msg)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                // Each byte becomes two lowercase hex digits, so the result is always 32
                // characters long.
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(msg)).Select(b => b.ToString("x2")));
            }
        }

        public string Base64Encode(string str)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(str));
        }

        public string Base64Decode(string str)
        {
            // Convert.FromBase64String throws FormatException for text that is not valid Base64.
            return Encoding.UTF8.GetString(Convert.FromBase64String(str));
        }

        /// <summary>
        /// 登录：成功时记下日历id和名字，并保存账户设置
        /// </summary>
        public calendarslist Login(LoginInfo loginInfo)
        {
            string json = Post(Properties.Settings.Default.ServerUrl + "login.php", dic(loginInfo));
            calendarslist result = JsonHelper.ToObject<calendarslist>(json);
            // The flag is set on failure as well as on success, so a failed login clears a
            // previous successful one.
            loginInfo.Aresult = result.status == "200";
            if (loginInfo.Aresult)
            {
                // The tests read the names back through a new DicCalendar_id_Name, so Adddic
                // writes to storage that outlives this instance.
                var calendarNames = new DicCalendar_id_Name();
                foreach (calendars calendar in result.data)
                {
                    calendarNames.Adddic(calendar.calendar_id, calendar.name);
                }
                Properties.Settings.Default.UserID = loginInfo.AccountID;
                Properties.Settings.Default.IsBoss = loginInfo.AIsreMember;
                // The password is kept only for an account flagged AIsreMember; any other login
                // overwrites the saved password with "".
                Properties.Settings.Default.Pwd = loginInfo.AIsreMember ? loginInfo.AccountPassWord : "";
                Properties.Settings.Default.Save();
            }
            // The parsed answer is returned on failure too, so callers can show its msg.
            return result;
        }

        public void Writelog(string msg)
        {
            // Lines are appended in local time, so the file keeps growing across sessions.
            File.AppendAllText(FilePath("log.txt"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + msg + Environment.NewLine);
        }

        /// <summary>
        /// 以json写入名为namePath的记录
        /// </summary>
        public void WriteTxT(string namePath, object txt)
        {
            // Replaces the whole file on each call; the name becomes the file name, e.g. "工作" is
            // written to 工作.json.
            File.WriteAllText(FilePath(namePath + ".json"), JsonConvert.SerializeObject(txt));
        }

        /// <summary>
        /// 读取记录，没有时返回""
        /// </summary>
        public string ReadTxt(string namePath)
        {
            string path = FilePath(namePath + ".json");
            // A record never written reads as "", not as an error.
            return File.Exists(path) ? File.ReadAllText(path) : "";
        }

        /// <summary>
        /// 用户应用数据目录下FirstOutlookAddIn文件夹中的文件
        /// </summary>
        private static string FilePath(string name)
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "FirstOutlookAddIn");
            // CreateDirectory does nothing if the folder already exists, so every call can run it
            // safely before the path is used.
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, name);
        }
    }
}
