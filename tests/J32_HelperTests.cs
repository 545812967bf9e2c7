/*
 * Checks MYjson reading a flat object and an array, including the -1 or null results and logs on
 * bad lookups, and the colour helpers of UpdateAsset and LocalMyText that wrap text in color tags.
 */
using UnityEngine;
using Xunit;

public class J32_HelperTests
{
    [Fact]
    public void J32_MYjson_reads_a_flat_object_and_the_colour_helpers_wrap_text_in_tags()
    {
        TestEngine.Fresh(RuntimePlatform.Android);
        var json = new MYjson(@"{""a"":2,""b"":""name"", ""c"": -15}");
        Assert.Equal("dic", json.jSType);
        Assert.Equal(2, json.GetInt("a"));
        Assert.Equal(-15, json.GetInt("c"));
        Assert.Equal("name", json.GetString("b"));
        // Successful reads log nothing.
        Assert.Empty(TestEngine.Log);

        Assert.Equal("<color=#1CC32C>1.50 MB</color>", UpdateAsset.SetColor("1CC32C", "1.50 MB"));
        // A long value is written as plain digits inside the tag.
        Assert.Equal("<color=#FD8A15>1024</color>", UpdateAsset.SetColor("FD8A15", 1024L));
        // SetBlue and SetRed add fixed eight-digit RGBA colours, while SetColor passes its hex
        // through unchanged.
        Assert.Equal("<color=#7878FFFF>12</color>", LocalMyText.SetBlue("12"));
        Assert.Equal("<color=#FF0000FF>x</color>", LocalMyText.SetRed("x"));
        Assert.Equal("<color=#ABCDEF>y</color>", LocalMyText.SetColor("ABCDEF", "y"));
    }

    [Fact]
    public void MYjson_logs_and_gives_null_or_minus_one_for_a_wrong_type_or_missing_key()
    {
        TestEngine.Fresh(RuntimePlatform.Android);
        var json = new MYjson(@"{""a"":2,""b"":""name""}");
        Assert.Null(json.GetString("z"));
        Assert.Equal(-1, json.GetInt("z"));
        // "b" holds a string, so GetInt fails conversion, returns -1 and logs the key.
        Assert.Equal(-1, json.GetInt("b"));
        Assert.Equal(new[] { "不包含此键", "不包含此键", "转换该类型错误 key：b" }, TestEngine.Log);

        // A second Fresh clears the log so that only the array's lines are compared.
        TestEngine.Fresh(RuntimePlatform.Android);
        var array = new MYjson("[1,2]");
        Assert.Equal("array", array.jSType);
        Assert.Null(array.GetString("a"));
        Assert.Equal(-1, array.GetInt("a"));
        // On an array both getters fail on the type check before any key lookup.
        Assert.Equal(new[] { "类型不对", "类型不对" }, TestEngine.Log);
    }
}
