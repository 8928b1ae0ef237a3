/*
 * Drives a window that runs a region code change for the chosen last-year account set, and exports
 * a blank template workbook to a folder the user picks. The run button checks for an account set
 * and disables itself. ScsnfxbCommand then works on a background thread, reading the filter panel
 * and handing the level, the code and the picked Excel paths to scsnfxbViewModel. Both the run and
 * the export show the shared loading indicator through the dispatcher while the background thread
 * works. The run's finally step raises OnScsnfxbFinished, which turns the button back on.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Shapes;
using Microsoft.Win32;
using System.IO;

using WPF.MDI;
using IxvoLia.Model;
using IxvoLia.DataAccess;
using IxvoLia.View.jblr;
using IxvoLia.Configuration;
using IxvoLia.View.bbcx;

using System.Threading;
using IxvoLia.JTableLibCollection;
using IxvoLia.Common;
using System.IO.Compression;

namespace IxvoLia.View.FxbReport
{
    /// <summary>
    /// RegionCodeChangeView.xaml 的交互逻辑
    /// </summary>
    public partial class RegionCodeChangeView : MdiChild
    {
        /// <summary>
        /// Kept as the DataContext and passed to CommandInOKHandler, so the run reads the same
        /// instance the bindings show.
        /// </summary>
        DataCompareConfigrueViewModel viewModel;
        /// <summary>
        /// Shared by the run and the export and replaced on each start, so it only ever holds the
        /// thread started most recently.
        /// </summary>
        Thread ThreadLoad;
        public ModelComparedSetting LastYearDatabaseInfo
        {
            get { return cboLastYearAccount.SelectedComparedSetting; }
        }
        /// <summary>
        /// Stays null until the file button is first clicked, and ScsnfxbCommand passes it on as it
        /// stands.
        /// </summary>
        List<string> List_InFilePath;
        public RegionCodeChangeView()
        {
            InitializeComponent();
            viewModel = new DataCompareConfigrueViewModel();
            this.DataContext = viewModel;
            // As the 2017 twin's host (Snfxb_2015) runs it: with a last-year account set chosen, the button is
            // disabled until the run has finished.
            btnScsnfxb.Click += (s, e) =>
            {
                if (LastYearDatabaseInfo == null || LastYearDatabaseInfo.LastDataBase == null)
                {
                    MessageBox.Show("请选择一个账套！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }
                btnScsnfxb.IsEnabled = false;
                ScsnfxbCommand();
            };
            // This runs inside the dispatcher call in ScsnfxbCommand's finally block, so the
            // button comes back on the UI thread after success, an error or an early return.
            OnScsnfxbFinished += () => btnScsnfxb.IsEnabled = true;
        }

        public event Action OnScsnfxbFinished;
        public void ScsnfxbCommand()
        {
            // Thread body: every UI change goes through Application.Current.Dispatcher.Invoke
            // because WPF controls may only be touched from the UI thread.
            ThreadLoad = new Thread((ThreadStart)delegate
            {
                try
                {
                    Application.Current.Dispatcher.Invoke(new Action(delegate
                    {
                        scsnfxbLoading.Visibility = Visibility.Visible;


                    }));
                    // The early return still passes through the finally block, so the indicator is
                    // hidden and the button is enabled again.
                    if (!InfoPanel.ViewModel.fxbcxInfoCheck())
                    {

                        return;
                    }
                    Application.Current.Dispatcher.Invoke(new Action(delegate
                    {


                    }));
     
                    // Level code taken from the panel checks, with ShengjiCheck first:
                    // ShengjiCheck gives 0, otherwise ShijiCheck gives 1, and with neither set it
                    // stays 2.
                    int i = 2;
                    scsnfxbViewModel test = new scsnfxbViewModel();
                    test.LastYearDatabaseInfo = this.LastYearDatabaseInfo;


                    string dqdm=string .Empty ;
                    dqdm = InfoPanel.ViewModel.DQDM;
                    if (InfoPanel.ViewModel.ShengjiCheck)
                    {
                        i = 0;
                    }
                    else if (InfoPanel.ViewModel.ShijiCheck)
                    {
                        i = 1;
                    }
                    else
                    {
                        i = 2;
                    }
                    // This runs synchronously on the worker thread, so the finally block only runs
                    // after the handler returns or throws.
                    test.CommandInOKHandler(dqdm, i, viewModel, List_InFilePath);
                }
                catch (Exception ex)
                {
                    log.Error("ScsnfxbCommand方法出错！", ex);
                }
                finally
                {
                    Application.Current.Dispatcher.Invoke(new Action(delegate
                    {
                        scsnfxbLoading.Visibility = Visibility.Hidden;
                        OnScsnfxbFinished();

                    }));
                }
            });
            // As a background thread it does not keep the process alive if the window's
            // application shuts down mid-run.
            ThreadLoad.IsBackground = true;
            ThreadLoad.Start();


        }
        /// <summary>
        /// Each click replaces the earlier selection: the list and the text box are emptied first,
        /// so a cancelled dialog leaves both empty.
        /// </summary>
        private void btnSelectInFilePath_Click(object sender, RoutedEventArgs e)
        {
            
            if (List_InFilePath == null)
            {
                List_InFilePath = new List<string>();
            }
            else
            {
                List_InFilePath.Clear();
            }
            txtTemplatePath.Text = string.Empty;
            OpenFileDialog openFileDialog;
            openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Execl files (*.xls)|*.xls|Execl files (*.xlsx)|*.xlsx";
            openFileDialog.FilterIndex = 0;
            openFileDialog.RestoreDirectory = true;
            openFileDialog.CheckFileExists = false;
            openFileDialog.CheckPathExists = false;
            openFileDialog.Multiselect = true;
            openFileDialog.Title = "导入excel文件";
            openFileDialog.ShowDialog();
            // The result of ShowDialog is not checked; a cancelled dialog returns an empty
            // FileNames array, so this loop adds nothing.
            if (openFileDialog.FileNames.Length > 0)
            {
                for (int i = 0; i < openFileDialog.FileNames.Length; i++)
                {
                    List_InFilePath.Add(openFileDialog.FileNames[i]);
                    // Each name gets a full-width semicolon after it, so two picks show as
                    // "a.xls；b.xls；".
                    this.txtTemplatePath.Text += openFileDialog.FileNames[i] + "；";

                }
            }
       
        }

        /// <summary>
        /// Copies the bundled template for the current year into the chosen folder under a fixed
        /// file name.
        /// </summary>
        private void btnSelectOutFilePath_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Forms.FolderBrowserDialog folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
                if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    string desPath=null;
                    string socPath = null;
                    desPath = folderBrowserDialog.SelectedPath+"\\变更地区代码模板.xls";
                    this.txtSavePath.Text = desPath;

                    // Source path under the application folder, keyed by
                    // UserContext.Instance.CurrentYear.
                    socPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.Format("snfxb\\{0}\\ChangeDQDM.xls", UserContext.Instance.CurrentYear));
                    // File.Copy here is called without overwrite and would throw on an existing
                    // target, so the old file is deleted first, and only after the user answers
                    // Yes.
                    if (File.Exists(desPath))
                    {
                        if (MessageBox.Show(string.Format("{0}文件已存在，是否覆盖？", desPath), "提示", MessageBoxButton.YesNo, MessageBoxImage.Information) == MessageBoxResult.Yes)
                        {
                            File.Delete(desPath);
                        }
                        else
                        {
                           
                            // Answering No returns before any thread starts, so the indicator is
                            // never shown.
                            return;
                        }
                    }
                    ThreadLoad = new Thread((ThreadStart)delegate
                    {
                        Application.Current.Dispatcher.Invoke(new Action(delegate
                        {
                            scsnfxbLoading.Visibility = Visibility.Visible;
                        }));
                        // Set only after File.Copy returns, so any exception leaves it false and
                        // the error message is shown.
                        bool copied = false;
                        try
                        {
                          
                            // Copy errors are logged and reported to the user once the copy ends.
                            File.Copy(socPath, desPath);
                            copied = true;

                        }
                        catch (Exception ex)
                        {
                            log.Error("复制文件出错！", ex);
                        }
                        finally
                        {
                            // The result message is shown on the UI thread after the indicator is
                            // hidden.
                            Application.Current.Dispatcher.Invoke(new Action(delegate
                            {
                                scsnfxbLoading.Visibility = Visibility.Hidden;
                                if (copied)
                                {
                                    MessageBox.Show("导出模板成功！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                                }
                                else
                                {
                                    MessageBox.Show("导出模板出错！", "提示", MessageBoxButton.OK, MessageBoxImage.Error);
                                }
                            }));
                        }
                    });
                    ThreadLoad.IsBackground = true;
                    ThreadLoad.Start();
                }
            }
            catch (Exception ex)
            {
                // Catches failures on the UI thread, such as from the dialog or File.Delete;
                // errors inside the copy thread are handled there.
                log.Error("导出模板出错！", ex);
                return;
            }
        }
        private static readonly ILog log = LogManager.GetLogger(typeof(RegionCodeChangeView));
    }
}
