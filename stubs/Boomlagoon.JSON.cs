// Stand-in for the Boomlagoon.JSON library, which no registry here serves: the members Controller
// calls, over System.Text.Json.
using System.Text.Json;

namespace Boomlagoon.JSON
{
    public class JSONObject
    {
        internal JsonElement element;

        public static JSONObject Parse(string jsonString)
        {
            return new JSONObject { element = JsonDocument.Parse(jsonString).RootElement };
        }

        public string GetString(string key)
        {
            return element.GetProperty(key).GetString();
        }

        public double GetNumber(string key)
        {
            return element.GetProperty(key).GetDouble();
        }

        public JSONArray GetArray(string key)
        {
            JsonElement array = element.GetProperty(key);
            return new JSONArray { element = array, Length = array.GetArrayLength() };
        }
    }

    public class JSONArray
    {
        internal JsonElement element;
        public int Length;

        public JSONValue this[int index]
        {
            get
            {
                return new JSONValue { Obj = new JSONObject { element = element[index] } };
            }
        }
    }

    public class JSONValue
    {
        public JSONObject Obj;
    }
}
