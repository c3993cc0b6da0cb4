/*
 * Round-trips data through the RalneNex.Util helpers: XML write and read of a small Sample type,
 * SHA-256 of a memory stream, message lookup from the language file shipped beside the test
 * binaries, and SettingUtil saving and reloading. Restart clears SettingUtil's static instance
 * through reflection, so one test can act out two program starts against the same temporary file.
 * Any other code that uses SettingUtil<T> with the same T must not run alongside it.
 */
using System.Reflection;
using RalneNex.Util;

namespace SPlayer2.Tests;

public class RalneNexUtilTests
{
    public class Sample
    {
        public string? Name { get; set; }
        public List<int> Values { get; set; } = [];
    }

    [Fact]
    public void XmlOutUtilReadsBackWhatItWrote()
    {
        // A Guid file name keeps parallel runs from sharing a file, and the finally block deletes
        // it even when an assert fails.
        var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
        try
        {
            XmlOutUtil.WriteXml(path, new Sample { Name = "曲名", Values = [1, 2, 3] });
            var read = XmlOutUtil.ReadXml<Sample>(path);
            Assert.Equal("曲名", read.Name);
            Assert.Equal([1, 2, 3], read.Values);
        }
        finally
        {
            File.Delete(path);
        }
    }

    [Fact]
    public async Task CryptUtilHashesKnownBytes()
    {
        using var stream = new MemoryStream("abc"u8.ToArray());
        // The expected value is lowercase hex: 64 characters for the 32-byte digest of the three
        // ASCII bytes.
        Assert.Equal("ba7816bf8f01cfea414140de5dae2223b00361a396177a9cb410ff61f20015ad", await CryptUtil.CalcSha256Async(stream));
    }

    [Fact]
    public void XmlMessageUtilReadsTheShippedLanguageFile()
    {
        // Assert.Single fails if any other language file is found, so adding a second file to the
        // output Language folder breaks this test.
        var language = Assert.Single(XmlMessageUtil.GetLanguages());
        Assert.Equal("日本語", language.Key);
        Assert.Equal(Path.Combine(AppContext.BaseDirectory, "Language", "Japanese.xml"), language.Value.FilePath);

        Assert.Equal("ネットワークストリームに接続できませんでした。", XmlMessageUtil.GetMessageAsAid("MP3StreamingServiceError"));
        // The expected text shows the argument placed on a new line after the message.
        Assert.Equal("再生するファイルが見つかりません。\n/music/a.mp3", XmlMessageUtil.GetMessageAsAid("PlayFileNotFoundError", "/music/a.mp3"));
        // An unknown id yields an empty string, not an exception.
        Assert.Equal("", XmlMessageUtil.GetMessageAsAid("NoSuchMessageId"));
    }

    [Fact]
    public void SettingUtilLoadsWhatItSaved()
    {
        // The Guid folder does not exist yet, so the first load finds no file and gives a default
        // Sample with a null Name. The Directory.Delete in finally throws on a missing folder, so
        // the test relies on SaveSetting creating it.
        var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "Setting.xml");
        try
        {
            var first = Restart<Sample>(path);
            Assert.Null(first.Setting.Name);
            first.Setting.Name = "保存";
            first.Setting.Values.Add(7);
            first.SaveSetting();

            var second = Restart<Sample>(path);
            // Checks that GetInstance hands back the cached object that Restart just built.
            Assert.Same(second, SettingUtil<Sample>.GetInstance());
            Assert.Equal("保存", second.Setting.Name);
            Assert.Equal([7], second.Setting.Values);
        }
        finally
        {
            Directory.Delete(Path.GetDirectoryName(path)!, true);
        }
    }

    /// <summary>
    /// Points SettingUtil&lt;T&gt; at <paramref name="path"/> and drops its instance, as a new start of the program would.
    /// </summary>
    internal static SettingUtil<T> Restart<T>(string path) where T : class, new()
    {
        SettingUtil<T>.SavePath = path;
        // Clearing the private static _instance is what makes GetInstance build a new object and
        // read SavePath. Without it, the second Restart would return the first object and the test
        // would pass without reading the file.
        typeof(SettingUtil<T>).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static)!.SetValue(null, null);
        return SettingUtil<T>.GetInstance();
    }
}
