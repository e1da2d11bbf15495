/*
 * Runs the snapshot jobs against a throwaway folder tree under the temp directory, then reads the
 * SQLite table and the Lucene index directly to check what was stored. The constructor builds a
 * fresh tree for each test, and Dispose deletes it. Pass opens and closes both stores around one
 * job call, so a second Pass sees what the first one committed.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Horizon.Database;
using Horizon.Searching;
using Lucene.Net.Index;
using Lucene.Net.Store;
using Xunit;
using Directory = System.IO.Directory;

namespace Horizon.Tests
{
    public class SnapshotJobTests : IDisposable
    {
        /// <summary>
        /// unchecked is needed because the hex constant is larger than int.MaxValue; it is the ARGB
        /// number that the Folder's Color element holds in the XML below.
        /// </summary>
        private const int Blue = unchecked((int)0xFF0000FF);
        private readonly string _root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly string _folder;

        public SnapshotJobTests()
        {
            // A tracked, coloured folder with two files, a link to nowhere, and a subfolder with one file.
            _folder = Path.Combine(_root, "tracked");
            Directory.CreateDirectory(Path.Combine(_folder, "sub"));
            File.WriteAllText(Path.Combine(_folder, "one.txt"), "alpha");
            File.WriteAllText(Path.Combine(_folder, "two.txt"), "beta");
            File.WriteAllText(Path.Combine(_folder, "sub", "three.txt"), "gamma");
            // Creates a symbolic link to a path that is never made, using the ln command, so the
            // tests can assert that a broken link yields no snapshot.
            Process.Start("ln", $"-s \"{Path.Combine(_root, "missing")}\" \"{Path.Combine(_folder, "broken.txt")}\"").WaitForExit();
            File.WriteAllText(Path.Combine(_root, "TrackedFolders.xml"),
                $"<TrackedFolders xmlns=\"urn:horizon-tracked-folders-schema\"><Folder><Location>{_folder}</Location><Color>{Blue}</Color></Folder></TrackedFolders>");
        }

        public void Dispose() => Directory.Delete(_root, true);

        private TrackedFolders.TrackedFolders Load() =>
            TrackedFolders.TrackedFolders.Load(Path.Combine(_root, "TrackedFolders.xml"), "urn:horizon-tracked-folders-schema");

        private async Task Pass(Func<string, TrackedFolders.TrackedFolders, SnapshotDatabase, SearchEngine, CancellationToken, Task> takeSnapshot)
        {
            using (var snapshotDatabase = new SnapshotDatabase(Path.Combine(_root, "Horizon.db")))
            using (var searchEngine = new SearchEngine(Path.Combine(_root, "Index")))
                await takeSnapshot(_folder, Load(), snapshotDatabase, searchEngine, CancellationToken.None);
        }

        /// <summary>
        /// Each row reads as the name, a space and the stored ARGB colour, sorted by name so that
        /// the expected arrays have a fixed order.
        /// </summary>
        private List<string> Rows()
        {
            var rows = new List<string>();
            using (var connection = new SQLiteConnection("Data Source=" + Path.Combine(_root, "Horizon.db")))
            {
                connection.Open();
                using (var reader = new SQLiteCommand("SELECT Name, Color FROM Snapshots ORDER BY Name", connection).ExecuteReader())
                    while (reader.Read())
                        rows.Add(reader.GetString(0) + " " + reader.GetInt32(1));
            }
            return rows;
        }

        /// <summary>
        /// NumDocs counts live documents, so it shows how many times files were indexed.
        /// </summary>
        private int Documents()
        {
            using (var reader = DirectoryReader.Open(FSDirectory.Open(Path.Combine(_root, "Index"))))
                return reader.NumDocs;
        }

        [Fact]
        public async Task TakeSnapshotStoresTheFolderOwnFilesOnce()
        {
            await Pass(Extensions.TakeSnapshot);
            await Pass(Extensions.TakeSnapshot);

            // The second pass adds no rows or documents. The table's UNIQUE (Path, Hash) keeps one
            // row per unchanged file, and the document count shows that nothing was indexed again.
            Assert.Equal(new[] { "one.txt " + Blue, "two.txt " + Blue }, Rows());
            Assert.Equal(2, Documents());
        }

        [Fact]
        public async Task TakeSnapshotRecursiveColoursEachFileByItsOwnDirectory()
        {
            await Pass(Extensions.TakeSnapshotRecursive);

            // three.txt lies in sub, which is not tracked, so its colour comes out as 0 rather
            // than the parent's colour.
            Assert.Equal(new[] { "one.txt " + Blue, "three.txt 0", "two.txt " + Blue }, Rows());
            Assert.Equal(3, Documents());
        }

        [Fact]
        public void TrackedFoldersFindsAFolderByItsFullPath()
        {
            var trackedFolders = Load();

            // sub/.. with a trailing separator resolves to the tracked folder itself, because
            // TryGet compares full paths with trailing separators trimmed and ignores case.
            Assert.True(trackedFolders.TryGet(Path.Combine(_folder, "sub", "..") + Path.DirectorySeparatorChar, out var folder));
            Assert.Equal(Blue, folder.Color.ToArgb());
            Assert.False(trackedFolders.TryGet(Path.Combine(_folder, "sub"), out _));
        }
    }
}
