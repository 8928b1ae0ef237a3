using Beldevo.Model;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace IxvoLia.Formula.View
{
    /// <summary>
    /// One formula list of WinFormulaList (the system or the user-defined formulas), on a
    /// FormulaListViewModel: its buttons send the view model's commands, sorting and double
    /// clicks go to its EventCommand, and editing a row (button or double click) raises
    /// OnEditedItemHandler.
    /// </summary>
    public partial class UcFormulaList : UserControl
    {
        public UcFormulaList()
        {
            InitializeComponent();
            ViewModel = new FormulaListViewModel();
            ViewModel.OnDoubleClickSelectedHandler += ViewModel_OnDoubleClickSelectedHandler;
            this.btnEdite.Click += btnEdite_Click;
            this.dgFormula.Sorting += (sender, e) => ViewModel.EventCommand.Execute(e);
            this.dgFormula.MouseDoubleClick += (sender, e) => ViewModel.EventCommand.Execute(e);
            this.DataContext = this.ViewModel;
        }

        public event Action<object, ModelFormulaItem> OnEditedItemHandler;

        private FormulaListViewModel ViewModel { get; set; }

        private void btnEdite_Click(object sender, RoutedEventArgs e)
        {
            if (ViewModel.SelectedItem == null)
            {
                MessageBox.Show("请选择条目！");
                return;
            }
            ViewModel_OnDoubleClickSelectedHandler(ViewModel.SelectedItem);
        }

        private void ViewModel_OnDoubleClickSelectedHandler(ModelFormulaItem item)
        {
            if (item != null && OnEditedItemHandler != null)
            {
                OnEditedItemHandler(this, item);
            }
        }

        public void Load(int sfzdy = 1)
        {
            this.ViewModel.Load(sfzdy);
        }

        public void HideButtons()
        {
            this.spButtons.Visibility = Visibility.Collapsed;
        }
    }
}
