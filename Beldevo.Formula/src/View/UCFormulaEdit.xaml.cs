/*
 * Hosts the formula editor. Tokens picked in the expression selector or the cell grid are inserted
 * at the caret of whichever tab is active, and the text is changed through FormulaEditViewModel
 * rather than the text box. Buttons go through two RoutedCommands, whose parameter string is
 * passed with this control to InvokeMethodHelper. Save, check, run and compile actions delegate to
 * the view model and report the outcome in a message box. DataInitial must create the view model
 * before any command or selection arrives, since every handler uses it.
 */
using Beldevo.Formula.FormulaView.FormulaParams;
using Beldevo.Formula.Service;
using Beldevo.Model;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace Beldevo.Formula.View
{
    /// <summary>
    /// UCFormulaEdit.xaml 的交互逻辑
    /// </summary>
    public partial class UcFormulaEdit : UserControl
    {
        private FormulaEditViewModel ViewModel
        {
            get;
            set;
        }

        private InvokeMethodHelper InvokeMethod
        {
            get;
            set;
        }

        /// <summary>
        /// InitializeComponent must run first so the named child controls exist. DataInitial then
        /// creates the view model before the selection callbacks and commands that use it are wired
        /// up.
        /// </summary>
        public UcFormulaEdit()
        {
            InitializeComponent();
            DataInitial();
            BtnCommandBinding();
            RegisterEvent();
        }

        private void DataInitial()
        {
            // When system formulas are not editable, the SystemFormula element is collapsed so it
            // cannot be used.
            if (!CommentConfig.SystemFormulaCanEdite)
            {
                SystemFormula.Visibility = Visibility.Collapsed;
            }
            this.ViewModel = new FormulaEditViewModel();
            // Mappings is taken from the cell selector's view model. If that control's DataContext
            // is not a SelectCellViewModel, Mappings keeps whatever the new view model set.
            SelectCellViewModel uce = ucSelectCell.DataContext as SelectCellViewModel;
            if (uce != null)
            {
                this.ViewModel.Mappings = uce.Mappings;
            }
            this.DataContext = this.ViewModel;


            InvokeMethod = new InvokeMethodHelper();
        }

        /// <summary>
        /// The commands are static and shared by every instance, but each instance adds its own
        /// bindings in BtnCommandBinding.
        /// </summary>
        public static RoutedCommand BtnClickCommand = new RoutedCommand();
        public static RoutedCommand FormulaSaveCommand = new RoutedCommand();

        private void BtnCommandBinding()
        {
            CommandBinding cmd1 = new CommandBinding(BtnClickCommand, new ExecutedRoutedEventHandler(CommandBinding_Executed));
            this.CommandBindings.Add(cmd1);

            // BtnClickCommand is always executable, while FormulaSaveCommand is enabled only when
            // CanFormulaSaveExecuteHandler allows it.
            CommandBinding cmd2 = new CommandBinding(FormulaSaveCommand, new ExecutedRoutedEventHandler(CommandBinding_Executed), new CanExecuteRoutedEventHandler(CanFormulaSaveExecuteHandler));
            this.CommandBindings.Add(cmd2);

        }

        private void RegisterEvent()
        {
            // Both selectors report their choice through the same SelectedValue method, so
            // expressions and cell names are inserted the same way.
            this.SelectExpression.SelectedExpressionStr = SelectedValue;
            this.ucSelectCell.SelectedSellStr = SelectedValue;
        }

        /// <summary>
        /// Pads the token with spaces so it stays separate from its neighbours. "all" gets only a
        /// trailing space, e.g. "all ", while "A1" becomes " A1 ".
        /// </summary>
        private void SelectedValue(string param)
        {
            //需要特殊处理all
            if (param == "all")
            {
                param = string.Format("{0} ", param);
            }
            else
            {
                param = string.Format(" {0} ", param);
            }
            // Tab index 0 is the formula editor; any other index sends the token to the
            // intermediate-result box.
            if (formulaTabCon.SelectedIndex == 0)
            {
                FormuleItemAppentText(param);
            }
            else
            {
                IntermediateResultsAppendText(param);
            }
        }

        private void IntermediateResultsAppendText(string param)
        {
            // The token is trimmed before comparing, as on the formula tab; on a match the table
            // name is prefixed, e.g. "T1_" plus the token.
            if (FormulaCommentString.Sourcelsgxdm == param.Trim())
            {
                string tablename = ucSelectCell.CurrentTableName;
                param = string.Format(" {0}_{1} ", tablename, param.Trim());
            }
            // The token is inserted at the caret. The caret then moves after it, or just past its
            // first '(' so arguments can be typed inside. For example, " max() " inserted at 5 has
            // '(' at 4, so the caret goes to 10, between the parentheses; " A1 " at 5 puts it at
            // 9.
            int insertIndex = 0;
            int displayindex = param.IndexOf('(');
            insertIndex = tbxIntermediateResults.SelectionStart;
            // Formula must be non-null, and the caret must lie within its length, for Insert to
            // succeed.
            this.ViewModel.IntermediateResult.Formula = this.ViewModel.IntermediateResult.Formula.Insert(insertIndex, param);
            if (displayindex == -1)
            {
                tbxIntermediateResults.SelectionStart = insertIndex + param.Length;
            }
            else
            {
                tbxIntermediateResults.SelectionStart = insertIndex + displayindex + 1;
            }
            // Focus goes back to the text box so the moved caret is visible and typing continues
            // there.
            tbxIntermediateResults.Focus();
        }

        private void FormuleItemAppentText(string param)
        {
            // The token is trimmed before comparing, as on the intermediate-result path, and the
            // view model then builds the whole replacement text.
            string tmp = param.Trim();
            if (FormulaCommentString.Sourcelsgxdm == tmp)
            {
                //sourcelsgxdm 特殊处理
                string tablename = ucSelectCell.CurrentTableName;
                // GetSourcelsgxdm returns the complete text to insert, so no padding or table
                // prefix is added here.
                param = this.ViewModel.GetSourcelsgxdm(FormulaCommentString.Sourcelsgxdm, tablename);
            }
            int insertIndex = 0;
            // Uses the same caret rule as the intermediate-result path: after the inserted text,
            // or just past its first '('.
            int displayindex = param.IndexOf('(');
            insertIndex = tbxFormula.SelectionStart;
            this.ViewModel.FormulaItem.Formula = this.ViewModel.FormulaItem.Formula.Insert(insertIndex, param);
            if (displayindex == -1)
            {
                tbxFormula.SelectionStart = insertIndex + param.Length;
            }
            else
            {
                tbxFormula.SelectionStart = insertIndex + displayindex + 1;
            }
            tbxFormula.Focus();
        }

        /// <summary>
        /// On success the view model's message is replaced by a fixed success text. On failure its
        /// own message is shown.
        /// </summary>
        private void FormulaCheck()
        {
            string msg = string.Empty;
            if (this.ViewModel.CheckFormula(out msg))
            {
                msg = "测试公式成功！";
            }
            ShowMsg(msg);
        }

        public void FormulaSave()
        {
            string msg = string.Empty;
            if (this.ViewModel.FormulaSave(out msg))
            {
                msg = "保存公式成功！";
            }
            ShowMsg(msg);
        }

        public void FormulaNew()
        {
            this.ViewModel.FormulaNew();
        }

        public void FormulaReset()
        {
            this.ViewModel.FormulaReset();
        }


        public void IntermediateResultNew()
        {
            this.ViewModel.IntermediateResultNew();
        }

        /// <summary>
        /// Reports the same success text as FormulaSave, and otherwise shows the view model's
        /// message.
        /// </summary>
        public void IntermediateResultSave()
        {
            string msg = string.Empty;
            if (this.ViewModel.IntermediateResultSave(out msg))
            {
                msg = "保存公式成功！";
            }
            ShowMsg(msg);
        }

        public void IntermediateResultsDelet()
        {
            this.ViewModel.IntermediateResultsDelet();
        }

        public void ShowSysFormula()
        {

            this.ViewModel.ShowSysFormula();
        }

        public void ShowSelfFormula()
        {

            this.ViewModel.ShowSelfFormula();
        }

        /// <summary>
        /// The formula is saved first. Only after a successful save does the parameter dialog open,
        /// modally, with the current FormulaItem; a failed save shows its message instead.
        /// </summary>
        public void FormulaRun()
        {
            string msg = string.Empty;
            if (ViewModel.FormulaSave(out msg))
            {
                WinFomulaParamxaml runer = new WinFomulaParamxaml();
                runer.SetFomulaParam(ViewModel.FormulaItem);
                runer.ShowDialog();
            }
            else
            {
                ShowMsg(msg);
            }
        }

        /// <summary>
        /// The wait overlay is shown first, and the compile is queued at Background priority so the
        /// overlay can render before the UI thread is busy. Any exception becomes a failure
        /// message, and the overlay is hidden once the message box closes.
        /// </summary>
        private void CompileAllFormulaToDll()
        {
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
                ShowMsg(msg);
                ucLoadwait.Visibility = Visibility.Collapsed;
            }), DispatcherPriority.Background);



        }

        private void ShowMsg(string msg)
        {
            MessageBox.Show(msg);
        }

        /// <summary>
        /// Queried by WPF to enable or disable controls bound to FormulaSaveCommand, following the
        /// view model's CanFormulaSave result.
        /// </summary>
        private void CanFormulaSaveExecuteHandler(object sender, CanExecuteRoutedEventArgs e)
        {
            if (ViewModel.CanFormulaSave())
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        /// <summary>
        /// Every button bound to these commands must supply a CommandParameter, because ToString is
        /// called on it directly.
        /// </summary>
        private void CommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            string paramstring = e.Parameter.ToString();
            InvokeMethod.InvokeMethod(this, paramstring);
        }
    }
}
