/*
 * Sets up console logging, reads the tracked folders if their file exists, opens the snapshot
 * database and the search index, and snapshots each tracked folder, its subfolders too when it is
 * marked recursive. Both stores are closed before the About window runs.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Horizon.Database;
using Horizon.Searching;
using Serilog;
using TrackedFolders;

[assembly: Guid("5f0c8f43-2a4e-4d8b-9b6e-3c1d7a9e0b21")]

namespace Horizon
{
    /// <summary>
    /// The start.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Takes a snapshot of each tracked folder, then shows the About window.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            Log.Logger = new LoggerConfiguration()
                .WriteTo.Console()
                .CreateLogger();

            using (CancellationTokenSource cancellationTokenSource = new CancellationTokenSource())
            {
                // No tracked folders file: no folders.
                TrackedFolders.TrackedFolders trackedFolders = File.Exists(Constants.FoldersFile)
                    ? TrackedFolders.TrackedFolders.Load(Constants.FoldersFile, Constants.TrackedFoldersNamespace)
                    : new TrackedFolders.TrackedFolders();

                // The database file's folder must exist before SnapshotDatabase opens its
                // connection; CreateDirectory does nothing when it already exists.
                Directory.CreateDirectory(Constants.DatabaseDirectory);

                using (SnapshotDatabase snapshotDatabase = new SnapshotDatabase(Constants.DatabaseFilePath))
                using (SearchEngine searchEngine = new SearchEngine(Constants.SearchIndexDirectory))
                {
                    // Each task is blocked on with GetAwaiter().GetResult(), so folders are taken
                    // one after another and a failure ends the loop with its own exception, not an
                    // AggregateException.
                    foreach (Folder folder in trackedFolders.Folders)
                    {
                        if (folder.Recursive)
                            Extensions.TakeSnapshotRecursive(folder.Location, trackedFolders, snapshotDatabase, searchEngine, cancellationTokenSource.Token).GetAwaiter().GetResult();
                        else
                            Extensions.TakeSnapshot(folder.Location, trackedFolders, snapshotDatabase, searchEngine, cancellationTokenSource.Token).GetAwaiter().GetResult();
                    }
                }

                // This runs after the using block, so the database and index are already disposed
                // while the window is open.
                Application.Run(new AboutForm(cancellationTokenSource.Token));
            }
        }
    }
}
