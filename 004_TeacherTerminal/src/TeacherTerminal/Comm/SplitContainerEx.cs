/*
 * Toggles whether the left panel is collapsed, so one call hides it and the next shows it again.
 */
using System.Windows.Forms;

namespace TeacherTerminal.Comm
{
    /// <summary>
    /// 可收起左侧面板的分隔容器
    /// </summary>
    public class SplitContainerEx : SplitContainer
    {
        public void CollapseOrExpand()
        {
            Panel1Collapsed = !Panel1Collapsed;
        }
    }
}
