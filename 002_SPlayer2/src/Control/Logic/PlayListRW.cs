/*
 * Moves play-list items between files and the main window's play list. Static methods read and
 * write music files, .stpx and .m3u8, and wrap failures in LightException with a message from the
 * language file. Instance methods put the results into the controller's PlayList or a given list,
 * set the view model's PlayMode, and show errors through the controller's dialog event. Insertion
 * always sorts the list by KanriNo first and renumbers afterwards. Paths are resolved against the
 * folder of the list file or of the settings file.
 */
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using RalneNex.Util;
using RalneNex.View.Trigger.Dialog;
using SPlayer2.Model.AppException;
using SPlayer2.Model.AudioCD;
using SPlayer2.Model.Communication;
using SPlayer2.Model.PlayList;
using SPlayer2.Setting;
using SPlayer2.Util;
using SPlayer2.ViewModel;

namespace SPlayer2.Control.Logic;

/// <summary>
/// 再生リストの読み込みと保存
/// </summary>
/// <remarks>
/// .stpx は PlayListModel の XML、.m3u8 は UTF-8 の拡張 M3U(#EXTINF:秒数,アーティスト - タイトル)。
/// ファイルの読み書きは画面を使わない静的メソッドで行う。
/// </remarks>
internal class PlayListRW
{
    private const string EXT_STPX = ".stpx";
    private const string EXT_M3U8 = ".m3u8";
    private const string M3U_HEADER = "#EXTM3U";
    private const string M3U_EXTINF = "#EXTINF:";
    /// <summary>
    /// Any other line starting with "#", including the #EXTM3U header, is skipped when reading.
    /// </summary>
    private const string M3U_COMMENT = "#";
    /// <summary>
    /// Splits artist from title when reading and joins them when writing.
    /// </summary>
    private const string M3U_ARTIST_SEPARATOR = " - ";

    // メッセージキー
    private const string READ_ERROR = "ReadPlayFileError";
    private const string SAVE_ERROR = "PlayListRWSaveError";
    private const string SAVE_TITLE = "PlayListRWSaveTitle";
    private const string STPX_FILE = "PlayListRWStpxFile";
    private const string M3U8_FILE = "PlayListRWM3u8File";
    private const string CD_TRACK_TITLE = "PlayListRWCdTrackTitle";

    private readonly MainWindowViewModel _viewModel;
    private readonly MainWindowController _controller;

    public PlayListRW(MainWindowViewModel viewModel, MainWindowController controller)
    {
        _viewModel = viewModel;
        _controller = controller;
    }

    /// <summary>
    /// 音楽ファイル、または再生リスト(.stpx / .m3u8)を読み込みます。画面には触れません。
    /// </summary>
    /// <param name="path">ファイルパス</param>
    /// <param name="trackNo">音楽ファイルのトラック番号(追加する時に振り直す)</param>
    /// <exception cref="LightException">読み込めない</exception>
    public async Task<List<AbstractItem>> FileReader(string path, uint trackNo)
    {
        // The extension is lowercased, so Mix.M3U8 is read as .m3u8. Any other extension is read
        // as a music file.
        var ext = Path.GetExtension(path).ToLower();
        if (EXT_STPX.Equals(ext))
        {
            return ReadStpx(path);
        }
        if (EXT_M3U8.Equals(ext))
        {
            return await ReadM3u8(path);
        }
        var items = await FileEntryUtil.ReadLocalFile([path]);
        foreach (var item in items)
        {
            // Every item from this file gets the caller's trackNo, and InsertItems renumbers them
            // when they are inserted.
            item.TrackNo = trackNo;
        }
        return items;
    }

    /// <summary>
    /// 後から起動したプロセスが渡したファイルを読み込み、再生リストの指定位置へ入れます。
    /// 読めないファイルがあった時は、そこまでを入れてエラーを表示します。
    /// </summary>
    public async Task FileReaders(List<CommunicationItem> items, PlayListModel? playList, int insertIndex)
    {
        List<AbstractItem> addItems = [];
        LightException? error = null;
        try
        {
            // Only entries with a path are counted, so entries path, null, path get track numbers
            // 1 and 2.
            uint trackNo = 1;
            foreach (var item in items)
            {
                if (item.FilePath is not null)
                {
                    addItems.AddRange(await FileReader(item.FilePath, trackNo++));
                }
            }
        }
        catch (LightException ex)
        {
            error = ex;
        }

        // Items read before a failure are still inserted, and the error is shown even when
        // playList is null.
        if (playList is not null)
        {
            InsertItems(playList, addItems, insertIndex);
            // ??= keeps a mode that was already chosen, such as streaming.
            _viewModel.PlayMode ??= MainWindowViewModel.PlayListMode.MUSIC_FILE;
        }
        if (error is not null)
        {
            await _controller.RaiseShowDaialogEvent(new CustomMessageOkDialog(DialogUtil.MessageKind.Error, error.Message));
        }
    }

    /// <summary>
    /// インターネットラジオの局を再生リストに入れます。
    /// </summary>
    public Task MP3StreamingReader(string url, PlayListModel? playList, string name, string codec, string? favicon)
    {
        if (playList is not null)
        {
            PlayInternetItem item = new()
            {
                URL = url,
                CODEC = codec,
                FaviconUrl = favicon!,
                Title = name
            };
            // The item is appended at the end by passing Count as the index. The mode is always
            // switched to streaming.
            InsertItems(playList, [item], playList.Items.Count);
            _viewModel.PlayMode = MainWindowViewModel.PlayListMode.MP3_STTREAMING;
        }
        return Task.CompletedTask;
    }

    /// <summary>
    /// 読み込んだ項目を再生リストの指定位置へ入れ、トラック番号を振り直します。
    /// </summary>
    /// <remarks>設定から戻した相対パスは、設定ファイルのフォルダーを基準にします。</remarks>
    public void AddPlayListItems(List<AbstractItem> items, int insertIndex = 0)
    {
        foreach (var file in items.OfType<PlayFileItem>())
        {
            // Only relative paths without a base get the settings folder, matching
            // GetPlayListItem, which writes paths relative to that folder. For example,
            // Music\a.mp3 restored from settings resolves beside Setting.xml.
            if (file.ParentFolder is null && !Path.IsPathRooted(file.FilePath))
            {
                file.ParentFolder = SettingFolder();
            }
        }
        InsertItems(_controller.PlayList, items, insertIndex);
        _viewModel.PlayMode ??= MainWindowViewModel.PlayListMode.MUSIC_FILE;
    }

    /// <summary>
    /// 選択中のドライブの CD のオーディオトラックを再生リストに入れます。
    /// </summary>
    public void AudioCdReader()
    {
        // With no drive selected, nothing happens.
        if (_viewModel.SelectedCdDrive is not null)
        {
            char drive = _viewModel.SelectedCdDrive.DriveLetter;
            try
            {
                // トラック番号は目次の番号のまま(AudioCdStream の位置になる)
                List<AbstractItem> items = [.. ReadAudioCD.GetAudioTracks(drive).Select(track => new PlayCdItem
                {
                    TrackNo = track.TrackNo,
                    Title = XmlMessageUtil.GetMessageAsAid(CD_TRACK_TITLE, track.TrackNo.ToString()),
                    Length = track.Length,
                    Drive = drive,
                    IsAudioTrack = true
                })];
                // Items are added straight to Items rather than through InsertItems, so no sorting
                // or renumbering runs.
                _controller.PlayList.Items.AddRange(items);
            }
            catch (LightException ex)
            {
                // The dialog task is discarded, so this method returns without waiting for the
                // dialog.
                _ = _controller.RaiseShowDaialogEvent(new CustomMessageOkDialog(DialogUtil.MessageKind.Error, ex.Message));
            }
        }
    }

    /// <summary>
    /// 再生リストを .stpx で保存します(保存先は保存ダイアログで選ぶ)。
    /// </summary>
    public Task SaveStpx()
    {
        // Save supplies the dialog, the KanriNo order and the relative-path setting; WriteStpx
        // only writes the file.
        return Save(STPX_FILE, EXT_STPX, WriteStpx);
    }

    /// <summary>
    /// 再生リストを .m3u8 で保存します(保存先は保存ダイアログで選ぶ)。
    /// </summary>
    public Task SaveM3u8()
    {
        return Save(M3U8_FILE, EXT_M3U8, WriteM3u8);
    }

    /// <summary>
    /// 設定に保存する再生リストの写しを作ります(IsEnableRelativePath の時は設定ファイルのフォルダーからの相対パス)。
    /// </summary>
    /// <exception cref="LightException">写せない</exception>
    public static PlayListModel GetPlayListItem(PlayListModel playList)
    {
        try
        {
            PlayListModel model = new();
            // CopyItems works on an XML copy, so the live play list keeps its paths and numbers.
            model.Items.AddRange(CopyItems(SortPlayListkanriNo(playList), SettingFolder(),
                SettingUtil<SettingModel>.GetInstance().Setting.IsEnableRelativePath));
            return model;
        }
        catch (Exception ex) when (ex is not LightException)
        {
            throw new LightException(XmlMessageUtil.GetMessageAsAid(SAVE_ERROR), ex);
        }
    }

    /// <summary>
    /// 管理番号の順に並べた項目(エフェクトは曲の後ろ)
    /// </summary>
    public static List<AbstractItem> SortPlayListkanriNo(PlayListModel playList)
    {
        // OrderBy is stable, so items with equal KanriNo keep their current relative order.
        return [.. playList.Items.OrderBy(item => item.KanriNo)];
    }

    /// <summary>
    /// 項目を再生リストの指定位置(末尾以降は末尾)へ入れ、トラック番号と管理番号を振り直します。
    /// </summary>
    public static void InsertItems(PlayListModel playList, List<AbstractItem> items, int insertIndex)
    {
        // 位置は並べ直す前の項目で覚えておく(エフェクトの追加や曲の移動は並びを変えず、管理番号だけ変えるため)
        AbstractItem? next = insertIndex < playList.Items.Count ? playList.Items[insertIndex] : null;
        // next is the item at insertIndex in the current order, and it is found again after
        // sorting. For example, a stored order A(KanriNo 3), B(1), C(2) with insertIndex 1 picks
        // B. B sorts to index 0, so the new items go before B. insertIndex must not be negative.
        SortItems(playList);
        // An index at or past Count has no anchor item, so the new items are appended.
        insertIndex = next is null ? playList.Items.Count : playList.Items.IndexOf(next);
        if (insertIndex >= playList.Items.Count)
        {
            playList.Items.AddRange(items);
        }
        else
        {
            // Inserting at insertIndex + i keeps the new items in the order they were given.
            for (int i = 0; i < items.Count; i++)
            {
                playList.Items.Insert(insertIndex + i, items[i]);
            }
        }
        // These run after the insert so the new items are numbered together with the existing
        // ones.
        playList.TrackNoRenumbering();
        playList.ManualKanriNo();
    }

    /// <summary>
    /// 再生リストの並びを管理番号の順(表示の順)にします。トラック番号の振り直しは並びの順に数えるため。
    /// </summary>
    public static void SortItems(PlayListModel playList)
    {
        List<AbstractItem> sorted = SortPlayListkanriNo(playList);
        for (int i = 0; i < sorted.Count; i++)
        {
            // Moves each item into its sorted slot. For example, [A(3), B(1), C(2)] becomes [B, A,
            // C] at i = 0 and [B, C, A] at i = 1, and A is already in place at i = 2.
            playList.Items.Move(playList.Items.IndexOf(sorted[i]), i);
        }
    }

    /// <summary>
    /// .stpx を読み込みます。相対パスは .stpx のフォルダーを基準に絶対パスにします。
    /// </summary>
    /// <returns>管理番号の順に並べた項目</returns>
    /// <exception cref="LightException">読み込めない</exception>
    public static List<AbstractItem> ReadStpx(string path)
    {
        try
        {
            // Sorted by KanriNo, so callers get items in display order.
            var items = SortPlayListkanriNo(XmlOutUtil.ReadXml<PlayListModel>(path));
            var folder = FolderOf(path);
            foreach (var file in items.OfType<PlayFileItem>())
            {
                // Each path resolves against the item's own ParentFolder if set, otherwise against
                // the .stpx folder, and rooted paths stay as they are. For example,
                // C:\Lists\a.stpx with ..\Music\x.mp3 gives C:\Music\x.mp3.
                file.FilePath = Path.GetFullPath(file.FilePath, file.ParentFolder ?? folder);
                // Cleared because the path is now absolute.
                file.ParentFolder = null!;
            }
            return items;
        }
        catch (Exception ex)
        {
            // Every failure, XML errors included, becomes a LightException with the original
            // exception kept as its inner exception.
            throw new LightException(XmlMessageUtil.GetMessageAsAid(READ_ERROR), ex);
        }
    }

    /// <summary>
    /// 項目を .stpx に書き込みます。
    /// </summary>
    /// <param name="isRelative">ファイルを .stpx のフォルダーからの相対パスで書くかどうか</param>
    /// <exception cref="LightException">書き込めない</exception>
    public static void WriteStpx(string path, IEnumerable<AbstractItem> items, bool isRelative)
    {
        try
        {
            PlayListModel model = new();
            // Writes a copy, so making paths relative leaves the caller's items untouched.
            model.Items.AddRange(CopyItems(items, FolderOf(path), isRelative));
            XmlOutUtil.WriteXml(path, model);
        }
        catch (Exception ex)
        {
            throw new LightException(XmlMessageUtil.GetMessageAsAid(SAVE_ERROR), ex);
        }
    }

    /// <summary>
    /// .m3u8 を読み込みます。#EXTINF のある行はその曲名・長さで、無い行はファイルを読んで項目にします。
    /// 相対パスは .m3u8 のフォルダーが基準です。
    /// </summary>
    /// <exception cref="LightException">読み込めない</exception>
    public static async Task<List<AbstractItem>> ReadM3u8(string path)
    {
        string[] lines;
        try
        {
            lines = File.ReadAllLines(path, Encoding.UTF8);
        }
        catch (Exception ex)
        {
            throw new LightException(XmlMessageUtil.GetMessageAsAid(READ_ERROR), ex);
        }

        var folder = FolderOf(path);
        List<AbstractItem> items = [];
        // Holds the #EXTINF text until the next path line arrives.
        string? info = null;
        // For example, the lines #EXTM3U, #EXTINF:215,Band - Song and song.mp3 work as follows.
        // The header is skipped, "215,Band - Song" is kept, and then one item is made titled Song
        // by Band, lasting 3:35.
        foreach (var line in lines.Select(line => line.Trim()))
        {
            // The prefix match ignores case, and the text after the colon is kept for the
            // following path.
            if (line.StartsWith(M3U_EXTINF, StringComparison.OrdinalIgnoreCase))
            {
                info = line[M3U_EXTINF.Length..];
            }
            else if (line.Length > 0 && !line.StartsWith(M3U_COMMENT))
            {
                // Relative entries resolve against the .m3u8 folder, and absolute ones stay
                // unchanged.
                var filePath = Path.GetFullPath(line, folder);
                // With #EXTINF, the item is built from its text without opening the file.
                // Otherwise the file is read and its first item is taken.
                AbstractItem item = info is null ? (await FileEntryUtil.ReadLocalFile([filePath]))[0] : CreateFileItem(info, filePath);
                // Track numbers count up from 1 in file order.
                item.TrackNo = (uint)items.Count + 1;
                items.Add(item);
                // Reset so an #EXTINF applies only to the next path line; blank and comment lines
                // in between keep it.
                info = null;
            }
        }
        return items;
    }

    /// <summary>
    /// ファイルの項目を .m3u8 に書き込みます(UTF-8)。長さが無い曲の秒数は -1 です。
    /// </summary>
    /// <param name="isRelative">ファイルを .m3u8 のフォルダーからの相対パスで書くかどうか</param>
    /// <exception cref="LightException">書き込めない</exception>
    public static void WriteM3u8(string path, IEnumerable<AbstractItem> items, bool isRelative)
    {
        try
        {
            var folder = FolderOf(path);
            List<string> lines = [M3U_HEADER];
            // Only PlayFileItem entries are written, and other item kinds are left out.
            foreach (var file in items.OfType<PlayFileItem>())
            {
                // Seconds are truncated, so 215.9 s is written as 215.
                long seconds = file.Length is null ? -1 : (long)file.Length.Value.TotalSeconds;
                // For example, Artist Band and Title Song give "Band - Song", and an empty artist
                // gives just "Song".
                var name = string.IsNullOrEmpty(file.Artist) ? file.Title : file.Artist + M3U_ARTIST_SEPARATOR + file.Title;
                lines.Add(M3U_EXTINF + seconds.ToString(CultureInfo.InvariantCulture) + "," + name);
                lines.Add(PathFor(file, folder, isRelative));
            }
            // UTF8Encoding(false) writes no byte-order mark.
            File.WriteAllLines(path, lines, new UTF8Encoding(false));
        }
        catch (Exception ex)
        {
            throw new LightException(XmlMessageUtil.GetMessageAsAid(SAVE_ERROR), ex);
        }
    }

    /// <summary>
    /// 保存ダイアログで選んだファイルへ、管理番号の順に書き込みます。書けない時はエラーを表示します。
    /// </summary>
    private async Task Save(string extentionName, string extention, Action<string, IEnumerable<AbstractItem>, bool> write)
    {
        FileSaveDialog dialog = new(XmlMessageUtil.GetMessageAsAid(SAVE_TITLE), XmlMessageUtil.GetMessageAsAid(extentionName),
            [extention], Environment.GetFolderPath(Environment.SpecialFolder.MyComputer));
        // Continues only when the dialog reports success, and then uses the first selected file.
        if (await _controller.RaiseShowDaialogEvent(dialog))
        {
            var files = dialog.GetSelectItems<string>();
            if (files is not null && files.Count > 0)
            {
                try
                {
                    // The relative-path setting is read at save time. Paths are made relative to
                    // the folder of the chosen file.
                    write(files[0], SortPlayListkanriNo(_controller.PlayList),
                        SettingUtil<SettingModel>.GetInstance().Setting.IsEnableRelativePath);
                }
                catch (LightException ex)
                {
                    // Only a LightException is shown here; other exceptions propagate to the
                    // caller.
                    await _controller.RaiseShowDaialogEvent(new CustomMessageOkDialog(DialogUtil.MessageKind.Error, ex.Message));
                }
            }
        }
    }

    /// <summary>
    /// 項目の写し(XML を通す)。ファイルは絶対パス、isRelative の時は folder からの相対パスにします。
    /// </summary>
    private static List<AbstractItem> CopyItems(IEnumerable<AbstractItem> items, string folder, bool isRelative)
    {
        // 元の項目の管理番号を触らないよう、一覧は差し替える
        PlayListModel source = new()
        {
            Items = [.. items]
        };
        // Serializing and deserializing PlayListModel gives a deep copy, so every item type must
        // be serializable by XmlSerializer.
        XmlSerializer serializer = new(typeof(PlayListModel));
        using MemoryStream stream = new();
        serializer.Serialize(stream, source);
        stream.Position = 0;
        var copy = (PlayListModel)serializer.Deserialize(stream)!;
        foreach (var file in copy.Items.OfType<PlayFileItem>())
        {
            // ParentFolder is cleared because the rewritten path no longer depends on it.
            file.FilePath = PathFor(file, folder, isRelative);
            file.ParentFolder = null!;
        }
        return [.. copy.Items];
    }

    /// <summary>
    /// 書き込むファイルのパス
    /// </summary>
    private static string PathFor(PlayFileItem file, string folder, bool isRelative)
    {
        var fullPath = Path.GetFullPath(file.GetPath());
        // For example, folder C:\Lists and file C:\Music\a.mp3 give ..\Music\a.mp3. On another
        // drive, GetRelativePath returns the full path.
        return isRelative ? Path.GetRelativePath(folder, fullPath) : fullPath;
    }

    /// <summary>
    /// #EXTINF の「秒数,アーティスト - タイトル」から項目を作ります(アーティストが無い時はタイトルだけ)。
    /// </summary>
    private static PlayFileItem CreateFileItem(string info, string filePath)
    {
        // For example, "215.7,Band - Song" gives duration 215.7, Artist Band, Title Song and a
        // Length of 3:35. "-1,Song" gives no length and no artist. Text without a comma is all
        // duration, and the title then falls back to the file name.
        var comma = info.IndexOf(',');
        var duration = comma < 0 ? info : info[..comma];
        var name = comma < 0 ? string.Empty : info[(comma + 1)..];
        // Only the first separator splits, so "A - B - C" gives artist A and title "B - C".
        var separator = name.IndexOf(M3U_ARTIST_SEPARATOR, StringComparison.Ordinal);
        var title = separator < 0 ? name : name[(separator + M3U_ARTIST_SEPARATOR.Length)..];
        // Only the part of the duration before the first space is parsed as seconds. Negative or
        // unparsable values leave Length null.
        return new PlayFileItem
        {
            Artist = separator < 0 ? string.Empty : name[..separator],
            Title = title.Length > 0 ? title : Path.GetFileName(filePath),
            Length = double.TryParse(duration.Split(' ')[0], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds) && seconds >= 0
                ? TimeSpan.FromSeconds(Math.Floor(seconds)) : null,
            FilePath = filePath
        };
    }

    /// <summary>
    /// ファイルのあるフォルダー(絶対パス)
    /// </summary>
    private static string FolderOf(string path)
    {
        // The path is made full first, so a bare file name yields the current directory.
        return Path.GetDirectoryName(Path.GetFullPath(path))!;
    }

    /// <summary>
    /// 設定ファイルのフォルダー(相対パスの基準)
    /// </summary>
    private static string SettingFolder()
    {
        // Follows SavePath, so changing SavePath moves the base for relative paths.
        return FolderOf(SettingUtil<SettingModel>.SavePath);
    }
}
