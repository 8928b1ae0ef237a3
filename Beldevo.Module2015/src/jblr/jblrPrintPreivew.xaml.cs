/*
 * Print preview window: Preview adds a caption to the window title and shows the given paginated
 * document.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Beldevo.Module2015.jblr
{
    /// <summary>
    /// jblrprintpreview.xaml 的交互逻辑
    /// </summary>
    public partial class jblrPrintPreview : Window
    {
        public jblrPrintPreview()
        {
            this.InitializeComponent();
        }

        public void Preview(string title,IDocumentPaginatorSource source)
        {
            // Each call appends again, so repeated calls stack captions.
            this.Title = this.Title+ " "+ title;
            this.documentViewer1.Document = source;
        }
    }
}
