using System.Windows.Forms;

namespace TeacherTerminal.Comm
{
    /// <summary>
    /// 程序窗口的基类
    /// </summary>
    public class BaseForm : Form
    {
    }
}
