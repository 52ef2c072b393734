/*
 * Parses JSON text, or a UTF-8 file, into a JObject. Either throws if the top-level value is not
 * an object, for example an array.
 */
using System.IO;
using System.Text;
using Newtonsoft.Json.Linq;

namespace Comm.Net
{
    public static class JsonNet
    {
        public static JObject ReadJsonParse(string json)
        {
            return JObject.Parse(json);
        }

        public static JObject ReadJsonFile(string path)
        {
            return JObject.Parse(File.ReadAllText(path, Encoding.UTF8));
        }
    }
}
