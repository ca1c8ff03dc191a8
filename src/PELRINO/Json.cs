/*
 * Wraps Newtonsoft's JsonConvert.SerializeObject with its default settings to turn any object into
 * a JSON string.
 */
using Newtonsoft.Json;

namespace PELRINO
{
    /// <summary>
    /// JSON工具
    /// </summary>
    public class Json
    {
        public static string Serialize(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }
    }
}
