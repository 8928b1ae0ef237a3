/*
 * Runs the two background jobs of an MDI child window that builds yearly analysis-table data and
 * exports a template of changed area codes. ScsnfxbCommand may first ask for confirmation, then
 * starts a worker thread that reads the criteria control, picks a level, and hands off to a new
 * scsnfxbViewModel together with the window's own view model and the chosen Excel path. The
 * output-folder button starts a second worker that writes the view model's DataTable to a
 * fixed-name workbook. Both workers show the scsnfxbLoading indicator through the dispatcher
 * before working and hide it in finally. Only the generation worker raises OnScsnfxbFinished.
 */
using IxvoLia.Model;
using IxvoLia.Model.Enums;
using IxvoLia.Unity;
using Beldevo.Year_2017_Rep.View.jblr;
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using WPF.MDI;
using System.Threading;

namespace Beldevo.Year_2017_Rep.View.snfxb
{
    /// <summary>
    /// scsnfxb.xaml 的交互逻辑
    /// </summary>
    public partial class scsnfxb : MdiChild
    {
        /// <summary>
        /// Created in the constructor and used as the window's DataContext; ScsnfxbCommand also
        /// passes it to CommandInOKHandler.
        /// </summary>
        private DataCompareConfigrueViewModel viewModel;
        /// <summary>
        /// Holds the worker most recently started by either job; each start replaces it.
        /// </summary>
        private Thread ThreadLoad;
          /// <summary>
        /// 变更地区代码的Excel文件路径
        /// </summary>
        private string _ChangedDqdmExcelFilePath;
        /// <summary>
        /// Reads the combo box's current selection on every access, so the worker gets whatever is
        /// selected when it runs.
        /// </summary>
        public ModelComparedSetting LastYearDatabaseInfo
        {
            get
            {
                return this.cboLastYearAccount.SelectedComparedSetting;
            }
        }
        private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(scsnfxb));

        public scsnfxb()
        {
            InitializeComponent();
            this.viewModel = new DataCompareConfigrueViewModel();
            this.DataContext = this.viewModel;
        }


        public event Action OnScsnfxbFinished;
        public void ScsnfxbCommand()
        {
            scsnfxbViewModel checkViewModel = new scsnfxbViewModel();
            // The confirmation appears only when changedqdmCount reports at least one change.
            // Answering No raises OnScsnfxbFinished at once and starts no worker.
            if (checkViewModel.changedqdmCount() > 0)
            {
                if (MessageBox.Show("确认已经去上年分析表生成中导出模板数据，核对区代码变动？", "", MessageBoxButton.YesNo) == MessageBoxResult.No)
                {
                    this.OnScsnfxbFinished();
                    return;
                }
            }

            #region 生成年分析表数据

            this.ThreadLoad = new System.Threading.Thread(() =>
            {
                try
                {
                    // Dispatcher.Invoke blocks until the UI thread has shown the indicator, so it
                    // is visible before any work starts.
                    Application.Current.Dispatcher.Invoke(
                        new Action(() =>
                        {
                            this.scsnfxbLoading.Visibility = Visibility.Visible;
                        }));
                    bool check = this.uc_fxbcxinfo.ViewModel.fxbcxInfoCheck();
                    if (!check)
                    {
                        // Returning here still runs finally, so the indicator is hidden and
                        // OnScsnfxbFinished is raised even when the check fails.
                        return;
                    }
                    // Level codes: ShengjiCheck gives 0, ShijiCheck gives 1, anything else gives
                    // 2. If both flags are set, ShengjiCheck wins and the result is 0.
                    int dqjb = 2;
                    string dqdm = this.uc_fxbcxinfo.ViewModel.DQDM;
                    if (this.uc_fxbcxinfo.ViewModel.ShengjiCheck)
                    {
                        dqjb = 0;
                    }
                    else if (this.uc_fxbcxinfo.ViewModel.ShijiCheck)
                    {
                        dqjb = 1;
                    }
                    else
                    {
                        dqjb = 2;
                    }
                    scsnfxbViewModel viewModel = new scsnfxbViewModel();
                    viewModel.LastYearDatabaseInfo = this.LastYearDatabaseInfo;
                    // The Excel path is read when the worker runs. If no file was ever picked, it
                    // is still null here.
                    viewModel.CommandInOKHandler(dqdm, dqjb, this.viewModel, _ChangedDqdmExcelFilePath); 
                }
                catch (Exception ex)
                {
                    // Exceptions are only logged; finally still restores the UI and signals
                    // completion.
                    log.Error("ScsnfxbCommand方法出错！", ex);
                }
                finally
                {
                    Application.Current.Dispatcher.Invoke(
                        new Action(() =>
                        {
                            this.scsnfxbLoading.Visibility = Visibility.Hidden;
                            this.OnScsnfxbFinished();
                        }));
                }

            });

            // A background thread does not keep the process alive if the application exits
            // mid-run.
            this.ThreadLoad.IsBackground = true;
            this.ThreadLoad.Start();
            #endregion

        }

        /// <summary>
        /// 选择输入文件
        /// </summary>
        /// <param name="sender">触发事件的对象</param>
        /// <param name="e">传递事件的有关数据</param>
        private void btnSelectInFilePath_Click(object sender, RoutedEventArgs e)
        {
            this.txtTemplatePath.Text = string.Empty;

            Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog();
            openFileDialog.Filter = "Excel Files (*.xls)|*.xls|Excel Files (*.xlsx)|*.xlsx";
            openFileDialog.FilterIndex = 0;
            openFileDialog.RestoreDirectory = true;
            openFileDialog.Title = "导入Excel文件";

            //询问打开的文件
            openFileDialog.ShowDialog();
            if (openFileDialog.FileNames.Length > 0)
            {
                // The chosen file is stored both in the text box and in the field that
                // ScsnfxbCommand reads later.
                this._ChangedDqdmExcelFilePath = this.txtTemplatePath.Text = openFileDialog.FileName;
            }
        }

        /// <summary>
        /// 选择输出文件目录
        /// </summary>
        /// <param name="sender">触发事件的对象</param>
        /// <param name="e">传递事件的有关数据</param>
        private void btnSelectOutFilePath_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog();
            System.Windows.Forms.DialogResult result = dialog.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                // The workbook name is fixed, so only the folder changes between exports.
                string desPath = dialog.SelectedPath + "\\变更地区代码模板.xlsx";
                this.txtSavePath.Text = desPath;


                if (System.IO.File.Exists(desPath))
                {
                    MessageBoxResult dr;
                    dr = MessageBox.Show(String.Format("{0}文件已存在，是否覆盖？", desPath), "提示", MessageBoxButton.YesNo, MessageBoxImage.Asterisk);
                    if (dr == MessageBoxResult.Yes)
                    {
                        // Confirming deletes the existing file before the export begins. Declining
                        // returns before any worker starts.
                        System.IO.File.Delete(desPath);
                    }
                    else
                    {
                        return;
                    }
                }


                //输出变化地区模板
                this.ThreadLoad = new System.Threading.Thread(() =>
                {
                    Application.Current.Dispatcher.Invoke(
                        new Action(() =>
                        {
                            this.scsnfxbLoading.Visibility = Visibility.Visible;
                        }));
                    try
                    {
                        scsnfxbViewModel viewModelscsnfxb = new scsnfxbViewModel();
                        System.Data.DataTable ProgressTable = viewModelscsnfxb.OutputExcel();

                        //创建excel导出对象
                        GemBoxExcelHelper.ExportToExcel(ProgressTable, "变更地区代码模板", null, null, desPath);
                        // The success message appears only if the export did not throw; a failure
                        // is logged and reported below.
                        Application.Current.Dispatcher.Invoke(
                            new Action(() =>
                            {
                                MessageBox.Show(Application.Current.MainWindow, "导出模板成功！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                            }));

                    }
                    catch (Exception ex)
                    {
                        // A failed export logs the exception and shows an error box instead of the
                        // success message.
                        log.Error("复制文件出错！", ex);
                        Application.Current.Dispatcher.Invoke(
                            new Action(() =>
                            {
                                MessageBox.Show(Application.Current.MainWindow, "导出模板出错！", "提示", MessageBoxButton.OK, MessageBoxImage.Error);
                            }));
                    }
                    finally
                    {
                        Application.Current.Dispatcher.Invoke(
                            new Action(() =>
                            {
                                this.scsnfxbLoading.Visibility = Visibility.Hidden;

                            }));
                    }
                });

                this.ThreadLoad.IsBackground = true;
                this.ThreadLoad.Start();
            }
        }
    }
}
