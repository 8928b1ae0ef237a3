/*
 * Wraps a given DocumentPaginator so it can be handed out as an IDocumentPaginatorSource; its
 * DocumentPaginator property returns that wrapped paginator.
 */
using System.Windows.Documents;

namespace Beldevo.ExcelSpliter
{
    public class MultiDocumentPaginatorSource : FixedDocumentSequence, IDocumentPaginatorSource
    {
        DocumentPaginator doc;

        public MultiDocumentPaginatorSource(DocumentPaginator doc)
        {
            this.doc = doc;
        }

        public DocumentPaginator DocumentPaginator
        {
            get { return doc; }
        }
    }
}
