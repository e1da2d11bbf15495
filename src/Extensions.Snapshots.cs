using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Horizon.Database;
using Horizon.Searching;
using Serilog;
using TrackedFolders;

namespace Horizon
{
    /// <summary>
    /// Extension methods.
    /// </summary>
    // ReSharper disable once UnusedType.Global
    public static partial class Extensions
    {
        #region Operation

        /// <summary>
        /// Iterates the specified folder for new files and adds them to snapshot database.
        /// </summary>
        /// <param name="path">Source directory contents.</param>
        /// <param name="trackedFolders">List of tracked folders used for determining color coding.</param>
        /// <param name="snapshotDatabase">Snapshot database.</param>
        /// <param name="searchEngine">Search engine.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>Task that can be awaited.</returns>
        public static async Task TakeSnapshot(string path, TrackedFolders.TrackedFolders trackedFolders, SnapshotDatabase snapshotDatabase, SearchEngine searchEngine, CancellationToken cancellationToken)
        {
            // Only files directly in path are taken; subfolders are left to TakeSnapshotRecursive.
            foreach (string file in Directory.EnumerateFiles(path, @"*.*", SearchOption.TopDirectoryOnly))
            {
                string filename = Path.GetFileName(file);

                string directory = Path.GetDirectoryName(file);

                Color folderColor = Color.Empty;

                // Color stays Color.Empty when no tracked folder matches.
                if (trackedFolders.TryGet(directory, out Folder folder))
                    folderColor = folder.Color;

                try
                {
                    // Each file is awaited in turn, so snapshots and index entries are written one
                    // file at a time.
                    Snapshots.Snapshot snapshot = await snapshotDatabase.CreateSnapshotAsync(filename, file, folderColor, cancellationToken);

                    // A null snapshot gets no search-index entry.
                    if(snapshot != null)
                        await searchEngine.Index(snapshot, cancellationToken);
                }
                catch (SQLiteException e)
                {
                    // A constraint violation is read as the snapshot already existing and is
                    // logged only at Information level.
                    if (e.ResultCode == SQLiteErrorCode.Constraint)
                        Log.Information(e, @"Snapshot already exists.");
                    else
                        Log.Error(e, @"Could not take snapshot of file: " + file);
                }
                catch (Exception e)
                {
                    // Any other failure is logged, and the loop goes on to the next file, so one
                    // bad file does not end the pass.
                    Log.Error(e, @"Could not take snapshot of file: " + file);
                }
            }
        }

        /// <summary>
        /// Iterates the specified folder and any of its subfolders for new files and adds them to snapshot database.
        /// </summary>
        /// <param name="path">Source directory contents.</param>
        /// <param name="trackedFolders">List of tracked folders used for determining color coding.</param>
        /// <param name="snapshotDatabase">Snapshot database.</param>
        /// <param name="searchEngine">Search engine.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>Task that can be awaited.</returns>
        public static async Task TakeSnapshotRecursive(string path, TrackedFolders.TrackedFolders trackedFolders, SnapshotDatabase snapshotDatabase, SearchEngine searchEngine, CancellationToken cancellationToken)
        {
            // Same steps as TakeSnapshot, but every subfolder below path is walked as well.
            foreach (string file in Directory.EnumerateFiles(path, @"*.*", SearchOption.AllDirectories))
            {
                string filename = Path.GetFileName(file);

                string directory = Path.GetDirectoryName(file);

                Color folderColor = Color.Empty;

                if (trackedFolders.TryGet(directory, out Folder folder))
                    folderColor = folder.Color;

                try
                {
                    Snapshots.Snapshot snapshot = await snapshotDatabase.CreateSnapshotAsync(filename, file, folderColor, cancellationToken);

                    if(snapshot != null)
                        await searchEngine.Index(snapshot, cancellationToken);
                }
                catch (SQLiteException e)
                {
                    // A constraint violation is read as the snapshot already existing.
                    if (e.ResultCode == SQLiteErrorCode.Constraint)
                        Log.Information(e, @"Snapshot already exists.");
                    else
                        Log.Error(e, @"Could not take snapshot of file: " + file);
                }
                catch (Exception e)
                {
                    // Logged per file; the loop continues with the next one.
                    Log.Error(e, @"Could not take snapshot of file: " + file);
                }
            }
        }

        #endregion
    }
}
