// Stand-in for the DevExpress grid's XAML namespace (stubs/, see README): xmlns:dxg="http://schemas.devexpress.com/winfx/2008/xaml/grid".
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/grid", "DevExpress.Xpf.Grid")]
