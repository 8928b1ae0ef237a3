using System.Windows.Controls;

namespace Beldevo.Year_2017_Rep.BusinessRelatedControl
{
    /// <summary>
    /// The one-choice drop-down list of the statistics filters (the view fills ItemsSource with
    /// the choices); the counterpart of the multi-choice MultiSelectComboBox.
    /// </summary>
    public class SingleSelectComboBox : ComboBox
    {
    }
}
