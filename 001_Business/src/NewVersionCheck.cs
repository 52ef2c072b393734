using Comm;
using DAL;
using Model;
using System;
using System.Xml;

namespace Business
{
    public class NewVersionCheck
    {
        /// <summary>
        /// 是否是强制更新
        /// </summary>
        /// <returns></returns>
        public static Boolean isCompulsory()
        {
            var manifest = NewVersionCheck.getManifestFromRemote();
            // The compulsory flag is read from Application.Location and must be "true" or "false";
            // if the manifest fetch failed, the update is not compulsory.
            return manifest != null && bool.Parse(manifest.Application.Location);
        }

        /// <summary>
        /// 检查是否有新版本
        /// </summary>
        /// <returns></returns>
        public static Boolean hasNewVersion()
        {
            //获取本地xml
            var vsLocal = NewVersionCheck.getLocalVersionFromXml();
            //获取远程xml-manifest
            var manifest = NewVersionCheck.getManifestFromRemote();
            //判断是否有新版本
            if (manifest == null)
            {
                // An unreachable or unparsable manifest counts as no new version rather than an
                // error.
                return false;
            }

            // Versions are compared part by part, so "1.10" ranks above "1.9" and "1.2.1" above
            // "1.2".
            if (new Version(manifest.Version) > new Version(vsLocal))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 获取远程manifest文件
        /// </summary>
        /// <returns></returns>
        static Updater.Core.Manifest getManifestFromRemote()
        {
            try
            {
                //获取最新manifest
                HttpRequestHelp http = new HttpRequestHelp();
                // xmlDoc is filled by getLocalVersionFromXml, so it is read here first.
                NewVersionCheck.getLocalVersionFromXml();
                var manifestUrl = NewVersionCheck.xmlDoc.SelectSingleNode("applicationUpdater").Attributes["manifestUri"].Value;
                var xmlData = http.RequestWithBytesPostData(manifestUrl);

                System.Xml.Serialization.XmlSerializer formatter = new System.Xml.Serialization.XmlSerializer(typeof(Updater.Core.Manifest));
                var reader = new XmlTextReader(xmlData, XmlNodeType.Document, null);
                // Clearing the resolver stops the parser from fetching external DTDs or entities
                // named in the downloaded manifest.
                reader.XmlResolver = null;
                return formatter.Deserialize(reader) as Updater.Core.Manifest;
            }
            catch (Exception err)
            {
                // Every failure is logged and turned into null, so callers must check for null.
                SysLog.Log(err);
                return null;
            }
            
        }

        //本地xml文档
        static XmlDocument xmlDoc = new XmlDocument();

        //本地xml存储路径
        static string localVerFile = System.IO.Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "update.config");

        /// <summary>
        /// 从本地xml获取版本信息
        /// </summary>
        /// <returns></returns>
        public static string getLocalVersionFromXml()
        {

            //读取本地xml
            NewVersionCheck.xmlDoc.Load(NewVersionCheck.localVerFile);
            //获取版本号
            return NewVersionCheck.xmlDoc.SelectSingleNode("applicationUpdater").Attributes["version"].Value;
        }
    }//end of class
}
