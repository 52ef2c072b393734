/*
 * Shows one student's name and, optionally, their answer on a control with a fixed size. The
 * constructor measures sample strings to size the name and result slots. It then shortens a name
 * or result that is too wide for its slot. OnPaint draws into an off-screen bitmap and copies it
 * to the screen. SetDrawResult shows or hides the answer and repaints.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace TeacherTerminal.Comm.ARLib
{
    class ARControl : Control
    {
        Student student;
        bool isDrawResult;

        public Font StudentFont {
            set
            {
                // Only the font used for drawing changes; the slot widths, control size and
                // shortened texts set in the constructor are not measured again.
                this.studentFont = value;
                this.Invalidate();
            }
        }
        Font studentFont = new Font("微软雅黑", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
        Font SeparationFont = new Font("Calibri", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        Brush nameBrush = new SolidBrush(ColorTranslator.FromHtml("#111111"));
        Brush resultBrush = new SolidBrush(ColorTranslator.FromHtml("#3399ff"));

        internal ARControl(string name, string result, bool drawResult)
        {
            // Double buffering, with all painting done in WM_PAINT, avoids flicker, and
            // ResizeRedraw repaints on every size change.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.student = new Student();
            // This has to come after the Student is created, because MeasureStr writes the widths
            // and height into that object; it does not need the name or result.
            this.MeasureStr();
            this.student.Name = name;
            this.student.Result = result;
            this.isDrawResult = drawResult;
            System.Drawing.Graphics graphics = this.CreateGraphics();
            // The name slot is as wide as a sample four-character string. A wider name is cut to
            // its first three characters plus "...".
            if (graphics.MeasureString(name, this.studentFont).Width > student.NameWidth)
            {
                this.student.DisplayName = name.Substring(0, 3) + "...";
            }
            else
            {
                this.student.DisplayName = name;
            }
            // The result slot is as wide as "A,B,C,D", and a wider result is shortened the same
            // way.
            if (graphics.MeasureString(result, this.studentFont).Width > this.student.ResultWidth)
            {
                this.student.DisplayResult = result.Substring(0, 3) + "...";
            }
            else
            {
                this.student.DisplayResult = result;
            }
            graphics.Dispose();
        }

        /// <summary>
        /// 设置是否绘制
        /// </summary>
        /// <param name="drawResult"></param>
        internal void SetDrawResult(bool drawResult)
        {
            this.isDrawResult = drawResult;
            this.Invalidate();
        }

        /// <summary>
        /// 绘制学生
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (this.student == null)
            {
                return;
            }
            System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(Width, Height);
            System.Drawing.Graphics bitG = System.Drawing.Graphics.FromImage(bitmap);
            // The parent's background colour is copied on every paint, so the control blends in if
            // the parent's colour changes.
            this.BackColor = this.Parent.BackColor;
            bitG.Clear(this.BackColor);
            bitG.DrawString(this.student.DisplayName, this.studentFont, this.nameBrush, this.ClientRectangle);
            if (this.isDrawResult)
            {
                // The answer starts 6 units before the end of the name slot, so it sits close to
                // the name.
                bitG.DrawString(this.student.DisplayResult, this.studentFont, this.resultBrush, this.student.NameWidth - 6, 0);
            }
            e.Graphics.DrawImage(bitmap, 0, 0);
            bitG.Dispose();
            bitmap.Dispose();
        }

        /// <summary>
        /// 计算内容需要的宽高
        /// </summary>
        private void MeasureStr()
        {
            System.Drawing.Graphics g = this.CreateGraphics();
            this.student.StudentHeight = g.MeasureString(this.student.Separation, this.studentFont).Height;
            this.student.SeparationWidth = g.MeasureString(this.student.Separation, this.SeparationFont).Width;
            this.student.NameWidth = g.MeasureString("阿萨德发", this.studentFont).Width;
            this.student.ResultWidth = g.MeasureString("A,B,C,D", this.studentFont).Width;
            // The height is that of a single space in the student font. If the name is 80.3 wide
            // and the result 70.2, the width rounds up from 150.5 to 151, and both the minimum and
            // maximum size are fixed to it.
            SizeF sizef = new SizeF(this.student.NameWidth + this.student.ResultWidth, this.student.StudentHeight);
            Size s = new Size(Convert.ToInt32(Math.Ceiling(sizef.Width)), Convert.ToInt32(Math.Ceiling(sizef.Height)));
            this.MaximumSize = this.MinimumSize = s;
            g.Dispose();
        }

        /// <summary>
        /// 释放内存
        /// </summary>
        internal void StudentDispose()
        {
            this.Dispose();
        }
    }
}
