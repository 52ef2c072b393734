// Stand-in for AxWMPLib, the ActiveX wrapper of the Windows Media Player control. There is no
// COM and no audio here: AxWindowsMediaPlayer is a plain control whose "playing" is a state
// with a position that advances on a timer. It shows the file name, the state and the position.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace AxWMPLib
{
    public enum MediaPlayState
    {
        Closed,   // no file
        Stopped,
        Playing,
        Paused
    }

    public class AxWindowsMediaPlayer : Control
    {
        private readonly Timer clock = new Timer { Interval = 500 };
        private string url;
        private MediaPlayState state = MediaPlayState.Closed;
        private DateTime lastTick;

        public AxWindowsMediaPlayer()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            clock.Tick += (s, e) =>
            {
                DateTime now = DateTime.Now;
                CurrentPosition += (now - lastTick).TotalSeconds;
                lastTick = now;
                Invalidate();
            };
        }

        /// <summary>Raised after PlayState changes.</summary>
        public event EventHandler PlayStateChange;

        /// <summary>Setting it loads the file (state Stopped, position 0; it does not start
        /// playing); null or empty closes. Throws FileNotFoundException for a missing file.</summary>
        public string URL
        {
            get { return url ?? ""; }
            set
            {
                if (string.IsNullOrEmpty(value)) { close(); return; }
                if (!File.Exists(value)) throw new FileNotFoundException("媒体文件不存在", value);
                url = value;
                CurrentPosition = 0;
                SetState(MediaPlayState.Stopped);
            }
        }

        public MediaPlayState PlayState { get { return state; } }

        /// <summary>Seconds played since the file was loaded or stopped.</summary>
        public double CurrentPosition { get; private set; }

        public void play()
        {
            if (state == MediaPlayState.Closed || state == MediaPlayState.Playing) return;
            lastTick = DateTime.Now;
            clock.Start();
            SetState(MediaPlayState.Playing);
        }

        public void pause()
        {
            if (state != MediaPlayState.Playing) return;
            clock.Stop();
            SetState(MediaPlayState.Paused);
        }

        public void stop()
        {
            if (state == MediaPlayState.Closed) return;
            clock.Stop();
            CurrentPosition = 0;
            SetState(MediaPlayState.Stopped);
        }

        /// <summary>Unloads the file.</summary>
        public void close()
        {
            clock.Stop();
            url = null;
            CurrentPosition = 0;
            SetState(MediaPlayState.Closed);
        }

        private void SetState(MediaPlayState value)
        {
            bool changed = state != value;
            state = value;
            Invalidate();
            if (changed && PlayStateChange != null) PlayStateChange(this, EventArgs.Empty);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            string[] names = { "未加载", "停止", "播放", "暂停" };
            TimeSpan pos = TimeSpan.FromSeconds(Math.Floor(CurrentPosition));
            string text = "媒体播放器 (stand-in, 无声音)\n"
                + (url == null ? "" : Path.GetFileName(url) + "\n")
                + names[(int)state] + "  " + pos.ToString(@"mm\:ss");
            TextRenderer.DrawText(e.Graphics, text, Font, ClientRectangle, ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) clock.Dispose();
            base.Dispose(disposing);
        }
    }
}
