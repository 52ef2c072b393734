/*
 * Opens a slide file in an embedded document control, starts the show by sending F5 and turns page
 * requests from the main form's ChairControl event into Up/Down keystrokes. Load opens the file,
 * records the form size and starts a one-shot timer that sends F5 after 500 ms. CreateVote and
 * RemoveVote attach and detach the page handler. Activation and closing report to
 * HomeForm.MainFormObject, passing the window handle string from IDNUM as this form's ID.
 */
using AxDSOFramer;
using Business;
using Comm;
using DAL;
using Model;
using Model.Enum;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TeacherTerminal
{
    public class PlayPPTWindow : Form, ITorteNix
    {
        /// <summary>
        /// Captured in Load after the file is opened; PlayPPTWindow_SizeChanged then uses it as
        /// both minimum and maximum size, so the form cannot be resized away from it.
        /// </summary>
        private Size formSize;		//用于改变尺寸的变量
        private string filePath;
        private IContainer components = null;
        private AxFramerControl axFramerControl1;

        public PlayPPTWindow(string _filePath)
        {
            filePath = _filePath;
            InitializeComponent();
        }

        #region 初始化
        /// <summary>
        /// One-shot: Timer_Tick stops it before sending F5, so F5 is sent once, about 500 ms after
        /// Load.
        /// </summary>
        Timer StartTimer = new Timer();
        private void PlayPPTWindow_Load(object sender, EventArgs e)
        {
            try
            {
                // When the connection is not Ready, F5 is sent at once and the user is told to
                // page with keyboard or mouse; the timer below still sends a second F5.
                if (HomeForm.MainFormObject.TorteNixConnState != Enum_TorteNixConnState.Ready)
                {
                    SendKeys.SendWait("{F5}");
                    CommHelp.ShowInfo("基站连接失败,请使用键盘或鼠标进行翻页操作");
                }
                axFramerControl1.Size = new Size(this.Width - 200, this.Height);
                axFramerControl1.Menubar = false;
                axFramerControl1.Toolbars = true;
                axFramerControl1.Titlebar = false;

                StartTimer.Interval = 500;
                StartTimer.Tick += new EventHandler(Timer_Tick);
                axFramerControl1.Open(filePath);
                formSize = this.Size;
                StartTimer.Start();

                // Subscribed only after formSize is set, so the handler never applies an empty
                // size.
                SizeChanged += new EventHandler(PlayPPTWindow_SizeChanged);
            }
            catch (Exception ex)
            {
                CommHelp.ShowError("课件加载失败.");
                SysLog.Log(SysInfo.ID, CommHelp.GetTime(), "PlayPPTWindow_Load", ex);
            }
        }

        public string GetFormName()
        {
            return this.Name;
        }
        /// <summary>
        /// Each call adds another subscription, so two calls without RemoveVote make every page
        /// request send its key twice.
        /// </summary>
        public void CreateVote()
        {
            HomeForm.MainFormObject.Req.ChairControl += Req_ChairControl;
        }

        public void RemoveVote()
        {
            HomeForm.MainFormObject.Req.ChairControl -= Req_ChairControl;
        }

        public string IDNUM()
        {
            return this.Handle.ToString();
        }

        /// <summary>
        /// 处理翻页
        /// </summary>
        private void Req_ChairControl(string BaseTag, int KeyID, int ReqType, string ReqInfo)
        {
            // "2" sends Up and "8" sends Down; any other value is ignored. The keys go to
            // whichever window has focus.
            switch (ReqInfo)
            {
                case "2"://上翻页
                    SendKeys.SendWait("{UP}");
                    break;
                case "8"://下翻页
                    SendKeys.SendWait("{DOWN}");
                    break;
            }
        }

        private void PlayPPTWindow_SizeChanged(object sender, EventArgs e)
        {
            this.MaximumSize = this.formSize;
            this.MinimumSize = this.formSize;
            this.Location = new Point(0, 0);
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            StartTimer.Stop();
            SendKeys.SendWait("{F5}");
        }
        #endregion

        #region 关闭前处理
        private void PlayPPTWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            HomeForm.MainFormObject.RemoveTorteNixEventForActivedForm();
        }
        #endregion

        #region 前台事件

        private void PlayPPTWindow_Activated(object sender, EventArgs e)
        {
            HomeForm.MainFormObject.ActiveChanged(IDNUM());
        }
        #endregion

        #region 窗体设计
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PlayPPTWindow));
            this.axFramerControl1 = new AxFramerControl();
            ((ISupportInitialize)(this.axFramerControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // axFramerControl1
            // 
            this.axFramerControl1.Dock = DockStyle.Fill;
            this.axFramerControl1.Enabled = true;
            this.axFramerControl1.Location = new Point(0, 0);
            this.axFramerControl1.Name = "axFramerControl1";
            this.axFramerControl1.OcxState = ((AxHost.State)(resources.GetObject("axFramerControl1.OcxState")));
            this.axFramerControl1.Size = new Size(729, 559);
            this.axFramerControl1.TabIndex = 0;
            // 
            // PlayPPTWindow
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(729, 559);
            this.Controls.Add(this.axFramerControl1);
            this.Name = "PlayPPTWindow";
            this.Text = "快捷键: 取消播放 ESC;从起始页播放 F5";
            this.WindowState = FormWindowState.Maximized;
            this.Activated += new EventHandler(this.PlayPPTWindow_Activated);
            this.FormClosing += new FormClosingEventHandler(this.PlayPPTWindow_FormClosing);
            this.Load += new EventHandler(this.PlayPPTWindow_Load);
            ((ISupportInitialize)(this.axFramerControl1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
