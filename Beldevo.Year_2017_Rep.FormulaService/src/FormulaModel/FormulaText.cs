using System.ComponentModel;

namespace Beldevo.Year_2017_Rep.FormulaService.FormulaModel
{
    /// <summary>
    /// One row of the formula palette (Formula/setting_formula.xlsx, read by TextToDisplay, 043):
    /// the button caption, the text it inserts, its explanation, and whether the explanation is
    /// shown (UcSelectExpression's check box switches it, so it notifies).
    /// </summary>
    public class FormulaText : INotifyPropertyChanged
    {
        public string ShowText { get; set; }

        public string FormulaItemText { get; set; }

        public string TooltipText { get; set; }

        private bool _TooltipTextShow;
        public bool TooltipTextShow
        {
            get { return _TooltipTextShow; }
            set
            {
                _TooltipTextShow = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("TooltipTextShow"));
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
