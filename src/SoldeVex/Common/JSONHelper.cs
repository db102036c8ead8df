/*
 * Turns any object into a JSON string with Newtonsoft.Json's default settings.
 */
using Newtonsoft.Json;

namespace SoldeVex.PriveBex.Common
{
    public static class JSONHelper
    {
        public static string objectToJson(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }
    }
}
