/*
 * Shows a table mapping in a grid and reports clicked cells. The view model supplies the Mapping,
 * and the grid is re-initialised whenever the Mapping property changes. A click on a cell whose
 * OrgPosition has exactly two entries is turned into a cell name and passed to SelectedSellStr. In
 * the designer, construction stops after InitializeComponent, so no view model or handlers exist
 * there.
 */
using IxvoLia.JTableLibUnity.Model;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Beldevo.Formula.View
{
    /// <summary>
    /// UCSelectCell.xaml 的交互逻辑
    /// </summary>
    public partial class UcSelectCell : UserControl
    {
        public UcSelectCell()
        {

            InitializeComponent();
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }
            InitData();
            RegisterEvent();
        }

        private SelectCellViewModel viewModel;

        /// <summary>
        /// Set by the owning control to receive cell names; while it is null, clicks are ignored.
        /// </summary>
        public Action<string> SelectedSellStr;

        /// <summary>
        /// Mapping must be non-null when this is read.
        /// </summary>
        public string CurrentTableName
        {
            get
            {
                return viewModel.Mapping.DataTableName;
            }
        }

        private void InitData()
        {
            viewModel = new SelectCellViewModel();
            this.DataContext = viewModel;
            //提前初始化，否则原视图不显示
            if (viewModel.Mapping != null)
            {
                jTable4Rules.Init(viewModel.Mapping);
            }
        }

        private void RegisterEvent()
        {
            viewModel.PropertyChanged += new PropertyChangedEventHandler(viewModel_PropertyChanged);
            this.jTable4Rules.OnCellClickSelectedHandler += new Action<object, ModelJTableMappingItem>(jTable4Rules_OnCellClickSelectedHandler);
        }

        void jTable4Rules_OnCellClickSelectedHandler(object arg1, ModelJTableMappingItem arg2)
        {
            // Only cells with exactly two position entries are reported, and only when a listener
            // is attached.
            if (arg2.OrgPosition.Count() == 2 && SelectedSellStr != null)
            {
                string cellname = Beldevo.Formula.Service.MappingCellHelper.GetCellName(viewModel.Mapping, arg2);
                SelectedSellStr(cellname);
            }
        }

        void viewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Matches by property name, so only a change notification for "Mapping" reloads the
            // grid.
            if (e.PropertyName == "Mapping")
            {
                this.jTable4Rules.Init(viewModel.Mapping);
            }
        }
    }
}
