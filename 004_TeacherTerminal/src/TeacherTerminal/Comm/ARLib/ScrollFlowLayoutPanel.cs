/*
 * A flow layout panel that takes focus when the mouse enters or clicks it, so that mouse wheel
 * events reach it. Each wheel event scrolls the vertical bar by 20 units, kept within the scroll
 * range.
 */
using System.Windows.Forms;

namespace TeacherTerminal.Comm.ARLib
{
    public class ScrollFlowLayoutPanel : FlowLayoutPanel
    {
        /// <summary>
        /// 自定义滚动值
        /// </summary>
        int changeValue = 20;
        

        /// <summary>
        /// 鼠标点击
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            this.Focus();
            base.OnMouseClick(e);
        }

        /// <summary>
        /// 鼠标进入
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseEnter(System.EventArgs e)
        {
            this.Focus();
            base.OnMouseEnter(e);
        }

        /// <summary>
        /// 鼠标滚轮事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // A negative delta scrolls down, and any other delta, zero included, scrolls up. The
            // base handler is not called, so the default wheel scrolling does not also happen.
            if (e.Delta < 0)
            {
                // With Value 90 and Maximum 100, scrolling down sets the value to 100 rather than
                // 110.
                if (this.VerticalScroll.Maximum > this.VerticalScroll.Value + changeValue)
                {
                    this.VerticalScroll.Value += changeValue;
                }
                else
                {
                    this.VerticalScroll.Value = this.VerticalScroll.Maximum;
                }
            }
            else
            {
                if (this.VerticalScroll.Value > changeValue)
                {
                    this.VerticalScroll.Value -= changeValue;
                }
                else
                {
                    this.VerticalScroll.Value = 0;
                }
            }
        }

    }
}
