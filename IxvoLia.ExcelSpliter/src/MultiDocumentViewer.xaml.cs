/*
 * Shows one file at a time from a list of paths as a paged XPS view, where CurrentPage picks the
 * path and TotalPage is the list's length. Setting SourcePaths or CurrentPage ends in GotoPage,
 * whether the change comes from PageCommand, the inner viewer's scroll-to-top and scroll-to-bottom
 * events or a binding. GotoPage starts a pool task that opens an .xps file directly, or converts
 * an .xls or .xlsx file to a new XPS file with GemBox, and then swaps the document in on the UI
 * thread. The fields openXpsDocument, openXpsTempPath and renderVersion carry state between
 * renders: the open package to close, the converted file to delete and which request is newest.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;
using GalaSoft.MvvmLight.Command;
using Microsoft.Win32;

namespace IxvoLia.ExcelSpliter
{
    /*
     * 支持翻页操作
     */

    /// <summary>
    /// MultiDocumentViewer.xaml 的交互逻辑
    /// </summary>
    public partial class MultiDocumentViewer : UserControl
    {
        /// <summary>
        /// Guards the renderVersion increment and the task start in GotoPage; the render work
        /// itself runs outside the lock, on the pool task.
        /// </summary>
        private object previewLocker;

        /// <summary>
        /// Raised on each GotoPage call; a render only shows its document if it is still the latest.
        /// </summary>
        private int renderVersion;

        /// <summary>
        /// The XPS package behind the shown document; kept open while the viewer reads its pages.
        /// </summary>
        private XpsDocument openXpsDocument;

        /// <summary>
        /// The XPS file converted from a spreadsheet for the shown document (null for an XPS source);
        /// deleted once another document replaces it.
        /// </summary>
        private string openXpsTempPath;

        /// <summary>
        /// The inner viewer's scroll events are wired so that scrolling past the top or bottom edge
        /// turns to the previous or next file.
        /// </summary>
        public MultiDocumentViewer()
        {
            InitializeComponent();

            this.previewLocker = new object();
            this.PageCommand = new RelayCommand<string>(this.PageCommandExecute);
            this.documentViewer.OnScrollToTopHandler += new EventHandler(documentViewer_OnScrollToTopHandler);
            this.documentViewer.OnScrollToBottomHandler += new EventHandler(documentViewer_OnScrollToBottomHandler);
        }

        void documentViewer_OnScrollToBottomHandler(object sender, EventArgs e)
        {
            this.PageCommandExecute("next");
        }

        void documentViewer_OnScrollToTopHandler(object sender, EventArgs e)
        {
            this.PageCommandExecute("pre");
        }


        /// <summary>
        /// Turns a command string into a new CurrentPage within 1..TotalPage, and an unknown string
        /// does nothing. A page is set only when it differs, because only a changed value runs
        /// CurrentPageChangedCallback and so GotoPage.
        /// </summary>
        private void PageCommandExecute(string cmd)
        {
            switch (cmd)
            {
                case "frist":
                    {
                        if (this.CurrentPage != 1)
                        {
                            this.CurrentPage = 1;//触发 CurrentPageChangedCallback(...)
                        }
                        break;
                    }
                case "pre":
                    {
                        if (this.CurrentPage > 1)
                        {
                            this.CurrentPage--;
                        }
                        break;
                    }
                case "next":
                    {
                        if (this.CurrentPage < this.TotalPage)
                        {
                            this.CurrentPage++;
                        }
                        break;
                    }
                case "last":
                    {
                        // With TotalPage 0 and CurrentPage 1, this sets CurrentPage to 0, and
                        // GotoPage then clears the document.
                        if (this.CurrentPage != this.TotalPage)
                        {
                            this.CurrentPage = this.TotalPage;
                        }
                        break;
                    }
                case "goto":
                    {
                        if (this.GoToPage != this.CurrentPage)
                        {
                            // GoToPage is taken only inside the range: with TotalPage 5, a
                            // GoToPage of 7 or 0 leaves the page as it is.
                            if (this.GoToPage >= 1 && this.GoToPage <= this.TotalPage)
                            {
                                this.CurrentPage = this.GoToPage;
                            }
                        }
                        break;
                    }
            }
        }


        /// <summary>
        /// Defaults to 0, so the first SourcePaths assignment, which sets 1, counts as a change and
        /// renders the first file.
        /// </summary>
        public static readonly DependencyProperty CurrentPageProperty =
            DependencyProperty.Register("CurrentPage",
            typeof(int),
            typeof(MultiDocumentViewer),
            new UIPropertyMetadata(0, new PropertyChangedCallback(CurrentPageChangedCallback)));
        public int CurrentPage
        {
            get { return (int)GetValue(CurrentPageProperty); }
            set { SetValue(CurrentPageProperty, value); }
        }
        /// <summary>
        /// Runs on every change of CurrentPage, on the thread that set it, and passes the new and
        /// old page numbers to GotoPage.
        /// </summary>
        private static void CurrentPageChangedCallback(DependencyObject d,DependencyPropertyChangedEventArgs e)
        {
            var tb = d as MultiDocumentViewer;

            var currentPage = Convert.ToInt32(e.NewValue);
            var oldpage = Convert.ToInt32(e.OldValue);
            tb.GotoPage(currentPage, oldpage);
        }
        /// <summary>
        /// Set from the SourcePaths count; PageCommandExecute reads it as the upper page bound.
        /// </summary>
        public static readonly DependencyProperty TotalPageProperty =
            DependencyProperty.Register("TotalPage",
            typeof(int),
            typeof(MultiDocumentViewer),
            new UIPropertyMetadata(0));

        public int TotalPage
        {
            get { return (int)GetValue(TotalPageProperty); }
            set { SetValue(TotalPageProperty, value); }
        }
        /// <summary>
        /// Target page for the "goto" command. It is read only when that command runs, so changing
        /// it alone moves nothing.
        /// </summary>
        public static readonly DependencyProperty GoToPageProperty =
            DependencyProperty.Register("GoToPage",
            typeof(int),
            typeof(MultiDocumentViewer),
            new UIPropertyMetadata(1));

        public int GoToPage
        {
            get { return (int)GetValue(GoToPageProperty); }
            set { SetValue(GoToPageProperty, value); }
        }
        public static readonly DependencyProperty PageCommandProperty =
            DependencyProperty.Register("PageCommand",
            typeof(RelayCommand<string>),
            typeof(MultiDocumentViewer),
            new UIPropertyMetadata(null));
        public RelayCommand<string> PageCommand
        {
            get { return (RelayCommand<string>)GetValue(PageCommandProperty); }
            set { SetValue(PageCommandProperty, value); }
        }
        public static readonly DependencyProperty SourcePathsProperty =
            DependencyProperty.Register("SourcePaths",
            typeof(List<string>),
            typeof(MultiDocumentViewer),
            new UIPropertyMetadata(null, new PropertyChangedCallback(SourcePathsChangedCallback)));
        public List<string> SourcePaths
        {
            get { return (List<string>)GetValue(SourcePathsProperty); }
            set { SetValue(SourcePathsProperty, value); }
        }
        /// <summary>
        /// Resets paging for a new list. Assigning CurrentPage = 1 renders only if the page was not
        /// already 1, so when a previous list existed, GotoPage(1, 0) is also called directly to
        /// render page 1 of the new list. If the new value is null, that direct call finds no paths
        /// and clears the document, while TotalPage and CurrentPage keep their earlier values.
        /// </summary>
        private static void SourcePathsChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var multiDocumentViewer = d as MultiDocumentViewer;
            if (e.NewValue != null)
            {
                multiDocumentViewer.TotalPage = (e.NewValue as IList<string>).Count;
                multiDocumentViewer.CurrentPage = 1;


                //设置 没有文件的提示
                multiDocumentViewer.documentViewer.NoDoc = (e.NewValue as IList<string>).Count == 0 ;
            }

            if (e.OldValue != null)
            {
                var currentPage = 1;
                var oldpage = 0;
                // When both the old and new lists exist and the page was not 1, page 1 is
                // requested twice. renderVersion rises both times, so a spreadsheet conversion
                // from the first request is discarded when it completes.
                multiDocumentViewer.GotoPage(currentPage, oldpage);
            }
        }

        /// <summary>
        /// Both events are raised on the pool thread from GotoPage's task, not on the UI thread,
        /// with the path of the file being shown.
        /// </summary>
        public event Action<object, string> OnPageRenderBeginHandler;
        public event Action<object, string> OnPageRenderCompletedHandler;

        /// <summary>
        /// Picks SourcePaths[pageNum - 1] (page 2 of three paths is index 1) and starts a task to
        /// render it. A pageNum outside 1..Count, or a null list, clears the viewer at once on the
        /// calling thread.
        /// </summary>
        internal void GotoPage(int pageNum, int prePageNum)
        {
            lock (this.previewLocker)
            {
                // Every call takes a new id, including one that only clears the viewer, so a
                // conversion still running for an older call sees a mismatch and does not replace
                // the document.
                var renderId = ++this.renderVersion;
                if (this.SourcePaths != null && this.SourcePaths.Count >= pageNum && pageNum > 0)
                {
                    string path = SourcePaths[pageNum - 1];

                    // The task captures path and renderId. The handler calls and the
                    // file-existence test run on the pool thread, while each viewer change goes
                    // through Dispatcher.Invoke, which blocks the task until the UI thread
                    // finishes.
                    Task.Factory.StartNew(() =>
                    {
                        if (OnPageRenderBeginHandler != null)
                        {
                            OnPageRenderBeginHandler(this, path);
                        }

                        // The extension is compared exactly as written: ".xlsx" gives "xlsx", but
                        // ".XLSX" or any other extension falls to default, which leaves the
                        // current document shown and still raises the completed event.
                        var paper_type = System.IO.Path.GetExtension(path).Trim('.');
                        switch (paper_type)
                        {
                            case "xps":
                                {
                                    if (!System.IO.File.Exists(path))
                                    {
                                        // A missing file shows a message box from the pool thread
                                        // and returns from the task, so the completed event is not
                                        // raised for it.
                                        System.Windows.MessageBox.Show(string.Format("文件:{0} 不存在", path));
                                        return;
                                    }
                                    this.Dispatcher.Invoke(new Action(() =>
                                    {
                                        // The new package is opened and shown before the previous
                                        // one is closed, and the previous converted file is
                                        // deleted only after its package is closed.
                                        var doc = new XpsDocument(path, FileAccess.Read);
                                        this.documentViewer.Document = doc.GetFixedDocumentSequence();
                                        if (this.openXpsDocument != null)
                                        {
                                            this.openXpsDocument.Close();
                                            if (this.openXpsTempPath != null)
                                            {
                                                System.IO.File.Delete(this.openXpsTempPath);
                                            }
                                        }
                                        this.openXpsDocument = doc;
                                        // An .xps source is recorded as having no converted copy,
                                        // so the next render closes it but does not delete it.
                                        this.openXpsTempPath = null;
                                    }));
                                    break;
                                }
                            case "xls":
                            case "xlsx":
                                {
                                    if (!System.IO.File.Exists(path))
                                    {
                                        System.Windows.MessageBox.Show(string.Format("文件:{0} 不存在", path));
                                        return;
                                    }
                                    // Loading and conversion run on the pool thread. The XPS copy
                                    // is written beside the source as name + new GUID + ".xps",
                                    // for example "rep.xlsx" gives "rep<guid>.xps". Every visit to
                                    // the page converts again and writes a new file, so the folder
                                    // must be writable; the file is deleted once another document
                                    // replaces it, or at once when a later page change overtook it.
                                    var file = GemBox.Spreadsheet.ExcelFile.Load(path);
                                    var xpsPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(path), string.Format("{0}{1}.xps", System.IO.Path.GetFileNameWithoutExtension(path), Guid.NewGuid().ToString()));
                                    file.Save(xpsPath);
                                    this.Dispatcher.Invoke(new Action(() =>
                                    {
                                        // A conversion that a later page change overtook does not
                                        // replace the newer document.
                                        if (renderId != this.renderVersion)
                                        {
                                            System.IO.File.Delete(xpsPath);
                                            return;
                                        }
                                        var doc = new XpsDocument(xpsPath, FileAccess.Read);
                                        FixedDocumentSequence sequence = doc.GetFixedDocumentSequence();
                                        this.documentViewer.Document = sequence;
                                        if (this.openXpsDocument != null)
                                        {
                                            this.openXpsDocument.Close();
                                            if (this.openXpsTempPath != null)
                                            {
                                                System.IO.File.Delete(this.openXpsTempPath);
                                            }
                                        }
                                        this.openXpsDocument = doc;
                                        // Recording the converted path lets the next render delete
                                        // it after closing this package.
                                        this.openXpsTempPath = xpsPath;
                                    }));
                                    break;
                                }
                            default:
                                {
                                    break;
                                }
                        }


                        if (OnPageRenderCompletedHandler != null)
                        {
                            OnPageRenderCompletedHandler(this, path);
                        }
                    });
                }
                else
                {
                    //无需触发的翻页指令,需要清除文档
                    this.documentViewer.Document = null;
                }
            }
        }

        /// <summary>
        /// Passes through to the inner viewer; the control itself stores nothing for this setting.
        /// </summary>
        public bool DisplayNoDocTip
        {
            get { return this.documentViewer.DisplayNoDocTip; }
            set { this.documentViewer.DisplayNoDocTip = value; }
        }

        #region Method
        /// <summary>
        /// Builds one sequence by appending, to the sequence of the first package, copies of the
        /// document references of every other package, in list order. Packages are compared by
        /// reference, so the first instance appearing again is skipped; an empty list throws on
        /// index 0.
        /// </summary>
        public static FixedDocumentSequence MergeXpsDocument(IList<XpsDocument> xpsDocmentList)
        {
            var result = xpsDocmentList[0].GetFixedDocumentSequence();
            foreach (var doc in xpsDocmentList)
            {
                if (doc != xpsDocmentList[0])
                {
                    foreach (var ds in doc.GetFixedDocumentSequence().References)
                    {
                        var ds2 = new DocumentReference();
                        FillDocumentReference(ds2, ds);
                        result.References.Add(ds2);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// A reference with a base URI is copied as Source plus BaseUri, so the copy resolves the
        /// same document itself. Otherwise GetDocument(true) loads the document and it is attached
        /// directly, and a reference that yields null leaves the target empty.
        /// </summary>
        private static void FillDocumentReference(DocumentReference target, DocumentReference source)
        {
            if (((System.Windows.Markup.IUriContext)source).BaseUri != null)
            {
                target.Source = source.Source;
                ((System.Windows.Markup.IUriContext)target).BaseUri = ((System.Windows.Markup.IUriContext)source).BaseUri;
                return;
            }
            FixedDocument doc = source.GetDocument(true);
            if (doc != null)
            {
                target.SetDocument(doc);
            }
        }
        #endregion
    }
}
