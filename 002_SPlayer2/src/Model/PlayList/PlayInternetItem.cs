/*
 * Playlist entry for an internet stream with its codec and icon address.
 */
namespace SPlayer2.Model.PlayList
{
    public class PlayInternetItem : AbstractPlayItem
    {
        public string URL { get; set; }
        public string CODEC { get; set; }
        public string FaviconUrl { get; set; }
    }
}
