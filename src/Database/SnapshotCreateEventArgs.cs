using System;

namespace Horizon.Database
{
    /// <summary>
    /// Base of the events raised when a snapshot is created.
    /// </summary>
    public class SnapshotCreateEventArgs : EventArgs
    {
    }
}
