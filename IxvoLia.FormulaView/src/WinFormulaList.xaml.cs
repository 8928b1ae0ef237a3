/*
 * Window with two formula lists in a tab control: SystemFormula is loaded with 1 and SelfFormula
 * with 2. Both report edits to one handler, which stores the item in EditedItem and closes the
 * window, so the caller can read EditedItem afterwards.
 */
using Beldevo.Model;
using IxvoLia.Formula.View;
using IxvoLia.Formula.View.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace IxvoLia.Formula.View
{
    /// <summary>
    /// WinFormulaList.xaml 的交互逻辑
    /// </summary>
    public partial class WinFormulaList : Window
    {
        public WinFormulaList()
        {
            InitializeComponent();
            // The system list's buttons are hidden when the configuration does not allow editing
            // system formulas.
            if (CommentConfig.SystemFormulaCanEdite==false)
            {
                SystemFormula.HideButtons();
            }
            SystemFormula.Load(1);
            SystemFormula.OnEditedItemHandler += Formula1_OnEditedItemHandler;
            SelfFormula.Load(2);
            SelfFormula.OnEditedItemHandler += Formula1_OnEditedItemHandler;
            tbFormula.SelectionChanged += tbFormula_SelectionChanged;
        }

        private int CurrentSelect;

        private void tbFormula_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged also bubbles up from selectors inside the tabs; comparing with the
            // last index ignores those events and reloads only on a real tab change. Tab 0 reloads
            // SystemFormula, and any other index reloads SelfFormula.
            if (CurrentSelect == tbFormula.SelectedIndex)
            {
                return;
            }
            CurrentSelect = tbFormula.SelectedIndex;
            if (tbFormula.SelectedIndex==0)
            {
                SystemFormula.Load(1);
            }
            else
            {
                SelfFormula.Load(2);
            }
        }

        public ModelFormulaItem EditedItem { get; set; }

        public void ShowIndex(int index)
        {
            this.tbFormula.SelectedIndex = index;
        }

        private void Formula1_OnEditedItemHandler(object arg1, ModelFormulaItem arg2)
        {
            EditedItem = arg2;
            Close();
        }
    }
}
