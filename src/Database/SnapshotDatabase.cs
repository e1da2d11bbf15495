using System;
using System.Data.SQLite;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using Horizon.Snapshots;

namespace Horizon.Database
{
    /// <summary>
    /// Snapshots kept in an SQLite database file.
    /// </summary>
    public class SnapshotDatabase : IDisposable
    {
        #region Fields

        private readonly SQLiteConnection _connection;

        #endregion

        #region Construction

        /// <summary>
        /// Opens the database file, creating it and its snapshots table when missing.
        /// </summary>
        /// <param name="databaseFile">Database file path.</param>
        public SnapshotDatabase(string databaseFile)
        {
            _connection = new SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = databaseFile }.ConnectionString);
            _connection.Open();

            // The same content of the same path is stored once.
            using (SQLiteCommand command = new SQLiteCommand(@"CREATE TABLE IF NOT EXISTS Snapshots (Name TEXT NOT NULL, Path TEXT NOT NULL, Time TEXT NOT NULL, Hash TEXT NOT NULL, Data BLOB, Color INTEGER NOT NULL, UNIQUE (Path, Hash))", _connection))
            {
                command.ExecuteNonQuery();
            }
        }

        #endregion

        #region Operation

        /// <summary>
        /// Stores a snapshot of a file.
        /// </summary>
        /// <param name="name">Snapshot name.</param>
        /// <param name="path">Path of the file.</param>
        /// <param name="color">Snapshot colour.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>The stored snapshot.</returns>
        /// <exception cref="SQLiteException">With a constraint result code when the snapshot already exists.</exception>
        public async Task<Snapshot> CreateSnapshotAsync(string name, string path, Color color, CancellationToken cancellationToken)
        {
            byte[] data;
            using (FileStream stream = File.OpenRead(path))
            using (MemoryStream memoryStream = new MemoryStream())
            {
                await stream.CopyToAsync(memoryStream, 81920, cancellationToken);
                data = memoryStream.ToArray();
            }

            string hash;
            using (SHA256 sha256 = SHA256.Create())
            {
                hash = BitConverter.ToString(sha256.ComputeHash(data)).Replace(@"-", string.Empty);
            }

            // Round-trip format, which DateTime.TryParse reads back in any culture.
            string time = DateTime.Now.ToString(@"o", CultureInfo.InvariantCulture);

            using (SQLiteCommand command = new SQLiteCommand(@"INSERT INTO Snapshots (Name, Path, Time, Hash, Data, Color) VALUES (@name, @path, @time, @hash, @data, @color)", _connection))
            {
                command.Parameters.AddWithValue(@"@name", name);
                command.Parameters.AddWithValue(@"@path", path);
                command.Parameters.AddWithValue(@"@time", time);
                command.Parameters.AddWithValue(@"@hash", hash);
                command.Parameters.AddWithValue(@"@data", data);
                command.Parameters.AddWithValue(@"@color", color.ToArgb());

                await command.ExecuteNonQueryAsync(cancellationToken);
            }

            return new Snapshot(name, path, time, hash, color, data);
        }

        /// <inheritdoc />
        public void Dispose()
        {
            _connection.Dispose();
        }

        #endregion
    }
}
