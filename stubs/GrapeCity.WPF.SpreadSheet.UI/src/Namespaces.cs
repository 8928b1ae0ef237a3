// Stand-in for GrapeCity Spread for WPF: namespaces of the library that the program's files name in `using`
// lines without taking a type from them. Each holds one internal marker so that the namespace exists.
namespace GrapeCity.Controls { internal static class NamespaceMarker { } }
namespace GrapeCity.Windows.Spread { internal static class NamespaceMarker { } }
namespace GrapeCity.Windows.SpreadSheet { internal static class NamespaceMarker { } }
namespace GrapeCity.Windows.SpreadSheet.Advanced.Formatting { internal static class NamespaceMarker { } }
namespace GrapeCity.Windows.SpreadSheet.Commands { internal static class NamespaceMarker { } }
namespace GrapeCity.Windows.SpreadSheet.Core { internal static class NamespaceMarker { } }
namespace GrapeCity.Windows.SpreadSheet.Data.CellType { internal static class NamespaceMarker { } }
namespace GrapeCity.Windows.SpreadSheet.Data.Excel { internal static class NamespaceMarker { } }
namespace GrapeCity.Windows.SpreadSheet.Data.ExcelConverter { internal static class NamespaceMarker { } }
namespace GrapeCity.Windows.SpreadSheet.Data.Formatting { internal static class NamespaceMarker { } }
namespace GrapeCity.Windows.SpreadSheet.Data.Graph { internal static class NamespaceMarker { } }
namespace GrapeCity.Windows.SpreadSheet.Data.Validation { internal static class NamespaceMarker { } }
namespace GrapeCity.Windows.SpreadSheet.Designer { internal static class NamespaceMarker { } }
namespace GrapeCity.Windows.SpreadSheet.Editing { internal static class NamespaceMarker { } }
namespace GrapeCity.Windows.SpreadSheet.Events { internal static class NamespaceMarker { } }
namespace GrapeCity.Windows.SpreadSheet.Formula { internal static class NamespaceMarker { } }
namespace GrapeCity.Windows.SpreadSheet.Graphics { internal static class NamespaceMarker { } }
namespace GrapeCity.Windows.SpreadSheet.IO { internal static class NamespaceMarker { } }
namespace GrapeCity.Windows.SpreadSheet.Methods { internal static class NamespaceMarker { } }
namespace GrapeCity.Windows.SpreadSheet.Style { internal static class NamespaceMarker { } }
