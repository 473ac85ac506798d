// Stand-in for LitJson, which the package registry does not serve: JsonMapper.ToObject and the
// JsonData that AdmobInterface indexes by key and casts to string, handed on to System.Text.Json.
using System.Text.Json;

namespace LitJson
{
    public class JsonData
    {
        private readonly JsonElement element;

        internal JsonData(JsonElement element) { this.element = element; }

        public JsonData this[string prop_name] => new JsonData(element.GetProperty(prop_name));

        public static explicit operator string(JsonData data) => data.element.GetString();
    }

    public static class JsonMapper
    {
        public static JsonData ToObject(string json) => new JsonData(JsonDocument.Parse(json).RootElement);
    }
}
