// Stand-in for the GemBox.Spreadsheet.WPF namespace (stubs/, see README): jbjydataexplainwindow.xaml.cs
// names the namespace in a using line and calls nothing in it, so it only carries this internal marker.
namespace GemBox.Spreadsheet.WPF
{
    internal static class NamespaceMarker
    {
    }
}
