/*
 * Checks that SettingModel survives a save and reload through SettingUtil, covering every
 * play-list item subclass, the output device setting, history, favourites, equalizer and display
 * options. Also tests the helpers that read the current settings: favourite lookup, the device
 * kind, and matching the saved device against the detected ones. Restart from RalneNexUtilTests
 * and InternalDataService.GetInstance both work on process-wide instances, so the class sits in a
 * shared collection. Each test points SettingUtil at its own path from TempSettingPath, so no test
 * reads another's file.
 */
using SPlayer2.Model;
using SPlayer2.Model.EqualizerData;
using SPlayer2.Model.History;
using SPlayer2.Model.OutDevice;
using SPlayer2.Model.PlayList;
using SPlayer2.Service;
using SPlayer2.Setting;
using SPlayer2.Setting.Sound;
using SPlayer2.Util;
using static SPlayer2.Model.Define;
using static SPlayer2.Setting.SettingModel;
using static SPlayer2.Tests.RalneNexUtilTests;

namespace SPlayer2.Tests;

/// <summary>
/// The tests that use SettingUtil&lt;SettingModel&gt; or the AudioPlayer instance are in this collection, so they never run at the same time.
/// </summary>
[Collection("Settings and player")]
public class SettingTests
{
    /// <summary>
    /// Each call gives a new Guid folder, and the file inside it does not exist until something
    /// saves.
    /// </summary>
    internal static string TempSettingPath() => Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "Setting.xml");

    [Fact]
    public void SettingsKeepThePlayListItemsOfEachKindAndTheOptions()
    {
        var path = TempSettingPath();
        try
        {
            // Nothing is saved at this path yet, so Restart yields a default SettingModel.
            var util = Restart<SettingModel>(path);
            util.Setting.DeviceSetting = new WasapiSetting { DeviceName = "Speakers", ID = "{0.0.0.1}", Latency = 100, IsExclusive = true };
            // One item of every subclass, in a fixed order, so the checks below can pick each one
            // by index. The list is held through the base type, so every item must come back as
            // its own class.
            util.Setting.Items =
            [
                new PlayFileItem { TrackNo = 1, KanriNo = 10000, Title = "曲", Artist = "歌手", Length = TimeSpan.FromSeconds(205), ParentFolder = "/music", FilePath = "a.flac", SHAKey = "abc" },
                new EffectPauseItem { TrackNo = 1, KanriNo = 10001, EffectNo = 1, EffectPosition = 5e7, PauseTime = 3 },
                new EffectJumpItem { TrackNo = 1, KanriNo = 10002, EffectNo = 2, JumpTime = 1e8 },
                new EffectVolumeItem { TrackNo = 1, KanriNo = 10003, EffectNo = 3, Volume = 0.5 },
                new EffectBalanceItem { TrackNo = 1, KanriNo = 10004, EffectNo = 4, Pan = -0.5 },
                new EffectEqualizerItem { TrackNo = 1, KanriNo = 10005, EffectNo = 5, Equalizer = new EqualizerBandModel { H1K = 6 } },
                new PlayCdItem { TrackNo = 2, KanriNo = 20000, Drive = 'D', IsAudioTrack = true, Length = TimeSpan.FromSeconds(60) },
                new PlayInternetItem { TrackNo = 3, KanriNo = 30000, URL = "http://radio.example/stream", CODEC = "MP3", FaviconUrl = "http://radio.example/icon.png" },
            ];
            util.Setting.Histories = new HistoryList();
            util.Setting.Histories.Add(ModelType.Local, "/music/a.flac", "曲", new DateTime(2026, 1, 2));
            util.Setting.FavoriteList = [new FavoriteModel { FavoriteType = ModelType.Internet_MP3, LocationPath = "http://radio.example/stream", Codec = "MP3" }];
            util.Setting.MainEqualizer = new EqualizerBandModel { H70 = -3 };
            util.Setting.ColorMode = ColorChangeUtil.Mode.Mode4;
            util.Setting.ApplicationTheme = AppTheme.Dark;
            // Writes everything at once; the Restart below then throws away the in-memory object,
            // so the asserts see only what was read from the file.
            util.SaveSetting();

            var read = Restart<SettingModel>(path).Setting;
            // IsType requires exactly WasapiSetting, not just any AbstractDriverSetting.
            var wasapi = Assert.IsType<WasapiSetting>(read.DeviceSetting);
            Assert.Equal(("{0.0.0.1}", 100, true), (wasapi.ID, wasapi.Latency, wasapi.IsExclusive));
            // Comparing type, TrackNo and KanriNo for the whole sequence proves that both the
            // order and the concrete class of every item survive the reload.
            Assert.Equal(util.Setting.Items.Select(i => (i.GetType(), i.TrackNo, i.KanriNo)), read.Items!.Select(i => (i.GetType(), i.TrackNo, i.KanriNo)));
            var file = (PlayFileItem)read.Items[0];
            // GetPath joins ParentFolder and FilePath ("/music" plus "a.flac" gives
            // "/music/a.flac"). SHAKey was set to "abc" but is expected back as null, so it is not
            // kept in the saved file.
            Assert.Equal(("曲", "歌手", TimeSpan.FromSeconds(205), "/music/a.flac", null), (file.Title, file.Artist, file.Length, file.GetPath(), file.SHAKey));
            Assert.Equal((5e7, 3.0), (((EffectPauseItem)read.Items[1]).EffectPosition, ((EffectPauseItem)read.Items[1]).PauseTime));
            Assert.Equal(1e8, ((EffectJumpItem)read.Items[2]).JumpTime);
            Assert.Equal(0.5, ((EffectVolumeItem)read.Items[3]).Volume);
            Assert.Equal(-0.5, ((EffectBalanceItem)read.Items[4]).Pan);
            Assert.Equal(6, ((EffectEqualizerItem)read.Items[5]).Equalizer.H1K);
            Assert.Equal(('D', true), (((PlayCdItem)read.Items[6]).Drive, ((PlayCdItem)read.Items[6]).IsAudioTrack));
            var station = (PlayInternetItem)read.Items[7];
            Assert.Equal(("http://radio.example/stream", "MP3", "http://radio.example/icon.png"), (station.URL, station.CODEC, station.FaviconUrl));
            // The single history entry comes back with the location that was passed to Add.
            Assert.Equal("/music/a.flac", Assert.Single(read.Histories!.Items).LocationPath);
            Assert.Equal(ModelType.Internet_MP3, Assert.Single(read.FavoriteList!).FavoriteType);
            Assert.Equal(-3, read.MainEqualizer!.H70);
            Assert.Equal((ColorChangeUtil.Mode.Mode4, AppTheme.Dark), (read.ColorMode, read.ApplicationTheme));
        }
        finally
        {
            // Recursive delete of the Guid folder that SaveSetting created.
            Directory.Delete(Path.GetDirectoryName(path)!, true);
        }
    }

    [Fact]
    public void FavoriteCheckMatchesFilesAndStationsByTheirLocation()
    {
        // This test never saves, so no folder is created and there is nothing to clean up. The
        // first check below shows that a fresh setting has no favourites.
        var util = Restart<SettingModel>(TempSettingPath());
        var folder = Path.Combine(Path.GetTempPath(), "music");
        Assert.False(FavoriteUtil.CheckEntriedFavoriteList(new PlayFileItem { FilePath = Path.Combine(folder, "a.mp3") }));

        util.Setting.FavoriteList = [new FavoriteModel { LocationPath = Path.Combine(folder, "a.mp3") }, new FavoriteModel { LocationPath = "http://radio.example/stream" }];
        // The favourite holds the full path, while the item splits it into ParentFolder and
        // FilePath, so the match goes through the combined path.
        Assert.True(FavoriteUtil.CheckEntriedFavoriteList(new PlayFileItem { ParentFolder = folder, FilePath = "a.mp3" }));
        // Stations are matched by URL against the favourite's LocationPath.
        Assert.True(FavoriteUtil.CheckEntriedFavoriteList(new PlayInternetItem { URL = "http://radio.example/stream" }));
        Assert.False(FavoriteUtil.CheckEntriedFavoriteList(new PlayFileItem { FilePath = Path.Combine(folder, "b.mp3") }));
        // A CD item has no location in the list, so it is not found.
        Assert.False(FavoriteUtil.CheckEntriedFavoriteList(new PlayCdItem { Drive = 'D' }));
    }

    [Fact]
    public void GetDeviceTellsTheKindOfTheSavedDevice()
    {
        // A SettingModel without a DeviceSetting reports NoSetting; each other kind follows the
        // concrete class of DeviceSetting.
        Assert.Equal(PlayDevice.NoSetting, new SettingModel().GetDevice());
        Assert.Equal(PlayDevice.WaveOut, new SettingModel { DeviceSetting = new WaveOutSetting() }.GetDevice());
        Assert.Equal(PlayDevice.DirectSound, new SettingModel { DeviceSetting = new DirectSoundSetting() }.GetDevice());
        Assert.Equal(PlayDevice.WASAPI, new SettingModel { DeviceSetting = new WasapiSetting() }.GetDevice());
        Assert.Equal(PlayDevice.ASIO, new SettingModel { DeviceSetting = new AsioSetting() }.GetDevice());
    }

    [Fact]
    public void AudioDeviceUtilFindsTheSavedDeviceAmongTheDetectedOnes()
    {
        var guid = Guid.NewGuid();
        // Replaces the DataModel of the shared InternalDataService instance, and it stays replaced
        // after the test, which is one reason the collection keeps these tests apart.
        InternalDataService.GetInstance().DataModel = new InternalDataModel
        {
            WaveOutDevices = [new() { DeviceNumber = 0, ProductName = "Speakers" }, new() { DeviceNumber = 1, ProductName = "Headphones" }],
            DirectSoundOutDevices = [new() { DeviceGuid = Guid.NewGuid() }, new() { DeviceGuid = guid, Description = "Headphones" }],
            WasapiOutDevices = [new() { ID = "{a}" }, new() { ID = "{b}", DeviceFriendlyName = "Headphones" }],
            AsioOutDevices = [new() { DriverName = "ASIO A" }, new() { DriverName = "ASIO B" }],
        };
        // Wraps a bare device setting in a new SettingModel, so GetDevice sees only that setting.
        static T? Find<T>(AbstractDriverSetting setting) => AudioDeviceUtil.GetDevice<T>(new SettingModel { DeviceSetting = setting });

        // WaveOut devices match the saved DeviceName against ProductName, so the second entry,
        // number 1, is returned.
        Assert.Equal(1, Find<WaveOutDevice>(new WaveOutSetting { DeviceName = "Headphones" })!.DeviceNumber);
        // DirectSound matches by DeviceGuid, WASAPI by ID and ASIO by DriverName; the second entry
        // of each list is the one expected.
        Assert.Equal("Headphones", Find<DirectSoundOutDevice>(new DirectSoundSetting { DeviceGuid = guid })!.Description);
        Assert.Equal("Headphones", Find<WasapiOutDevice>(new WasapiSetting { ID = "{b}" })!.DeviceFriendlyName);
        Assert.Equal("ASIO B", Find<AsioOutDevice>(new AsioSetting { DeviceName = "ASIO B" })!.DriverName);

        // A saved device that is not among the detected ones gives null, not the first device and
        // not an exception.
        Assert.Null(Find<WaveOutDevice>(new WaveOutSetting { DeviceName = "Unplugged" }));
        Assert.Null(Find<DirectSoundOutDevice>(new DirectSoundSetting { DeviceGuid = Guid.NewGuid() }));
        Assert.Null(Find<WasapiOutDevice>(new WasapiSetting { ID = "{c}" }));
        Assert.Null(Find<AsioOutDevice>(new AsioSetting { DeviceName = "ASIO C" }));
    }
}
