/// <summary>
/// JSON value handed from the native side to the hot-fix scripts (BridgeManager, ILManager) and
/// read by LocalADUI. Parsing and writing are done by the LitJson package.
/// </summary>
public class JsonData
{
    private readonly LitJson.JsonData data;

    private JsonData(LitJson.JsonData data)
    {
        this.data = data;
    }

    /// <summary>
    /// Parses a JSON text; malformed text throws LitJson.JsonException.
    /// </summary>
    public static JsonData GetJson(string json)
    {
        return new JsonData(LitJson.JsonMapper.ToObject(json));
    }

    public string ToJson()
    {
        return data.ToJson();
    }
}
