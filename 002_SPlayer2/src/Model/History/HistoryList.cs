/*
 * Keeps the most recently used locations, newest first, in a list that the settings file stores.
 * Both Add overloads go through the model overload. It first removes any entry with the same
 * location path, then inserts at the front, then trims the tail. After each Add the list therefore
 * holds at most ten items and one entry per path. SetHistoryModelToString hands the first ten
 * items to ten fixed menu slots.
 */
namespace SPlayer2.Model.History;

/// <summary>
/// 最近使った 10 件の履歴（新しい順）。設定ファイルに保存します。
/// </summary>
public class HistoryList
{
    /// <summary>
    /// 保持する件数（メニューの枠の数）
    /// </summary>
    private const int MAX_HISTORY = 10;

    /// <summary>
    /// 履歴（先頭が最新）
    /// </summary>
    public List<HistoryModel> Items { get; set; } = [];

    /// <summary>
    /// 先頭に追加します。同じ場所の古い履歴は取り除き、11 件目以降は捨てます。
    /// </summary>
    public void Add(HistoryModel model)
    {
        // Matching is exact, case-sensitive string equality, so paths that differ only in case or
        // separators stay as separate entries; two null paths match each other.
        Items.RemoveAll(h => h.LocationPath == model.LocationPath);
        Items.Insert(0, model);
        // Example: with ten items, adding a new path makes eleven and RemoveRange(10, 1) drops the
        // oldest; re-adding an existing path removes its old copy first, so the count stays at
        // ten.
        if (Items.Count > MAX_HISTORY)
        {
            Items.RemoveRange(MAX_HISTORY, Items.Count - MAX_HISTORY);
        }
    }

    /// <summary>
    /// 先頭に追加します。
    /// </summary>
    public void Add(Define.ModelType historyType, string locationPath, string title, DateTime entryDate)
    {
        // Codec and FaviconUrl are left null by this overload.
        Add(new HistoryModel()
        {
            HistoryType = historyType,
            LocationPath = locationPath,
            Title = title,
            EntryDate = entryDate
        });
    }

    /// <summary>
    /// 全件削除します。
    /// </summary>
    public void Clear()
    {
        Items.Clear();
    }

    /// <summary>
    /// 新しい順に 10 枠へ割り当てます。履歴がない枠は null です。
    /// </summary>
    public void SetHistoryModelToString(out HistoryModel? history0, out HistoryModel? history1,
        out HistoryModel? history2, out HistoryModel? history3, out HistoryModel? history4,
        out HistoryModel? history5, out HistoryModel? history6, out HistoryModel? history7,
        out HistoryModel? history8, out HistoryModel? history9)
    {
        // ElementAtOrDefault gives null past the end, so with three items history3 through
        // history9 are null.
        history0 = Items.ElementAtOrDefault(0);
        history1 = Items.ElementAtOrDefault(1);
        history2 = Items.ElementAtOrDefault(2);
        history3 = Items.ElementAtOrDefault(3);
        history4 = Items.ElementAtOrDefault(4);
        history5 = Items.ElementAtOrDefault(5);
        history6 = Items.ElementAtOrDefault(6);
        history7 = Items.ElementAtOrDefault(7);
        history8 = Items.ElementAtOrDefault(8);
        history9 = Items.ElementAtOrDefault(9);
    }
}
