/*
 * Serves as a WPF DocumentPaginator paired with MultiDocumentPaginatorSource. GetPage opens an XPS
 * file at a fixed relative path and returns that file's first page for any page number asked.
 * PageCount is fixed at 10 and reported as final, so a print run gets ten copies of that one page.
 * PageSize maps to PrintPageSize, and the remaining overrides only call the base class.
 */
using Beldevo.ExcelSpliter.Model;

namespace Beldevo.ExcelSpliter
{
    public class MultiDocumentPaginator : System.Windows.Documents.DocumentPaginator
    {
        private MultiDocumentPaginatorSource source;

        public MultiDocumentPaginator()
        {
            // Passing this makes the source hand back this same paginator.
            source = new MultiDocumentPaginatorSource(this);
        }


        private System.Windows.Size _PrintPageSize;

        public System.Windows.Size PrintPageSize
        {
            get { return _PrintPageSize; }
            set { _PrintPageSize = value; }
        }


        public override System.Windows.Documents.DocumentPage GetPage(int pageNumber)
        {
            // The relative path resolves against the process's current directory; the file is
            // opened read-only.
            var document = new System.Windows.Xps.Packaging.XpsDocument("z8cf.xps", System.IO.FileAccess.Read);
            return document.GetFixedDocumentSequence().DocumentPaginator.GetPage(0);   
        }

        public override bool IsPageCountValid
        {
            get { return true; }
        }

        public override int PageCount
        {
            get { return 10; }
        }

        public override System.Windows.Size PageSize
        {
            get { return PrintPageSize; }
            set
            {
                PrintPageSize = value;
            }
        }

        public override System.Windows.Documents.IDocumentPaginatorSource Source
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

        protected override void OnGetPageCompleted(System.Windows.Documents.GetPageCompletedEventArgs e)
        {
            base.OnGetPageCompleted(e);
        }

        protected override void OnPagesChanged(System.Windows.Documents.PagesChangedEventArgs e)
        {
            base.OnPagesChanged(e);
        }
    }
}
