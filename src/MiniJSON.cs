// Stand-in for the outside MiniJSON library: hands its work on to System.Text.Json.
using System.Collections;
using System.Text.Json;

/// <summary>
/// Decodes JSON into Hashtable (objects), ArrayList (arrays), double, string, bool and null, and
/// encodes maps back to JSON text. Text that is not valid JSON decodes to null.
/// </summary>
public static class MiniJSON
{
    public static string jsonEncode(object json)
    {
        return JsonSerializer.Serialize(json);
    }

    public static object jsonDecode(string json)
    {
        try
        {
            using (JsonDocument doc = JsonDocument.Parse(json))
            {
                return ToValue(doc.RootElement);
            }
        }
        catch (JsonException)
        {
            return null;
        }
    }

    static object ToValue(JsonElement e)
    {
        switch (e.ValueKind)
        {
            case JsonValueKind.Object:
                Hashtable table = new Hashtable();
                foreach (JsonProperty p in e.EnumerateObject())
                    table[p.Name] = ToValue(p.Value);
                return table;
            case JsonValueKind.Array:
                ArrayList list = new ArrayList();
                foreach (JsonElement item in e.EnumerateArray())
                    list.Add(ToValue(item));
                return list;
            case JsonValueKind.String:
                return e.GetString();
            case JsonValueKind.Number:
                return e.GetDouble();
            case JsonValueKind.True:
                return true;
            case JsonValueKind.False:
                return false;
            default:
                return null;
        }
    }
}
