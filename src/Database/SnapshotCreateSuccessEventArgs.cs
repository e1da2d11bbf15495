/*
 * Event data that carries a Snapshot, set once at construction, on top of SnapshotCreateEventArgs
 * built through its parameterless constructor.
 */
using Horizon.Snapshots;

namespace Horizon.Database
{
    public class SnapshotCreateSuccessEventArgs : SnapshotCreateEventArgs
    {
        public SnapshotCreateSuccessEventArgs(Snapshot snapshot)
        {
            Snapshot = snapshot;
        }

        public Snapshot Snapshot { get; }
    }
}
