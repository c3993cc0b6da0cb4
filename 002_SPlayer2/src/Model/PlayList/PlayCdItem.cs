/*
 * Playlist entry that plays from a CD drive, identified by drive letter.
 */
namespace SPlayer2.Model.PlayList
{
    public class PlayCdItem : AbstractPlayItem
    {
        public char Drive { get; set; }
        public bool IsAudioTrack { get; set; }
    }
}
