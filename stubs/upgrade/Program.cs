// Stand-in for the external updater program upgrade.exe, which LoginForm starts when the
// platform's manifest is newer. It only records that it was started: one line (time and
// arguments) appended to upgrade.log in its own folder. Exit code 0, or 1 if it cannot write.
using System;
using System.IO;

namespace Upgrade
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            try
            {
                string log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "upgrade.log");
                File.AppendAllText(log, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
                    + " upgrade.exe started, arguments: " + string.Join(" ", args) + Environment.NewLine);
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("upgrade.log: " + ex.Message);
                return 1;
            }
        }
    }
}
