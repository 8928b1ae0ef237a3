/*
 * This dialog picks the previous year's comparison data, and how it does so depends on the
 * database option. With SQLite it shows a zip path box, a file picker and a no-database checkbox,
 * and it fills the path from JTableDataCompar2014.Instance.comparSetting or from a per-DWDM XML
 * file in the temporary folder. With any other option it shows a combo of last-year accounts
 * instead. On submit the choice is stored in JTableDataCompar2014.Instance.comparSetting, and a
 * verified zip is first imported on a background task into datalastyear.db3, with the shared
 * connection string switched there and restored afterwards.
 */
using IxvoLia.Configuration;
using Beldevo.Year_2017_Rep.DataAccess;
using IxvoLia.DataTransService;
using IxvoLia.Model;
using log4net;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Interop;
using System.Xml;
using Forms = System.Windows.Forms;

namespace Beldevo.Year_2017_Rep.View.jblr
{
    /// <summary>
    /// DataCompareConfigrue.xaml 的交互逻辑
    /// </summary>
    public partial class DataCompareConfigrue : Window
    {
        #region 隐藏X按钮
        /// <summary>
        /// These are the Win32 style index and the system-menu bit; clearing that bit removes the
        /// title bar's system menu, including the close button.
        /// </summary>
        private const int GWL_STYLE = -16;
        private const int WS_SYSMENU = 0x80000;

        [DllImport("user32.dll", SetLastError = true)]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);
        #endregion
        private DataCompareConfigrueViewModel viewModel;
        /// <summary>
        /// The combo's selection is read again on each access; submit_Click reads it in the
        /// non-SQLite branch.
        /// </summary>
        public ModelComparedSetting LastYearDatabaseInfo { get { return cboLastYearAccount.SelectedComparedSetting; } }

        private log4net.ILog Loger = LogManager.GetLogger(typeof(JTableDataCompar2014));

        public DataCompareConfigrue()
        {
            InitializeComponent();

            this.Loaded += new RoutedEventHandler(DataCompareConfigrue_Loaded);
            this.DataContext = viewModel =new DataCompareConfigrueViewModel();

        }
        public void SettbxMsg(string msg)
        {
            tbxMsg.Text = msg;
        }

        /// <summary>
        /// Loaded runs after the native window exists, so the handle is valid when the style is
        /// changed.
        /// </summary>
        void DataCompareConfigrue_Loaded(object sender, RoutedEventArgs e)
        {
            #region 隐藏X按钮
            IntPtr hwnd = new WindowInteropHelper(this).Handle;
            SetWindowLong(hwnd, GWL_STYLE, GetWindowLong(hwnd, GWL_STYLE) & ~WS_SYSMENU);
            #endregion
            // With SQLite, a saved setting with a non-empty LastDataBase takes priority over the
            // path remembered in the XML file for this DWDM.
            if (Beldevo.Year_2017_Rep.DataAccess.SqlHelper.DataBaseHelper.Manager.DataBaseOption == IxvoLia.Model.Enums.DataBaseOptions.Sqlite)
            {
                //修改按本单位保存上年账套信息
                if (JTableDataCompar2014.Instance.comparSetting != null &&
                    !string.IsNullOrEmpty(JTableDataCompar2014.Instance.comparSetting.LastDataBase))
                {
                    tb_path.Text = JTableDataCompar2014.Instance.comparSetting.LastDataFile;
                }
                else
                {
                    tb_path.Text = GetLastYearDataPathFromXml(UserContext.Instance.Account.DWDM);
                }
                // The two modes show mutually exclusive controls: the path box, picker and
                // checkbox for SQLite, and the account combo otherwise.
                this.cboLastYearAccount.Visibility = Visibility.Collapsed;
                this.tb_path.Visibility = Visibility.Visible;
                this.btn_SelectPath.Visibility = Visibility.Visible;
                this.cbxNODb.Visibility = Visibility.Visible;
                labelContent.Content = "上年数据文件：";
            }
            else
            {
                this.cboLastYearAccount.Visibility =Visibility.Visible;
                this.tb_path.Visibility = Visibility.Collapsed;
                this.btn_SelectPath.Visibility = Visibility.Collapsed;
                this.cbxNODb.Visibility = Visibility.Collapsed;
                labelContent.Content = "上年账套：";
            }
            
        }

        private void submit_Click(object sender, RoutedEventArgs e)
        {
            if (Beldevo.Year_2017_Rep.DataAccess.SqlHelper.DataBaseHelper.Manager.DataBaseOption==IxvoLia.Model.Enums.DataBaseOptions.Sqlite)
            {
                // The checkbox records LastDataBase as 无上年账套 with no connection, and an empty path
                // records both fields as null. Either way the remembered path for this DWDM is
                // cleared and the window closes.
                if (cbxNODb.IsChecked==true && cbxNODb.IsChecked != null)
                {
                    JTableDataCompar2014.Instance.comparSetting = new ModelComparedSetting() { LastConnectionString = null, LastDataBase = "无上年账套" };
                    SaveLastYearDataPathToXml(UserContext.Instance.Account.DWDM, string.Empty);

                }
                else if (string.IsNullOrEmpty(tb_path.Text))
                {
                    JTableDataCompar2014.Instance.comparSetting = new ModelComparedSetting() { LastConnectionString = null, LastDataBase = null };
                    SaveLastYearDataPathToXml(UserContext.Instance.Account.DWDM, string.Empty);

                }
                else
                {
                    // VerifySBZip takes an array, so the single chosen path is wrapped in one, and
                    // only the first returned entry is examined.
                    string[] zipArr = new string[] { tb_path.Text };//把文件整理到数组里
                    List<DataTransferInfo> DataTransferInfoList = ZipFileModel.VerifySBZip(zipArr, UserContext.Instance.Account.DQDM);
                    if (DataTransferInfoList.Count > 0)
                    {
                        // An XXDM ending in X has that last character replaced with F before the
                        // comparison, e.g. 123X becomes 123F.
                        if (DataTransferInfoList[0].XXDM.EndsWith("X"))
                        {
                            DataTransferInfoList[0].XXDM = DataTransferInfoList[0].XXDM.Remove(DataTransferInfoList[0].XXDM.Length - 1);
                            DataTransferInfoList[0].XXDM += "F";
                        }
                        // Only a package whose Year is "2016" and whose adjusted XXDM equals the
                        // account's DWDM is imported. Anything else, including an empty result,
                        // falls through to the message below.
                        if (DataTransferInfoList[0].Year == "2016" && DataTransferInfoList[0].XXDM == UserContext.Instance.Account.DWDM)
                        {
                            this.viewModel.ShowLoading = true;
                            Task.Factory.StartNew(() =>
                            {
                                var dataTransferInfo = DataTransferInfoList[0];
                                try
                                {
                                    // If DeleteFolder reports failure, the thrown exception goes
                                    // to the catch, so nothing is imported and the window stays
                                    // open.
                                    var jTableExport = new JTableExport(true, null);

                                    //接收上年数据前先清理文件夹
                                    if (!jTableExport.DeleteFolder())
                                    {
                                        dataTransferInfo.ErrorInfo = "打包前的文件清理时出现异常";
                                        throw new Exception(dataTransferInfo.ErrorInfo);
                                    }

                                    string CurrentPath = AppDomain.CurrentDomain.BaseDirectory;
                                    string path = Path.Combine(CurrentPath, "datalastyear.db3");
                                    // The shared connection string points at datalastyear.db3 in
                                    // the application folder while ImportData runs. The finally
                                    // block switches it back, so the restore happens even on
                                    // failure.
                                    ConnectionManager.Instance.SetConnectionString(string.Format("Data Source={0};New=True;Pooling=true;FailIfMissing=false", path));
                                    jTableExport.ImportData(dataTransferInfo.ZipPath, true, (int)(UserContext.Instance.Account.Type), DataAccess.SqlHelper.DBDataName);
                                    string conn = string.Format("Data Source={0};Version=3;", path);
                                    // Touching tb_path and calling Close must happen on the UI
                                    // thread, so saving and closing are marshalled through the
                                    // Dispatcher. The window closes only after a successful
                                    // import.
                                    this.Dispatcher.Invoke(new Action(() =>
                                    {
                                        SaveLastYearDataPathToXml(UserContext.Instance.Account.DWDM, tb_path.Text);
                                        UserContext.Instance.ComparSetting = JTableDataCompar2014.Instance.comparSetting = new ModelComparedSetting() { LastConnectionString = conn, LastDataBase = path, LastDataFile = tb_path.Text };
                                        this.Close();

                                    }));

                                }
                                catch (Exception ex)
                                {
                                    // On failure the error is logged and the window stays open for
                                    // another attempt.
                                    Loger.Debug(ex);
                                    System.Windows.Forms.MessageBox.Show("接收数据包出现错误！");
                                }
                                finally
                                {
                                    // This restores the current year's database, named
                                    // {DWDM}_{CurrentYear}.db3 in the application folder; for
                                    // example, DWDM 110 in 2017 gives 110_2017.db3.
                                    int year = IxvoLia.Configuration.UserContext.Instance.CurrentYear;
                                    string dwdm = IxvoLia.Configuration.UserContext.Instance.Account.DWDM;
                                    string CurrentPath = AppDomain.CurrentDomain.BaseDirectory;
                                    string path = Path.Combine(CurrentPath, string.Format("{0}_{1}.db3", dwdm, year));
                                    ConnectionManager.Instance.SetConnectionString(string.Format("Data Source={0};New=True;Pooling=true;FailIfMissing=false", path));
                                    this.viewModel.ShowLoading = false;
                                }
                            });
                            // The method returns without closing, because the background task
                            // closes the window on success.
                            return;
                        }
                    }
                    // This message is reached when verification returns no entry or the first
                    // entry's year or code does not match; the window stays open.
                    System.Windows.Forms.MessageBox.Show("请选择本单位的上年数据包");
                    return;
                }
               
            }
            else
            {

                // Non-SQLite databases take the selected last-year account directly, with no
                // import.
                UserContext.Instance.ComparSetting = JTableDataCompar2014.Instance.comparSetting
                    = this.LastYearDatabaseInfo;
            }
            this.Close();
        }

        /// <summary>
        /// Opens a zip picker that starts at the comparePath setting or the application folder. The
        /// chosen file is then saved under comparePath in the executable's config file, so the next
        /// picker starts from it.
        /// </summary>
        private void btn_SelectPath_Click(object sender, RoutedEventArgs e)
        {
            string defaultpath = System.Configuration.ConfigurationManager.AppSettings["comparePath"];
            Forms.OpenFileDialog ofd = new Forms.OpenFileDialog();
            ofd.InitialDirectory = string.IsNullOrEmpty(defaultpath) ? AppDomain.CurrentDomain.BaseDirectory : defaultpath;
            ofd.Filter = "zip文件|*.zip";
            ofd.FilterIndex = 1;
            ofd.RestoreDirectory = true;
            if (ofd.ShowDialog() == Forms.DialogResult.OK)
            {
                tb_path.Text = ofd.FileName;
                System.Configuration.Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                config.AppSettings.Settings["comparePath"].Value = ofd.FileName;
                config.Save();
            }

        }

        /// <summary>
        /// Returns the remembered zip path for an XXDM from LastYearDataPathsConfig.xml, or an
        /// empty string when the XML file, a matching node or the referenced file is missing. If
        /// several nodes match, the last one whose file still exists wins. Any exception is logged
        /// and also yields an empty string.
        /// </summary>
        private string GetLastYearDataPathFromXml(string xxdm)
        {
            try
            {
                var path = string.Empty;
                var xmlpath = Path.Combine(UserContext.Instance.TemporaryFolder, "LastYearDataPathsConfig.xml");
                if (File.Exists(xmlpath))
                {
                    XmlDocument doc = new System.Xml.XmlDocument();
                    // A null resolver stops the loader from fetching external resources referenced
                    // by the document.
                    doc.XmlResolver = null;
                    doc.Load(xmlpath);
                    XmlNodeList pathNodes = doc.SelectNodes("/PathSettings/PathSetting");
                    if (pathNodes != null && pathNodes.Count > 0)
                    {
                        foreach (XmlNode member in pathNodes)
                        {
                            if (member.Attributes["xxdm"].Value == xxdm)
                            {
                                var xmlpathvalue = member.Attributes["Path"].Value;
                                if (File.Exists(xmlpathvalue))
                                {
                                    path = xmlpathvalue;
                                }
                            }
                        }

                    }
                }
                return path;
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Updates or inserts the path for an XXDM. It creates the file with a PathSettings root if
        /// the file is absent, overwrites Path on every node whose xxdm matches, or appends a new
        /// node when none matches. Errors are logged and not rethrown.
        /// </summary>
        private void SaveLastYearDataPathToXml(string xxdm, string path)
        {
            try
            {
                var xmlpath = Path.Combine(UserContext.Instance.TemporaryFolder, "LastYearDataPathsConfig.xml");
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                if (!File.Exists(xmlpath))
                {
                    XmlNode xmlnode;
                    xmlnode = doc.CreateXmlDeclaration("1.0", "utf-8", "");
                    doc.AppendChild(xmlnode);
                    XmlNode root = doc.CreateElement("PathSettings");
                    doc.AppendChild(root);
                }
                else
                {
                    doc.Load(xmlpath);
                }
                XmlNodeList pathNodes = doc.SelectNodes("/PathSettings/PathSetting");
                XmlNode rootNode = doc.SelectSingleNode("/PathSettings");
                if (pathNodes == null || pathNodes.Count == 0)
                {
                    CreateChildNode(doc, rootNode, xxdm, path);
                }
                else
                {
                    bool isExist = false;
                    foreach (XmlNode member in pathNodes)
                    {
                        if (member.Attributes["xxdm"].Value == xxdm)
                        {
                            member.Attributes["Path"].Value = path;
                            isExist = true;
                        }
                    }
                    if (!isExist)
                    {
                        CreateChildNode(doc, rootNode, xxdm, path);
                    }
                }
                doc.Save(xmlpath);
            }
            catch (Exception ex)
            {
                Loger.Error(ex);
            }
        }
        /// <summary>
        /// Builds one PathSetting element carrying xxdm and Path attributes and appends it under
        /// the given parent.
        /// </summary>
        private void CreateChildNode(XmlDocument doc, XmlNode parentNode, string xxdm, string path)
        {
            XmlNode targetnode = doc.CreateElement("PathSetting");
            XmlAttribute targetxxdm = doc.CreateAttribute("xxdm");
            targetxxdm.Value = xxdm;
            targetnode.Attributes.Append(targetxxdm);
            XmlAttribute targetpath = doc.CreateAttribute("Path");
            targetpath.Value = path;
            targetnode.Attributes.Append(targetpath);

            parentNode.AppendChild(targetnode);
        }
    }
}
