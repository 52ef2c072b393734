// Stand-in for AxDSOFramer.AxFramerControl, the ActiveX wrapper of the Office document framer
// that PlayPPTWindow shows a .ppt/.pptx in. There is no COM here: this is a plain control that
// draws the open document's file name and a page number. With focus, Up/PageUp and
// Down/PageDown move the page, F5 goes back to page 1 (the keys PlayPPTWindow sends).
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace AxDSOFramer
{
    public class AxFramerControl : Control, ISupportInitialize
    {
        private string document;
        private int page = 1;

        public AxFramerControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.OptimizedDoubleBuffer, true);
            BackColor = Color.White;
        }

        public bool Menubar { get; set; }
        public bool Toolbars { get; set; }
        public bool Titlebar { get; set; }

        /// <summary>The designer's saved ActiveX state; stored, not used.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AxHost.State OcxState { get; set; }

        /// <summary>The page shown (1 after Open and after F5).</summary>
        public int Page { get { return page; } }

        /// <summary>Opens a document by path; throws FileNotFoundException when there is no such file.</summary>
        public void Open(object document)
        {
            string path = Convert.ToString(document);
            if (!File.Exists(path))
                throw new FileNotFoundException("文档不存在", path);
            this.document = path;
            page = 1;
            Invalidate();
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Up: case Keys.Down: case Keys.PageUp: case Keys.PageDown: return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (document == null) return;
            int old = page;
            switch (e.KeyCode)
            {
                case Keys.Up: case Keys.PageUp: if (page > 1) page--; break;
                case Keys.Down: case Keys.PageDown: page++; break;
                case Keys.F5: page = 1; break;
            }
            if (page != old) Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            string text = "Office 文档框架 (stand-in)\n"
                + (document == null ? "未打开文档" : Path.GetFileName(document) + "\n第 " + page + " 页");
            TextRenderer.DrawText(e.Graphics, text, Font, ClientRectangle, ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }
    }
}
