/*
 * Window that shows a paginated document in its viewer; Preview appends the given title to the
 * window's current title and sets the document.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Shapes;
using IxvoLia.JTableLib.Common;
using Rectangle = System.Windows.Shapes.Rectangle;
using System.Printing;
using IxvoLia.JTableLib;

namespace IxvoLia.View.jblr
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
            // Each call appends again, so calling Preview twice adds both titles.
            this.Title = this.Title + " " + title;

            this.documentViewer1.Document = source;
        }
    }
}
