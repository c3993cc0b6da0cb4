/*
 * Checks how playlists are saved and loaded in two formats, how tracks and effects are numbered
 * when items are inserted, how the settings copy of a playlist stores paths, and how effect items
 * change the shared audio player. Each test gets its own temporary folder, which is deleted when
 * the test ends. Settings come from Restart, which points them at a file inside the test folder.
 */
using SPlayer2.Control.Logic;
using SPlayer2.Model.AppException;
using SPlayer2.Model.EqualizerData;
using SPlayer2.Model.Player;
using SPlayer2.Model.PlayList;
using SPlayer2.Setting;
using static SPlayer2.Tests.RalneNexUtilTests;

namespace SPlayer2.Tests;

/// <summary>
/// xUnit never runs tests in the same collection in parallel, so these tests cannot clash over the
/// shared settings and player.
/// </summary>
[Collection("Settings and player")]
public sealed class PlaybackTests : IDisposable
{
    /// <summary>
    /// xUnit creates a new class instance for every test, so every test gets a fresh folder.
    /// </summary>
    readonly string _dir = Directory.CreateTempSubdirectory("splayer2-").FullName;

    public void Dispose() => Directory.Delete(_dir, true);

    [Fact]
    public void StpxReadsBackWhatItWroteWithPathsRelativeToTheList()
    {
        var song = Path.Combine(_dir, "music", "a.wav");
        var stpx = Path.Combine(_dir, "list.stpx");
        AbstractItem[] items =
        [
            new PlayCdItem { TrackNo = 3, KanriNo = 30000, Drive = 'D' },
            new PlayFileItem { TrackNo = 1, KanriNo = 10000, Title = "一曲目", FilePath = song },
            new EffectVolumeItem { TrackNo = 1, KanriNo = 10001, EffectNo = 1, Volume = 0.5 },
            new PlayInternetItem { TrackNo = 2, KanriNo = 20000, URL = "http://radio.example/stream" },
        ];
        // With isRelative set, the song is written relative to the list's folder, so the file
        // holds "music/a.wav" with the platform separator.
        PlayListRW.WriteStpx(stpx, items, isRelative: true);
        Assert.Contains($"<FilePath>{Path.Combine("music", "a.wav")}</FilePath>", File.ReadAllText(stpx));
        // Writing leaves the caller's item unchanged; only the saved text uses the relative path.
        Assert.Equal(song, ((PlayFileItem)items[1]).FilePath);

        var read = PlayListRW.ReadStpx(stpx);
        // The CD item was written first but comes back last, so callers must not rely on the order
        // of items being kept.
        Assert.Equal([typeof(PlayFileItem), typeof(EffectVolumeItem), typeof(PlayInternetItem), typeof(PlayCdItem)], read.Select(i => i.GetType()));
        // GetPath turns the stored relative path back into the absolute one.
        Assert.Equal(("一曲目", song), (read[0].Title, ((PlayFileItem)read[0]).GetPath()));
        Assert.Equal(0.5, ((EffectVolumeItem)read[1]).Volume);
    }

    [Fact]
    public async Task M3u8ReadsBackWhatItWroteAndReadsFilesWithoutExtinf()
    {
        var m3u8 = Path.Combine(_dir, "list.m3u8");
        string a = Path.Combine(_dir, "music", "a.mp3"), b = Path.Combine(_dir, "b.flac");
        PlayListRW.WriteM3u8(m3u8,
        [
            new PlayFileItem { Artist = "歌手", Title = "一曲目", Length = TimeSpan.FromSeconds(61), FilePath = a },
            new PlayInternetItem { URL = "http://radio.example/stream" },
            new PlayFileItem { Title = "二曲目", FilePath = b },
        ], isRelative: true);
        // This line has no EXTINF entry, so the reader must work out its title from the file name
        // and its 2-second length from the WAV itself.
        var wav = FileEntryUtilTests.WriteWav(_dir, "三曲目.wav", 2);
        File.AppendAllLines(m3u8, [wav]);

        (uint, string?, string?, TimeSpan?, string)[] expected =
            [(1, "歌手", "一曲目", TimeSpan.FromSeconds(61), a), (2, "", "二曲目", null, b), (3, "", "三曲目.wav", TimeSpan.FromSeconds(2), wav)];
        // All three results cast to PlayFileItem, which means the stream entry is dropped on
        // reading.
        var read = (await PlayListRW.ReadM3u8(m3u8)).Cast<PlayFileItem>();
        // Track numbers run 1 to 3 in file order. A missing artist reads back as "", and a missing
        // length stays null.
        Assert.Equal(expected, read.Select(i => (i.TrackNo!.Value, i.Artist, i.Title, i.Length, i.FilePath)));
    }

    [Fact]
    public async Task UnreadablePlayListsGiveTheReadError()
    {
        var broken = Path.Combine(_dir, "broken.stpx");
        // This XML is cut off partway, so it cannot be parsed.
        File.WriteAllText(broken, "<PlayList><Items>");
        var stpx = Assert.Throws<LightException>(() => PlayListRW.ReadStpx(broken));
        Assert.StartsWith("ファイルを読み込めませんでした。", stpx.Message);
        // A missing m3u8 file gives the same message as a broken stpx file.
        var m3u8 = await Assert.ThrowsAsync<LightException>(() => PlayListRW.ReadM3u8(Path.Combine(_dir, "missing.m3u8")));
        Assert.Equal(stpx.Message, m3u8.Message);
    }

    [Fact]
    public void InsertedItemsTakeTheirPlaceAndEffectsStayWithTheirTrack()
    {
        var list = new PlayListModel();
        PlayFileItem a = new(), b = new(), c = new();
        EffectPauseItem effect = new() { EffectNo = 1 };
        PlayListRW.InsertItems(list, [a, b, effect], 0);
        PlayListRW.InsertItems(list, [c], 1);
        // Inserting c at index 1 moves b to track 3, and b's effect moves with it.
        Assert.Equal([a, c, b, effect], list.Items);
        Assert.Equal([1u, 2u, 3u, 3u], list.Items.Select(i => i.TrackNo!.Value));
        // KanriNo is TrackNo times 10000 plus the effect's position, so b's effect on track 3 is
        // 30001.
        Assert.Equal([10000u, 20000u, 30000u, 30001u], list.Items.Select(i => i.KanriNo));

        // An effect added later for track 1 is appended at the end of the list, as the main window does.
        EffectVolumeItem later = new() { TrackNo = 1, EffectNo = 1 };
        list.Items.Add(later);
        PlayFileItem d = new();
        PlayListRW.InsertItems(list, [d], list.Items.Count);
        // The effect keeps track 1 and KanriNo 10001 even though it sits after track 3's items,
        // while d becomes track 4.
        Assert.Equal((1u, 10001u), (later.TrackNo!.Value, later.KanriNo));
        Assert.Equal((4u, 40000u), (d.TrackNo!.Value, d.KanriNo));
    }

    [Fact]
    public void TheSettingsCopyOfThePlayListUsesPathsRelativeToTheSettingFolder()
    {
        var util = Restart<SettingModel>(Path.Combine(_dir, "Setting.xml"));
        util.Setting.IsEnableRelativePath = true;
        var song = Path.Combine(_dir, "music", "a.wav");
        var list = new PlayListModel();
        PlayListRW.InsertItems(list, [new PlayFileItem { FilePath = song }, new EffectPauseItem { EffectNo = 1, PauseTime = 2 }, new PlayCdItem()], 0);

        var copy = PlayListRW.GetPlayListItem(list);
        // The copy stores the path relative to the folder of Setting.xml, and the list itself
        // keeps the absolute path.
        Assert.Equal(Path.Combine("music", "a.wav"), ((PlayFileItem)copy.Items[0]).FilePath);
        Assert.Equal(song, ((PlayFileItem)list.Items[0]).FilePath);
        // The copy keeps the type and KanriNo of every item.
        Assert.Equal(list.Items.Select(i => (i.GetType(), i.KanriNo)), copy.Items.Select(i => (i.GetType(), i.KanriNo)));

        util.Setting.IsEnableRelativePath = false;
        Assert.Equal(song, ((PlayFileItem)PlayListRW.GetPlayListItem(list).Items[0]).FilePath);
    }

    [Fact]
    public async Task EffectsSetThePlayerAndTheEqualizerEffectFallsBackToTheMainEqualizer()
    {
        var player = AudioPlayer.GetInstance();
        await new EffectVolumeItem { Volume = 0.25 }.ExecuteEffect();
        Assert.Equal(0.25f, player.GetVolume());
        await new EffectBalanceItem { Pan = -1 }.ExecuteEffect();
        Assert.Equal(-1f, player.GetPan());

        var effect = new EffectEqualizerItem { Equalizer = new EqualizerBandModel { H1K = 6 } };
        await effect.ExecuteEffect();
        Assert.Same(effect.Equalizer, player.GetEqualizer());

        var util = Restart<SettingModel>(SettingTests.TempSettingPath());
        util.Setting.MainEqualizer = new EqualizerBandModel { H70 = 3 };
        util.Setting.IsEnabledEqualizer = true;
        // With the equalizer enabled, cancelling the effect puts back the main equalizer object
        // itself.
        effect.CancelEffect();
        Assert.Same(util.Setting.MainEqualizer, player.GetEqualizer());
        util.Setting.IsEnabledEqualizer = false;
        effect.CancelEffect();
        // With the equalizer disabled, the player's equalizer has H70 of 0, not the main
        // equalizer's 3.
        Assert.Equal(0, player.GetEqualizer()!.H70);
    }
}
