/*
 * Drives the add-in end to end through the Outlook host and in-memory Outlook folders: the ribbon
 * button and settings form, login with right and wrong passwords, syncing server calendars into
 * Outlook folders, posting calendars back, and saving and reading contacts. The tests share state
 * that outlives each test: user settings, the LoginInfo instance, the JSON records under
 * application data, the Outlook folders and the server's stored calendars. For that reason they
 * log in again before relying on a login, and the posting test restores the server's calendars
 * when it finishes.
 */
using FirstOutlookAddIn.Pelmelin.Enity;
using FirstOutlookAddIn.Syderix.Common;
using FirstOutlookAddIn.Syderix.Server;
using Microsoft.Office.Interop.Outlook;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FirstOutlookAddIn.Tests
{
    public class JobTests
    {
        /// <summary>
        /// The stub's folder indexer throws for a name it lacks, so a test fails here if syncing
        /// did not create the folder.
        /// </summary>
        private static MAPIFolder CalendarFolder(string name)
        {
            return Globals.ThisAddIn.Application.GetNamespace("MAPI").GetDefaultFolder(OlDefaultFolders.olFolderCalendar).Folders[name];
        }

        [Fact]
        public void Ribbon_button_opens_the_settings_form_filled_from_the_settings_and_cancel_hides_it()
        {
            // Set before the click, because the form fills its account box from the settings when
            // it opens.
            Properties.Settings.Default.UserID = "user9@mail.example";
            // The window's first control is the panel that holds one button per ribbon button, and
            // the button is found by its label.
            Button ribbonButton = Outlook.Window.Controls[0].Controls.OfType<Button>().Single(b => b.Text == "同步设置");
            // The stub host shows the image only when ShowImage is set, so this also checks that
            // the ribbon turned it on.
            Assert.NotNull(ribbonButton.Image);

            ribbonButton.PerformClick();
            // Last is used because forms from earlier tests may still be open.
            Fm_SetUsers form = System.Windows.Forms.Application.OpenForms.OfType<Fm_SetUsers>().Last();
            Assert.True(form.Visible);
            Assert.Equal("user9@mail.example", form.Controls.Find("txb_accountId", true).Single().Text);

            ((Button)form.Controls.Find("btn_cancel", true).Single()).PerformClick();
            // Cancel hides the form instead of closing it, so it stays in OpenForms.
            Assert.False(form.Visible);
        }

        [Fact]
        public void Login_with_the_right_password_remembers_the_login_and_the_calendars()
        {
            calendarslist result = Outlook.Login("secret1");

            Assert.Equal("200", result.status);
            // CreateInstance gives the shared login, whose Aresult Login has just set.
            Assert.True(LoginInfo.CreateInstance().Aresult);
            Assert.Equal("工作", new DicCalendar_id_Name().GetDic()["1"]);
            Assert.Equal("个人", new DicCalendar_id_Name().GetDic()["2"]);
            Assert.Equal(Outlook.Account, Properties.Settings.Default.UserID);
            // Login saves the password only for an AIsreMember account and "" otherwise, so this
            // holds only for such an account or for an empty password.
            Assert.Equal(LoginInfo.CreateInstance().AccountPassWord, Properties.Settings.Default.Pwd);
        }

        [Fact]
        public void Login_with_a_wrong_password_gives_the_server_message()
        {
            calendarslist result = Outlook.Login("wrong");

            // On failure the server's message arrives in msg, and Aresult is cleared.
            Assert.Equal("账户或密码错误", result.msg);
            Assert.False(LoginInfo.CreateInstance().Aresult);

            // A password typed over the saved one is the one sent.
            Outlook.Login("secret1");
            var form = new Fm_SetUsers();
            form.Show();
            form.Controls.Find("txt_pwd", true).Single().Text = "wrong";
            Outlook.Click(form, "btn_loging");
            Assert.False(LoginInfo.CreateInstance().Aresult);
            form.Close();
        }

        [Fact]
        public void Server_calendars_become_Outlook_folders_and_a_second_sync_replaces_them()
        {
            var calendar = new CreatePesrsonCalendar();
            // Two rounds over the same data, so the counts below show that the second sync
            // replaces the first instead of adding to it.
            for (int sync = 0; sync < 2; sync++)
            {
                foreach (calendars item in Outlook.Login("secret1").data)
                {
                    calendar.SaveFolder(item.name, item.events);
                }
            }

            List<AppointmentItem> work = CalendarFolder("工作").Items.Cast<AppointmentItem>().ToList();
            Assert.Equal(2, work.Count);
            AppointmentItem meeting = work.Single(i => i.Subject == "周会");
            Assert.Equal(OlBusyStatus.olBusy, meeting.BusyStatus);
            // The stub joins recipients with "; ", so both attendees of the event became
            // recipients of the appointment.
            Assert.Equal("user2@mail.example; user3@mail.example", meeting.RequiredAttendees);
            Assert.Equal(OlBusyStatus.olTentative, work.Single(i => i.Subject == "客户拜访").BusyStatus);
            Assert.Equal(OlBusyStatus.olFree, CalendarFolder("个人").Items.Cast<AppointmentItem>().Single().BusyStatus);

            List<events> record = JsonHelper.ToObject<List<events>>(new HttpInvoke().ReadTxt("工作"));
            // The record file ties each server event_id to the EntryID that Outlook gave the
            // appointment on Save.
            Assert.Equal(11, record.Single(e => e.EntryID == meeting.EntryID).event_id);
            // The record holds exactly the folder's items, with nothing left over from the first
            // sync.
            Assert.Equal(work.Select(i => i.EntryID).OrderBy(id => id), record.Select(e => e.EntryID).OrderBy(id => id));
        }

        [Fact]
        public void Outlook_calendars_are_posted_and_the_next_login_returns_them()
        {
            var calendar = new CreatePesrsonCalendar();
            var http = new HttpInvoke();
            calendarslist before = Outlook.Login("secret1");
            foreach (calendars item in before.data)
            {
                calendar.SaveFolder(item.name, item.events);
            }
            AppointmentItem meeting = CalendarFolder("工作").Items.Cast<AppointmentItem>().Single(i => i.Subject == "周会");
            // The appointment is edited after the sync so that the post below must carry the
            // change.
            meeting.Subject = "周会（改）";
            meeting.Save();
            // A calendar synced empty still records an appointment added to it later.
            calendar.SaveFolder("空", new List<events>());
            var added = (AppointmentItem)CalendarFolder("空").Items.Add(OlItemType.olAppointmentItem);
            added.Save();
            // The finally block posts the calendars read at the start, so the server is restored
            // for the other tests even when an assertion fails.
            try
            {
                // As Fm_SetUsers.btnCalendarToMail_Click posts them.
                calendarslist datas = calendar.GetCalendalFolder();
                events posted = datas.data.Single(c => c.name == "工作").events.Single(e => e.title == "周会（改）");
                Assert.Equal("1", posted.calendar_id);
                Assert.Equal(11, posted.event_id);
                // Reading the folders back also updates the record of a calendar that was synced
                // empty, adding the appointment saved there later.
                Assert.Contains(JsonHelper.ToObject<List<events>>(http.ReadTxt("空")), e => e.EntryID == added.EntryID);
                Assert.Equal("200", Post(http, datas).status);

                List<events> stored = Outlook.Login("secret1").data.Single(c => c.name == "工作").events;
                Assert.Equal("周会（改）", stored.Single(e => e.event_id == 11).title);
                // The attendees are posted as one entry holding the joined recipient string, not
                // as one entry per address.
                Assert.Equal("user2@mail.example; user3@mail.example", stored.Single(e => e.event_id == 11).attendees.Single().email);
                // The edit replaced the event instead of adding one, so the work calendar still
                // has two.
                Assert.Equal(2, stored.Count);
            }
            finally
            {
                Post(http, before);
            }
        }

        /// <summary>
        /// Sends the signed login fields plus type "all" and the calendars as JSON to
        /// calendar_add.php, the same fields the form's post uses.
        /// </summary>
        private static calendarslist Post(HttpInvoke http, calendarslist datas)
        {
            var dcParams = http.dic(LoginInfo.CreateInstance());
            dcParams.Add("type", "all");
            dcParams.Add("parms", JsonConvert.SerializeObject(datas));
            return JsonHelper.ToObject<calendarslist>(http.Post(Properties.Settings.Default.ServerUrl + "calendar_add.php", dcParams));
        }

        [Fact]
        public void Contacts_saved_twice_into_one_folder_are_both_read_back()
        {
            var contacts = new ContactServeice();
            var saved = new[]
            {
                new ContactEntity { FirstName = "aaa", LastName = "bbb", CustomerID = "000001", Email1Address = "user@mail.example", MailingAddressCity = "上海市", MailingAddressState = "", MailingAddressStreet = "局门路", PrimaryTelephoneNumber = "13000000000" },
                new ContactEntity { FirstName = "ccc", LastName = "ddd", CustomerID = "000002" },
            };
            foreach (ContactEntity contact in saved)
            {
                contacts.SaveFolder("PesrsonContacts", contact);
            }
            // Another kind of item in the folder is skipped.
            ((AppointmentItem)Globals.ThisAddIn.Application.GetNamespace("MAPI").GetDefaultFolder(OlDefaultFolders.olFolderContacts).Folders["PesrsonContacts"].Items.Add(OlItemType.olAppointmentItem)).Save();

            // Comparing the JSON checks order and every field, so an unset field must read back as
            // null and "" must stay "".
            Assert.Equal(JsonConvert.SerializeObject(saved), JsonConvert.SerializeObject(contacts.GetContactlFolder("PesrsonContacts")));
        }
    }
}
