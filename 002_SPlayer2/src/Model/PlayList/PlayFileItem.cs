/*
 * Playlist entry for a local file whose path may be stored relative to a parent folder.
 */
using System.IO;
using System.Xml.Serialization;

namespace SPlayer2.Model.PlayList
{
    public class PlayFileItem : AbstractPlayItem
    {
        public string ParentFolder { get; set; }
        public string FilePath { get; set; }
        /// <summary>
        /// Left out of the XML, so it must be filled in again after loading.
        /// </summary>
        [XmlIgnore] public string SHAKey { get; set; }

        public string GetPath()
        {
            if (FilePath == null) return null;
            // Resolves a relative path against ParentFolder: "a.mp3" with ParentFolder "C:\Music"
            // gives "C:\Music\a.mp3". The result is null when FilePath is null, or when FilePath
            // is relative and no ParentFolder is set.
            if (!Path.IsPathRooted(FilePath)) return ParentFolder == null ? null : Path.Combine(ParentFolder, FilePath);
            return FilePath;
        }
    }
}
