// Replacement for the JSONObject plug-in that the game reads and writes levels with: written from its
// callers, with only the members they use. System.Text.Json does the parsing; a key may repeat (a
// level holds one "item" per triangle) and every entry is kept, in order.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;

public class JSONObject
{
    enum Kind { Null, Object, Array, String, Number, Bool }

    Kind kind = Kind.Object;
    double number;
    public List<JSONObject> list = new List<JSONObject>();
    public List<string> keys = new List<string>();
    public string str;
    public bool b;
    public long i => (long)number;

    public JSONObject() { }

    public JSONObject(string text)
    {
        using (var document = JsonDocument.Parse(text)) Read(document.RootElement);
    }

    JSONObject(JsonElement element) { Read(element); }

    void Read(JsonElement e)
    {
        switch (e.ValueKind)
        {
            case JsonValueKind.Object:
                foreach (var p in e.EnumerateObject()) { keys.Add(p.Name); list.Add(new JSONObject(p.Value)); }
                break;
            case JsonValueKind.Array:
                kind = Kind.Array;
                list.AddRange(e.EnumerateArray().Select(x => new JSONObject(x)));
                break;
            case JsonValueKind.String: kind = Kind.String; str = e.GetString(); break;
            case JsonValueKind.Number: kind = Kind.Number; number = e.GetDouble(); break;
            case JsonValueKind.True:
            case JsonValueKind.False: kind = Kind.Bool; b = e.GetBoolean(); break;
            default: kind = Kind.Null; break;
        }
    }

    public void AddField(string name, JSONObject value) { keys.Add(name); list.Add(value); }
    public void AddField(string name, int value) => AddField(name, new JSONObject { kind = Kind.Number, number = value });
    public void AddField(string name, string value) => AddField(name, new JSONObject { kind = Kind.String, str = value });

    // The first field of that name, or null.
    public JSONObject GetField(string name)
    {
        int index = keys.IndexOf(name);
        return index < 0 ? null : list[index];
    }

    // Compact JSON, repeated keys written back as they stand.
    public override string ToString()
    {
        switch (kind)
        {
            case Kind.Object: return "{" + string.Join(",", keys.Select((k, n) => Quote(k) + ":" + list[n])) + "}";
            case Kind.Array: return "[" + string.Join(",", list) + "]";
            case Kind.String: return Quote(str);
            case Kind.Number: return number.ToString("R", CultureInfo.InvariantCulture);
            case Kind.Bool: return b ? "true" : "false";
            default: return "null";
        }
    }

    static readonly JsonSerializerOptions Plain = new JsonSerializerOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
    static string Quote(string s) => JsonSerializer.Serialize(s, Plain);
}
