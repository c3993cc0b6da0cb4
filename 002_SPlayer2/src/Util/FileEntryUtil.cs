/*
 * Decides whether dropped or chosen paths hold playable or playlist files, expands files and
 * folders into a flat list of matching file paths, and reads each file into a PlayFileItem for the
 * play list. Matching goes only by lowercase extension against Define.READ_DIALOG_EXTENTIONS, and
 * folders are searched recursively. ReadLocalFile picks one of four format readers by extension.
 * Each reader runs on a worker thread, takes tags from TagLib and the duration from an NAudio
 * reader, and builds the title, artist and length through the shared private helpers. Track
 * numbers run from 1 in the order of the input array.
 */
using RalneNex.Util;
using NAudio.Wave;
using NAudio.Wave.SampleProviders;
using SPlayer2.Model;
using SPlayer2.Model.AppException;
using SPlayer2.Model.PlayList;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SPlayer2.Util;

/// <summary>
/// パスデータを扱うためのユーティリティメソッドを提供します。
/// </summary>
/// <remarks>
/// 各種パスデータに関する操作をサポートする静的メソッドを提供するクラスです。
/// 再生リストや音楽ファイルの取り扱い、フォルダ内の検索、
/// ファイル情報等の解析等の機能を含みます。
/// </remarks>
internal class FileEntryUtil
{

    /// <summary>
    /// 指定パスに対応したファイル(フォルダの中のファイルも含む)があり
    /// 再生リストまたは音楽ファイルがあるかを返します。
    /// </summary>
    /// <param name="paths">パス一覧</param>
    /// <returns>
    /// <c>true</c>:再生リストまたは音楽ファイルがある場合
    /// <c>false</c>:再生リストおよび音楽ファイルがない場合
    /// </returns>
    public static bool HasSupportedFiles(string[] paths)
    {

        // Returns true at the first matching file directly in dir, and searches subfolders depth
        // first only when none matched, stopping at the first subtree that has a match. An error
        // from GetFiles, such as access denied, is swallowed, so that folder's own files count as
        // no match but its subfolders are still tried.
        bool CheckFolders(string dir, string[] supportExts)
        {
            var result = false;
            try
            {
                var files = Directory.GetFiles(dir);
                foreach (var i in files)
                {
                    // The extension is lowercased and includes the dot, so ".MP3" matches only if
                    // the list holds the lowercase dotted form ".mp3".
                    var ext = Path.GetExtension(i).ToLower();
                    if (supportExts.Contains(ext))
                    {
                        result = true;
                        break;
                    }
                }
            }
            catch (System.Exception)
            {
            }

            // Once a direct file has matched, the more costly recursive walk of subfolders is
            // skipped.
            if (result == false)
            {
                try
                {
                    var dirs = Directory.GetDirectories(dir);
                    foreach (var i in dirs)
                    {
                        if (CheckFolders(i, supportExts))
                        {
                            result = true;
                            break;
                        }
                    }
                }
                catch (System.Exception)
                {
                }
            }
            return result;
        }

        // Stays false for an empty array or when every path is missing.
        bool result = false;
        foreach (var path in paths)
        {
            // A path that is neither an existing file nor a directory falls to the else branch and
            // is skipped without error.
            if (File.Exists(path))
            {
                var ext = Path.GetExtension(path).ToLower();
                // For a single file only the extension is checked; the file is not opened.
                if (Define.READ_DIALOG_EXTENTIONS.Contains(ext))
                {
                    result = true;
                    break;
                }
            }
            else if (Directory.Exists(path))
            {
                // The recursion stops early, so one match anywhere under the folder is enough to
                // return true.
                if (CheckFolders(path, Define.READ_DIALOG_EXTENTIONS))
                {
                    result = true;
                    break;
                }
            }
            else
            {
                continue;
            }
        }
        return result;
    }

    /// <summary>
    /// パスデータから、ファイルパスだけを取り出します。
    /// </summary>
    /// <param name="paths">フルパス一覧</param>
    /// <returns>ファイルパス一覧</returns>
    public static List<string> GetFilesForPaths(string[] paths)
    {
        // Results keep the order of the input paths; a folder contributes its own files first,
        // then each subfolder's files recursively, in the order Directory returns them.
        List<string> result = [];
        foreach (var path in paths)
        {
            if (File.Exists(path))
            {
                var ext = Path.GetExtension(path).ToLower();
                if (Define.READ_DIALOG_EXTENTIONS.Contains(ext))
                {
                    result.Add(path);
                }
            }
            else if (Directory.Exists(path))
            {
                // Files inside folders get the same extension filter as files given directly.
                result.AddRange(GetFilesFromDir(path, Define.READ_DIALOG_EXTENTIONS));
            }
            else
            {
                continue;
            }
        }
        return result;

        // Unlike CheckFolders, this collects every match and always descends into all subfolders.
        // An unreadable folder adds nothing instead of failing the whole call.
        static List<string> GetFilesFromDir(string dir, string[] supportExts)
        {
            List<string> result = [];
            try
            {
                var files = Directory.GetFiles(dir);
                foreach (var i in files)
                {
                    var ext = Path.GetExtension(i).ToLower();
                    if (supportExts.Contains(ext))
                    {
                        result.Add(i);
                    }
                }
            }
            catch (System.Exception)
            {
            }

            // This is a separate try so that failing to list subfolders does not throw away the
            // files already collected from this folder.
            try
            {
                var dirs = Directory.GetDirectories(dir);
                foreach (var i in dirs)
                {
                    result.AddRange(GetFilesFromDir(i, supportExts));
                }
            }
            catch (System.Exception)
            {
            }

            return result;
        }
    }

    /// <summary>
    /// 再生ファイルを読み込みます。
    /// </summary>
    /// <param name="filePaths">再生ファイルのファイルパス</param>
    /// <returns>再生リスト</returns>
    /// <exception cref="LightException"></exception>
    public async static Task<List<AbstractItem>> ReadLocalFile(string[] filePaths)
    {
        // Each reader returns exactly one item, so the track number Count + 1 numbers items 1, 2,
        // 3… in array order. For example, the third path gets TrackNo 3.
        List<AbstractItem> files = [];

        foreach (var file in filePaths)
        {
            var ext = Path.GetExtension(file).ToLower();
            if (".mp3".Equals(ext))
            {
                // Reads are awaited one at a time, which keeps Count and therefore the track
                // numbers in step with the input order.
                files.AddRange(await ReadMp3File(file, (uint)files.Count + 1));
            }
            else if (".wav".Equals(ext) || ".aiff".Equals(ext) || ".wma".Equals(ext))
            {
                files.AddRange(await ReadWaveFile(file, (uint)files.Count + 1));
            }
            else if (".aac".Equals(ext))
            {
                files.AddRange(await ReadAacFile(file, (uint)files.Count + 1));
            }
            else if (Define.PLAYFILE_XIPH.Contains(ext))
            {
                files.AddRange(await ReadXiphFile(file, (uint)files.Count + 1));
            }
            else
            {
                // The first unsupported extension aborts the whole call, and items already read
                // are not returned.
                throw new LightException(XmlMessageUtil.GetMessageAsAid("ReadPlayFileError"));
            }
        }
        return files;
    }

    /// <summary>
    /// MP3ファイルを読み込みます。
    /// </summary>
    /// <param name="filePath">ファイルパス</param>
    /// <param name="startTrackNo">トラック番号の開始値</param>
    /// <returns></returns>
    /// <exception cref="LightException"></exception>
    public async static Task<List<AbstractItem>> ReadMp3File(string filePath, uint startTrackNo)
    {
        // Any exception from TagLib, NAudio or the file system is rewrapped as a LightException
        // with the ReadPlayFileError message, keeping the cause as the inner exception.
        try
        {
            var musics = new List<AbstractItem>();
            // Opening the tag parser and decoder runs on a pool thread, and musics is only read
            // after the await completes.
            await Task.Run(() =>
            {
                // TagLib supplies the metadata, and the NAudio reader is opened only to get
                // TotalTime; both are disposed when the lambda ends.
                using var tagFile = TagLib.File.Create(filePath);
                using var mp3File = new Mp3FileReader(filePath);
                var tag = tagFile.Tag;
                // MP3 passes Performers to the single-list CreateArtist with false, so album
                // artists are not used as a fallback and trailing semicolons are kept. With no
                // performers, Artist is empty.
                var music = new PlayFileItem()
                {
                    Artist = CreateArtist(tag.Performers, false),
                    Title = CreateTitle(tag.Title, filePath),
                    TrackNo = startTrackNo,
                    Length = EditLength(mp3File.TotalTime),
                    FilePath = filePath
                };
                musics.Add(music);
            });
            return musics;
        }
        catch (System.Exception ex)
        {
            throw new LightException(XmlMessageUtil.GetMessageAsAid("ReadPlayFileError"), ex);
        }
    }

    /// <summary>
    /// 非圧縮形式のファイルを読み込みます。
    /// </summary>
    /// <param name="filePath">ファイルパス</param>
    /// <param name="startTrackNo">トラック番号の開始値</param>
    /// <returns></returns>
    /// <exception cref="LightException"></exception>
    public async static Task<List<AbstractItem>> ReadWaveFile(string filePath, uint startTrackNo)
    {
        try
        {
            var musics = new List<AbstractItem>();
            await Task.Run(() =>
            {
                using var tagFile = TagLib.File.Create(filePath);
                // The duration comes from AudioFileReader, which is used here for .wav, .aiff and
                // .wma.
                using var audioFile = new AudioFileReader(filePath);
                var tag = tagFile.Tag;
                // Artist uses the two-list overload: performers first, album artists only when
                // there are no performers.
                var music = new PlayFileItem()
                {
                    Artist = CreateArtist(tag.Performers, tag.AlbumArtists),
                    Title = CreateTitle(tag.Title, filePath),
                    TrackNo = startTrackNo,
                    Length = EditLength(audioFile.TotalTime),
                    FilePath = filePath
                };
                musics.Add(music);
            });
            return musics;
        }
        catch (System.Exception ex)
        {
            throw new LightException(XmlMessageUtil.GetMessageAsAid("ReadPlayFileError"), ex);
        }
    }

    /// <summary>
    /// AAC形式のファイルを読み込みます。
    /// </summary>
    /// <param name="filePath">ファイルパス</param>
    /// <param name="startTrackNo">トラック番号の開始値</param>
    /// <returns></returns>
    /// <exception cref="LightException"></exception>
    public async static Task<List<AbstractItem>> ReadAacFile(string filePath, uint startTrackNo)
    {
        try
        {
            var musics = new List<AbstractItem>();
            await Task.Run(() =>
            {
                using var tagFile = TagLib.File.Create(filePath);
                // AudioFileReader is opened on the FileName the helper exposes rather than on
                // filePath. The using declarations dispose in reverse order: audioFile, then
                // aacReader, then tagFile.
                using var aacReader = new AacReaderHelper(filePath);
                using var audioFile = new AudioFileReader(aacReader.FileName);
                var tag = tagFile.Tag;
                var music = new PlayFileItem()
                {
                    Artist = CreateArtist(tag.Performers, tag.AlbumArtists),
                    Title = CreateTitle(tag.Title, filePath),
                    TrackNo = startTrackNo,
                    Length = EditLength(audioFile.TotalTime),
                    FilePath = filePath
                };
                musics.Add(music);
            });
            return musics;
        }
        catch (System.Exception ex)
        {
            throw new LightException(XmlMessageUtil.GetMessageAsAid("ReadPlayFileError"), ex);
        }
    }

    /// <summary>
    /// ロスレス圧縮形式のファイルを読み込みます。
    /// </summary>
    /// <param name="filePath">ファイルパス</param>
    /// <param name="startTrackNo">トラック番号の開始値</param>
    /// <returns></returns>
    /// <exception cref="LightException"></exception>
    public async static Task<List<AbstractItem>> ReadXiphFile(string filePath, uint startTrackNo)
    {
        try
        {
            var musics = new List<AbstractItem>();
            await Task.Run(() =>
            {
                using var tagFile = TagLib.File.Create(filePath);
                // SoundFileReader reads from this FileStream, which is declared before it, so the
                // stream is disposed after the reader.
                using var fs = File.OpenRead(filePath);
                using var xiphReader = new NAudio.SoundFile.SoundFileReader(fs);
                var tag = tagFile.Tag;
                var music = new PlayFileItem()
                {
                    Artist = CreateArtist(tag.Performers, tag.AlbumArtists),
                    Title = CreateTitle(tag.Title, filePath),
                    TrackNo = startTrackNo,
                    Length = EditLength(xiphReader.TotalTime),
                    FilePath = filePath
                };
                musics.Add(music);
            });
            return musics;
        }
        catch (System.Exception ex)
        {
            throw new LightException(XmlMessageUtil.GetMessageAsAid("ReadPlayFileError"), ex);
        }
    }

    /// <summary>
    /// ファイルの情報から、表示曲名情報を作ります。
    /// </summary>
    /// <param name="title">ファイルに保存されている曲名</param>
    /// <param name="filePath">ファイルパス</param>
    /// <returns>
    /// 表示曲名情報
    /// </returns>
    private static string CreateTitle(string title, string filePath)
    {
        // A null or empty tag title falls back to the file name with its extension, for example
        // "01 Intro.flac".
        if (!string.IsNullOrEmpty(title))
        {
            return title;
        }
        else
        {
            return Path.GetFileName(filePath);
        }
    }

    /// <summary>
    /// ファイルの情報から、表示アーチスト情報を作ります。
    /// </summary>
    /// <param name="performaer">ファイルに保存されているアーチスト情報</param>
    /// <param name="artists">ファイルに保存されているアルバムアーチスト情報</param>
    /// <returns>
    /// 表示アーチスト情報
    /// </returns>
    private static string CreateArtist(string[] performaer, string[] artists)
    {
        // Performers take priority. Album artists are used only when performers are null or empty,
        // and only in that case is a trailing semicolon stripped.
        if (performaer != null && performaer.Length > 0)
        {
            return CreateArtist(performaer, false);
        }
        else if (artists != null && artists.Length > 0)
        {
            return CreateArtist(artists, true);
        }
        else
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// 指定データとファイルの情報から、表示アーチスト情報を作ります。
    /// </summary>
    /// <param name="artists">アーチスト情報</param>
    /// <param name="removeSemicolon">セミコロン除去を行うかどうか</param>
    /// <returns>
    /// 表示アーチスト情報
    /// </returns>
    private static string CreateArtist(string[] artists, bool removeSemicolon = false)
    {
        // Names are joined with ", ", and a null array gives an empty string. For example, ["A;",
        // "B"] with removeSemicolon set gives "A, B".
        StringBuilder sbr = new();
        if (artists != null)
        {
            foreach (var item in artists)
            {
                if (sbr.Length > 0)
                {
                    sbr.Append(", ");
                }
                var name = item;
                // Only one trailing semicolon is removed per name; name[..^1] drops the last
                // character.
                if (removeSemicolon && item.EndsWith(';'))
                {
                    name = name[..^1];
                }
                sbr.Append(name);
            }
        }
        return sbr.ToString();
    }

    /// <summary>
    /// 曲の長さから小数部を除いて取ってきます。
    /// </summary>
    /// <param name="value">曲の長さ</param>
    /// <returns>
    /// 小数部を除いた曲の長さ
    /// </returns>
    private static TimeSpan EditLength(TimeSpan value)
    {
        // Rebuilding the value from hours, minutes and seconds drops the fractional second by
        // truncation, not rounding: 00:03:25.900 becomes 00:03:25.
        var hour = value.Hours;
        var minute = value.Minutes;
        var second = value.Seconds;
        return new TimeSpan(hour, minute, second);
    }
}
