/*
 * Event data that holds a name and always passes true to the SnapshotRevertEventArgs constructor.
 */
namespace Horizon.Database
{
    public class SnapshotRevertSuccessEventArgs : SnapshotRevertEventArgs
    {
        public SnapshotRevertSuccessEventArgs(string name) : base(true)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
