namespace TeacherTerminal
{
    using System.Windows.Forms;

    /// <summary>
    /// ITorteNix 的摘要说明。
    /// </summary>
    public interface ITorteNix
    {


        /// <summary>
        /// 创建投票
        /// </summary>
        void CreateVote();


        /// <summary>
        /// 删除投票
        /// </summary>
        void RemoveVote();

        /// <summary>
        /// 得到页码
        /// </summary>
        string IDNUM();

        /// <summary>
        /// 获取窗体名称
        /// </summary>
        /// <returns></returns>
        string GetFormName();


        /// <summary>
        /// 显示
        /// </summary>
        void Show();

        /// <summary>
        /// The form is shown modally, and the call returns once it is closed.
        /// </summary>
        DialogResult ShowDialog();

    }
}
