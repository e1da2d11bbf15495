using System;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Horizon.Snapshots;
using Lucene.Net.Analysis.Standard;
using Lucene.Net.Documents;
using Lucene.Net.Index;
using Lucene.Net.Store;
using Lucene.Net.Util;

namespace Horizon.Searching
{
    /// <summary>
    /// Full-text search index of the snapshots.
    /// </summary>
    public class SearchEngine : IDisposable
    {
        #region Fields

        private readonly FSDirectory _directory;
        private readonly IndexWriter _indexWriter;

        #endregion

        #region Construction

        /// <summary>
        /// Opens the index in the given folder, creating it when missing.
        /// </summary>
        /// <param name="indexDirectory">Index directory.</param>
        public SearchEngine(string indexDirectory)
        {
            _directory = FSDirectory.Open(indexDirectory);
            _indexWriter = new IndexWriter(_directory, new IndexWriterConfig(LuceneVersion.LUCENE_48, new StandardAnalyzer(LuceneVersion.LUCENE_48)));
        }

        #endregion

        #region Operation

        /// <summary>
        /// Adds a snapshot to the index, with the text of its data searchable.
        /// </summary>
        /// <param name="snapshot">Snapshot.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>Task that can be awaited.</returns>
        public Task Index(Snapshot snapshot, CancellationToken cancellationToken)
        {
            return Task.Run(() =>
            {
                _indexWriter.AddDocument(new Document
                {
                    new StringField(@"Name", snapshot.Name, Field.Store.YES),
                    new StringField(@"Path", snapshot.Path, Field.Store.YES),
                    new StringField(@"Hash", snapshot.Hash, Field.Store.YES),
                    new StringField(@"Time", snapshot.Time, Field.Store.YES),
                    new TextField(@"Data", Encoding.UTF8.GetString(snapshot.Data), Field.Store.NO)
                });
                _indexWriter.Commit();
            }, cancellationToken);
        }

        /// <inheritdoc />
        public void Dispose()
        {
            _indexWriter.Dispose();
            _directory.Dispose();
        }

        #endregion
    }
}
