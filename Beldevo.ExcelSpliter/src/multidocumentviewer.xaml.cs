/*
 * Shows one document at a time from a list of XPS or Excel paths, with CurrentPage as a 1-based
 * index into the list. Assigning SourcePaths resets the page count and moves to page 1. Each
 * CurrentPage change, whether from PageCommand, from scrolling past either end of the inner viewer
 * or from code, calls GotoPage. GotoPage starts a background task that shows an XPS file directly,
 * or first converts a workbook to a uniquely named XPS file beside it, then swaps the document on
 * the UI thread, closing the previous package and deleting its converted file.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Shapes;
using System.Windows.Xps.Packaging;
using System.Threading.Tasks;
using System.IO;
using GemBox.Spreadsheet;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;

namespace Beldevo.ExcelSpliter
{
    /// <summary>
    /// MultiDocumentViewer.xaml 的交互逻辑
    /// </summary>
    public partial class MultiDocumentViewer : UserControl
    {
        /// <summary>
        /// The 1-based position in SourcePaths of the shown document; the change callback loads it,
        /// and the default 0 shows nothing.
        /// </summary>
        public static readonly DependencyProperty CurrentPageProperty =
            DependencyProperty.Register("CurrentPage",
            typeof(int),
            typeof(MultiDocumentViewer),
            new UIPropertyMetadata(0, CurrentPageChangedCallback));

        /// <summary>
        /// Equals the SourcePaths count; it is set only when a new list is assigned.
        /// </summary>
        public static readonly DependencyProperty TotalPageProperty =
            DependencyProperty.Register("TotalPage",
            typeof(int),
            typeof(MultiDocumentViewer),
            new UIPropertyMetadata(0));

        /// <summary>
        /// The target page for the "goto" command, which ignores it unless it lies within
        /// 1..TotalPage.
        /// </summary>
        public static readonly DependencyProperty GoToPageProperty =
            DependencyProperty.Register("GoToPage",
            typeof(int),
            typeof(MultiDocumentViewer),
            new UIPropertyMetadata(1));

        /// <summary>
        /// Created in the constructor, so bindings always find a command; its parameter picks the
        /// action in PageCommandExecute.
        /// </summary>
        public static readonly DependencyProperty PageCommandProperty =
            DependencyProperty.Register("PageCommand",
            typeof(RelayCommand<string>),
            typeof(MultiDocumentViewer),
            new UIPropertyMetadata(null));

        /// <summary>
        /// WPF raises the change callback only when a different list instance is assigned; adding
        /// to or removing from the current list updates neither TotalPage nor the shown page.
        /// </summary>
        public static readonly DependencyProperty SourcePathsProperty =
            DependencyProperty.Register("SourcePaths",
            typeof(List<string>),
            typeof(MultiDocumentViewer),
            new UIPropertyMetadata(null, SourcePathsChangedCallback));

        /// <summary>
        /// Serializes the version bump and task start in GotoPage.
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
        /// 打印事件
        /// </summary>
        public event Action<object, string> OnPageRenderBeginHandler;

        /// <summary>
        /// 打印完成事件
        /// </summary>
        public event Action<object, string> OnPageRenderCompletedHandler;

        public MultiDocumentViewer()
        {
            InitializeComponent();
            previewLocker = new Object();
            // The command strings must match the cases in PageCommandExecute exactly, including
            // "frist" for the first page.
            PageCommand = new RelayCommand<string>(this.PageCommandExecute);

            // Scrolling past the last or first page of the shown document moves to the next or
            // previous path.
            documentViewer.OnScrollToTopHandler += documentViewer_OnScrollToTopHandler;
            documentViewer.OnScrollToBottomHandler += documentViewer_OnScrollToBottomHandler;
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
        /// Each case assigns CurrentPage only when the value would change. The assignment runs
        /// CurrentPageChangedCallback and so GotoPage, while a command at a boundary does nothing.
        /// For example, with CurrentPage 3 and TotalPage 3, "next" leaves the page alone.
        /// </summary>
        private void PageCommandExecute(string cmd)
        {
            switch (cmd)
            {
                case "frist":
                    if (CurrentPage != 1)
                        CurrentPage = 1;
                    break;
                case "pre":
                    if (CurrentPage > 1)
                        CurrentPage--;
                    break;
                case "next":
                    if (CurrentPage < TotalPage)
                        CurrentPage++;
                    break;
                case "last":
                    if (CurrentPage != TotalPage)
                        CurrentPage = TotalPage;
                    break;
                case "goto":
                    // Rejects the current page and anything outside 1..TotalPage, so a stray
                    // GoToPage value never selects a missing path.
                    if (GoToPage != CurrentPage && GoToPage >= 1 && GoToPage <= TotalPage)
                        CurrentPage = GoToPage;
                    break;
                default:
                    break;
            }
        }

        public int CurrentPage
        {
            get { return (int)GetValue(CurrentPageProperty); }
            set { SetValue(CurrentPageProperty, value); }
        }

        /// <summary>
        /// WPF invokes this only when the value actually differs, so reassigning the current page
        /// does not reload it.
        /// </summary>
        private static void CurrentPageChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MultiDocumentViewer multiDocViewer = d as MultiDocumentViewer;

            multiDocViewer.GotoPage(Convert.ToInt32(e.NewValue),
                Convert.ToInt32(e.OldValue));
        }

        public int TotalPage
        {
            get { return (int)GetValue(TotalPageProperty); }
            set { SetValue(TotalPageProperty, value); }
        }

        public int GoToPage
        {
            get { return (int)GetValue(GoToPageProperty); }
            set { SetValue(GoToPageProperty, value); }
        }

        public RelayCommand<string> PageCommand
        {
            get { return (RelayCommand<string>)GetValue(PageCommandProperty); }
            set { SetValue(PageCommandProperty, value); }
        }

        public List<string> SourcePaths
        {
            get { return (List<string>)GetValue(SourcePathsProperty); }
            set { SetValue(SourcePathsProperty, value); }
        }

        /// <summary>
        /// Setting CurrentPage to 1 loads nothing when it is already 1, so a replaced list is
        /// loaded by the explicit GotoPage(1, 0) below. Replacing a list while on page 3 renders
        /// twice: once from the 3→1 change and once here. An empty list gives TotalPage 0, and
        /// GotoPage's bounds check shows nothing.
        /// </summary>
        private static void SourcePathsChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MultiDocumentViewer multiDocViewer = d as MultiDocumentViewer;

            if (e.NewValue != null)
            {
                // DependencyPropertyChangedEventArgs carries the value as object, so it is cast to
                // IList to read Count.
                multiDocViewer.TotalPage = (e.NewValue as System.Collections.IList).Count;
                multiDocViewer.CurrentPage = 1;
            }

            // Setting SourcePaths to null skips this call.
            if (e.OldValue != null && e.NewValue != null)
            {
                multiDocViewer.GotoPage(1, 0);
            }
        }

        /// <summary>
        /// Out-of-range page numbers start no task but still raise renderVersion, which makes any
        /// pending workbook conversion discard its result.
        /// </summary>
        internal void GotoPage(int pageNum, int prePageNum)
        {
            //preview
            lock (previewLocker)
            {

                // Captured before the task starts, so the dispatcher callback can compare it with
                // the counter at display time.
                int renderId = ++renderVersion;
                if (SourcePaths != null && pageNum >= 1 && SourcePaths.Count >= pageNum)
                {
                    // The path is read here on the UI thread, because the background task must not
                    // read the dependency property.
                    string path = SourcePaths[pageNum - 1];
                    // Runs on a thread-pool thread, so both render events are raised off the UI
                    // thread.
                    Task.Factory.StartNew(() =>
                    {
                        if (OnPageRenderBeginHandler != null)
                        {
                            OnPageRenderBeginHandler(this, path);
                        }

                        // The extension is compared case-sensitively after trimming the dot;
                        // ".XPS" or any other extension matches no case, so nothing is shown but
                        // both events still fire.
                        string ext = System.IO.Path.GetExtension(path);
                        switch (ext.Trim('.'))
                        {
                            case "xps":
                                if (System.IO.File.Exists(path))
                                {
                                    // The XpsDocument and the viewer's Document are created and
                                    // set on the UI thread through Invoke, which also blocks this
                                    // task until the swap finishes.
                                    this.Dispatcher.Invoke(new Action(() =>
                                    {
                                        // The new document is shown before the old package is
                                        // closed, so the viewer never holds a closed package.
                                        XpsDocument document = new XpsDocument(path, FileAccess.Read);
                                        this.documentViewer.Document = document.GetFixedDocumentSequence();
                                        if (openXpsDocument != null)
                                        {
                                            openXpsDocument.Close();
                                            if (openXpsTempPath != null)
                                            {
                                                System.IO.File.Delete(openXpsTempPath);
                                            }
                                        }
                                        openXpsDocument = document;
                                        // An XPS source is the user's own file, so no temporary
                                        // path is recorded for deletion.
                                        openXpsTempPath = null;
                                    }));
                                }
                                else
                                {
                                    MessageBox.Show(String.Format("文件:{0} 不存在", path));
                                }
                                break;
                            case "xls":
                            case "xlsx":
                                if (System.IO.File.Exists(path))
                                {
                                    // Loading and converting the workbook, the slow part, happens
                                    // on the background thread before any UI work.
                                    ExcelFile ef = ExcelFile.Load(path);
                                    // A new GUID is added to each converted name so repeated views
                                    // never overwrite an earlier XPS. For example, "a.xlsx"
                                    // becomes "a<guid>.xps" in the same folder. The file is
                                    // deleted once another document replaces it, or at once when a
                                    // later page change overtook it.
                                    string xpsPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(path),
                                        String.Format("{0}{1}.xps",
                                        System.IO.Path.GetFileNameWithoutExtension(path),
                                        Guid.NewGuid().ToString()));
                                    // GemBox picks the output format from the .xps extension.
                                    ef.Save(xpsPath);

                                    // Invoke waits for the swap, so OnPageRenderCompletedHandler
                                    // fires only after the new document is on screen.
                                    this.Dispatcher.Invoke(new Action(() =>
                                    {
                                        // A conversion that a later page change overtook does not
                                        // replace the newer document.
                                        if (renderId != renderVersion)
                                        {
                                            System.IO.File.Delete(xpsPath);
                                            return;
                                        }
                                        XpsDocument doc = new XpsDocument(xpsPath, FileAccess.Read);
                                        this.documentViewer.Document = doc.GetFixedDocumentSequence();
                                        if (openXpsDocument != null)
                                        {
                                            openXpsDocument.Close();
                                            if (openXpsTempPath != null)
                                            {
                                                System.IO.File.Delete(openXpsTempPath);
                                            }
                                        }
                                        openXpsDocument = doc;
                                        // Recorded so the next swap closes this package and then
                                        // deletes the converted file.
                                        openXpsTempPath = xpsPath;
                                    }));

                                }
                                else
                                {
                                    MessageBox.Show(String.Format("文件:{0} 不存在", path));
                                }
                                break;
                        }

                        // Fires for missing files and unrecognized extensions too, so a "begin" is
                        // always paired with a "completed".
                        if (OnPageRenderCompletedHandler != null)
                        {
                            OnPageRenderCompletedHandler(this, path);
                        }
                    });
                }

            }
        }

        /// <summary>
        /// Uses the first package's sequence as the base and appends copies of every document
        /// reference from the others. The list must hold at least one element, since index 0 is
        /// read first. A later entry that is the same instance as the first is skipped by the
        /// reference comparison.
        /// </summary>
        public static FixedDocumentSequence MergeXpsDocument(IList<XpsDocument> xpsDocmentList)
        {
            FixedDocumentSequence fds = xpsDocmentList[0].GetFixedDocumentSequence();

            foreach (XpsDocument doc in xpsDocmentList)
            {
                if (doc != xpsDocmentList[0])
                {
                    foreach (DocumentReference docRef in doc.GetFixedDocumentSequence().References)
                    {
                        // A fresh reference is filled for each source reference instead of adding
                        // the source one itself.
                        DocumentReference fdRef = new DocumentReference();
                        FillDocumentReference(fdRef, docRef);
                        fds.References.Add(fdRef);
                    }
                }
            }
            return fds;
        }

        /// <summary>
        /// Copies a document reference in one of two ways. If the source has a base URI, the target
        /// copies Source and BaseUri so it resolves the same part. Otherwise the document is loaded
        /// with GetDocument(true) and attached directly. If that returns null, the target is left
        /// empty.
        /// </summary>
        static void FillDocumentReference(DocumentReference target, DocumentReference source)
        {
            if (((IUriContext)source).BaseUri != null)
            {
                target.Source = source.Source;
                ((IUriContext)target).BaseUri = ((IUriContext)source).BaseUri;
            }
            else
            {
                FixedDocument doc = source.GetDocument(true);
                if (doc != null)
                {
                    target.SetDocument(doc);
                }
            }

        }
    }
}
