using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace TrackedFolders
{
    /// <summary>
    /// The folders tracked for snapshots, as kept in the tracked folders file.
    /// </summary>
    public class TrackedFolders
    {
        #region Visible

        /// <summary>
        /// Tracked folders.
        /// </summary>
        [XmlElement(@"Folder")]
        public List<Folder> Folders { get; set; } = new List<Folder>();

        #endregion

        #region Operation

        /// <summary>
        /// Reads the tracked folders from a file.
        /// </summary>
        /// <param name="file">Tracked folders file.</param>
        /// <param name="xmlNamespace">Xml namespace of the file.</param>
        /// <returns>The tracked folders.</returns>
        public static TrackedFolders Load(string file, string xmlNamespace)
        {
            using (FileStream stream = File.OpenRead(file))
            {
                return (TrackedFolders)new XmlSerializer(typeof(TrackedFolders), xmlNamespace).Deserialize(stream);
            }
        }

        /// <summary>
        /// Finds the tracked folder whose location is the given directory.
        /// </summary>
        /// <param name="directory">Directory.</param>
        /// <param name="folder">The tracked folder, or null when the directory is not tracked.</param>
        /// <returns>Whether the directory is tracked.</returns>
        public bool TryGet(string directory, out Folder folder)
        {
            string fullPath = FullPath(directory);

            folder = Folders.FirstOrDefault(trackedFolder => string.Equals(FullPath(trackedFolder.Location), fullPath, StringComparison.OrdinalIgnoreCase));

            return folder != null;
        }

        private static string FullPath(string directory) => Path.GetFullPath(directory)
            .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);

        #endregion
    }
}
