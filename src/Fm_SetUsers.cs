/*
 * Settings window that logs an account in to the server and copies calendars between the server
 * and Outlook. Every handler works on the shared LoginInfo singleton: the login button fills in
 * account, password, time and key, and the sync buttons reuse that same object when they call
 * Login again. The sync handlers only go on when Aresult on that object is true, a flag this form
 * reads but never sets. Server calendars go into Outlook folders through ICreatePesrsonCalendar,
 * and Outlook calendars go to the server as JSON posted to calendar_add.php.
 */
using FirstOutlookAddIn.Syderix.Common;
using FirstOutlookAddIn.Syderix.Interface;
using FirstOutlookAddIn.Syderix.Server;
using FirstOutlookAddIn.Pelmelin.Enity;
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace FirstOutlookAddIn
{
    public class Fm_SetUsers : Form
    {
        /// <summary>
        /// Every server call in this form goes through this object, which the constructor creates
        /// last.
        /// </summary>
        IHttpInvoke _httpInvoke;
        ICreatePesrsonCalendar _ICreatePesrsonCalendar;
        private readonly ContactServeice _contactServeice;
        public Fm_SetUsers()
        {
            
            _ICreatePesrsonCalendar = new CreatePesrsonCalendar();
            _contactServeice = new ContactServeice();
            InitializeComponent();
            // These lines must run after InitializeComponent, which creates the controls; they
            // replace the designer defaults with the saved checkbox state, account and stored
            // password.
            chb_renber.Checked = Properties.Settings.Default.IsBoss;
            txb_accountId.Text = Properties.Settings.Default.UserID;
            txt_pwd.Text = Properties.Settings.Default.Pwd;
            _httpInvoke = new HttpInvoke();
        }
        #region fm_event
        /// <summary>
        /// 登录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_loging_Click(object sender, EventArgs e)
        {
            // The values set below go into the shared singleton, so the sync handlers later send
            // exactly these.
            LoginInfo login = LoginInfo.CreateInstance();
            login.AccountID = txb_accountId.Text.Trim();
            // If the box still holds the stored value, that value is sent unchanged; any other
            // text is treated as a new plain password and encoded with a fixed prefix. For
            // example, with stored "abc", typing "abc" sends "abc", while typing "xyz" sends the
            // encoding of prefix plus "xyz".
            if (!string.IsNullOrEmpty(Properties.Settings.Default.Pwd) && txt_pwd.Text.Trim() == Properties.Settings.Default.Pwd)
            {
                login.AccountPassWord = Properties.Settings.Default.Pwd;
            }
            else
            {
                login.AccountPassWord = _httpInvoke.Base64Encode("<salt>" + txt_pwd.Text.Trim());
            }
            login.AccountLoginTime = Common.GetTimeStamp();
            login.AIsreMember = chb_renber.Checked;
            // The key is computed from the filled-in login object, so it is set after all the
            // other fields.
            login.ASecretkey = _httpInvoke.CreateASecretkey(login);
            calendarslist ca = _httpInvoke.Login(login);
            // Only the string "200" counts as success; any other status shows the server's msg
            // text.
            if (ca.status == "200")
            {
                MessageBox.Show("设置成功！", "提示");
            }
            else
            {
                MessageBox.Show(ca.msg, "提示");
            }
        }
        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_cancel_Click(object sender, EventArgs e)
        {
            // Hides the form instead of closing it, so the instance and its fields stay alive.
            Hide();
        }
        /// <summary>
        /// 日历服务器同步到Outlook
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCalendarToOutlook_Click(object sender, EventArgs e)
        {
            LoginInfo login = LoginInfo.CreateInstance();
            // When Aresult is false, the user is asked to log in first and no server call is made.
            if (login.Aresult)
            {
                // Logs in again with the stored credentials; the reply's data list holds the
                // calendars to write into Outlook. If the status is not "200", the handler ends
                // without a message.
                calendarslist ca = _httpInvoke.Login(login);
                if (ca.status == "200")
                {
                    //ca.data是一个json组装集合 里面有events日历数组，通过遍历拿到名字和地址
                    _httpInvoke.Writelog("会员名：" + login.AccountID + " 数据源：" + JsonConvert.SerializeObject(ca.data));
                    //创建文件夹 保存对应文件（）个人文件夹

                    foreach (var item in ca.data)
                    {
                        // Null entries are skipped; each other calendar is saved under its name
                        // together with its events.
                        if (item != null)
                        {
                            _httpInvoke.Writelog("会员名：" + login.AccountID + " 循环对象");
                            _ICreatePesrsonCalendar.SaveFolder(item.name, item.events);
                        }

                    }
                    MessageBox.Show("同步完成！", "提示");
                }
            }
            else
            {
                MessageBox.Show("请先登录在同步！", "提示");
            }

        }
        /// <summary>
        /// 同步到云速
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCalendarToMail_Click(object sender, EventArgs e)
        {
            LoginInfo login = LoginInfo.CreateInstance();
            if (login.Aresult)
            {
                calendarslist ca = _httpInvoke.Login(login);
                if (ca.status == "200")
                {
                    //1.获取Outlook日程
                    var datas = _ICreatePesrsonCalendar.GetCalendalFolder();
                    //2.组装对象
                    var js_datas = JsonConvert.SerializeObject(datas);
                    // The parameters start from the dictionary built from the login and then get
                    // type "all" plus the serialized Outlook calendars under "parms". The server
                    // URL setting must end with a slash, because the file name is appended
                    // directly.
                    var dcParams = _httpInvoke.dic(login);
                    dcParams.Add("type", "all");
                    dcParams.Add("parms", js_datas);

                    string res = _httpInvoke.Post(Properties.Settings.Default.ServerUrl + "calendar_add.php", dcParams);
                    _httpInvoke.Writelog("结果：" + res);
                    // The reply is parsed into the same shape as a login response, and only its
                    // status and msg are used.
                    calendarslist result = JsonHelper.ToObject<calendarslist>(res);
                    MessageBox.Show(result.status == "200" ? "同步成功！" : result.msg, "提示");
                }
            }
            else
            {
                MessageBox.Show("请先登录在同步！", "提示");
            }
        }


        /// <summary>
        /// 联系人同服务器同步到Outlook
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnContactToOutlook_Click(object sender, EventArgs e)
        {
            // This button is in the contacts group, which InitializeComponent makes invisible.
            LoginInfo login = LoginInfo.CreateInstance();
            // Uses a fixed CardDAV address and the text typed in the boxes, not the stored encoded
            // password.
            login.Dvurl = "http://radicale.example:5232/user1@mail.example/3fa29433-021e-4fc3-2bf9-7e3622b772b8";
            var client = new CardDav.Client(login.Dvurl, txb_accountId.Text.Trim(), txt_pwd.Text.Trim());
            var response = client.Get();
            var res = response.ToString();

            // The client is pointed at the first address book before the first card is fetched;
            // First throws if the response has no address books or no cards.
            client.SetServer(response.AddressBooks.First().Url.ToString());

            var vcard = client.GetVCard(response.Cards.First().Id);
            res = res + "\r\n\r\n\r\n" + vcard.ToString();
        }
        /// <summary>
        /// 联系人同步到云速
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnContactToMail_Click(object sender, EventArgs e)
        {
            LoginInfo login = LoginInfo.CreateInstance();
            if (login.Aresult)
            {
                // Saves one fixed sample contact into the folder named PesrsonContacts; nothing
                // from the form or the server is used.
                ContactEntity contactEntity = new ContactEntity
                {      
                    FirstName = "aaa",
                    LastName = "bbb",
                    CustomerID = "000001",
                    Email1Address = "user@mail.example",
                    MailingAddressCity = "上海市",
                    MailingAddressState = "",///写死为"空"
                    MailingAddressStreet = "局门路",
                    PrimaryTelephoneNumber = "13000000000",
                };
                _contactServeice.SaveFolder("PesrsonContacts", contactEntity);
            }
            else
            {
                MessageBox.Show("请先登录在同步！", "提示");
            }

            
        }
        #endregion

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btn_loging = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chb_renber = new System.Windows.Forms.CheckBox();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.txt_pwd = new System.Windows.Forms.TextBox();
            this.lb_password = new System.Windows.Forms.Label();
            this.lb_accouid = new System.Windows.Forms.Label();
            this.txb_accountId = new System.Windows.Forms.TextBox();
            this.btnCalendarToOutlook = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnCalendarToMail = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnContactToOutlook = new System.Windows.Forms.Button();
            this.btnContactToMail = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // btn_loging
            // 
            this.btn_loging.Location = new System.Drawing.Point(47, 158);
            this.btn_loging.Name = "btn_loging";
            this.btn_loging.Size = new System.Drawing.Size(75, 23);
            this.btn_loging.TabIndex = 1;
            this.btn_loging.Text = "登录";
            this.btn_loging.UseVisualStyleBackColor = true;
            this.btn_loging.Click += new System.EventHandler(this.btn_loging_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chb_renber);
            this.groupBox1.Controls.Add(this.btn_cancel);
            this.groupBox1.Controls.Add(this.txt_pwd);
            this.groupBox1.Controls.Add(this.lb_password);
            this.groupBox1.Controls.Add(this.btn_loging);
            this.groupBox1.Controls.Add(this.lb_accouid);
            this.groupBox1.Controls.Add(this.txb_accountId);
            this.groupBox1.Location = new System.Drawing.Point(152, 24);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(302, 200);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "账户";
            // 
            // chb_renber
            // 
            this.chb_renber.AutoSize = true;
            this.chb_renber.Checked = true;
            this.chb_renber.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chb_renber.Location = new System.Drawing.Point(90, 114);
            this.chb_renber.Name = "chb_renber";
            this.chb_renber.Size = new System.Drawing.Size(72, 16);
            this.chb_renber.TabIndex = 14;
            this.chb_renber.Text = "记住密码";
            this.chb_renber.UseVisualStyleBackColor = true;
            // 
            // btn_cancel
            // 
            this.btn_cancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btn_cancel.Location = new System.Drawing.Point(171, 158);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_cancel.TabIndex = 9;
            this.btn_cancel.Text = "取消";
            this.btn_cancel.UseVisualStyleBackColor = true;
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // txt_pwd
            // 
            this.txt_pwd.Location = new System.Drawing.Point(82, 71);
            this.txt_pwd.Name = "txt_pwd";
            this.txt_pwd.PasswordChar = '*';
            this.txt_pwd.Size = new System.Drawing.Size(165, 21);
            this.txt_pwd.TabIndex = 12;
            // 
            // lb_password
            // 
            this.lb_password.AutoSize = true;
            this.lb_password.Location = new System.Drawing.Point(26, 71);
            this.lb_password.Name = "lb_password";
            this.lb_password.Size = new System.Drawing.Size(41, 12);
            this.lb_password.TabIndex = 11;
            this.lb_password.Text = "密码：";
            // 
            // lb_accouid
            // 
            this.lb_accouid.AutoSize = true;
            this.lb_accouid.Location = new System.Drawing.Point(28, 33);
            this.lb_accouid.Name = "lb_accouid";
            this.lb_accouid.Size = new System.Drawing.Size(41, 12);
            this.lb_accouid.TabIndex = 10;
            this.lb_accouid.Text = "账户：";
            // 
            // txb_accountId
            // 
            this.txb_accountId.Location = new System.Drawing.Point(82, 30);
            this.txb_accountId.Name = "txb_accountId";
            this.txb_accountId.Size = new System.Drawing.Size(164, 21);
            this.txb_accountId.TabIndex = 9;
            // 
            // btnCalendarToOutlook
            // 
            this.btnCalendarToOutlook.Location = new System.Drawing.Point(6, 48);
            this.btnCalendarToOutlook.Name = "btnCalendarToOutlook";
            this.btnCalendarToOutlook.Size = new System.Drawing.Size(131, 23);
            this.btnCalendarToOutlook.TabIndex = 16;
            this.btnCalendarToOutlook.Text = "同步到outlook";
            this.btnCalendarToOutlook.UseVisualStyleBackColor = true;
            this.btnCalendarToOutlook.Click += new System.EventHandler(this.btnCalendarToOutlook_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnCalendarToMail);
            this.groupBox2.Controls.Add(this.btnCalendarToOutlook);
            this.groupBox2.Location = new System.Drawing.Point(152, 266);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(302, 105);
            this.groupBox2.TabIndex = 17;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "日历同步";
            // 
            // btnCalendarToMail
            // 
            this.btnCalendarToMail.Location = new System.Drawing.Point(182, 48);
            this.btnCalendarToMail.Name = "btnCalendarToMail";
            this.btnCalendarToMail.Size = new System.Drawing.Size(75, 23);
            this.btnCalendarToMail.TabIndex = 17;
            this.btnCalendarToMail.Text = "同步到服务器";
            this.btnCalendarToMail.UseVisualStyleBackColor = true;
            this.btnCalendarToMail.Click += new System.EventHandler(this.btnCalendarToMail_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnContactToOutlook);
            this.groupBox3.Controls.Add(this.btnContactToMail);
            this.groupBox3.Location = new System.Drawing.Point(152, 395);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(302, 105);
            this.groupBox3.TabIndex = 18;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "通讯录同步";
            this.groupBox3.Visible = false;
            // 
            // btnContactToOutlook
            // 
            this.btnContactToOutlook.Location = new System.Drawing.Point(6, 48);
            this.btnContactToOutlook.Name = "btnContactToOutlook";
            this.btnContactToOutlook.Size = new System.Drawing.Size(131, 23);
            this.btnContactToOutlook.TabIndex = 16;
            this.btnContactToOutlook.Text = "同步到outlook";
            this.btnContactToOutlook.UseVisualStyleBackColor = true;
            this.btnContactToOutlook.Click += new System.EventHandler(this.btnContactToOutlook_Click);
            // 
            // btnContactToMail
            // 
            this.btnContactToMail.Location = new System.Drawing.Point(182, 48);
            this.btnContactToMail.Name = "btnContactToMail";
            this.btnContactToMail.Size = new System.Drawing.Size(75, 23);
            this.btnContactToMail.TabIndex = 15;
            this.btnContactToMail.Text = "同步到云速";
            this.btnContactToMail.UseVisualStyleBackColor = true;
            this.btnContactToMail.Click += new System.EventHandler(this.btnContactToMail_Click);
            // 
            // Fm_SetUsers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(618, 600);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Fm_SetUsers";
            this.Text = "云速设置";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button btn_loging;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txt_pwd;
        private System.Windows.Forms.Label lb_password;
        private System.Windows.Forms.Label lb_accouid;
        private System.Windows.Forms.TextBox txb_accountId;
        /// <summary>
        /// The designer starts this box checked, but the constructor then sets it from the IsBoss
        /// setting.
        /// </summary>
        private System.Windows.Forms.CheckBox chb_renber;
        private System.Windows.Forms.Button btn_cancel;
        private System.Windows.Forms.Button btnCalendarToOutlook;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnContactToOutlook;
        private System.Windows.Forms.Button btnContactToMail;
        private System.Windows.Forms.Button btnCalendarToMail;

        #endregion
        /// <summary>
        /// Its dictionary is static, so this instance shares its entries with every other
        /// DicCalendar_id_Name.
        /// </summary>
        DicCalendar_id_Name dic = new DicCalendar_id_Name();
    }
}
