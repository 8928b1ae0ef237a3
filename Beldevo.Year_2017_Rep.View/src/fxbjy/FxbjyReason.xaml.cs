using System;
using System.Windows;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Fxbjy;
using Beldevo.Year_2017_Rep.Model;
using WPF.MDI;

namespace Beldevo.Year_2017_Rep.View.fxbjy
{
    /// <summary>
    /// The change-reason dialog of one flagged cell of the analysis-table check (FxbSingleJY): the
    /// stored fxbvalidtip record of the cell (or a new one built from the cell), its reasons and
    /// explanation on FxbjyReasonViewModel; saving or deleting tells the caller (SaveOk/DeleteOk).
    /// </summary>
    public partial class FxbjyReason : MdiChild
    {
        private FxbjyReasonViewModel viewModel;

        public event Action<ModelFXBCheck> SaveOk;
        public event Action<ModelFXBCheck> DeleteOk;

        public FxbjyReason()
        {
            InitializeComponent();
            viewModel = new FxbjyReasonViewModel();
            DataContext = viewModel;
        }

        /// <summary>
        /// Loads the record of the cell (region, column number, table, level code); a cell with no
        /// record yet gets a new one from the values shown (change: 减少 below zero, else 增加).
        /// </summary>
        public void load(string dqdm, string xuhao, string fxbdm, string lsjbdm, string zengjian, string zhibiao, string dqmc,
            double lastNum, double currentNum, string fxbName, string tableNameEx)
        {
            int jbdm;
            if (!int.TryParse(lsjbdm, out jbdm))
            {
                jbdm = 3;
            }
            IDALFxbjy dal = DALResolver.Instance.Resolve<IDALFxbjy>();
            ModelFXBCheck model = dal.GetSingleModel(dqdm, xuhao, fxbdm, jbdm);
            if (model == null)
            {
                double value = double.Parse(zengjian);
                model = new ModelFXBCheck()
                {
                    DQDM = dqdm,
                    DQMC = dqmc,
                    XuHao = xuhao,
                    FXBDM = fxbdm,
                    FXBZB = zhibiao,
                    FXBName = fxbName,
                    TableNameEx = tableNameEx,
                    LastNum = lastNum,
                    CurrentNum = currentNum,
                    ZENGJIAN = value,
                    ChangType = value < 0 && value != -999999 ? ChangeType.Decrease : ChangeType.Increase,
                    Lsjbdm = jbdm
                };
                viewModel.DeleteBtnVisibility = Visibility.Collapsed;
            }
            else
            {
                viewModel.DeleteBtnVisibility = Visibility.Visible;
            }
            viewModel.DQDM = dqdm;
            viewModel.XUHAO = xuhao;
            viewModel.FXBDM = fxbdm;
            viewModel.SelectedItem = model;
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            ModelFXBCheck model = viewModel.SelectedItem;
            if (viewModel.Save(cbReason.Text))
            {
                if (SaveOk != null)
                {
                    SaveOk(model);
                }
                Close();
            }
        }

        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            ModelFXBCheck model = viewModel.SelectedItem;
            if (DALResolver.Instance.Resolve<IDALFxbjy>().Delete(model.ID))
            {
                if (DeleteOk != null)
                {
                    DeleteOk(model);
                }
                Close();
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
