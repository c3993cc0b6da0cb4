using RalneNex.Util;
using SPlayer2.Service;
using SPlayer2.Util;

namespace SPlayer2.Tests;

/// <summary>
/// Points the local application data folder (XDG_DATA_HOME) at an empty temporary folder, as on a first run, and sets
/// the database up there from the shipped template, as the program does at start.
/// </summary>
public sealed class DataBaseFixture : IDisposable
{
    public string Home { get; } = Directory.CreateTempSubdirectory("splayer2-data-").FullName;

    public DataBaseFixture()
    {
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Home);
        DataBaseUtil.SetupDataBase();
    }

    public void Dispose() => Directory.Delete(Home, true);
}

public class DataBaseTests(DataBaseFixture fixture) : IClassFixture<DataBaseFixture>
{
    readonly DataBaseAccessService _service = DataBaseAccessService.Instance;

    /// <summary>The play-count key of a file, as the main window computes it.</summary>
    static async Task<string> Key(string path)
    {
        using var file = File.OpenRead(path);
        using var cut = await HashCalcHelper.CutStream(file, 262144);
        return await CryptUtil.CalcSha256Async(cut);
    }

    [Fact]
    public async Task PlaysOfOneContentUnderTwoPathsCountAsOneTitle()
    {
        Assert.Equal(Path.Combine(fixture.Home, "SPlayer2", "SPlayer2", "DataBase.db"), DataBaseUtil.GetFilePath());
        Assert.True(File.Exists(DataBaseUtil.GetFilePath()));

        var content = Enumerable.Range(0, 600_000).Select(i => (byte)(i % 253)).ToArray();
        string a = Path.Combine(fixture.Home, "A.mp3"), b = Path.Combine(fixture.Home, "moved.mp3");
        File.WriteAllBytes(a, content);
        File.WriteAllBytes(b, content);
        var key = await Key(a);
        Assert.Equal(key, await Key(b));

        Assert.Equal(1, await _service.UpdateCount(key, a, "アルバム", "歌手", "曲", 205));
        Assert.Equal(2, await _service.UpdateCount(key, b, "アルバム", "歌手", "曲", 205));
        Assert.Equal(3, await _service.UpdateCount(key, a, "アルバム", "歌手", "曲", 205));
        Assert.Equal(3, await _service.GetCount(key));

        var row = Assert.Single(await _service.GetAllMainRow(), r => r.ShaKey == key);
        Assert.Equal(("アルバム", "歌手", "曲", 205L, 3L), (row.Album, row.Artist, row.Title, row.PlayTime, row.PlayCount));
        Assert.Equal([a.ToLower(), b.ToLower()], (await _service.GetFilePaths(key)).Select(p => p.FilePath).Order());
    }

    [Fact]
    public async Task DeletingATitleRemovesItsPathsAndKeepsTheOthers()
    {
        await _service.UpdateCount("delete", "/music/a.mp3", null!, "歌手", "消す曲", 60);
        await _service.UpdateCount("delete", "/music/b.mp3", null!, "歌手", "消す曲", 60);
        await _service.UpdateCount("keep", "/music/c.mp3", null!, "歌手", "残す曲", 60);

        await _service.DeleteRow("delete");
        Assert.Equal(0, await _service.GetCount("delete"));
        Assert.Empty(await _service.GetFilePaths("delete"));
        Assert.DoesNotContain(await _service.GetAllMainRow(), r => r.ShaKey == "delete");
        Assert.Equal(1, await _service.GetCount("keep"));
        Assert.Single(await _service.GetFilePaths("keep"));
    }

    [Fact]
    public async Task AllClearEmptiesTheDatabase()
    {
        await _service.UpdateCount("clear", "/music/a.mp3", "アルバム", "歌手", "曲", 60);
        _service.AllClear();
        Assert.Empty(await _service.GetAllMainRow());
        Assert.Empty(await _service.GetFilePaths("clear"));
    }
}
