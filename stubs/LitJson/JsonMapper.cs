// Replacement for LitJson's JsonMapper, handing on to System.Text.Json (named floating literals allowed:
// an open ohm meter reads +Infinity).
using System.Text.Json;
using System.Text.Json.Serialization;

namespace LitJson
{
    public static class JsonMapper
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            NumberHandling = JsonNumberHandling.AllowNamedFloatingPointLiterals
        };

        public static string ToJson(object obj)
        {
            return JsonSerializer.Serialize(obj, options);
        }
    }
}
