/*
 * Holds one shared license string for the spreadsheet component.
 */
namespace Beldevo.Year_2017_Rep.Common
{
    public class GemSpreadSheetHelper
    {
        public static readonly string License = "YOUR-LICENSE-KEY";
    }
}
