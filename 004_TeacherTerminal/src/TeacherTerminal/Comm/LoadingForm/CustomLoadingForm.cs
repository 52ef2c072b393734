/*
 * Borderless wait form that, once loaded, runs the Execute delegate on a background thread and
 * reports progress back on the UI thread. The work gets a LoadingArgs whose OnChange marshals it
 * to SetState through Invoke. SetState shows captions while the state is Initializtion or
 * Handling. On Completion or Error it enables the owner form again and closes the form. Execute
 * must be set before the form loads, because OnLoad starts the work at once.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace TeacherTerminal.Comm.LoadingForm
{
    /// <summary>
    /// јЩ‘Ўљм√жГгаово
    /// </summary>
    sealed class CustomLoadingForm : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblCaption;

        /// <summary>
        /// …и÷√—Хљк
        /// </summary>
        public LoadingStyle Style { get; set; }

        /// <summary>
        /// ќпkg£ͱ 
        /// </summary>
        /// <param name="style"></param>
        public CustomLoadingForm(LoadingStyle style)
        {
            InitializeComponent();
            this.Style = style;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The delegate ends by reporting Completion when Execute returns, or Error with the
            // exception message when it throws. A null Execute also ends up reported as an Error.
            var loading = new Action<Form>((e_) =>
            {
                LoadingArgs args = new LoadingArgs();
                args.Owner = this.Owner;
                // Invoke blocks the worker until SetState has run on the UI thread, so states are
                // applied in the order they are reported.
                args.OnChange = new Action<LoadingArgs>((state) => { this.Invoke(new Action<LoadingArgs>(SetState), args); });
                try
                {
                    OnExecute(args);
                    args.State = LoadingState.Completion;
                    args.Change();
                }
                catch (Exception ex)
                {
                    args.State = LoadingState.Error;
                    args.Error = ex.Message;
                    args.Change();
                }
            });
            ExecuteInvoke(loading);

        }

        /// <summary>
        /// “мЅй÷        
        /// </summary>
        /// <param name="execute"></param>
        private void ExecuteInvoke(Action<Form> execute)
        {
            // Delegate BeginInvoke queues the work on a thread pool thread and returns at once, so
            // OnLoad does not wait. The callback recovers the delegate from the AsyncResult and
            // calls EndInvoke to finish the asynchronous call.
            execute.BeginInvoke(this, ac =>
            {
                var action = ((System.Runtime.Remoting.Messaging.AsyncResult)ac).AsyncDelegate as Action<Form>;
                if (action != null)
                {
                    action.EndInvoke(ac);
                }
            }, null);
        }

        /// <summary>
        /// ”пщпЊгапь–ќ
        /// </summary>
        /// <param name="e"></param>
        private void SetState(LoadingArgs e)
        {
            switch (e.State)
            {
                case LoadingState.Initializtion:
                case LoadingState.Handling:
                    lblCaption.Text = e.Caption;
                    break;
                case LoadingState.Completion:
                    // The owner is enabled again before the form closes, so it can take input once
                    // the wait form is gone.
                    this.Owner.Enabled = true;
                    this.Close();
                    break;
                case LoadingState.Error:
                    if (e.Error != null)
                    {
                        // A message is shown only when Error is not null; the form closes either
                        // way.
                        MessageBox.Show(e.Error, "处理错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    this.Owner.Enabled = true;
                    this.Close();
                    break;
            }
        }

        /// <summary>
        /// —ІҐжЬвƒ««о
        /// </summary>
        /// <param name="args">іўгљссіцѓ“</param>
        private void OnExecute(LoadingArgs args)
        {
            Execute(args);
        }

        /// <summary>
        /// є»
        /// </summary>
        public Action<LoadingArgs> Execute { get; set; }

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
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblCaption = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.lblCaption);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(360, 67);
            this.panel1.TabIndex = 4;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::TeacherTerminal.Properties.Resources.wait;
            this.pictureBox1.Location = new System.Drawing.Point(12, 16);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(37, 33);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // lblCaption
            // 
            this.lblCaption.AutoSize = true;
            this.lblCaption.Location = new System.Drawing.Point(64, 26);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(155, 12);
            this.lblCaption.TabIndex = 1;
            this.lblCaption.Text = "正在加载数据,请稍等......";
            // 
            // CustomLoadingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 67);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomLoadingForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
