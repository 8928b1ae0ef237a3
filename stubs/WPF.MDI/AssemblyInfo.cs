// Stand-in for WPF.MDI's XAML namespace (stubs/, see README): XAML that names the URI xmlns finds WPF.MDI.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://www.TalentsStudio.com/Controls/MdiControl", "WPF.MDI")]
