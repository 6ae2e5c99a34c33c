/*
 * Holds one process-wide translation map, filled by InitWithJson from a JSON resource wrapper and
 * read by Get, which returns the key itself when no translation exists, e.g. Get("clock") yields
 * "clock".
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GalreRa.l12n
{
    public class Strings   
    {
        private static Dictionary<string, string> sStringMap;

        public static void InitWithJson(string jsonData)
        {
            sStringMap = new Dictionary<string, string>();
            var wrapper = JsonConvert.DeserializeObject<TranslationResourceWrapper>(jsonData);
            var translations = wrapper.Resources.Translations;
            foreach (var translation in translations)
            {
                // A repeated name keeps the last text.
                sStringMap[translation.Name] = translation.Text;
            }
        }

        public static string Get(string key)
        {
            return sStringMap.ContainsKey(key) ? sStringMap[key] : key;
        }
    }
}
