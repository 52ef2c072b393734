using System.Net;

namespace TeacherTerminal.Comm
{
    /// <summary>
    /// 下载用的 WebClient
    /// </summary>
    public class WebClientEx : WebClient
    {
    }
}
