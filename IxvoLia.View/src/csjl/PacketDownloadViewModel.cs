/*
 * Lists packet files on an FTP server and lets the user search, page through, select, download and
 * delete them in two lists, one for upload records and one for download management. A region code
 * is turned into an FTP folder path by splitPath, and GetFileList reads that folder's directory
 * listing and parses each line into a PacketModel. Search and initialisation store the full result
 * in AllList, and PagingUtil or DownPagingUtil copy one page of it into PacketSource or
 * DownPacketSource for display. Downloads, deletes, the region search and initialisation run on
 * background threads and show IsLoadingVisible and LoadingContent while they work. The two
 * bulk-download loops share the on_off flag and the ManualResetEvent used by the pause command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using IxvoLia.View.csjl.model;
using IxvoLia.Model;
using System.IO;
using System.Windows;
using IxvoLia.Configuration;
using System.ComponentModel;
using IxvoLia.FtpService;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Region;
using IxvoLia.Common;
using System.Windows.Forms;
using System.Threading;
using System.Configuration;
using System.Globalization;
namespace IxvoLia.View.csjl
{
    /// <summary>
    /// View model behind both packet lists; AllList is shared by both, so whichever list was loaded
    /// or searched last decides what paging either list shows.
    /// </summary>
    public class PacketDownloadViewModel : GalaSoft.MvvmLight.ViewModelBase
    {
        #region #不做考虑参数
        /// <summary>
        /// 页大小
        /// </summary>
        private int m_nPageSize = 20;
        /// <summary>
        /// 当前页数
        /// </summary>
        private int m_nPageIndex = 1;
        /// <summary>
        /// //排序方式
        /// </summary>
        private ListSortDirection? m_sortDirection = ListSortDirection.Ascending;

        /// <summary>
        /// Default sort column exposed through SortMemberPath; sorting itself is not applied here,
        /// only the name and direction are held for binding.
        /// </summary>
        private string m_strSortColumnName = "DQDM";

        /// <summary>
        /// Total item count of the last list paged by PagingUtil, not the count of the current
        /// page.
        /// </summary>
        private int m_nPacketSourceCount;

        /// <summary>
        /// The current page of the upload-record list, rebuilt as a new list by PagingUtil on each
        /// search or page change.
        /// </summary>
        private List<PacketModel> m_packetSource;
        private bool _IsLoadingVisible;
        /// <summary>
        /// The server host and credentials are read from the application settings when the object
        /// is built; GetFileList reads the properties on every call, so setting them changes later
        /// listings.
        /// </summary>
        private string _ftp = ConfigurationManager.AppSettings["ftp"];
        private string _userName = ConfigurationManager.AppSettings["userName"];
        private string _passWord = ConfigurationManager.AppSettings["passWord"];
        public string Ftp
        {
            get
            {
                return this._ftp;
            }
            set
            {
                this._ftp = value;
            }

        }
        public string UserName
        {
            get
            {
                return this._userName;
            }
            set
            {
                this._userName = value;
            }
        }
        public string PassWord
        {
            get
            {
                return this._passWord;
            }
            set
            {
                this._passWord = value;
            }
        }
        public bool IsLoadingVisible
        {
            get
            {
                return this._IsLoadingVisible;
            }
            set
            {
                this._IsLoadingVisible = value;
                // Raised on every set so the loading overlay follows changes made from the worker
                // threads.
                this.RaisePropertyChanged(() => this.IsLoadingVisible);
            }
        }
        private bool disableBtnClick = true;
        public bool DisableBtnClick
        {
            get
            {
                return this.disableBtnClick;
            }
            set
            {
                this.disableBtnClick = value;
                this.RaisePropertyChanged(() => this.DisableBtnClick);
            }
        }
        private bool _showLoading = false;
        /// <summary>
        /// 数据加载时等待效果
        /// </summary>
        public bool ShowLoading
        {
            get
            {
                return _showLoading;
            }
            set
            {
                _showLoading = value;
                // Buttons are disabled for as long as the loading indicator is shown, and enabled
                // again when it is cleared.
                DisableBtnClick = !_showLoading;
                RaisePropertyChanged(() => this.ShowLoading);
            }
        }
        private string _loadingContent = "正在处理...";
        public string LoadingContent
        {
            get
            {
                return this._loadingContent;
            }
            set
            {
                this._loadingContent = value;
                this.RaisePropertyChanged(() => this.LoadingContent);
            }
        }
        /// <summary>
        /// 单位总数
        /// </summary>
        public int PacketSourceCount
        {
            get
            {
                return m_nPacketSourceCount;
            }
            set
            {
                m_nPacketSourceCount = value;
                RaisePropertyChanged(() => this.PacketSourceCount);
            }
        }
        /// <summary>
        /// 页大小
        /// </summary>
        public int PageSize
        {
            get
            {
                return m_nPageSize;
            }
            set
            {
                m_nPageSize = value;
                RaisePropertyChanged(() => this.PageSize);
            }
        }
        /// <summary>
        /// 页索引
        /// </summary>
        public int PageIndex
        {
            get
            {
                return m_nPageIndex;
            }
            set
            {
                // Only a real change of page rebuilds the page from AllList; setting the same
                // index just raises the notification.
                if (m_nPageIndex != value)
                {
                    m_nPageIndex = value;
                    // The old page list is cleared before being replaced, so a view still bound to
                    // it sees it empty until the new list is raised.
                    PacketSource.Clear();
                    // Uses whatever AllList holds at this moment, which may come from the other
                    // list's last load or search.
                    PacketSource = PagingUtil(AllList, PageSize, m_nPageIndex);
                }
                RaisePropertyChanged(() => this.PageIndex);
            }
        }
        /// <summary>
        /// Number of pages, set by PagingUtil; this auto-property raises no change notification.
        /// </summary>
        public int PageCount { get; set; }
        /// <summary>
        /// 单位信息
        /// </summary>
        public List<PacketModel> PacketSource
        {
            get
            {
                return m_packetSource;
            }

            set
            {
                m_packetSource = value;
                RaisePropertyChanged(() => this.PacketSource);
            }
        }
        /// <summary>
        /// 所选中的对象
        /// </summary>
        private PacketModel _selectedPacket;
        public PacketModel SelectedPacket
        {
            get { return _selectedPacket; }
            set
            {
                _selectedPacket = value;
                // Choosing a row marks it selected, so a click selects it and a later double-click
                // can toggle it off.
                if (value != null)
                {
                    this.SelectedPacket.IsSelected = true;
                }
                RaisePropertyChanged(() => this.SelectedPacket);
            }
        }

        public string SortMemberPath
        {
            get
            {
                return m_strSortColumnName;
            }
            set
            {
                m_strSortColumnName = value;
                RaisePropertyChanged(() => this.SortMemberPath);
            }
        }

        public ListSortDirection? SortMemberDirection
        {
            get
            {
                return m_sortDirection;
            }
            set
            {
                m_sortDirection = value;
                RaisePropertyChanged(() => this.SortMemberDirection);
            }
        }
        #endregion
        /// <summary>
        /// AllList must exist before GetUpRecord runs, because that method clears it first;
        /// dalRegionInfo is resolved here for the download-side region search.
        /// </summary>
        public PacketDownloadViewModel()
        {
            ftpService = new FtpServiceViewModel();
            AllList = new List<PacketModel>();
            dalRegionInfo = DALResolver.Instance.Resolve<IDALRegion>();
        }

        #region bool型绑定CheckBox项，表示全选、全否
        private bool _selectedAll = false;
        public bool SelectedAll
        {
            get
            {
                return this._selectedAll;
            }
            set
            {

                this._selectedAll = value;
                // This count is computed but not stored or used; only the flag and the
                // notification take effect.
                int Count = this.PacketSource.ToList().Where(p => p.IsSelected).Count();
                this.RaisePropertyChanged(() => this.SelectedAll);
            }
        }
        #endregion

        #region 数据包列表双击选中或不选中
        private RelayCommand _mouseDoubleClick;

        public RelayCommand MouseDoubleClick
        {
            get
            {
                return this._mouseDoubleClick ?? (this._mouseDoubleClick = new RelayCommand(this.DoubleClick));
            }
        }
        /// <summary>
        /// Toggles the selection flag of the highlighted upload row; with nothing highlighted it
        /// does nothing.
        /// </summary>
        private void DoubleClick()
        {
            //双击checkbox选中或取消选中
            if (SelectedPacket != null)
            {
                if (this.SelectedPacket.IsSelected)
                {
                    this.SelectedPacket.IsSelected = false;
                }
                else
                {
                    this.SelectedPacket.IsSelected = true;
                }
            }

        }
        #endregion

        #region  ####################################上报记录界面//数据打包管理##################################################合格数据设置MVVM
        #region 数据包列表双击选中或不选中
        /// <summary>
        /// 双击checkbox选中或不选中
        /// </summary>
        private RelayCommand commandMouseDoubleClick;

        public RelayCommand CommandMouseDoubleClick
        {
            get
            {
                return this.commandMouseDoubleClick ?? (this.commandMouseDoubleClick = new RelayCommand(this.MouseDoubleClick_Command));
            }
        }
        /// <summary>
        /// Same toggle as DoubleClick, but for the highlighted row of the download-management list.
        /// </summary>
        private void MouseDoubleClick_Command()
        {
            //双击checkbox选中或取消选中
            if (DownSelectedPacket != null)
            {
                if (this.DownSelectedPacket.IsSelected)
                {
                    this.DownSelectedPacket.IsSelected = false;
                }
                else
                {
                    this.DownSelectedPacket.IsSelected = true;
                }
            }
        }
        #endregion
        #region 查询方法
        private string _schDataPackName = "";
        public string SchDataPackName
        {
            get
            {
                return this._schDataPackName;
            }
            set
            {
                this._schDataPackName = value;
                this.RaisePropertyChanged(() => this.SchDataPackName);
            }
        }
        private string _schUpDqdm = "";
        /// <summary>
        /// 地区查询
        /// </summary>        
        public string SchUpDqdm
        {
            get
            {
                return this._schUpDqdm;
            }
            set
            {
                this._schUpDqdm = value;
                this.RaisePropertyChanged(() => this.SchUpDqdm);
            }
        }
        private string _schUpSchool = "";
        /// <summary>
        /// 学校查询
        /// </summary>        
        public string SchUpSchool
        {
            get
            {
                return this._schUpSchool;
            }
            set
            {
                this._schUpSchool = value;
                this.RaisePropertyChanged(() => this.SchUpSchool);
            }
        }

        private DateTime _schUpStartDateTime = DateTime.Now;
        /// <summary>
        /// 选择开始时间
        /// </summary>
        public DateTime SchUpStartDateTime
        {
            get
            {
                return this._schUpStartDateTime;
            }
            set
            {
                this._schUpStartDateTime = value;
                this.RaisePropertyChanged(() => this.SchUpStartDateTime);
            }
        }

        private DateTime _schUpEndDateTime = DateTime.Now;
        /// <summary>
        /// 选择结束时间
        /// </summary>
        public DateTime SchUpEndDateTime
        {
            get
            {
                return this._schUpEndDateTime;
            }
            set
            {
                this._schUpEndDateTime = value;
                this.RaisePropertyChanged(() => this.SchUpEndDateTime);
            }
        }
        #endregion

        #region  全选checkbox
        //全选
        private RelayCommand selectCommand;
        public RelayCommand SelectCommand
        {
            get
            {
                return this.selectCommand ?? (this.selectCommand = new RelayCommand(
                   () =>
                   {
                       // Sets the header check box only when no row on the current page is
                       // unselected; it never clears it.
                       if (this.PacketSource.ToList().Where(p => p.IsSelected == false).Count().Equals(0))
                       {
                           //如果所有行都选中了，则设置上面的复选框都选中
                           this.SelectedAll = true;
                       }
                   }));
            }
        }

        //全不选
        private RelayCommand unSelectCommand;
        public RelayCommand UnSelectCommand
        {
            get
            {
                return this.unSelectCommand ?? (this.unSelectCommand = new RelayCommand(
                   () =>
                   {
                       this.SelectedAll = false;
                   }));
            }
        }
        /// <summary>
        /// 全选
        /// </summary>
        private RelayCommand selectAllCommand;
        public RelayCommand SelectAllCommand
        {
            get
            {
                return this.selectAllCommand ?? (this.selectAllCommand = new RelayCommand(this.ExecuteSelectAllCommand, this.CanExecuteSelectAllCommand));
            }
        }

        private void ExecuteSelectAllCommand()
        {
            if (this.PacketSource.Count < 1) return;
            // FindAll calls the lambda on every item of the copied list, and the lambda assigns
            // true, so every item on the current page becomes selected; the returned list is
            // discarded.
            this.PacketSource.ToList().FindAll(p => p.IsSelected = true);
        }

        private bool CanExecuteSelectAllCommand()
        {
            return this.PacketSource != null && this.PacketSource.Count > 0;
        }
        /// <summary>
        /// 全不选
        /// </summary>
        private RelayCommand unSelectAllCommand;
        public RelayCommand UnSelectAllCommand
        {
            get
            {
                return this.unSelectAllCommand ?? (this.unSelectAllCommand = new RelayCommand(this.ExecuteUnSelectAllCommand, this.CanExecuteUnSelectAllCommand));
            }
        }
        private void ExecuteUnSelectAllCommand()
        {
            if (this.PacketSource.Count < 1) return;
            // If any row is still unselected, only the header flag is cleared and the rows stay as
            // they are; rows are cleared only when every row was selected.
            if (this.PacketSource.ToList().FindAll(p => p.IsSelected == false).Count != 0)
            {
                this.SelectedAll = false;
                return;
            }
            // As in ExecuteSelectAllCommand, the assigning lambda runs for each item, this time
            // setting every item on the page to unselected.
            this.PacketSource.ToList().FindAll(p => p.IsSelected = false);
        }

        private bool CanExecuteUnSelectAllCommand()
        {
            return this.PacketSource != null && this.PacketSource.Count > 0;
        }
        #endregion

        /// <summary>
        /// 上报记录操作命令
        /// </summary>
        private RelayCommand upOperateCommand;
        public RelayCommand UpOperateCommand
        {
            // A new command object is built on every read of this property, unlike the cached
            // commands above.
            get { return this.upOperateCommand = new RelayCommand(UpOperate_Command); }
        }
        /// <summary>
        /// 单一下载
        /// </summary>
        private void UpOperate_Command()
        {
            // Nothing happens without a highlighted row; a highlighted but unchecked row only
            // produces a prompt.
            if (SelectedPacket != null)
            {
                if (!SelectedPacket.IsSelected)
                {
                    System.Windows.MessageBox.Show("请选择这条数据！");
                    return;
                }
                FolderBrowserDialog folderBrowser = new FolderBrowserDialog();
                folderBrowser.Description = "请选择文件夹";
                DialogResult folderResult = folderBrowser.ShowDialog();
                if (folderResult == System.Windows.Forms.DialogResult.OK || folderResult == System.Windows.Forms.DialogResult.Yes)
                {
                    // The target is the chosen folder plus the packet name, for example D:\out and
                    // a.zip give D:\out\a.zip.
                    string localFilePath = folderBrowser.SelectedPath + "\\" + SelectedPacket.PacketName;
                    // IsInFolder rejects a packet name that would resolve outside the chosen
                    // folder, such as one containing ..\ segments.
                    if (!IsInFolder(folderBrowser.SelectedPath, localFilePath))
                    {
                        System.Windows.MessageBox.Show(SelectedPacket.PacketName, "下载失败");
                        return;
                    }
                    Thread thread = new Thread(() =>
                    {
                        LoadingContent = "正在下载........";
                        IsLoadingVisible = true;
                        // ReaderFile gives the size value for the local file, which is compared
                        // with the server size below and passed on as the starting point of the
                        // transfer.
                        long downedSize = ftpService.ReaderFile(localFilePath);
                        // The server path is built from the logged-in account's region code, not
                        // from the packet's own DQDM as in the bulk download.
                        string path = string.Format("{0}/{1}", splitPath(UserContext.Instance.Account.DQDM), SelectedPacket.PacketName);
                        long length = ftpService.GetFileSize(path);
                        // A local file whose size already equals the server size is deleted and
                        // the download starts again from zero, so a finished file is fetched
                        // afresh instead of being treated as done.
                        if (File.Exists(localFilePath) && downedSize == length)
                        {
                            File.Delete(localFilePath);
                            downedSize = 0;
                        }
                        // updateProgress is handed to the transfer so LoadingContent shows a
                        // percentage while it runs.
                        if (ftpService.FtpBrokenDownload(path, localFilePath, true, downedSize, updateProgress))
                        {
                            System.Windows.Forms.MessageBox.Show("下载成功！", "提示", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Information);
                            this.IsLoadingVisible = false;
                        }
                        else
                        {
                            System.Windows.MessageBox.Show("网络或服务器异常!", "下载失败");
                            this.IsLoadingVisible = false;
                        }
                    });
                    // A background thread does not keep the process alive when the window closes.
                    thread.IsBackground = true;
                    thread.Start();
                }
            }
        }
        /// <summary>
        /// 查询数据包
        /// </summary>
        private RelayCommand _upSearchDataPacketCommand;
        public RelayCommand UpSearchDataPacketCommand
        {
            get { return this._upSearchDataPacketCommand = new RelayCommand(UpSearchPacket_Command); }
        }
        private void UpSearchPacket_Command()
        {
            string convertStr;
            // Round-tripping the date through a string in the current culture leaves the start at
            // midnight of its day; the end time is used unchanged.
            convertStr = SchUpStartDateTime.Date.ToString();
            SchUpStartDateTime = Convert.ToDateTime(convertStr);
            string srcpath = splitPath(UserContext.Instance.Account.DQDM);
            // A null SchDataPackName or SchUpDqdm makes Contains throw. Both start as "". A packet
            // whose DQMC was never set (seven-field names) is compared as an empty string when
            // SchUpDqdm is checked.
            List<PacketModel> PacketSource = GetFileList(srcpath).Where(p => p.PacketName.Contains(SchDataPackName) && (p.DQMC ?? "").Contains(SchUpDqdm)).Where(p => p.CreateTime <= SchUpEndDateTime && p.CreateTime >= SchUpStartDateTime).ToList();
            // The old page list is cleared, then AllList is replaced by the filtered result so
            // later page changes page through the search result.
            this.PacketSource.Clear();
            AllList.Clear();
            AllList = PacketSource;
            // Paging keeps the current PageIndex, so a search made while on page 3 shows page 3 of
            // the new result.
            this.PacketSource = PagingUtil(PacketSource, PageSize, PageIndex);
        }
        /// <summary>
        /// 全部下载
        /// </summary>
        private RelayCommand _upAllDownLoadCommand;
        public RelayCommand UpAllDownLoadCommand
        {
            get { return this._upAllDownLoadCommand = new RelayCommand(AllDownLoad_Command); }
        }
        private void AllDownLoad_Command()
        {
            // Only rows on the current page are counted and downloaded, because PacketSource holds
            // one page.
            int count = this.PacketSource.ToList().Where(p => p.IsSelected).Count();
            if (count.Equals(0))
            {
                DialogResult result = System.Windows.Forms.MessageBox.Show("请至少选择一条记录", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                return;
            }
            string localFilePath = "";
            List<PacketModel> Failurelist = new List<PacketModel>();
            FolderBrowserDialog folderBrowser = new FolderBrowserDialog();
            folderBrowser.Description = "请选择文件夹";
            DialogResult folderResult = folderBrowser.ShowDialog();
            if (folderResult == System.Windows.Forms.DialogResult.OK || folderResult == System.Windows.Forms.DialogResult.Yes)
            {
                // The overlay is shown on the calling thread before the worker starts, and the
                // worker clears it at the end of every path.
                localFilePath = folderBrowser.SelectedPath;
                IsLoadingVisible = true;
                LoadingContent = "正在下载........";
                Thread thread = new Thread(() =>
                {
                    // Selected items are processed one at a time in page order; each has its own
                    // resume check and transfer.
                    foreach (PacketModel aa in this.PacketSource)
                    {
                        if (aa.IsSelected == true)
                        {
                            //暂停下载线程
                            if (on_off == true)
                            {
                                // When pause is on, a fresh event is created and the worker blocks
                                // on it before the next item; PauseDownLoad_Command releases it by
                                // setting that event.
                                manual = new ManualResetEvent(false);
                                manual.WaitOne();   //线程阻塞
                            }

                            if (!IsInFolder(localFilePath, localFilePath + "\\" + aa.PacketName))
                            {
                                System.Windows.Forms.MessageBox.Show(aa.PacketName, "下载失败");
                                Failurelist.Add(aa);
                                // The loop stops at the first failure, so selected items after it
                                // are not attempted.
                                break;
                            }
                            long downedSize = ftpService.ReaderFile(localFilePath + "\\" + aa.PacketName);
                            // Unlike the single download, each packet's own DQDM gives its server
                            // folder.
                            string path = string.Format("{0}/{1}", splitPath(aa.DQDM), aa.PacketName);
                            long length = ftpService.GetFileSize(path);
                            if (File.Exists(localFilePath + "\\" + aa.PacketName) && downedSize == length)
                            {
                                File.Delete(localFilePath + "\\" + aa.PacketName);
                                downedSize = 0;
                            }

                            if (!ftpService.FtpBrokenDownload(path, localFilePath + "\\" + aa.PacketName, true, downedSize, updateProgress))
                            {
                                System.Windows.Forms.MessageBox.Show("网络或服务器异常！", "下载失败");
                                Failurelist.Add(aa);
                                break;
                            }
                        }
                    }
                    // On failure the message has already been shown inside the loop, so only the
                    // overlay is cleared here; the success message appears only when every
                    // selected item completed.
                    if (Failurelist.Count > 0)
                    {
                        this.IsLoadingVisible = false;
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("全部下载成功！");
                        this.IsLoadingVisible = false;
                    }
                });
                thread.IsBackground = true;
                thread.Start();
            }
        }
        //暂停键
        private RelayCommand _pauseDownLoadCommand;
        public RelayCommand PauseDownLoadCommand
        {
            get { return this._pauseDownLoadCommand = new RelayCommand(PauseDownLoad_Command); }
        }
        /// <summary>
        /// Toggles the pause flag; turning it off also sets the event a blocked worker is waiting
        /// on, so the worker continues with its next item.
        /// </summary>
        private void PauseDownLoad_Command()
        {
            if (on_off == true)
            {
                this.on_off = false;
                if (manual != null)
                {
                    manual.Set();
                }
            }
            else
            {
                // Turning pause on takes effect only when a worker reaches its next selected item;
                // a running transfer is not interrupted.
                this.on_off = true;
            }
        }

        /// <summary>
        /// 全部删除
        /// </summary>
        private RelayCommand _upAllDeleteCommand;
        public RelayCommand UpAllDeleteCommand
        {
            get { return this._upAllDeleteCommand = new RelayCommand(UpAllDelete_Command); }
        }
        private void UpAllDelete_Command()
        {
            int count = this.PacketSource.ToList().Where(p => p.IsSelected).Count();
            if (count.Equals(0))
            {
                DialogResult result = System.Windows.Forms.MessageBox.Show("请至少选择一条记录", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                return;
            }
            DialogResult dialogResult = System.Windows.Forms.MessageBox.Show("确定删除选择的数据包吗？", "删除确认", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Information);
            if (dialogResult == System.Windows.Forms.DialogResult.Yes)
            {
                IsLoadingVisible = true;
                LoadingContent = "正在删除........";
                Thread thread = new Thread(() =>
                {
                    // foreach keeps enumerating the page list it started with, so replacing
                    // PacketSource inside the loop does not change which items are visited.
                    foreach (PacketModel aa in this.PacketSource)
                    {
                        if (aa.IsSelected == true)
                        {
                            // This path passes DQDM through splitPath, like the download paths.
                            string path = string.Format("{0}/{1}", splitPath(aa.DQDM), aa.PacketName);
                            // Each selected packet is deleted on the server one at a time; the
                            // result of the delete is not checked here.
                            ftpService.DeleteFileName(path);
                            // After every delete the packet's region folder is listed again and
                            // the displayed page rebuilt from it, so AllList ends up holding only
                            // the last deleted packet's folder.
                            AllList = GetFileList(splitPath(aa.DQDM));
                            this.PacketSource = PagingUtil(AllList, PageSize, PageIndex);

                        }
                    }
                    IsLoadingVisible = false;
                });
                thread.IsBackground = true;
                thread.Start();
            }
        }

        /// <summary>
        /// Sets PacketSourceCount and PageCount and returns one page; for example 45 items with
        /// pageSize 20 give PageCount 3, and page 3 skips 40 and takes the last 5.
        /// </summary>
        public List<PacketModel> PagingUtil(List<PacketModel> dataList, int pageSize, int pageindex)
        {
            List<PacketModel> TempCsList = new List<PacketModel>();
            this.PacketSourceCount = dataList.Count;
            // Decimal division means a pageSize of 0 throws DivideByZeroException instead of
            // giving infinity.
            this.PageCount = (int)Math.Ceiling((decimal)this.PacketSourceCount / (decimal)pageSize);
            // A page index past the end gives an empty page rather than an error.
            TempCsList.AddRange(dataList.Skip((pageindex - 1) * pageSize).Take(pageSize));
            return TempCsList;
        }
        #endregion

        #region 下载管理
        /// <summary>
        /// Pause flag read by both bulk-download workers at the start of each selected item and
        /// flipped by PauseDownLoad_Command.
        /// </summary>
        private bool on_off = false;
        /// <summary>
        /// Stays null until a worker pauses; each pause replaces it with a new unset event.
        /// </summary>
        private ManualResetEvent manual = null;
        private delegate void Action();
        private FtpServiceViewModel ftpService;
        /// <summary>
        /// Full, unpaged result of the last load, search or post-delete listing, shared by both
        /// lists' paging.
        /// </summary>
        private List<PacketModel> AllList;
        private IDALRegion dalRegionInfo;

        private List<PacketModel> _downPacketSource;
        public List<PacketModel> DownPacketSource
        {
            get
            {
                return this._downPacketSource;
            }
            set
            {
                this._downPacketSource = value;
                this.RaisePropertyChanged(() => this.DownPacketSource);
            }
        }
        /// <summary>
        /// 所选中的对象
        /// </summary>
        private PacketModel _downselectedPacket;
        public PacketModel DownSelectedPacket
        {
            get { return _downselectedPacket; }
            set
            {
                _downselectedPacket = value;
                if (value != null)
                {
                    this.DownSelectedPacket.IsSelected = true;
                }
                RaisePropertyChanged(() => this.DownSelectedPacket);
            }
        }
        /// <summary>
        /// 当前数据包条数
        /// </summary>
        private int _downPacketCount;
        public int DownPacketCount
        {
            get
            {
                return _downPacketCount;
            }
            set
            {
                _downPacketCount = value;
                RaisePropertyChanged(() => this.DownPacketCount);
            }
        }

        /// <summary>
        /// 页大小
        /// </summary>
        private int _downPageSize = 20;
        public int DownPageSize
        {
            get
            {
                return _downPageSize;
            }
            set
            {
                _downPageSize = value;
                RaisePropertyChanged(() => this.DownPageSize);
            }
        }

        /// <summary>
        /// 页索引
        /// </summary>
        private int _downPageIndex = 1;
        public int DownPageIndex
        {
            get
            {
                return _downPageIndex;
            }
            set
            {
                if (_downPageIndex != value)
                {
                    _downPageIndex = value;
                    // As with PageIndex, a real change rebuilds the download page from AllList.
                    DownPacketSource.Clear();
                    DownPacketSource = DownPagingUtil(AllList, DownPageSize, _downPageIndex);
                }
                RaisePropertyChanged(() => this.DownPageIndex);
            }
        }

        /// <summary>
        /// Number of download-list pages, set by DownPagingUtil, without change notification.
        /// </summary>
        public int PacketCount { get; set; }
        #region 查询方法
        private string _schDownDataPackName = string.Empty;
        public string SchDownDataPackName
        {
            get
            {
                return this._schDownDataPackName;
            }
            set
            {
                this._schDownDataPackName = value;
                this.RaisePropertyChanged(() => this.SchDownDataPackName);
            }
        }
        /// <summary>
        /// 地区查询
        /// </summary>    
        private string _schDownDqmc;
        public string SchDownDqmc
        {
            get
            {
                return this._schDownDqmc;
            }
            set
            {
                this._schDownDqmc = value;
                this.RaisePropertyChanged(() => this.SchDownDqmc);
            }
        }
        private DateTime _schDownStartDateTime = DateTime.Now;
        /// <summary>
        /// 选择开始时间
        /// </summary>
        public DateTime SchDownStartDateTime
        {
            get
            {
                return this._schDownStartDateTime;
            }
            set
            {
                this._schDownStartDateTime = value;
                this.RaisePropertyChanged(() => this.SchDownStartDateTime);
            }
        }

        private DateTime _schDownEndDateTime = DateTime.Now;
        /// <summary>
        /// 选择结束时间
        /// </summary>
        public DateTime SchDownEndDateTime
        {
            get
            {
                return this._schDownEndDateTime;
            }
            set
            {
                this._schDownEndDateTime = value;
                this.RaisePropertyChanged(() => this.SchDownEndDateTime);
            }
        }
        /// <summary>
        /// 查询数据包
        /// </summary>
        private RelayCommand downSearchDataPacketCommand;
        public RelayCommand DownSearchDataPacketCommand
        {
            get { return this.downSearchDataPacketCommand = new RelayCommand(DownSearchPacket_Command); }
        }

        private void DownSearchPacket_Command()
        {
            string convertStr;
            // The start date is cut to midnight the same way as in the upload search.
            convertStr = SchDownStartDateTime.Date.ToString();
            SchDownStartDateTime = Convert.ToDateTime(convertStr);
            // Without the region data access object there is no search at all, and no message is
            // shown.
            if (dalRegionInfo == null)
            {
                return;
            }
            // Regions are chosen by SchDownDqmc through the data access layer, so the name filter
            // below only needs the packet name and date.
            List<ModelRegionInfo> AllRegionList = dalRegionInfo.SelectAllByDQMC(SchDownDqmc);
            // AllList is replaced by an empty list before the worker starts and by the gathered
            // results when it finishes, so the list is empty while the search is running.
            this.AllList = new List<PacketModel>();
            IsLoadingVisible = true;
            LoadingContent = "正在查询........";
            Thread thread = new Thread(() =>
                {
                    List<PacketModel> found = new List<PacketModel>();
                    foreach (ModelRegionInfo regionInfo in AllRegionList)
                    {
                        // Regions with a blank code are skipped, because splitPath needs at least
                        // two characters.
                        if (string.IsNullOrWhiteSpace(regionInfo.DQDM))
                        {
                            continue;
                        }
                        string srcpath = splitPath(regionInfo.DQDM);

                        // Each region's folder is listed separately; a folder that cannot be
                        // listed gives an empty list, so one failing region does not stop the
                        // others.
                        List<PacketModel> PacketSource = GetFileList(srcpath).Where(p => p.PacketName.Contains(SchDownDataPackName)).Where(p => p.CreateTime <= SchDownEndDateTime && p.CreateTime >= SchDownStartDateTime).ToList();
                        found.AddRange(PacketSource);

                    }
                    this.AllList = found;
                    // The previous download page is cleared before the new page replaces it.
                    DownPacketSource.Clear();
                    // Pages the gathered result with the current DownPageIndex, which is not reset
                    // to 1.
                    DownPacketSource = DownPagingUtil(found, DownPageSize, DownPageIndex);
                    IsLoadingVisible = false;
                });
            thread.IsBackground = true;
            thread.Start();


        }
        #endregion

        /// <summary>
        /// 下载管理操作命令
        /// </summary>
        private RelayCommand _downOperateCommand;
        public RelayCommand DownOperateCommand
        {
            get { return this._downOperateCommand = new RelayCommand(DownOperate_Command); }
        }
        /// <summary>
        /// 单一下载
        /// </summary>
        private void DownOperate_Command()
        {
            if (DownSelectedPacket != null)
            {
                if (!DownSelectedPacket.IsSelected)
                {
                    System.Windows.MessageBox.Show("请选择这条数据！");
                    return;
                }
                FolderBrowserDialog folderBrowser = new FolderBrowserDialog();
                folderBrowser.Description = "请选择文件夹";
                DialogResult folderResult = folderBrowser.ShowDialog();
                if (folderResult == System.Windows.Forms.DialogResult.OK || folderResult == System.Windows.Forms.DialogResult.Yes)
                {
                    string localFilePath = folderBrowser.SelectedPath + "\\" + DownSelectedPacket.PacketName;
                    if (!IsInFolder(folderBrowser.SelectedPath, localFilePath))
                    {
                        System.Windows.MessageBox.Show(DownSelectedPacket.PacketName, "下载失败");
                        return;
                    }
                    Thread thread = new Thread(() =>
                    {
                        // Here the overlay is shown from inside the worker rather than before it
                        // starts.
                        IsLoadingVisible = true;
                        LoadingContent = "正在下载.....";
                        long downedSize = this.ftpService.ReaderFile(localFilePath);
                        // Each packet's own DQDM gives its server folder, as in the bulk
                        // downloads.
                        string path = string.Format("{0}/{1}", splitPath(DownSelectedPacket.DQDM), DownSelectedPacket.PacketName);
                        long length = this.ftpService.GetFileSize(path);
                        // A local copy already as large as the server file is removed and
                        // downloaded again from the start.
                        if (File.Exists(localFilePath) && downedSize == length)
                        {
                            File.Delete(localFilePath);
                            downedSize = 0;
                        }
                        if (ftpService.FtpBrokenDownload(path, localFilePath, true, downedSize, updateProgress))
                        {
                            System.Windows.Forms.MessageBox.Show("下载成功！", "提示", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Information);
                            IsLoadingVisible = false;
                        }
                        else
                        {
                            System.Windows.MessageBox.Show("网络和服务器异常！", "下载失败");
                            IsLoadingVisible = false;
                        }
                    });
                    thread.IsBackground = true;
                    thread.Start();
                }
            }
        }
        /// <summary>
        /// 全部下载
        /// </summary>
        private RelayCommand _downAllDownLoadCommand;
        public RelayCommand DownAllDownLoadCommand
        {
            get { return this._downAllDownLoadCommand = new RelayCommand(DownLoad_Command); }
        }
        private void DownLoad_Command()
        {
            int count = this.DownPacketSource.ToList().Where(p => p.IsSelected).Count();
            if (count.Equals(0))
            {
                DialogResult result = System.Windows.Forms.MessageBox.Show("请至少选择一条记录", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                return;
            }
            string localFilePath = "";
            List<PacketModel> Failurelist = new List<PacketModel>();
            FolderBrowserDialog folderBrowser = new FolderBrowserDialog();
            folderBrowser.Description = "请选择文件夹";
            DialogResult folderResult = folderBrowser.ShowDialog();
            if (folderResult == System.Windows.Forms.DialogResult.OK || folderResult == System.Windows.Forms.DialogResult.Yes)
            {
                localFilePath = folderBrowser.SelectedPath;
                IsLoadingVisible = true;
                LoadingContent = "正在下载.....";
                Thread thread = new Thread(() =>
                {
                    // Works through the selected rows of the current download page, with the same
                    // pause, folder check, resume and first-failure stop as AllDownLoad_Command.
                    foreach (PacketModel aa in this.DownPacketSource)
                    {
                        if (aa.IsSelected == true)
                        {
                            //暂停下载线程
                            if (on_off == true)
                            {
                                // Shares on_off and manual with the upload-side worker, so one
                                // pause command affects whichever bulk download is running.
                                manual = new ManualResetEvent(false);
                                manual.WaitOne();   //线程阻塞
                            }
                            if (!IsInFolder(localFilePath, localFilePath + "\\" + aa.PacketName))
                            {
                                System.Windows.Forms.MessageBox.Show(aa.PacketName, "下载失败");
                                Failurelist.Add(aa);
                                break;
                            }
                            long downedSize = this.ftpService.ReaderFile(localFilePath + "\\" + aa.PacketName);
                            string path = string.Format("{0}/{1}", splitPath(aa.DQDM), aa.PacketName);
                            long length = this.ftpService.GetFileSize(path);
                            if (File.Exists(localFilePath + "\\" + aa.PacketName) && downedSize == length)
                            {
                                File.Delete(localFilePath + "\\" + aa.PacketName);
                                downedSize = 0;
                            }
                            if (!ftpService.FtpBrokenDownload(path, localFilePath + "\\" + aa.PacketName, true, downedSize, updateProgress))
                            {
                                System.Windows.Forms.MessageBox.Show("网络或服务器异常！", "下载失败");
                                Failurelist.Add(aa);
                                break;
                            }
                        }
                    }
                    if (Failurelist.Count > 0)
                    {
                        IsLoadingVisible = false;
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("全部下载成功！", "选择的文件");
                        IsLoadingVisible = false;
                    }
                });
                thread.IsBackground = true;
                thread.Start();
            }
            else
            {
                return;
            }
        }
        /// <summary>
        /// 全部删除
        /// </summary>
        private RelayCommand _downAllDeleteCommand;
        public RelayCommand DownAllDeleteCommand
        {
            get { return this._downAllDeleteCommand = new RelayCommand(DownAllDelete_Command); }
        }
        /// <summary>
        /// Like UpAllDelete_Command, this path passes DQDM through splitPath before deleting. The
        /// re-list afterwards uses the converted path too.
        /// </summary>
        public void DownAllDelete_Command()
        {
            int count = this.DownPacketSource.ToList().Where(p => p.IsSelected).Count();
            if (count.Equals(0))
            {
                DialogResult result = System.Windows.Forms.MessageBox.Show("请至少选择一条记录", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                return;
            }
            DialogResult dialogResult = System.Windows.Forms.MessageBox.Show("确定删除选择的数据包吗？", "删除确认", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Information);
            if (dialogResult == System.Windows.Forms.DialogResult.Yes)
            {
                IsLoadingVisible = true;
                LoadingContent = "正在删除........";
                Thread thread = new Thread(() =>
                {
                    // The loop enumerates the page list it started with; replacing
                    // DownPacketSource inside it does not change the items visited.
                    foreach (PacketModel aa in this.DownPacketSource)
                    {
                        if (aa.IsSelected == true)
                        {
                            string path = string.Format("{0}/{1}", splitPath(aa.DQDM), aa.PacketName);
                            ftpService.DeleteFileName(path);
                            // After each delete the packet's region folder is listed again, so
                            // AllList and the page show only that folder afterwards.
                            this.AllList = GetFileList(splitPath(aa.DQDM));
                            this.DownPacketSource = DownPagingUtil(AllList, DownPageSize, DownPageIndex);
                        }
                    }
                    IsLoadingVisible = false;
                });
                thread.IsBackground = true;
                thread.Start();
            }
        }

        /// <summary>
        /// 全选
        /// </summary>
        private RelayCommand selectAllDownCommand;
        public RelayCommand SelectAllDownCommand
        {
            get
            {
                return this.selectAllDownCommand ?? (this.selectAllDownCommand = new RelayCommand(this.ExecuteSelectAllDownCommand, this.CanExecuteSelectAllDownCommand));
            }
        }

        private void ExecuteSelectAllDownCommand()
        {
            if (this.DownPacketSource.Count < 1) return;
            // The assigning lambda runs for every item, marking every row of the current download
            // page selected.
            this.DownPacketSource.ToList().FindAll(p => p.IsSelected = true);
        }

        private bool CanExecuteSelectAllDownCommand()
        {
            return this.DownPacketSource != null && this.DownPacketSource.Count > 0;
        }
        /// <summary>
        /// 全不选
        /// </summary>
        private RelayCommand unSelectAllDownCommand;
        public RelayCommand UnSelectAllDownCommand
        {
            get
            {
                return this.unSelectAllDownCommand ?? (this.unSelectAllDownCommand = new RelayCommand(this.ExecuteUnSelectAllDownCommand, this.CanExecuteUnSelectAllDownCommand));
            }
        }
        private void ExecuteUnSelectAllDownCommand()
        {
            if (this.DownPacketSource.Count < 1) return;
            // If any row is unselected, only the shared SelectedAll flag is cleared; rows are
            // cleared only when all of them were selected.
            if (this.DownPacketSource.ToList().FindAll(p => p.IsSelected == false).Count != 0)
            {
                // This is the same SelectedAll flag the upload list uses.
                this.SelectedAll = false;
                return;
            }
            this.DownPacketSource.ToList().FindAll(p => p.IsSelected = false);
        }

        private bool CanExecuteUnSelectAllDownCommand()
        {
            return this.DownPacketSource != null && this.DownPacketSource.Count > 0;
        }

        /// <summary>
        /// 分页
        /// </summary>
        /// <param name="dataList"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageindex"></param>
        /// <returns></returns>
        public List<PacketModel> DownPagingUtil(List<PacketModel> dataList, int pageSize, int pageindex)
        {
            List<PacketModel> TempCsList = new List<PacketModel>();
            // Sets DownPacketCount and PacketCount the same way PagingUtil sets its counters; for
            // example 41 items with size 20 give 3 pages.
            this.DownPacketCount = dataList.Count;
            this.PacketCount = (int)Math.Ceiling((decimal)this.DownPacketCount / (decimal)pageSize);
            TempCsList.AddRange(dataList.Skip((pageindex - 1) * pageSize).Take(pageSize));
            return TempCsList;
        }
        #endregion

        /// <summary>
        /// Loads the logged-in account's folder on a worker thread; header decides which of the two
        /// lists is filled.
        /// </summary>
        public void initData(string header)
        {
            IsLoadingVisible = true;
            LoadingContent = "正在初始化中......";
            Thread thread = new Thread(() =>
                {
                    GetUpRecord(UserContext.Instance.Account.DQDM, header);
                    IsLoadingVisible = false;
                });
            thread.IsBackground = true;
            thread.Start();
        }

        private void GetUpRecord(string dqdm, string header)
        {
            string srcpath = splitPath(dqdm);
            // AllList is cleared first, then replaced by the fresh listing in either branch.
            this.AllList.Clear();
            // Only this exact header string fills the upload-record list and resets its search
            // fields; any other value fills the download list.
            if (header == "上报记录")
            {
                SchDataPackName = "";
                SchUpDqdm = "";
                SchUpSchool = "";
                // Both search dates start as the current moment, so a search with them unchanged
                // only keeps packets dated within today up to that time.
                SchUpStartDateTime = DateTime.Now;
                SchUpEndDateTime = DateTime.Now;
                AllList = GetFileList(srcpath);
                PacketSource = PagingUtil(AllList, PageSize, PageIndex);
            }
            else
            {
                SchDownDqmc = "";
                SchDownDataPackName = "";
                SchDownStartDateTime = DateTime.Now;
                SchDownEndDateTime = DateTime.Now;
                AllList = GetFileList(srcpath);
                DownPacketSource = DownPagingUtil(AllList, DownPageSize, DownPageIndex);
            }
        }

        /// <summary>
        /// Returns true only when filePath resolves inside folder; the trailing separator added to
        /// root stops a sibling such as D:\out2 from matching D:\out.
        /// </summary>
        private static bool IsInFolder(string folder, string filePath)
        {
            try
            {
                string root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                // The comparison ignores case, as Windows paths do; any exception from resolving
                // either path gives false.
                return Path.GetFullPath(filePath).StartsWith(root, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Cuts a region code into path segments joined by double slashes: two characters per
        /// segment, except that right after one of the four listed first segments the next segment
        /// takes four characters, and the last one to three characters end the path.
        /// </summary>
        private string splitPath(string dqdm)
        {
            string path = string.Empty;
            // Trace for 440305: first pass gives 44// with 0305 left, second gives 44//03// with
            // 05 left, the loop stops and the path is 44//03//05; a code shorter than two
            // characters throws.
            do
            {
                if (path == "11//" || path == "12//" || path == "31//" || path == "50//")
                {
                    path = path + dqdm.Substring(0, 4) + "//";
                    dqdm = dqdm.Substring(4);
                }
                else
                {
                    path = path + dqdm.Substring(0, 2) + "//";
                    dqdm = dqdm.Substring(2);
                }
            } while (dqdm.Length > 3);
            path = path + dqdm;
            return path;
        }
        public List<PacketModel> GetFileList(string srcpath)
        {
            List<PacketModel> fileList = new List<PacketModel>();
            System.Net.WebResponse response = null;
            // The URL is the configured host followed by the slash-separated folder from
            // splitPath.
            string source = string.Format("ftp://{0}/{1}", Ftp, srcpath);
            try
            {
                System.Net.FtpWebRequest req = (System.Net.FtpWebRequest)System.Net.FtpWebRequest.Create(source);
                req.UseBinary = true;
                req.Credentials = new System.Net.NetworkCredential(UserName, PassWord);
                req.Method = System.Net.WebRequestMethods.Ftp.ListDirectoryDetails;
                response = req.GetResponse();
                // Parsing happens inside the try, so any malformed record or failed request ends
                // up in the catch and the caller receives an empty list.
                fileList = ListFilesAndDirectories((System.Net.FtpWebResponse)response).ToList();
                response.Close();

            }
            catch (Exception)
            {
                if (response != null)
                {
                    response.Close();
                }
            }
            return fileList;
        }
        public PacketModel[] ListFilesAndDirectories(System.Net.FtpWebResponse Response)
        {
            // The listing is read in the system default encoding unless the stream begins with a
            // byte-order mark.
            StreamReader Reader = new StreamReader(Response.GetResponseStream(), System.Text.Encoding.Default, true);
            var datastring = Reader.ReadToEnd();
            return GetList(datastring);
        }
        private PacketModel[] GetList(string datastring)
        {
            List<PacketModel> myListArray = new List<PacketModel>();
            // Records are split on newline only; a trailing carriage return is removed later by
            // the Trim in each parser.
            string[] dataRecords = datastring.Split('\n');
            // The listing style is guessed once for the whole response and then applied to every
            // record.
            IxvoLia.FtpService.FileListStyle _directoryListStyle = ftpService.GuessFileListStyle(dataRecords);
            foreach (string s in dataRecords)
            {
                // Records marked as directories in the Windows style and empty records are skipped
                // before parsing.
                if (_directoryListStyle != FileListStyle.Unknown && s != "" && !s.Contains("<DIR>"))
                {
                    PacketModel f = new PacketModel();
                    // The placeholder name makes any record not handled by the switch below fall
                    // into the dot-entry skip.
                    f.PacketName = "..";

                    switch (_directoryListStyle)
                    {
                        case FileListStyle.UnixStyle:
                            f = this.ParseFileStructFromUnixStyleRecord(s);
                            break;
                        case FileListStyle.WindowsStyle:
                            f = this.ParseFileStructFromWindowsStyleRecord(s);
                            break;
                    }
                    // Entries named . or .. are dropped.
                    if (f.PacketName == "." || f.PacketName == "..")
                    {
                        continue;
                    }
                    myListArray.Add(f);
                }
            }
            return myListArray.ToArray();
        }
        /// <summary>
        /// Takes a Unix-style record, reads the ten flag characters, skips the link count, reads
        /// owner and group, skips the size, then parses the date and takes the rest as the name;
        /// region and school fields are left unset.
        /// </summary>
        private PacketModel ParseFileStructFromUnixStyleRecord(string Record)
        {
            PacketModel f = new PacketModel();
            string processstr = Record.Trim();
            f.Flags = processstr.Substring(0, 10);
            f.IsDirectory = (f.Flags[0] == 'd');
            processstr = (processstr.Substring(11)).Trim();
            this._cutSubstringFromStringWithTrim(ref processstr, ' ', 0);
            f.Owner = this._cutSubstringFromStringWithTrim(ref processstr, ' ', 0);
            f.Group = this._cutSubstringFromStringWithTrim(ref processstr, ' ', 0);
            this._cutSubstringFromStringWithTrim(ref processstr, ' ', 0);
            // The third token after the size is either a year or a time such as 14:30; the time
            // form has no year, so it is replaced by the current year before parsing.
            string data = processstr.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)[2];
            if (data.IndexOf(":") >= 0)
            {
                processstr = processstr.Replace(data, DateTime.Now.Year.ToString());
            }
            // The date is cut at the first space from index 8 on; for Mar 15 2023 pkg.zip that
            // space is at 11, giving Mar 15 2023 as the date and pkg.zip as the name.
            f.CreateTime = DateTime.Parse(this._cutSubstringFromStringWithTrim(ref processstr, ' ', 8));
            f.PacketName = processstr;
            return f;
        }

        private PacketModel ParseFileStructFromWindowsStyleRecord(string Record)
        {
            //02-03-04  07:46PM       <DIR>          Append
            PacketModel f = new PacketModel();
            string unit = "";
            string processstr = Record.Trim();
            // Windows records use a fixed layout: eight characters of date, then seven of time
            // with AM or PM, parsed with US date rules.
            string dateStr = processstr.Substring(0, 8);
            processstr = (processstr.Substring(8, processstr.Length - 8)).Trim();
            string timeStr = processstr.Substring(0, 7);
            processstr = (processstr.Substring(7, processstr.Length - 7)).Trim();
            DateTimeFormatInfo myDTFI = new CultureInfo("en-US", false).DateTimeFormat;
            myDTFI.ShortTimePattern = "t";
            f.CreateTime = DateTime.Parse(dateStr + " " + timeStr, myDTFI);
            if (processstr.Substring(0, 5) == "<DIR>")
            {
                f.IsDirectory = true;
                processstr = (processstr.Substring(5, processstr.Length - 5)).Trim();
            }
            else
            {
                // For a file the first token after the time is the size in bytes; it is removed
                // from the remaining text, which leaves the name.
                string[] strRemoveBlankArray = processstr.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                unit = strRemoveBlankArray[0];
                processstr = processstr.Replace(unit, "").Trim();
                f.IsDirectory = false;
            }
            if (!string.IsNullOrWhiteSpace(unit))
            {
                long K = 1024;
                long M = K * K;
                long G = 1024 * 1024 * 1024;
                // Sizes are scaled to the largest unit they reach, rounded to two places: 1536
                // gives 1.5KB and 3145728 gives 3MB; a non-numeric size throws and empties the
                // whole listing.
                if ((Convert.ToInt64(unit) >= G))
                {
                    // The gigabyte form has a space before the unit, the smaller units do not.
                    f.fileSize = string.Format("{0} GB", Math.Round(Convert.ToDouble(unit) / G, 2));
                }
                else if ((Convert.ToInt64(unit) >= M))
                {
                    f.fileSize = string.Format("{0}MB", Math.Round(Convert.ToDouble(unit) / M, 2));
                }
                else if ((Convert.ToInt64(unit) >= K))
                {
                    f.fileSize = string.Format("{0}KB", Math.Round(Convert.ToDouble(unit) / K, 2));
                }
                else
                {
                    f.fileSize = string.Format("{0}B", unit);
                }
            }
            // Fields in the packet name are separated by '_'. A name with 7 fields carries the
            // school in field 2, and any other name carries the region name in field 1. A name
            // with no '_' has no region name.
            string[] strArray = processstr.Split('_');
            if (strArray.Length == 7)
            {
                f.SCHOOL = strArray[2];
                f.DQDM = strArray[0];
            }
            else
            {
                // The region name is set only when the name has a second field; otherwise it stays
                // null, which the upload search treats as empty.
                f.DQMC = strArray.Length > 1 ? strArray[1] : null;
                f.DQDM = strArray[0];
            }
            f.PacketName = Encoding.UTF8.GetString(Encoding.UTF8.GetBytes(processstr));
            return f;
        }
        /// <summary>
        /// Returns the text before the first c at or after startIndex and leaves the trimmed rest,
        /// starting with that character, in s; with no such character IndexOf gives -1 and
        /// Substring throws.
        /// </summary>
        private string _cutSubstringFromStringWithTrim(ref string s, char c, int startIndex)
        {
            int pos1 = s.IndexOf(c, startIndex);
            string retString = s.Substring(0, pos1);
            s = (s.Substring(pos1)).Trim();
            return retString;
        }
        private void updateProgress(long premax, long premin)
        {
            // premin is scaled by 100 before dividing by premax and rounded to a whole percent,
            // for example 50 of 200 gives 25%; a premax of 0 gives a non-numeric text.
            double downLoadProgress = Math.Round(Convert.ToDouble(premin * 100) / premax, 0);
            LoadingContent = downLoadProgress + "%";
        }
        /// <summary>
        /// Passes the connection check straight to the FTP service object.
        /// </summary>
        public void CheckFtp()
        {
            this.ftpService.CheckNetWorkConnect();
        }
    }

}
