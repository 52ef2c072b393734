/*
 * Picture box that acts as a button, with separate images for normal, hover, pressed and disabled
 * states, and draws its Text centred over the image. Mouse and enabled-state overrides update the
 * hover flag and call ShowState, which picks the image to show. Each image setter also calls
 * ShowState so a change appears at once. IButtonControl lets a form use it as its accept or cancel
 * button.
 */
using System.Drawing;

namespace System.Windows.Forms
{
    /// <summary>
    /// 图片按钮：正常、悬停、按下、禁用四种图片，文字画在图片上
    /// </summary>
    public class ImageButton : PictureBox, IButtonControl
    {
        private Image normalImage;
        private Image hoverImage;
        private Image downImage;
        private Image enabledImage;
        /// <summary>
        /// True between MouseEnter and MouseLeave; ShowState reads it to choose between hoverImage
        /// and normalImage.
        /// </summary>
        private bool hover;

        public Image NormalImage
        {
            get { return normalImage; }
            set { normalImage = value; ShowState(); }
        }

        public Image HoverImage
        {
            get { return hoverImage; }
            set { hoverImage = value; ShowState(); }
        }

        public Image DownImage
        {
            get { return downImage; }
            set { downImage = value; ShowState(); }
        }

        /// <summary>
        /// 禁用时的图片
        /// </summary>
        public Image EnabledImage
        {
            get { return enabledImage; }
            set { enabledImage = value; ShowState(); }
        }

        public DialogResult DialogResult { get; set; }

        public override string Text
        {
            get { return base.Text; }
            // Invalidate forces a repaint, because the text is drawn in OnPaint rather than by the
            // PictureBox.
            set { base.Text = value; Invalidate(); }
        }

        public void NotifyDefault(bool value)
        {
        }

        public void PerformClick()
        {
            // A disabled button ignores PerformClick, including the call a form makes when this is
            // its accept button and Enter is pressed.
            if (Enabled)
            {
                OnClick(EventArgs.Empty);
            }
        }

        private void ShowState(Image pressed = null)
        {
            // Priority is disabled, then pressed, then hover, then normal. Example: disabled with
            // no EnabledImage gives null here, so the fallback shows NormalImage; hovering with no
            // HoverImage also shows NormalImage.
            Image image = !Enabled ? enabledImage : pressed ?? (hover ? hoverImage : normalImage);
            Image = image ?? normalImage;
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            ShowState();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            hover = true;
            ShowState();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            hover = false;
            ShowState();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                // Only the left button shows downImage; a right or middle press keeps the current
                // image.
                ShowState(downImage);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // On release the image is chosen again from the hover flag, so the hover image returns
            // if the pointer is still over the button.
            ShowState();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            if (!string.IsNullOrEmpty(Text))
            {
                // Drawn after base.OnPaint so the text lands on top of the image. It is centred on
                // one line and turns grey when the button is disabled.
                TextRenderer.DrawText(pe.Graphics, Text, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            }
        }
    }
}
