using Beldevo.Model;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace IxvoLia.Formula.View
{
    /// <summary>
    /// The IxvoLia formula editor (041's zdyjygs hosts it), written from its 016 twin on
    /// FormulaEditViewModel: edit, check and save a formula and its intermediate items, open the
    /// system or user-defined list, and compile the set to the DLL. The cells a formula may name
    /// are the current year's table mappings (SelectCellViewModel), typed by name.
    /// </summary>
    public partial class UcFormulaEdit : UserControl
    {
        private FormulaEditViewModel ViewModel { get; set; }

        public UcFormulaEdit()
        {
            InitializeComponent();
            if (!CommentConfig.SystemFormulaCanEdite)
            {
                SystemFormula.Visibility = Visibility.Collapsed;
            }
            this.ViewModel = new FormulaEditViewModel();
            this.ViewModel.Mappings = new SelectCellViewModel().Mappings;
            this.DataContext = this.ViewModel;
        }

        public bool NeedCompile()
        {
            return ViewModel.NeedCompile();
        }

        public void CompileAllFormulaToDll()
        {
            // The wait overlay is shown first and the compile queued behind it, so it can render.
            ucLoadwait.Visibility = Visibility.Visible;
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                string msg = "";
                try
                {
                    if (ViewModel.CompileAllFormulaToDll(out msg))
                    {
                        msg = "生成成功！";
                    }
                }
                catch (Exception ex)
                {
                    msg = string.Format("生成失败：{0}", ex.Message);
                }
                MessageBox.Show(msg);
                ucLoadwait.Visibility = Visibility.Collapsed;
            }), DispatcherPriority.Background);
        }

        private void FormulaCheck_Click(object sender, RoutedEventArgs e)
        {
            string msg;
            if (ViewModel.CheckFormula(out msg))
            {
                msg = "测试公式成功！";
            }
            MessageBox.Show(msg);
        }

        private void FormulaSave_Click(object sender, RoutedEventArgs e)
        {
            string msg;
            if (ViewModel.FormulaSave(out msg))
            {
                msg = "保存公式成功！";
            }
            MessageBox.Show(msg);
        }

        private void FormulaNew_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.FormulaNew();
        }

        private void FormulaReset_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.FormulaReset();
        }

        private void IntermediateResultNew_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.IntermediateResultNew();
        }

        private void IntermediateResultSave_Click(object sender, RoutedEventArgs e)
        {
            string msg;
            if (ViewModel.IntermediateResultSave(out msg))
            {
                msg = "保存公式成功！";
            }
            MessageBox.Show(msg);
        }

        private void IntermediateResultsDelet_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.IntermediateResultsDelet();
        }

        private void ShowSysFormula_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.ShowSysFormula();
        }

        private void ShowSelfFormula_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.ShowSelfFormula();
        }

        private void CompileAllFormulaToDll_Click(object sender, RoutedEventArgs e)
        {
            CompileAllFormulaToDll();
        }
    }
}
