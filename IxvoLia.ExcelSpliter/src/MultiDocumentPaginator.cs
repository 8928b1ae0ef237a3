/*
 * Supplies a DocumentPaginator paired with a source object that hands the same paginator back, for
 * APIs that take an IDocumentPaginatorSource. The constructor wraps the paginator in a
 * MultiDocumentPaginatorSource, so Source and Source.DocumentPaginator lead to each other.
 * PageSize is stored in PrintPageSize. The asynchronous and page-count members pass straight
 * through to the behaviour of the DocumentPaginator base class.
 */
using System.Windows.Documents;
using System.Windows;
using System.Windows.Xps.Packaging;
using System.ComponentModel;
using System.IO;

namespace IxvoLia.ExcelSpliter
{
    public class MultiDocumentPaginator:DocumentPaginator
    {
        private MultiDocumentPaginatorSource source;
        /// <summary>
        /// The source is created here, before any caller can read Source, and keeps a reference
        /// back to this paginator.
        /// </summary>
        public MultiDocumentPaginator():base()
        {
            this.source = new MultiDocumentPaginatorSource(this);
        }

        private Size _PrintPageSize;
        public Size PrintPageSize
        {
            get
            {
                return _PrintPageSize;
            }
            set
            {
                _PrintPageSize = value;
            }
        }

        #region Overrides of DocumentPaginator

        public override DocumentPage GetPage(int pageNumber)
        {
            var xpsDocument = new XpsDocument("z8cf.xps", FileAccess.Read);
            return xpsDocument.GetFixedDocumentSequence().DocumentPaginator.GetPage(0);


        }

        public override bool IsPageCountValid
        {
            get { return true; }
        }

        public override int PageCount
        {
            get { return 10; }
        }

        /// <summary>
        /// Reads and writes go through PrintPageSize, so both names share one value. It stays a
        /// default Size of 0 by 0 until set.
        /// </summary>
        public override Size PageSize
        {
            get
            {
                return PrintPageSize;
            }
            set
            {
                PrintPageSize = value;
            }
        }

        public override IDocumentPaginatorSource Source
        {
            get { return source; }
        }

        public override void CancelAsync(object userState)
        {
            base.CancelAsync(userState);
        }

        public override void ComputePageCount()
        {
            base.ComputePageCount();
        }

        public override void ComputePageCountAsync()
        {
            base.ComputePageCountAsync();
        }

        public override void ComputePageCountAsync(object userState)
        {
            base.ComputePageCountAsync(userState);
        }

        public override void GetPageAsync(int pageNumber)
        {
            base.GetPageAsync(pageNumber);
        }

        public override void GetPageAsync(int pageNumber, object userState)
        {
            base.GetPageAsync(pageNumber, userState);
        }

        protected override void OnComputePageCountCompleted(System.ComponentModel.AsyncCompletedEventArgs e)
        {
            base.OnComputePageCountCompleted(e);
        }

        protected override void OnGetPageCompleted(GetPageCompletedEventArgs e)
        {
            base.OnGetPageCompleted(e);
        }

        protected override void OnPagesChanged(PagesChangedEventArgs e)
        {
            base.OnPagesChanged(e);
        }

        #endregion
    }
    /// <summary>
    /// Derives from FixedDocumentSequence but declares its own DocumentPaginator property and lists
    /// IDocumentPaginatorSource again. Calls through that interface therefore get the paginator
    /// passed in, while a reference typed as FixedDocumentSequence still sees the inherited
    /// property.
    /// </summary>
    public class MultiDocumentPaginatorSource : FixedDocumentSequence, IDocumentPaginatorSource
    {

        private DocumentPaginator doc;
        public MultiDocumentPaginatorSource(DocumentPaginator doc)
        {
            this.doc = doc;
        }
        #region IDocumentPaginatorSource 成员

        public DocumentPaginator DocumentPaginator
        {
            get
            {
                return doc;
            }
        }

        #endregion
    }
}
