/*
 * Answers questions about the favorites list: whether a play item's location matches a saved
 * favorite, and which favorites in a collection are marked selected. The membership check reads
 * the favorite list from the shared settings singleton and compares exact path strings. The
 * selection helpers only scan the collection passed in.
 */
using SPlayer2.Model;
using SPlayer2.Model.PlayList;
using RalneNex.Util;
using SPlayer2.Setting;
using System.Collections.ObjectModel;

namespace SPlayer2.Util;

class FavoriteUtil
{

    /// <summary>
    /// お気に入りリストに登録されているかチェックする
    /// </summary>
    /// <param name="item">チェック対象の項目</param>
    /// <returns>お気に入りに登録されているならtrue、登録されていないならfalse</returns>
    public static bool CheckEntriedFavoriteList(AbstractPlayItem item)
    {
        // playPath stays null for any item that is neither an internet item nor a file item, so
        // such items are always reported as not favorited.
        string? playPath = null;
        if (item is PlayInternetItem ii)
        {
            playPath = ii.URL;
        }
        else if (item is PlayFileItem fi)
        {
            playPath = fi.GetPath();
        }

        if (playPath != null)
        {
            SettingUtil<SettingModel> settingUtil = SettingUtil<SettingModel>.GetInstance();
            // A null FavoriteList means nothing is registered, so the result is false.
            if (settingUtil.Setting.FavoriteList != null)
            {
                // This is plain string equality, so paths that differ only in letter case or
                // separators count as different entries.
                FavoriteModel? fm = settingUtil.Setting.FavoriteList.FirstOrDefault(f => f.LocationPath == playPath);
                if (fm != null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// お気に入りリストから現在選択中の項目を取得する
    /// </summary>
    /// <param name="collection">お気に入りリスト</param>
    /// <returns>現在選択中の項目、存在しない時はnull</returns>
    public static FavoriteModel? GetSelectedItem(Collection<FavoriteModel> collection)
    {
        if (collection != null)
        {
            foreach (FavoriteModel one in collection)
            {
                if (one.IsSelected)
                {
                    // Returns the first selected entry in collection order, and any later selected
                    // entries are ignored, unlike GetSelectedItems.
                    return one;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// お気に入りリストから現在選択中の項目リストを取得する
    /// </summary>
    /// <param name="collection">お気に入りリスト</param>
    /// <returns>現在選択中の項目リスト</returns>
    public static ReadOnlyCollection<FavoriteModel> GetSelectedItems(Collection<FavoriteModel> collection)
    {
        // A null collection yields an empty read-only list rather than null.
        List<FavoriteModel> list = new List<FavoriteModel>();
        if (collection != null)
        {
            foreach (FavoriteModel one in collection)
            {
                // 選択中ならリストに追加
                if (one.IsSelected)
                {
                    list.Add(one);
                }
            }
        }
        return list.AsReadOnly();
    }
}
