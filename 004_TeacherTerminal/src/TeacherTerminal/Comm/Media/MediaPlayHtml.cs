/*
 * Builds an HTML fragment holding an ActiveX media player object plus small script functions, then
 * drives that player from C# by calling those functions through a WebBrowser's document. The
 * fragment must already be loaded in the browser before MediaPlay, MediaPause or MediaClose are
 * called, because each of them only invokes a script function by name.
 */
using AxWMPLib;
using Comm;
using System.Text;
using System.Windows.Forms;

namespace TeacherTerminal.Comm.Media
{
    /// <summary>
    /// Ѕґљш…њ
    /// </summary>
    public class MediaPlayHtml
    {
        /// <summary>
        /// ¬р дукавП
        /// </summary>
        /// <returns></returns>
        public static string CreateMediaPlayHtml(string playFileName)
        {
            StringBuilder sb = new StringBuilder();
            // The same random id names the object element and the script variable that refers to
            // it, so the script functions reach this player.
            string id = CommHelp.GetRandom(8);
            sb.AppendLine($"<object classid=\"clsid:22D6F312-B0F6-11D0-94AB-0080C74C7E95\" id=\"{id}\" width=\"500\" height=\"60\">");
            sb.AppendLine($"<param name=\"Filename\" value=\"{playFileName}\" valuetype=\"ref\">");
            // AutoStart 0 keeps the file from playing until mediaPlay is called.
            sb.AppendLine("<param name = \"AutoStart\" value =\"0\">");
            sb.AppendLine("<param name = \"ShowPositionControls\" value =\"0\">");
            sb.AppendLine("</object>");
            sb.AppendLine("<script type=\"text/javascript\">");
            sb.AppendLine($"var {id} = document.getElementById('{id}');");
            // One mediaPlay serves both calls: with a file name it loads that file first.
            sb.AppendLine("function mediaPlay(fileName) {");
            sb.AppendLine(" if (fileName) {");
            sb.AppendLine($"  {id}.Filename = fileName;");
            sb.AppendLine(" }");
            sb.AppendLine($" {id}.play();");
            sb.AppendLine("}");

            sb.AppendLine("function mediaPause() {");
            sb.AppendLine($" {id}.pause();");
            sb.AppendLine("}");

            sb.AppendLine("function mediaClose() {");
            sb.AppendLine($" {id}.stop();");
            sb.AppendLine("}");

            sb.AppendLine("</script>");
            return sb.ToString();
        }

        public static void MediaPlay(System.Windows.Forms.WebBrowser webbrowser)
        {
            webbrowser.Document.InvokeScript("mediaPlay");
        }

        public static void MediaPlay(System.Windows.Forms.WebBrowser webbrowser, string fileName)
        {
            // The file name is passed to mediaPlay, which switches the player to that file before
            // playing.
            webbrowser.Document.InvokeScript("mediaPlay", new string[] { fileName });
        }

        public static void MediaClose(System.Windows.Forms.WebBrowser webbrowser)
        {
            // mediaClose stops the player.
            webbrowser.Document.InvokeScript("mediaClose");
        }

        public static void MediaPause(System.Windows.Forms.WebBrowser webbrowser)
        {
            webbrowser.Document.InvokeScript("mediaPause");
        }
    }
}
