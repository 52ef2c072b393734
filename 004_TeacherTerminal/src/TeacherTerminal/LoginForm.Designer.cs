using System.Drawing;
using System.Windows.Forms;

namespace TeacherTerminal
{
    partial class LoginForm
    {
        private System.ComponentModel.IContainer components = null;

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
            this.lb_versions = new System.Windows.Forms.Label();
            this.pic_logo = new System.Windows.Forms.PictureBox();
            this.panel_loginButton = new System.Windows.Forms.Panel();
            this.lbl_RememberTitle = new System.Windows.Forms.Label();
            this.pb_Remember = new System.Windows.Forms.PictureBox();
            this.pbLoading = new System.Windows.Forms.PictureBox();
            this.btnLogin = new System.Windows.Forms.ImageButton();
            this.skinPanel_Form = new System.Windows.Forms.Panel();
            this.skinLabel_pwd = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.txtPwd = new System.Windows.Forms.TextBox();
            this.skinLabel_name = new System.Windows.Forms.Label();
            this.pic_UserName = new System.Windows.Forms.PictureBox();
            this.pic_UserPwd = new System.Windows.Forms.PictureBox();
            this.button_close = new System.Windows.Forms.ImageButton();
            this.button_min = new System.Windows.Forms.ImageButton();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.lblversion = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lklUpdate = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pic_logo)).BeginInit();
            this.panel_loginButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Remember)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLoading)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLogin)).BeginInit();
            this.skinPanel_Form.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_UserName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_UserPwd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.button_close)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.button_min)).BeginInit();
            this.SuspendLayout();
            // 
            // lb_versions
            // 
            this.lb_versions.AutoSize = true;
            this.lb_versions.BackColor = System.Drawing.Color.Transparent;
            this.lb_versions.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_versions.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lb_versions.Location = new System.Drawing.Point(73, 354);
            this.lb_versions.Name = "lb_versions";
            this.lb_versions.Size = new System.Drawing.Size(45, 20);
            this.lb_versions.TabIndex = 16;
            this.lb_versions.Text = "V1.55";
            // 
            // pic_logo
            // 
            this.pic_logo.BackColor = System.Drawing.Color.Transparent;
            this.pic_logo.Image = Properties.Resources.xiaoyu;
            this.pic_logo.Location = new System.Drawing.Point(164, 70);
            this.pic_logo.Name = "pic_logo";
            this.pic_logo.Size = new System.Drawing.Size(162, 117);
            this.pic_logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pic_logo.TabIndex = 12;
            this.pic_logo.TabStop = false;
            // 
            // panel_loginButton
            // 
            this.panel_loginButton.BackColor = System.Drawing.SystemColors.HighlightText;
            this.panel_loginButton.Controls.Add(this.lbl_RememberTitle);
            this.panel_loginButton.Controls.Add(this.pb_Remember);
            this.panel_loginButton.Controls.Add(this.pbLoading);
            this.panel_loginButton.Controls.Add(this.btnLogin);
            this.panel_loginButton.Location = new System.Drawing.Point(72, 287);
            this.panel_loginButton.Name = "panel_loginButton";
            this.panel_loginButton.Size = new System.Drawing.Size(348, 48);
            this.panel_loginButton.TabIndex = 11;
            this.panel_loginButton.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_loginButton_Paint);
            // 
            // lbl_RememberTitle
            // 
            this.lbl_RememberTitle.AutoSize = true;
            this.lbl_RememberTitle.ForeColor = System.Drawing.Color.FromArgb(152, 152, 152);
            this.lbl_RememberTitle.Location = new System.Drawing.Point(53, 14);
            this.lbl_RememberTitle.Name = "lbl_RememberTitle";
            this.lbl_RememberTitle.Size = new System.Drawing.Size(74, 21);
            this.lbl_RememberTitle.TabIndex = 50;
            this.lbl_RememberTitle.Text = "记住密码";
            this.lbl_RememberTitle.Click += new System.EventHandler(this.pb_Remember_Click);
            // 
            // pb_Remember
            // 
            this.pb_Remember.Image = Properties.Resources.login_checked;
            this.pb_Remember.Location = new System.Drawing.Point(35, 18);
            this.pb_Remember.Name = "pb_Remember";
            this.pb_Remember.Size = new System.Drawing.Size(14, 14);
            this.pb_Remember.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pb_Remember.TabIndex = 49;
            this.pb_Remember.TabStop = false;
            this.pb_Remember.Click += new System.EventHandler(this.pb_Remember_Click);
            // 
            // pbLoading
            // 
            this.pbLoading.BackColor = System.Drawing.Color.Transparent;
            this.pbLoading.Image = Properties.Resources.loading;
            this.pbLoading.Location = new System.Drawing.Point(206, 9);
            this.pbLoading.Name = "pbLoading";
            this.pbLoading.Size = new System.Drawing.Size(32, 32);
            this.pbLoading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbLoading.TabIndex = 48;
            this.pbLoading.TabStop = false;
            this.pbLoading.Visible = false;
            // 
            // btnLogin
            // 
            this.btnLogin.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnLogin.DownImage = null;
            this.btnLogin.EnabledImage = null;
            this.btnLogin.Font = new System.Drawing.Font("微软雅黑", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnLogin.ForeColor = System.Drawing.Color.White;
            this.btnLogin.HoverImage = Properties.Resources.button_login_ok_move;
            this.btnLogin.Location = new System.Drawing.Point(261, 9);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.NormalImage = Properties.Resources.button_login_ok;
            this.btnLogin.Size = new System.Drawing.Size(57, 33);
            this.btnLogin.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnLogin.TabIndex = 9;
            this.btnLogin.TabStop = false;
            this.btnLogin.Text = "登录";
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // skinPanel_Form
            // 
            this.skinPanel_Form.BackColor = System.Drawing.SystemColors.HighlightText;
            this.skinPanel_Form.Controls.Add(this.skinLabel_pwd);
            this.skinPanel_Form.Controls.Add(this.txtName);
            this.skinPanel_Form.Controls.Add(this.txtPwd);
            this.skinPanel_Form.Controls.Add(this.skinLabel_name);
            this.skinPanel_Form.Controls.Add(this.pic_UserName);
            this.skinPanel_Form.Controls.Add(this.pic_UserPwd);
            this.skinPanel_Form.Location = new System.Drawing.Point(73, 157);
            this.skinPanel_Form.Name = "skinPanel_Form";
            this.skinPanel_Form.Size = new System.Drawing.Size(347, 130);
            this.skinPanel_Form.TabIndex = 10;
            // 
            // skinLabel_pwd
            // 
            this.skinLabel_pwd.AutoSize = true;
            this.skinLabel_pwd.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel_pwd.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabel_pwd.ForeColor = System.Drawing.Color.FromArgb(152, 152, 152);
            this.skinLabel_pwd.Location = new System.Drawing.Point(33, 88);
            this.skinLabel_pwd.Name = "skinLabel_pwd";
            this.skinLabel_pwd.Size = new System.Drawing.Size(57, 21);
            this.skinLabel_pwd.TabIndex = 8;
            this.skinLabel_pwd.Text = "密   码";
            // 
            // txtName
            // 
            this.txtName.BackColor = System.Drawing.SystemColors.HighlightText;
            this.txtName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtName.ForeColor = System.Drawing.Color.FromArgb(60, 123, 245);
            this.txtName.Location = new System.Drawing.Point(95, 45);
            this.txtName.Margin = new System.Windows.Forms.Padding(0);
            this.txtName.MinimumSize = new System.Drawing.Size(28, 28);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(218, 28);
            this.txtName.TabIndex = 1;
            this.txtName.WordWrap = false;
            this.txtName.Enter += new System.EventHandler(this.txtName_Enter);
            this.txtName.Leave += new System.EventHandler(this.txtName_Leave);
            this.txtName.MouseEnter += new System.EventHandler(this.InputTextBox_MouseEnter);
            // 
            // txtPwd
            // 
            this.txtPwd.BackColor = System.Drawing.SystemColors.HighlightText;
            this.txtPwd.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPwd.ForeColor = System.Drawing.Color.FromArgb(60, 123, 245);
            this.txtPwd.Location = new System.Drawing.Point(95, 87);
            this.txtPwd.Margin = new System.Windows.Forms.Padding(0);
            this.txtPwd.MinimumSize = new System.Drawing.Size(28, 28);
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.Size = new System.Drawing.Size(218, 28);
            this.txtPwd.TabIndex = 2;
            this.txtPwd.UseSystemPasswordChar = true;
            this.txtPwd.WordWrap = false;
            this.txtPwd.Enter += new System.EventHandler(this.txtPwd_Enter);
            this.txtPwd.Leave += new System.EventHandler(this.txtPwd_Leave);
            // 
            // skinLabel_name
            // 
            this.skinLabel_name.AutoSize = true;
            this.skinLabel_name.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel_name.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabel_name.ForeColor = System.Drawing.Color.FromArgb(152, 152, 152);
            this.skinLabel_name.Location = new System.Drawing.Point(35, 45);
            this.skinLabel_name.Name = "skinLabel_name";
            this.skinLabel_name.Size = new System.Drawing.Size(58, 21);
            this.skinLabel_name.TabIndex = 0;
            this.skinLabel_name.Text = "用户名";
            // 
            // pic_UserName
            // 
            this.pic_UserName.Image = Properties.Resources.login_text;
            this.pic_UserName.Location = new System.Drawing.Point(28, 39);
            this.pic_UserName.Name = "pic_UserName";
            this.pic_UserName.Size = new System.Drawing.Size(290, 38);
            this.pic_UserName.TabIndex = 9;
            this.pic_UserName.TabStop = false;
            // 
            // pic_UserPwd
            // 
            this.pic_UserPwd.Image = Properties.Resources.login_text;
            this.pic_UserPwd.Location = new System.Drawing.Point(28, 82);
            this.pic_UserPwd.Name = "pic_UserPwd";
            this.pic_UserPwd.Size = new System.Drawing.Size(290, 38);
            this.pic_UserPwd.TabIndex = 10;
            this.pic_UserPwd.TabStop = false;
            // 
            // button_close
            // 
            this.button_close.BackColor = System.Drawing.Color.Transparent;
            this.button_close.DialogResult = System.Windows.Forms.DialogResult.None;
            this.button_close.DownImage = Properties.Resources.button_close_down;
            this.button_close.EnabledImage = null;
            this.button_close.HoverImage = Properties.Resources.button_close_move;
            this.button_close.Location = new System.Drawing.Point(440, 17);
            this.button_close.Name = "button_close";
            this.button_close.NormalImage = Properties.Resources.button_close;
            this.button_close.Size = new System.Drawing.Size(28, 21);
            this.button_close.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.button_close.TabIndex = 15;
            this.button_close.TabStop = false;
            this.button_close.Click += new System.EventHandler(this.button_close_Click);
            // 
            // button_min
            // 
            this.button_min.BackColor = System.Drawing.Color.Transparent;
            this.button_min.DialogResult = System.Windows.Forms.DialogResult.None;
            this.button_min.DownImage = Properties.Resources.button_min_dowm;
            this.button_min.EnabledImage = null;
            this.button_min.HoverImage = Properties.Resources.button_min_move;
            this.button_min.Location = new System.Drawing.Point(399, 17);
            this.button_min.Name = "button_min";
            this.button_min.NormalImage = Properties.Resources.button_min;
            this.button_min.Size = new System.Drawing.Size(28, 21);
            this.button_min.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.button_min.TabIndex = 14;
            this.button_min.TabStop = false;
            this.button_min.Click += new System.EventHandler(this.button_min_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(0, 0);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(0, 29);
            this.textBox1.TabIndex = 0;
            this.textBox1.Text = "窗口初始化时焦点定位到这个控件";
            // 
            // lblversion
            // 
            this.lblversion.AutoSize = true;
            this.lblversion.BackColor = System.Drawing.SystemColors.Control;
            this.lblversion.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblversion.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lblversion.Location = new System.Drawing.Point(5, 354);
            this.lblversion.Name = "lblversion";
            this.lblversion.Size = new System.Drawing.Size(68, 20);
            this.lblversion.TabIndex = 17;
            this.lblversion.Text = "软件版本:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.SystemColors.Control;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 10.25F);
            this.label3.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.label3.Location = new System.Drawing.Point(275, 354);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(211, 20);
            this.label3.TabIndex = 17;
            this.label3.Text = "屏幕分辨率建议1024*768或更高";
            // 
            // lklUpdate
            // 
            this.lklUpdate.AutoSize = true;
            this.lklUpdate.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lklUpdate.LinkColor = System.Drawing.Color.RoyalBlue;
            this.lklUpdate.Location = new System.Drawing.Point(135, 354);
            this.lklUpdate.Name = "lklUpdate";
            this.lklUpdate.Size = new System.Drawing.Size(124, 20);
            this.lklUpdate.TabIndex = 18;
            this.lklUpdate.TabStop = true;
            this.lklUpdate.Text = "有新版本,点击更新";
            this.lklUpdate.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // LoginForm
            // 
            this.AcceptButton = this.btnLogin;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = Properties.Resources.beijing;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(490, 386);
            this.Controls.Add(this.lklUpdate);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblversion);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.button_close);
            this.Controls.Add(this.button_min);
            this.Controls.Add(this.lb_versions);
            this.Controls.Add(this.pic_logo);
            this.Controls.Add(this.panel_loginButton);
            this.Controls.Add(this.skinPanel_Form);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "慧学云智能授课交互系统";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.LoginForm_FormClosed);
            this.Load += new System.EventHandler(this.LoginForm_Load);
            this.Resize += new System.EventHandler(this.LoginForm_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.pic_logo)).EndInit();
            this.panel_loginButton.ResumeLayout(false);
            this.panel_loginButton.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Remember)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLoading)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLogin)).EndInit();
            this.skinPanel_Form.ResumeLayout(false);
            this.skinPanel_Form.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_UserName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_UserPwd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.button_close)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.button_min)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.TextBox txtPwd;
        private System.Windows.Forms.Label skinLabel_name;
        private System.Windows.Forms.Label skinLabel_pwd;
        private System.Windows.Forms.ImageButton btnLogin;
        private System.Windows.Forms.Panel skinPanel_Form;
        private System.Windows.Forms.Panel panel_loginButton;
        private System.Windows.Forms.PictureBox pic_logo;
        private System.Windows.Forms.Label lb_versions;
        private System.Windows.Forms.ImageButton button_min;
        private System.Windows.Forms.ImageButton button_close;
        private System.Windows.Forms.PictureBox pic_UserName;
        private System.Windows.Forms.PictureBox pic_UserPwd;
        private System.Windows.Forms.PictureBox pbLoading;
        private System.Windows.Forms.PictureBox pb_Remember;
        private System.Windows.Forms.Label lbl_RememberTitle;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label lblversion;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.LinkLabel lklUpdate;
    }
}
