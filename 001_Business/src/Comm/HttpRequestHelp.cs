/*
 * Sends form-encoded POST requests to the platform and returns the reply text. The parameter list
 * given at construction is joined as key=value pairs without encoding, so callers encode values
 * themselves. The class also offers a fire-and-forget variant that only logs failures, a
 * reachability check against ServerUrl, and a pass-through to the new-version check.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Business;
using Model;

namespace Comm
{
    /// <summary>
    /// 向教学平台发送表单请求（key=value&amp;...，值由调用方按需编码），返回应答文本
    /// </summary>
    public class HttpRequestHelp
    {
        private readonly IList<ParameterObj> parameters;

        public HttpRequestHelp()
            : this(new List<ParameterObj>())
        {
        }

        public HttpRequestHelp(IList<ParameterObj> parameters)
        {
            // A null list becomes an empty one. A non-null list is stored as given, so later
            // changes the caller makes to it affect the next request.
            this.parameters = parameters ?? new List<ParameterObj>();
        }

        /// <summary>
        /// POST 参数表，返回应答文本
        /// </summary>
        public string RequestWithBytesPostData(string url)
        {
            // Parameters a=1 and b=2 give the body "a=1&b=2". No parameters give an empty body.
            byte[] body = Encoding.UTF8.GetBytes(string.Join("&", parameters.Select(p => p.Key + "=" + p.Value)));
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded; charset=utf-8";
            // The request fails with a WebException if the server does not answer within 30
            // seconds.
            request.Timeout = 30000;
            request.ContentLength = body.Length;
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(body, 0, body.Length);
            }
            // A non-success HTTP status throws a WebException instead of returning the text.
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        public string GetRequestPostData(string url)
        {
            return RequestWithBytesPostData(url);
        }

        /// <summary>
        /// 后台发送，不等应答；失败只记日志
        /// </summary>
        public void BeginGetRequestPostData(string url)
        {
            // The reply is discarded, and the caller is not told whether the request succeeded.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    RequestWithBytesPostData(url);
                }
                catch (Exception ex)
                {
                    SysLog.Log(ex);
                }
            });
        }

        /// <summary>
        /// 平台服务器是否可达
        /// </summary>
        public static bool isOnline()
        {
            try
            {
                // Sends a plain GET to the ServerUrl root with a 3-second timeout.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(ConfigHelp.GetValue("ServerUrl"));
                request.Timeout = 3000;
                using (request.GetResponse())
                {
                    return true;
                }
            }
            catch (WebException ex)
            {
                // An error status such as 404 or 500 still carries a response, which means the
                // server answered. Timeouts and connection failures have no response.
                return ex.Response != null;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool IsHaveNewVersion()
        {
            return NewVersionCheck.hasNewVersion();
        }
    }
}
