using System;

namespace Horizon.Database
{
    /// <summary>
    /// Base of the events raised when a snapshot is reverted.
    /// </summary>
    public class SnapshotRevertEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="success">Whether the revert succeeded.</param>
        public SnapshotRevertEventArgs(bool success)
        {
            Success = success;
        }

        public bool Success { get; }
    }
}
