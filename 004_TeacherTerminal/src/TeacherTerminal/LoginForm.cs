/*
 * Signs a teacher in, either against the server or offline against the saved credentials, then
 * opens HomeForm. On load it fills the user name and, if remembering is on, the decrypted saved
 * password, then runs a version check inside LoadingHandler that may start upgrade.exe and exit.
 * The login click checks for a connection: online, VerifyLogin runs on its own thread, fills
 * SysInfo from the JSON reply and hands the result to syncUI, which moves back to the UI thread;
 * offline, the typed password is encrypted and compared with the saved one. The RememberLoginInfo
 * flag, toggled by the checkbox image, decides whether RememberLogin writes credentials to config
 * after a successful login.
 */
using Business;
using Model;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using TeacherTerminal.Comm;
using TeacherTerminal.Comm.LoadingForm;
using Comm;

namespace TeacherTerminal
{
    /// <summary>
    /// 首页登陆win
    /// </summary>
    public partial class LoginForm : BaseForm  
    {
        /// <summary>
        /// Read once when the form is built and never reassigned here. Password holds the
        /// DES-encrypted text, so offline login compares it with the encrypted typed password
        /// rather than decrypting it.
        /// </summary>
        String UserName = ConfigurationManager.AppSettings["UserName"];
        String Password = ConfigurationManager.AppSettings["Password"];
        private string ResponseMessage;
        /// <summary>
        /// Kept as the string "true" or "false" and compared after ToLower. pb_Remember_Click flips
        /// it, each login click writes it back to config, and RememberLogin reads it.
        /// </summary>
        String RememberLoginInfo = ConfigHelp.GetValue("RememberLoginInfo");
        /// <summary>
        /// Filled in by the loading task in LoginForm_Load and passed to HomeForm. A login that
        /// finishes before the check completes passes -1.
        /// </summary>
        int versionCheckState = -1;//-1 未知 0 是最新版本 1有新版本

        private const int CS_DropSHADOW = 131072;
        private const int GCL_STYLE = -26;

        //导入两个函数，以可以更改窗体样式
        [DllImport("user32.dll", EntryPoint = "SetClassLong", CharSet = CharSet.Auto)]
        public static extern int SetClassLong(IntPtr hwnd, int nIndex, int dwNewLong);

        [DllImport("user32.dll", EntryPoint = "GetClassLong", CharSet = CharSet.Auto)]
        public static extern int GetClassLong(IntPtr hwnd, int nIndex);

        public LoginForm()
        {
            InitializeComponent();
        }

        private void LoginForm_Load(object sender, EventArgs e)
        {
            lb_versions.Text ="V" +  NewVersionCheck.getLocalVersionFromXml();
            txtName.Text = UserName;
            // When decryption throws, the error is logged and the password box is left empty, so
            // the user must type it. The checkbox image is still set to the remembered state.
            if (RememberLoginInfo.ToLower() == "true")
            {
                try
                {
                    txtPwd.Text = global::Comm.secrity.EncryptUtils.DESDecrypt(Password, DESConfig.KEY, DESConfig.IV);

                }
                catch (Exception ex)
                {
                    SysLog.Log(ex);
                    txtPwd.Text = "";
                }
                pb_Remember.Image = Properties.Resources.login_check;

            }

            // The version check runs inside LoadingHandler. Changes to lklUpdate are routed
            // through args.Execute instead of being made directly in this lambda.
            LoadingHandler.Show(this, args =>
            {
                args.Caption = "正在检测新版本...";
                args.Change();
                if (HttpRequestHelp.IsHaveNewVersion())
                {
                    versionCheckState = 1;
                }
                else
                {
                    versionCheckState = 0;
                }
                args.Execute(new Action<Object>(o =>
                {
                    if (versionCheckState == 1)
                    {
                        lklUpdate.Visible = true;
                    }
                    else
                        lklUpdate.Visible = false;
                 }));
                // Starts the upgrader only if ignoreTime is missing or more than one minute old.
                // For example, with ignoreTime at 10:00:00 and the time now 10:00:40, 0.67 minutes
                // have passed, so the upgrade is skipped. This stops a restart soon after an
                // upgrade attempt from launching the upgrader again.
                if (versionCheckState == 1)
                {
                    //0207 防止可能死循环
                    if (string.IsNullOrEmpty(ConfigHelp.GetValue("ignoreTime"))||DateTime.Now.Subtract(DateTime.Parse(ConfigHelp.GetValue("ignoreTime"))).TotalMinutes > 1)
                    {
                        try
                        {
                            SysLog.Log("", CommHelp.GetTime(), "LoginWindow_Load登录", "需要更新版本，本地版本：" + NewVersionCheck.getLocalVersionFromXml() );

                            // upgrade.exe gets a new GUID as its argument. ignoreTime is saved
                            // before Environment.Exit so that the one-minute guard works on the
                            // next start.
                            System.Diagnostics.Process.Start("upgrade.exe", Guid.NewGuid().ToString());
                            ConfigHelp.SetValue("ignoreTime", System.DateTime.Now.ToString());
                            Environment.Exit(0);
                        }
                        catch (Exception ex)
                        {
                            // If the upgrader cannot be started, the error is shown through
                            // args.Execute and logged, and the login form stays usable.
                            args.Execute(new Action<Object>(o =>
                            {
                                CommHelp.ShowError("启动更新程序时出现错误,请确保应用程序目录下更新程序(upgrade.exe)是否存在!");
                            }));

                            SysLog.Log(ex);
                        }
                    }
                }
            });
        }

        private void LoginForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            AppShutdown appShut = new AppShutdown();
            appShut.shutdown();
        }

        //控件激活
        public void EnabledControl(bool enabled)
        {
            btnLogin.Enabled = enabled;
            this.txtName.Enabled = enabled;
            this.txtPwd.Enabled = enabled;
            pbLoading.Visible = !enabled;
        }

        /// <summary>
        /// Controls are disabled before any check, so each early exit re-enables them. The remember
        /// preference is saved on every click, whatever the outcome.
        /// </summary>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            string userName = txtName.Text.Trim();
            string password = txtPwd.Text.Trim();
            EnabledControl(false);
            ConfigHelp.SetValue("RememberLoginInfo", RememberLoginInfo);
            if (HttpRequestHelp.isOnline())
            {

                if (String.IsNullOrEmpty(userName) || String.IsNullOrEmpty(password))
                {
                    CommHelp.ShowInfo("请输入登录名和密码！");
                    EnabledControl(true);
                    return;
                }

                // The server call runs off the UI thread and receives the credentials as a
                // loginInfo object. Its result comes back through syncUI.
                Thread thread = new Thread(VerifyLogin);
                thread.Start(new loginInfo(userName, password));
            }
            else
            {
                // The warning is shown and the controls are re-enabled before the offline match is
                // tried, so a failed match leaves the form ready for another attempt.
                CommHelp.ShowWarning("检测您的电脑目前没有在线，程序将以离线方式运行.");
                EnabledControl(true);
                // Offline login needs the typed name to equal the saved UserName and the encrypted
                // typed password to equal the saved ciphertext. The teacher name and id then come
                // from the local record that VerifyLogin saved on an earlier online login.
                if (userName == UserName && global::Comm.secrity.EncryptUtils.DESEncrypt(password, DESConfig.KEY, DESConfig.IV) == Password)
                {
                    //从库里取出教师姓名
                    Teachers teacher = new TeacherBus().GetTeacherByUserName(userName);
                    if (teacher == null)
                    {
                        CommHelp.ShowInfo("未能获取到本地教师必要信息！");
                        return;
                    }
                    RememberLogin(userName, password);
                    SysInfo.ID = teacher.id.ToString();
                    SysInfo.TeacherName = teacher.TeacherName;
                    SysInfo.UserName = userName;
                    SysInfo.Password = password;
                    // HomeForm is shown before this form hides. The offline path does not go
                    // through syncUI because it already runs on the UI thread.
                    new HomeForm(versionCheckState).Show();
                    this.Hide();
                }
                else
                {
                    CommHelp.ShowInfo("您的用户名或密码与本地不匹配，请重新输入");
                }
            }
        }



        /// <summary>
        /// 登录成功后才记住登录名和密码（离线登录时与之比对）
        /// </summary>
        private void RememberLogin(string userName, string password)
        {
            // Credentials are written only when remembering is on. When it is off, nothing is
            // written and the old saved values stay in config.
            if (RememberLoginInfo.ToLower() == "true")
            {
                ConfigHelp.SetValue("UserName", userName);
                ConfigHelp.SetValue("Password", global::Comm.secrity.EncryptUtils.DESEncrypt(password, DESConfig.KEY, DESConfig.IV));
            }
        }

        /// <summary>
        /// When the flag is true the checkbox shows login_check, and when it is false it shows
        /// login_checked. These images match the ones LoginForm_Load uses.
        /// </summary>
        private void pb_Remember_Click(object sender, EventArgs e)
        {
            if (RememberLoginInfo.ToLower() == "true")
            {
                RememberLoginInfo = "false";
                pb_Remember.Image = Properties.Resources.login_checked;
            }
            else
            {
                RememberLoginInfo = "true";
                pb_Remember.Image = Properties.Resources.login_check;
            }


        }

        /// <summary>
        /// 验证登录
        /// </summary>
        public void VerifyLogin(Object obj)
        {

            loginInfo info = (loginInfo)obj;
            string userName = info.userName;
            string password = info.password;
            bool verify = false;
            // A message from an earlier attempt is not shown again.
            ResponseMessage = null;
            IList<ParameterObj> parameters = new List<ParameterObj>() { 
                        new ParameterObj() { Key = "userename", Value = info.userName },
                        new ParameterObj() { Key = "password", Value = info.password } };
            try
            {
                HttpRequestHelp httpRequestHelp = new HttpRequestHelp(parameters);
                string result = httpRequestHelp.RequestWithBytesPostData(APIUrl.Clogin);
                JObject jsonObject = JObject.Parse(result);
                // A stat of 0 means success. The teacher id, the name and each class's class_id
                // and class_name are read from data, and each class is appended to
                // SysInfo.ClassList.
                int statCode = Convert.ToInt32(jsonObject["stat"]);
                if (statCode == 0)
                {
                    SysInfo.ID = jsonObject["data"]["id"].ToString();
                    SysInfo.UserName = userName;
                    SysInfo.Password = password;
                    SysInfo.TeacherName = jsonObject["data"]["name"].ToString();

                    foreach (var item in jsonObject["data"]["classes"])
                    {
                        ClassModel model = new ClassModel();
                        model.ClassId = Convert.ToInt32(item["class_id"]);
                        model.ClassName = item["class_name"].ToString();
                        SysInfo.ClassList.Add(model);
                    }

                    RememberLogin(userName, password);
                    RequestBehaviorLog.TLoginLog();
                    // The teacher is stored locally so that a later offline login can find the
                    // name and id by user name.
                    new TeacherBus().AddTeacher(SysInfo.UserName, SysInfo.ID, SysInfo.TeacherName);
                    verify = true;
                }
                else
                {
                    verify = false;
                    // On a non-zero stat the server's msg becomes the text shown to the user.
                    ResponseMessage = jsonObject["msg"].ToString();
                }
            }
            catch (Exception ex)
            {
                // A network error, unparsable JSON or a missing key ends up here. verify stays
                // false and ResponseMessage may be null, so syncUI falls back to its
                // connection-error text.
                SysLog.Log(ex);
            }

            this.syncUI(verify);
        }

        private void panel_loginButton_Paint(object sender, PaintEventArgs e)
        {
            // Draws a 1-pixel solid border, RGB 204,204,204, on all four sides of the panel.
            ControlPaint.DrawBorder(e.Graphics, panel_loginButton.ClientRectangle, Color.FromArgb(204, 204, 204), 1, ButtonBorderStyle.Solid,
             Color.FromArgb(204, 204, 204), 1, ButtonBorderStyle.Solid,
              Color.FromArgb(204, 204, 204), 1, ButtonBorderStyle.Solid,
               Color.FromArgb(204, 204, 204), 1, ButtonBorderStyle.Solid);
        }

        /// <summary>
        /// Sets the window Region on each resize: unchanged when minimized, a plain rectangle when
        /// maximized, otherwise a shape with rounded corners.
        /// </summary>
        private void LoginForm_Resize(object sender, EventArgs e)
        {
            Region rg = null;
            switch (WindowState)
            {
                case FormWindowState.Minimized:
                    //最小化时无操作 
                    return;
                case FormWindowState.Maximized:
                    rg = new System.Drawing.Region(this.ClientRectangle);//
                    break;
                default:
                    {
                        //使用GraphicsPath进行画图
                        using (System.Drawing.Drawing2D.GraphicsPath FormPath = new System.Drawing.Drawing2D.GraphicsPath())
                        {
                            // Each corner arc sits in a 7×7 box. At the designed width of 490, the
                            // right arcs start at x = 490 - 7 - 1 = 482, and consecutive arcs in
                            // the path are joined by straight edges.
                            int clipWidth = 7;//切除圆角幅度控制在7个单位
                            FormPath.AddArc(0, 0, clipWidth, clipWidth, 180, 90);        //(0,0,7,7,180,90)第一象限方角
                            FormPath.AddArc(this.Width - clipWidth - 1, 0, clipWidth, clipWidth, 270, 90);   //第二象限方角
                            FormPath.AddArc(this.Width - clipWidth - 1, this.Height - clipWidth - 1, clipWidth, clipWidth, 0, 90);  //第三象限方角
                            FormPath.AddArc(0, this.Height - clipWidth - 1, clipWidth, clipWidth, 90, 90);    //第四象限方角
                            rg = new System.Drawing.Region(FormPath);
                        }
                        break;
                    }
            }
            this.Region = rg;
        }



        /// <summary>
        /// 提供给子线程验证完后调用
        /// </summary>
        /// <param name="verifyResult"></param>
        public void syncUI(bool verifyResult)
        {
            // The delegate points back to this method, so a call from the worker thread is
            // replayed on the UI thread with the same argument, and that second call takes the
            // else branch.
            closeWinDelegate cd = new closeWinDelegate(syncUI);
            if (verifyResult)
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(cd, new object[] { verifyResult });
                }
                else
                {
                    this.Hide();
                    new HomeForm(versionCheckState).Show();
                }
            }
            else
            {
                // This checks btnLogin, which lives on the same UI thread as the form, so the
                // marshalling works as in the success branch.
                if (btnLogin.InvokeRequired)
                {
                    this.Invoke(cd, new object[] { verifyResult });
                }
                else
                {
                    EnabledControl(true);
                    // An empty message means the request threw or the server sent no msg. A
                    // generic server-error text is shown and the time is logged.
                    if (String.IsNullOrEmpty(ResponseMessage))
                    {
                        ResponseMessage = "服务器连接异常,请稍后重试";
                        SysLog.Log("服务器异常" + DateTime.Now.ToString());
                    }
                    CommHelp.ShowInfo(ResponseMessage);
                }
            }
        }
        private delegate void closeWinDelegate(bool verifyResult);


        private void button_min_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        private void button_close_Click(object sender, EventArgs e)
        {
            // Application.Exit closes the forms, and LoginForm_FormClosed then runs AppShutdown.
            Application.Exit();
        }

        private void txtName_Enter(object sender, EventArgs e)
        {
            // The name box uses "用户名" as placeholder text. Focusing it clears the placeholder, and
            // leaving it empty puts the placeholder back. Each also swaps the frame image and
            // label colour.
            if (txtName.Text.StartsWith("用户名"))
            {
                txtName.Text = "";
            }
            pic_UserName.Image = Properties.Resources.login_text_f;
            skinLabel_name.ForeColor = ColorTranslator.FromHtml("#3c7bf5");
        }


        private void txtName_Leave(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtName.Text))
            {
                txtName.Text = "用户名";
            }
            pic_UserName.Image = Properties.Resources.login_text;
            skinLabel_name.ForeColor = ColorTranslator.FromHtml("#999999");
        }

        /// <summary>
        /// Only the frame image and label colour change here, because the password box has no
        /// placeholder text.
        /// </summary>
        private void txtPwd_Enter(object sender, EventArgs e)
        {
            pic_UserPwd.Image = Properties.Resources.login_text_f;
            skinLabel_pwd.ForeColor = ColorTranslator.FromHtml("#3c7bf5");
        }

        private void txtPwd_Leave(object sender, EventArgs e)
        {
            skinLabel_pwd.ForeColor = ColorTranslator.FromHtml("#999999");
            pic_UserPwd.Image = Properties.Resources.login_text;
        }

        /// <summary>
        /// Hovering gives the text box focus, which triggers its Enter styling. The designer wires
        /// this handler only to txtName.
        /// </summary>
        private void InputTextBox_MouseEnter(object sender, EventArgs e)
        {
            (sender as TextBox).Focus();
        }

        /// <summary>
        /// Starts the same upgrade as LoginForm_Load but skips the one-minute guard. It still
        /// records ignoreTime before exiting.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                SysLog.Log("", CommHelp.GetTime(), "linkLabel1_LinkClicked", "需要更新版本，本地版本：" + NewVersionCheck.getLocalVersionFromXml());
                System.Diagnostics.Process.Start("upgrade.exe", Guid.NewGuid().ToString());
                ConfigHelp.SetValue("ignoreTime", System.DateTime.Now.ToString());
                Environment.Exit(0);
            }
            catch (Exception ex)
            {
                CommHelp.ShowError("启动更新程序时出现错误,请确保应用程序目录下更新程序(upgrade.exe)是否存在!");
                SysLog.Log(ex);
            }
        }
    }

    /// <summary>
    /// Carries the trimmed credentials to VerifyLogin through the single object parameter of
    /// Thread.Start.
    /// </summary>
    public class loginInfo
    {
        public string userName;
        public string password;
        public loginInfo(string userName, string password)
        {
            this.userName = userName;
            this.password = password;
        }
    }
}
