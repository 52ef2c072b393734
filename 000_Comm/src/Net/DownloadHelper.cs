/*
 * Downloads a URI synchronously to a local file, creating the target folder first because
 * WebClient.DownloadFile does not create folders.
 */
using System;
using System.IO;
using System.Net;

namespace Comm.Net
{
    public static class DownloadHelper
    {
        /// <summary>
        /// 同步下载到本地文件，目录不存在时先建目录
        /// </summary>
        public static void SyncDownload(Uri source, string localPath)
        {
            string dir = Path.GetDirectoryName(localPath);
            // A bare file name has an empty folder part and is written to the current directory.
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            using (var client = new WebClient())
            {
                client.DownloadFile(source, localPath);
            }
        }
    }
}
