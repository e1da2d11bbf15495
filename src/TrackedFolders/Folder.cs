using System.Drawing;
using System.Xml.Serialization;

namespace TrackedFolders
{
    /// <summary>
    /// A tracked folder.
    /// </summary>
    public class Folder
    {
        /// <summary>
        /// Folder's path.
        /// </summary>
        public string Location { get; set; }

        /// <summary>
        /// Colour of the folder's snapshots, kept in Xml as its ARGB number.
        /// </summary>
        [XmlElement(@"Color")]
        public int ColorSerializable
        {
            get => Color.ToArgb();
            set => Color = Color.FromArgb(value);
        }

        [XmlIgnore]
        public Color Color { get; set; }

        /// <summary>
        /// Whether the folder's subfolders are taken too.
        /// </summary>
        public bool Recursive { get; set; }
    }
}
