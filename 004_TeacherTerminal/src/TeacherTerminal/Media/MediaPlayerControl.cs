/*
 * A user control that pairs a media player docked to fill with a 24-pixel close button docked
 * right. Play loads a path into the player and starts it. The button and CloseMedia both close the
 * player.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AxWMPLib;

namespace TeacherTerminal.Media
{
    /// <summary>
    /// 课件音频播放条：播放器控件，可带关闭按钮
    /// </summary>
    public class MediaPlayerControl : UserControl
    {
        private readonly AxWindowsMediaPlayer player = new AxWindowsMediaPlayer();
        private readonly Button closeButton = new Button();

        public MediaPlayerControl()
        {
            closeButton.Text = "×";
            closeButton.Size = new Size(24, 24);
            closeButton.Dock = DockStyle.Right;
            closeButton.Click += (s, e) => CloseMedia();
            player.Dock = DockStyle.Fill;
            // The player is added before the button because WinForms docks the last-added control
            // first. That way the button takes its right strip and the player fills what is left.
            Controls.Add(player);
            Controls.Add(closeButton);
        }

        /// <summary>
        /// 是否显示关闭按钮
        /// </summary>
        public bool CloseButton
        {
            get { return closeButton.Visible; }
            set { closeButton.Visible = value; }
        }

        public void Play(string fileName)
        {
            player.URL = fileName;
            player.play();
        }

        public void CloseMedia()
        {
            player.close();
        }
    }
}
