/*
 * Process-wide store of string values that components share, keyed by component name and key. A
 * value never set reads as null.
 */
using System.Collections.Concurrent;

namespace VXMLCoreLibrary.Data.States
{
    public class VXMLData
    {
        public static readonly VXMLData Instance = new VXMLData();

        private readonly ConcurrentDictionary<string, string> data = new ConcurrentDictionary<string, string>();

        public void setComponentData(string component, string key, string value)
        {
            // For example, DM1100 and callerinput make the key DM1100.callerinput, and setting it
            // again overwrites the value.
            data[component + "." + key] = value;
        }

        public string getComponentData(string component, string key)
        {
            string value;
            data.TryGetValue(component + "." + key, out value);
            return value;
        }
    }
}
