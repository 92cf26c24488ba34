using FirstOutlookAddIn.Pelmelin.Enity;
using FirstOutlookAddIn.Syderix.Common;
using Microsoft.Office.Tools;
using System.Linq;
using System.Windows.Forms;
using Xunit;

// The add-in's Globals can be set once a process, so the tests share one loaded Outlook.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FirstOutlookAddIn.Tests
{
    /// <summary>
    /// The stand-in Outlook with the add-in loaded as its host loads it, and the login as
    /// Fm_SetUsers.btn_loging_Click makes it, against the mail server stand-in that test.sh starts.
    /// </summary>
    internal static class Outlook
    {
        internal const string Account = "user1@mail.example";

        internal static readonly Form Window;

        static Outlook()
        {
            Properties.Settings.Default["ServerUrl"] = "http://127.0.0.1:18080/admin/api/1.0/";
            Window = Host.Load(typeof(ThisAddIn).Assembly.Location);
            Window.Show();
        }

        internal static calendarslist Login(string password)
        {
            var http = new HttpInvoke();
            LoginInfo login = LoginInfo.CreateInstance();
            login.AccountID = Account;
            login.AccountPassWord = http.Base64Encode("<salt>" + password);
            login.AccountLoginTime = Common.GetTimeStamp();
            login.AIsreMember = true;
            login.ASecretkey = http.CreateASecretkey(login);
            return http.Login(login);
        }

        /// <summary>
        /// Clicks a button of the form and closes the message box that the click shows.
        /// </summary>
        internal static void Click(Form form, string button)
        {
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += (sender, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().ForEach(f => f.Close());
                timer.Start();
                ((Button)form.Controls.Find(button, true).Single()).PerformClick();
            }
        }
    }
}
