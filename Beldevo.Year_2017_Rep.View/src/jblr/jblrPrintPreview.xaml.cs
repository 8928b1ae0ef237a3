/*
 * A WPF window for print preview; after construction, Preview appends the caption and hands the
 * paginated document to the viewer.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Beldevo.Year_2017_Rep.View.jblr
{
    /// <summary>
    /// jblrPrintPreview.xaml 的交互逻辑
    /// </summary>
    public partial class jblrPrintPreview : Window
    {
        public jblrPrintPreview()
        {
            InitializeComponent();
        }
        public void Preview(string title, IDocumentPaginatorSource source)
        {
            // Each call appends a space and the title to the current title.
            this.Title = this.Title + " " + title;
            documentViewer1.Document = source;
        }
    }
}
