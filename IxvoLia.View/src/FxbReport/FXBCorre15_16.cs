using System.Collections.Generic;

namespace IxvoLia.View.FxbReport
{
    /// <summary>
    /// How one analysis table (FXBName, e.g. "f4") of a last year's workbook maps to this year's: DeleteData
    /// lists, in ascending order, the 1-based ordinals of the "本年" columns that are not imported.
    /// </summary>
    public class FXBCorre15_16
    {
        public string FXBName { get; set; }

        public List<int> DeleteData { get; set; }
    }
}
