using System.Diagnostics;
using NAudio.Wave;
using SPlayer2.Model.AppException;
using SPlayer2.Model.PlayList;
using SPlayer2.Util;

namespace SPlayer2.Tests;

/// <summary>
/// A fact that is skipped when the flac encoder (Debian package flac) is not on PATH.
/// </summary>
public sealed class FlacFactAttribute : FactAttribute
{
    public FlacFactAttribute()
    {
        if (!(Environment.GetEnvironmentVariable("PATH") ?? "").Split(Path.PathSeparator).Any(d => File.Exists(Path.Combine(d, "flac"))))
        {
            Skip = "The flac command (Debian package flac) is needed to write the FLAC file.";
        }
    }
}

public sealed class FileEntryUtilTests : IDisposable
{
    readonly string _dir = Directory.CreateTempSubdirectory("splayer2-").FullName;

    public void Dispose() => Directory.Delete(_dir, true);

    string Touch(string name)
    {
        var path = Path.Combine(_dir, name);
        Directory.CreateDirectory(Path.GetDirectoryName(path)!);
        File.WriteAllText(path, "");
        return path;
    }

    string WriteWav(string name, double seconds) => WriteWav(_dir, name, seconds);

    /// <summary>Writes silence as 8 kHz 16-bit mono WAV.</summary>
    internal static string WriteWav(string dir, string name, double seconds)
    {
        var path = Path.Combine(dir, name);
        Directory.CreateDirectory(dir);
        using var writer = new WaveFileWriter(path, new WaveFormat(8000, 16, 1));
        var samples = new byte[(int)(8000 * seconds) * 2];
        writer.Write(samples, 0, samples.Length);
        return path;
    }

    [Fact]
    public void DroppedPathsExpandToTheSupportedFilesInside()
    {
        var song = Touch("a/01.MP3");
        var list = Touch("a/b/list.m3u8");
        var deep = Touch("c/d/e/x.flac");
        var cover = Touch("a/cover.jpg");
        Touch("f/readme.txt");
        string a = Path.Combine(_dir, "a"), c = Path.Combine(_dir, "c"), f = Path.Combine(_dir, "f"), missing = Path.Combine(_dir, "missing");

        Assert.True(FileEntryUtil.HasSupportedFiles([missing, c]));
        Assert.False(FileEntryUtil.HasSupportedFiles([f, cover, missing]));
        Assert.Equal([song, list, deep, song], FileEntryUtil.GetFilesForPaths([a, missing, cover, c, f, song]));
    }

    [Fact]
    public async Task ReadLocalFileReadsAWavFile()
    {
        var wav = WriteWav("曲.wav", 2.5);
        var item = Assert.IsType<PlayFileItem>(Assert.Single(await FileEntryUtil.ReadLocalFile([wav])));
        Assert.Equal((1u, "曲.wav", "", TimeSpan.FromSeconds(2), wav), (item.TrackNo, item.Title, item.Artist, item.Length, item.FilePath));
    }

    [FlacFact]
    public async Task ReadLocalFileReadsTheTagsAndLengthOfAFlacFileAsTheNextTrack()
    {
        var wav = WriteWav("one.wav", 1);
        var flac = Path.Combine(_dir, "two.flac");
        using (var encoder = Process.Start("flac", ["--silent", "-T", "TITLE=二曲目", "-T", "ARTIST=歌手", "-o", flac, WriteWav("source.wav", 3.5)]))
        {
            encoder.WaitForExit();
            Assert.Equal(0, encoder.ExitCode);
        }

        var items = await FileEntryUtil.ReadLocalFile([wav, flac]);
        var item = Assert.IsType<PlayFileItem>(items[1]);
        Assert.Equal((2u, "二曲目", "歌手", TimeSpan.FromSeconds(3)), (item.TrackNo, item.Title, item.Artist, item.Length));
    }

    [Fact]
    public async Task ReadLocalFileRejectsUnsupportedAndBrokenFiles()
    {
        var unsupported = await Assert.ThrowsAsync<LightException>(() => FileEntryUtil.ReadLocalFile([WriteWav("ok.wav", 1), Touch("notes.txt")]));
        Assert.StartsWith("ファイルを読み込めませんでした。", unsupported.Message);

        var broken = Touch("broken.wav");
        File.WriteAllText(broken, "not a wave file");
        var unreadable = await Assert.ThrowsAsync<LightException>(() => FileEntryUtil.ReadLocalFile([broken]));
        Assert.Equal(unsupported.Message, unreadable.Message);
        Assert.NotNull(unreadable.InnerException);
    }
}
