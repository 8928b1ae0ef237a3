/*
 * Lists, filters, pages, downloads and deletes packet files in two FTP folders, one for
 * reported-up data and one for sent-down data, below a path built from a region code. GetUpRecord
 * or a search command fetches a directory listing through GetFileList, and GetList parses each
 * line into a PacketModel. The full result is kept in UpAllList or AllList, and PagingUtil or
 * DownPagingUtil slices one page into PacketSource or DownPacketSource while updating the counts.
 * Download and delete commands act on the checked rows of the shown page on background threads,
 * and a delete re-lists the folder after each file. Both batch downloads share one pause flag and
 * one ManualResetEvent.
 */
using IxvoLia.CustomControl;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Region;
using IxvoLia.FtpService;
using Beldevo.Year_2017_Rep.View.csjl.Model;
using Beldevo.Year_2017_Rep.View.csjl.model;
using GalaSoft.MvvmLight; 
using GalaSoft.MvvmLight.Command;
using System; 
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading; 
using IxvoLia.Configuration;
using System.Windows; 
using System.Windows.Controls; 
using System.Windows.Documents; 
using IxvoLia.Unity;
using System.Runtime.InteropServices;
using System.Globalization;
using IxvoLia.JTableLib;
using log4net;
using System.Windows.Forms;
using GrapeCity.Windows.SpreadSheet;
using Beldevo.Year_2017_Rep.Common;
namespace Beldevo.Year_2017_Rep.View.csjl
{
    /// <summary>
    /// Keeps a separate set of state for each tab. The reported-up tab uses UpAllList,
    /// PacketSource, PageIndex, PageSize, PacketSourceCount and PageCount. The sent-down tab uses
    /// AllList, DownPacketSource, DownPageIndex, DownPageSize, DownPacketCount and PacketCount. The
    /// *AllList lists hold the whole listing or search result, and the *Source lists hold only the
    /// page shown. The select, download and delete commands see only that page.
    /// </summary>
    public class csjlViewModel_2016 : ViewModelBase
    {
        /// <summary>
        /// Entry count of the reported-up list last paged; only PagingUtil writes it, through
        /// PacketSourceCount.
        /// </summary>
        private int m_nPacketSourceCount;
        /// <summary>
        /// Rows per page and the 1-based page number for the reported-up tab. Page 1 skips no
        /// entries; at this default size, page 2 skips the first 20.
        /// </summary>
        private int m_nPageSize = 20;
        private int m_nPageIndex = 1;
        private List<PacketModel> m_packetSource;
        /// <summary>
        /// Only GetFileList logs here, when a directory listing fails.
        /// </summary>
        private ILog Loger = LogManager.GetLogger("csjlViewModel_2016");//获取日志记录
        private bool disableBtnClick = true;
        private string _loadingContent = "正在处理...";
        private bool _IsLoadingVisible;
        private FtpServiceViewModel ftpService;
        /// <summary>
        /// Starts signaled, so batch downloads do not block until PauseDownLoad_Command resets it.
        /// The reported-up and sent-down batch loops both wait on this one event.
        /// </summary>
        private ManualResetEvent manual = new ManualResetEvent(true);
        /// <summary>
        /// True while paused. PauseDownLoad_Command keeps it in step with manual, so it is true
        /// exactly while the event is reset.
        /// </summary>
        private bool on_off;
        /// <summary>
        /// Whole sent-down result behind DownPageIndex paging. Each listing, search or delete
        /// replaces it with a new list rather than adding to it.
        /// </summary>
        private List<PacketModel> AllList;
        /// <summary>
        /// Whole reported-up result behind PageIndex paging. It starts empty, so paging before any
        /// listing yields an empty page.
        /// </summary>
        private List<PacketModel> UpAllList = new List<PacketModel>();
        /// <summary>
        /// Resolved in the constructor and used only by SelectDQDMAndDQMC, to get the level number
        /// of the account's region.
        /// </summary>
        private IDALRegion dalRegionInfo;
        private bool _showLoading;

        public csjlViewModel_2016()
        {
            ftpService = new FtpServiceViewModel();
            AllList = new List<PacketModel>();
            // Must be resolved before SelectDQDMAndDQMC below, which calls GetLevelNum on it. That
            // call then replaces the empty MyTrees list with a single root node for the logged-in
            // account's region.
            dalRegionInfo = DALResolver.Instance.Resolve<IDALRegion>();
            MyTrees = new List<MyTree>();
            SelectDQDMAndDQMC(UserContext.Instance.Account.DQDM);
        }
        /// <summary>
        /// 下载Loading
        /// </summary>
        public bool IsLoadingVisible
        {
            // Every download, delete and CheckFtp sets this, often from a worker thread. Unlike
            // ShowLoading, changing it leaves DisableBtnClick as it is.
            get { return _IsLoadingVisible; }
            set
            {
                _IsLoadingVisible = value;
                RaisePropertyChanged("IsLoadingVisible");
            }
        }
        /// <summary>
        /// 界面中所有按钮是否禁用 
        /// </summary>
        public bool DisableBtnClick
        {
            get { return disableBtnClick; }
            set
            {
                disableBtnClick = value;
                RaisePropertyChanged("DisableBtnClick");
            }
        }
        /// <summary>
        /// 是否显示Loading动画
        /// </summary>
        public bool ShowLoading
        {
            get { return _showLoading; }
            set
            {
                _showLoading = value;
                DisableBtnClick = !_showLoading;//如果显示Loading动画，所有按钮都被禁用，反之，启用
                RaisePropertyChanged("ShowLoading");
            }
        }
        /// <summary>
        /// Loading下面的内容
        /// </summary>
        public string LoadingContent
        {
            // Commands put a status message here. updateProgress, passed to FtpBrokenDownload as
            // its callback, writes a percentage here during a transfer.
            get { return _loadingContent; }
            set
            {
                _loadingContent = value;
                RaisePropertyChanged("LoadingContent");
            }
        }
        /// <summary>
        /// 总数据包数量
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
                RaisePropertyChanged("PacketSourceCount");
            }
        }
        /// <summary>
        /// 每页显示的数量
        /// </summary>
        public int PageSize
        {
            // Changing the size does not re-page; the new size takes effect at the next listing,
            // search, delete or page change.
            get { return m_nPageSize; }
            set
            {
                m_nPageSize = value;
                RaisePropertyChanged("PageSize");
            }
        }
        /// <summary>
        /// 索引页码
        /// </summary>
        public int PageIndex
        {
            get { return m_nPageIndex; }
            set
            {
                // Re-pages only when the index actually changes, so rebinding the same page does
                // not rebuild the list. Clear runs before the new page is built; UpAllList must be
                // filled first or the page comes out empty.
                if (m_nPageIndex != value)
                {
                    m_nPageIndex = value;
                    // PacketSource must already hold a list here. Changing the page before any
                    // listing has assigned it calls Clear on null.
                    PacketSource.Clear();
                    PacketSource = PagingUtil(UpAllList, PageSize, m_nPageIndex);
                }
                RaisePropertyChanged("PageIndex");
            }
        }
        /// <summary>
        /// 数据包总页数
        /// </summary>
        public int PageCount { get; set; }
        /// <summary>
        ///  数据包的数据源
        /// </summary>
        public List<PacketModel> PacketSource
        {
            // Every assignment is a new list from PagingUtil. The worker loops walk the list
            // object they started with, so a later replacement does not disturb a loop in
            // progress.
            get { return m_packetSource; }
            set
            {
                m_packetSource = value;
                RaisePropertyChanged("PacketSource");
            }
        }
        /// <summary>
        /// 数据表选择变化的属性
        /// </summary>
        private PacketModel _selectedPacket;
        /// <summary>
        /// 数据表选中的属性
        /// </summary>
        public PacketModel SelectedPacket
        {
            get { return _selectedPacket; }
            set
            {
                // Highlighting a row also checks it, while a null selection leaves every row's
                // check unchanged. UpOperate_Command downloads this row only while it is still
                // checked.
                _selectedPacket = value;
                if (value != null)
                {
                    SelectedPacket.IsSelected = true;
                }
                RaisePropertyChanged("SelectedPacket");
            }
        }

        /// <summary>
        /// 全选
        /// </summary>
        private bool _selectedAll;

        public bool IsSelectedAll
        {
            get { return _selectedAll; }
            set
            {
                _selectedAll = value;
                var count = PacketSource.ToList().Where(p => p.IsSelected == true).Count();
                RaisePropertyChanged("SelectedAll");
            }
        }


        private string _schDataPackName = "";
        /// <summary>
        /// 状态栏查询数据包名
        /// </summary>
        public string SchDataPackName
        {
            get { return _schDataPackName; }
            set
            {
                _schDataPackName = value;
                RaisePropertyChanged("SchDataPackName");
            }
        }

        private string _schUpDqdm = "";
        /// <summary>
        /// 状态栏查询上报地区代码
        /// </summary>
        public string SchUpDqdm
        {
            get { return _schUpDqdm; }
            set
            {
                _schUpDqdm = value;
                RaisePropertyChanged("SchUpDqdm");
            }
        }

        private string _schUpSchool = "";
        /// <summary>
        /// 状态栏查询上报学校
        /// </summary>
        public string SchUpSchool
        {
            get { return _schUpSchool; }
            set
            {
                _schUpSchool = value;
                RaisePropertyChanged("SchUpSchool");
            }
        }

        /// <summary>
        /// Both reported-up filter dates default to the moment they are set. The search truncates
        /// the start to midnight and includes the whole end day, so an untouched search returns
        /// entries created on that one day.
        /// </summary>
        private DateTime _schUpStartDateTime = DateTime.Now;
        /// <summary>
        /// 上报开始时间
        /// </summary>
        public DateTime SchUpStartDateTime
        {
            get { return _schUpStartDateTime; }
            set
            {
                _schUpStartDateTime = value;
                RaisePropertyChanged("SchUpStartDateTime");
            }
        }

        private DateTime _schUpEndDateTime = DateTime.Now;
        /// <summary>
        /// 上报结束时间
        /// </summary>
        public DateTime SchUpEndDateTime
        {
            get { return _schUpEndDateTime; }
            set
            {
                _schUpEndDateTime = value;
                RaisePropertyChanged("SchUpEndDateTime");
            }
        }
        private string _SelectTreeDQDM;
        /// <summary>
        /// Region code that searches, downloads and deletes turn into server paths; setting it
        /// raises no change notification. It must hold at least two characters before those
        /// commands run, because splitPath takes substrings of it.
        /// </summary>
        public string SelectTreeDQDM
        {
            get
            {
                return _SelectTreeDQDM;
            }
            set
            {
                _SelectTreeDQDM = value;
            }
        }
        /// <summary>
        ///地区数据源
        /// </summary>
        public List<MyTree> MyTrees { get; set; }

        /// <summary>
        /// 数据包的数据源
        /// </summary>
        private List<PacketModel> _downPacketSource;

        public List<PacketModel> DownPacketSource
        {
            // Sent-down counterpart of PacketSource. It stays null until the first sent-down
            // listing, and the select-all CanExecute checks guard against that.
            get { return _downPacketSource; }
            set
            {
                _downPacketSource = value;
                RaisePropertyChanged("DownPacketSource");
            }
        }

        /// <summary>
        /// 数据表选择变化的属性
        /// </summary>
        private PacketModel _downselectedPacket;

        public PacketModel DownSelectedPacket
        {
            get { return _downselectedPacket; }
            set
            {
                // As with SelectedPacket, a non-null row is checked. DownOperate_Command sets this
                // to null after a successful download, which leaves the row's check as it was.
                _downselectedPacket = value;
                if (value != null)
                {
                    _downselectedPacket.IsSelected = true;
                }
                RaisePropertyChanged("DownSelectedPacket");
            }
        }

        private int _downPacketCount;

        public int DownPacketCount
        {
            get { return _downPacketCount; }
            set
            {
                _downPacketCount = value;
                RaisePropertyChanged("DownPacketCount");
            }
        }

        /// <summary>
        /// Same default and same rule as PageSize, for the sent-down tab.
        /// </summary>
        private int _downPageSize = 20;

        public int DownPageSize
        {
            get { return _downPageSize; }
            set
            {
                _downPageSize = value;
                RaisePropertyChanged("DownPageSize");
            }
        }

        private int _downPageIndex = 1;
        /// <summary>
        /// 索引页码
        /// </summary>
        public int DownPageIndex
        {
            get { return _downPageIndex; }
            set
            {
                // Same rule as PageIndex, but uses the sent-down list and counters. AllList holds
                // the sent-down results; the reported-up tab keeps its own list.
                if (_downPageIndex != value)
                {
                    _downPageIndex = value;
                    // DownPacketSource must be non-null here, so a sent-down listing has to run
                    // before the page changes.
                    DownPacketSource.Clear();
                    DownPacketSource = DownPagingUtil(AllList, DownPageSize, _downPageIndex);
                }
                RaisePropertyChanged("DownPageIndex");
            }
        }
        /// <summary>
        /// 数据包总页数
        /// </summary>
        public int PacketCount { get; set; }

        /// <summary>
        /// 状态栏查询数据包名称
        /// </summary>
        private string _schDownDataPackName = string.Empty;

        public string SchDownDataPackName
        {
            get { return _schDownDataPackName; }
            set
            {
                _schDownDataPackName = value;
                RaisePropertyChanged("SchDownDataPackName");
            }
        }
        /// <summary>
        /// 状态栏查询数据包地区名称
        /// </summary>
        private string _schDownDqmc;

        public string SchDownDqmc
        {
            get { return _schDownDqmc; }
            set
            {
                _schDownDqmc = value;
                RaisePropertyChanged("SchDownDqmc");
            }
        }

        private DateTime _schDownStartDateTime = DateTime.Now;

        /// <summary>
        /// 下发开始时间
        /// </summary>
        public DateTime SchDownStartDateTime
        {
            get { return _schDownStartDateTime; }
            set
            {
                _schDownStartDateTime = value;
                RaisePropertyChanged("SchDownStartDateTime");
            }
        }

        private DateTime _schDownEndDateTime = DateTime.Now;
        /// <summary>
        /// 下发结束时间
        /// </summary>
        public DateTime SchDownEndDateTime
        {
            get { return _schDownEndDateTime; }
            set
            {
                _schDownEndDateTime = value;
                RaisePropertyChanged("SchDownEndDateTime");
            }
        }

        private RelayCommand downSearchDataPacketCommand;
        public RelayCommand DownSearchDataPacketCommand
        {
            get
            {
                // Unlike the commands built with ??, this getter creates a new RelayCommand on
                // every read and keeps only the latest one in the field.
                return downSearchDataPacketCommand = new RelayCommand(DownSearchPacket_Command);
            }
        }
        /// <summary>
        /// 查询下发数据
        /// </summary>
        private void DownSearchPacket_Command()
        {
            // Truncates the start to midnight so packets from earlier on the start day still
            // match. The end day is included whole. This sent-down search filters on the SchDown*
            // dates.
            SchDownStartDateTime = SchDownStartDateTime.Date;//获取开时始日期
            if (SchDownStartDateTime.Date > SchDownEndDateTime.Date)
            {
                System.Windows.Forms.MessageBox.Show("下发结束时间必须大于开始时间！");
                return;
            }
            else
            {
                // Lists the folder path produced by ftpService.splitPath, while the download and
                // delete commands build their paths with this class's splitPath. The whole folder
                // is fetched on every search and filtered in memory.
                List<PacketModel> _allpacketModel = GetFileList(ftpService.splitPath(SelectTreeDQDM), false);
                List<PacketModel> _SchAll = _allpacketModel.Where(p => p.CreateTime < SchDownEndDateTime.Date.AddDays(1) && p.CreateTime >= SchDownStartDateTime).ToList();
                if (DownPacketSource != null)
                {
                    DownPacketSource.Clear();
                }
                // AllList now holds the filtered result, so later page changes browse the search
                // hits rather than the whole folder. DownPageIndex is kept, not reset. On page 3
                // with 25 hits, the slice skips 40 entries and the page comes out empty, while
                // DownPacketCount still shows 25.
                AllList.Clear();
                AllList = _SchAll;
                DownPacketSource = DownPagingUtil(_SchAll, DownPageSize, DownPageIndex);
            }
        }



        private RelayCommand _downOperateCommand;
        /// <summary>
        /// 数据下发下载
        /// </summary>
        public RelayCommand DownOperateCommand
        {
            get
            { return _downOperateCommand = new RelayCommand(DownOperate_Command); }
        }

        private void DownOperate_Command()
        {
            // Acts only on the highlighted row, and only if that row is also checked. With no
            // highlighted row, nothing happens and no message is shown. Other checked rows are
            // ignored.
            if (DownSelectedPacket != null)
            {
                if (DownSelectedPacket.IsSelected == false)
                {
                    System.Windows.MessageBox.Show("请选择你要下载的数据！");
                }
                else
                {
                    FolderBrowserDialog file = new FolderBrowserDialog();
                    file.Description = "请选择文件夹";
                    DialogResult fileresult = file.ShowDialog();
                    if (fileresult == System.Windows.Forms.DialogResult.OK || fileresult == System.Windows.Forms.DialogResult.Yes)
                    {
                        string _localFilePath = file.SelectedPath + "\\" + DownSelectedPacket.PacketName;
                        // The transfer runs on a background thread, which reads DownSelectedPacket
                        // and SelectTreeDQDM when it runs rather than at the click.
                        Thread thread = new Thread(() =>
                        {
                            IsLoadingVisible = true;
                            LoadingContent = "正在下载，请稍等.....";
                            long size = ftpService.ReaderFile(_localFilePath);
                            string _relativeFilePath = string.Format("{0}/{1}", splitPath(SelectTreeDQDM), DownSelectedPacket.PacketName);
                            long fileSize = ftpService.GetFileSize(_relativeFilePath);
                            // The value ReaderFile returns for the local path is passed to
                            // FtpBrokenDownload as the resume size. If the local file exists and
                            // that value equals the server size, the copy is deleted and the size
                            // reset to 0, so a complete earlier download is fetched again from the
                            // start. Otherwise the existing value is handed on unchanged.
                            if (System.IO.File.Exists(_localFilePath) && size == fileSize)
                            {
                                System.IO.File.Delete(_localFilePath);
                                size = 0;
                            }
                            // The final false is the same flag the sent-down listing and delete
                            // pass; GetFileList maps false to the sent-down folder.
                            bool b_success = ftpService.FtpBrokenDownload(_relativeFilePath, _localFilePath, true, size, updateProgress, false); //断点下载
                            if (b_success)
                            {
                                System.Windows.Forms.MessageBox.Show("下载成功！", "提示");
                                IsLoadingVisible = false;
                                DownSelectedPacket = null;
                            }
                            else
                            {
                                System.Windows.MessageBox.Show("网络或服务器异常！", "下载失败");
                                IsLoadingVisible = false;
                            }
                        });
                        thread.IsBackground = true;
                        thread.Start();
                    }
                }
            }
        }

        private RelayCommand _downAllDownLoadCommand;

        public RelayCommand DownAllDownLoadCommand
        {
            get
            {
                return _downAllDownLoadCommand = new RelayCommand(DownLoad_Command);
            }
        }
        /// <summary>
        /// 下发全部下载
        /// </summary>
        private void DownLoad_Command()
        {
            ThreadStart WorkTask = null;
            // Counts only the checked rows on the current page. Rows checked before switching
            // pages are not in DownPacketSource, so they are neither counted nor downloaded.
            int selectedCount = DownPacketSource.ToList().Count(p => p.IsSelected == true);
            if (selectedCount.Equals(0))
            {
                System.Windows.Forms.MessageBox.Show("请至少选择一条记录", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
            else
            {
                string localFilePath = "";
                List<PacketModel> Failurelist = new List<PacketModel>();
                FolderBrowserDialog file = new FolderBrowserDialog();
                file.Description = "请选择文件夹";
                DialogResult fileresult = file.ShowDialog();
                if (fileresult == System.Windows.Forms.DialogResult.OK || fileresult == System.Windows.Forms.DialogResult.Yes)
                {
                    // Each selected file is saved under the chosen folder with its server name.
                    // The local path is rebuilt at each use inside the loop.
                    localFilePath = file.SelectedPath; ;
                    IsLoadingVisible = true; LoadingContent = "正在下载.....";
                    if (WorkTask == null)
                    {
                        WorkTask = new ThreadStart(() =>
                        {
                            foreach (var packet in DownPacketSource)
                            {
                                if (packet.IsSelected)
                                {
                                    // Pause is checked only before each packet starts, not in the
                                    // middle of a transfer. Once paused, the loop waits at this
                                    // point on the shared event until the pause is toggled off.
                                    if (on_off)
                                    {
                                        manual.WaitOne();
                                    }
                                    long size = ftpService.ReaderFile(localFilePath + "\\" + packet.PacketName);
                                    // Batch sent-down downloads build the server path from the
                                    // tree's selected region, like single downloads and deletes.
                                    string _relativFilePath = string.Format("{0}/{1}", splitPath(SelectTreeDQDM), packet.PacketName);
                                    long fileSize = ftpService.GetFileSize(_relativFilePath);
                                    if (System.IO.File.Exists(localFilePath + "\\" + packet.PacketName) && size == fileSize)
                                    {
                                        System.IO.File.Delete(localFilePath + "\\" + packet.PacketName);
                                        size = 0;
                                    }
                                    bool b_success = ftpService.FtpBrokenDownload(_relativFilePath, localFilePath + "\\" + packet.PacketName, true, size, updateProgress, false);
                                    // The first failed transfer stops the batch. Later checked
                                    // rows are not attempted, and files already saved stay on
                                    // disk. Failurelist therefore holds at most one packet and
                                    // only decides which message ends the run.
                                    if (!b_success)
                                    {
                                        System.Windows.Forms.MessageBox.Show("网络或服务器异常！", "下载失败");
                                        Failurelist.Add(packet);
                                        break;
                                    }
                                }
                            }
                            if (Failurelist.Count > 0)
                            { IsLoadingVisible = false; }
                            else
                            {
                                System.Windows.Forms.MessageBox.Show("全部下载成功！", "选择的文件");
                                IsLoadingVisible = false;
                            }
                        });
                    }
                    Thread downloadthread = new Thread(WorkTask);
                    downloadthread.IsBackground = true;
                    downloadthread.Start();
                }
            }
        }
        private RelayCommand _downAllDeleteCommand;

        public RelayCommand DownAllDeleteCommand
        {
            get
            {
                return _downAllDeleteCommand = new RelayCommand(DownAllDelete_Command);
            }
        }
        /// <summary>
        /// 下发全部删除
        /// </summary>
        public void DownAllDelete_Command()
        {
            ThreadStart WorkTask = null;
            var selcetCount = DownPacketSource.ToList().Count(p => p.IsSelected == true);
            if (selcetCount.Equals(0))
            {
                System.Windows.Forms.MessageBox.Show("请至少选择一条数据", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
            else
            {
                // Deletes only after an explicit Yes; any other answer returns without changes.
                var result = System.Windows.Forms.MessageBox.Show("确定要删除选择的数据包吗？", "删除确认", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Information); ;
                if (result == System.Windows.Forms.DialogResult.Yes)
                {
                    IsLoadingVisible = true;
                    LoadingContent = "正在删除........";
                    if (WorkTask == null)
                    {
                        WorkTask = new ThreadStart(() =>
                            {
                                // For each checked row, the server file is deleted and then the
                                // whole folder is listed and paged again, so three checked rows
                                // cost three deletes and three listings. The loop keeps walking
                                // the page list it started with, because DownPacketSource is
                                // replaced by a new list rather than changed.
                                foreach (var packet in DownPacketSource)
                                {
                                    if (packet.IsSelected)
                                    {
                                        string _relative = string.Format("{0}/{1}", splitPath(SelectTreeDQDM), packet.PacketName);
                                        ftpService.DeleteFileName(_relative, false);
                                        AllList = GetFileList(ftpService.splitPath(SelectTreeDQDM), false);//重新加载
                                        DownPacketSource = DownPagingUtil(AllList, DownPageSize, DownPageIndex);
                                    }
                                }
                                IsLoadingVisible = false;
                            });
                    }
                    Thread deleteThread = new Thread(WorkTask);
                    deleteThread.IsBackground = true;
                    deleteThread.Start();
                }
            }
        }

        private RelayCommand selectAllDownCommand;
        public RelayCommand SelectAllDownCommand
        {
            get
            {
                return selectAllDownCommand ??
                       (selectAllDownCommand = new RelayCommand(ExecuteSelectAllDownCommand, CanExecuteSelectAllDownCommand));
            }
        }
        private void ExecuteSelectAllDownCommand()
        {
            if (DownPacketSource.Count < 1)
            {
                return;
            }
            // The lambda assigns true instead of comparing, and FindAll calls it for every
            // element, so every row on the current page becomes checked. The list FindAll returns
            // is discarded. ToList copies only references, so the rows changed are the ones in
            // DownPacketSource.
            DownPacketSource.ToList().FindAll(p => p.IsSelected = true);
        }
        private bool CanExecuteSelectAllDownCommand()
        {
            // Disables select-all while the page list is null or empty. The Execute method repeats
            // the empty check for direct calls.
            return (DownPacketSource != null) && (DownPacketSource.Count > 0);
        }
        private RelayCommand unSelectAllDownCommand;
        public RelayCommand UnSelectAllDownCommand
        {
            get
            {
                return unSelectAllDownCommand ??
                       (unSelectAllDownCommand = new RelayCommand(ExecuteUnSelectAllDownCommand, CanExecuteUnSelectAllDownCommand));
            }
        }

        private void ExecuteUnSelectAllDownCommand()
        {
            if (DownPacketSource.Count < 1)
            {
                return;
            }
            // Clears the checks only when every row on the page is checked. If any row is
            // unchecked, it only sets IsSelectedAll to false, so with 19 of 20 rows checked all 19
            // stay checked.
            var selected = DownPacketSource.ToList().FindAll(p => p.IsSelected == false);
            if (selected.Count == 0)
            {
                // Same assignment-in-predicate pattern as select-all, here writing false into each
                // row.
                DownPacketSource.ToList().FindAll(p => p.IsSelected = false);
            }
            else
            {
                IsSelectedAll = false;
            }
        }
        private bool CanExecuteUnSelectAllDownCommand()
        {
            return (DownPacketSource != null) && (DownPacketSource.Count > 0);
        }
        private RelayCommand _CommandMouseDoubleClick;

        public RelayCommand CommandMouseDoubleClick
        {
            get { return _CommandMouseDoubleClick ?? (_CommandMouseDoubleClick = new RelayCommand(MouseDoubleClick_Command)); }
        }

        private void MouseDoubleClick_Command()
        {
            if (DownSelectedPacket != null)
            {
                if (DownSelectedPacket.IsSelected)
                {
                    DownSelectedPacket.IsSelected = false;
                }
                else { DownSelectedPacket.IsSelected = true;  }
            }
        }
        private RelayCommand _mouseDoubleClick;
        public RelayCommand MouseDoubleClick
        {
            get
            {
                return _mouseDoubleClick ??
                       (_mouseDoubleClick = new RelayCommand(DoubleClick));
            }
        }

        private void DoubleClick()
        {

        }
        #region 上报
        RelayCommand upOperateCommand;
        /// <summary>
        /// 数据上报下载
        /// </summary>
        public RelayCommand UpOperateCommand
        {
            get
            {
                return upOperateCommand = new RelayCommand(UpOperate_Command);
            }
        }
        private void UpOperate_Command()
        {
            // Same flow as DownOperate_Command for the reported-up tab: only the highlighted row,
            // only if it is checked, with the same resume rule. It passes true to
            // FtpBrokenDownload, matching the reported-up listing, and keeps SelectedPacket after
            // success.
            if (SelectedPacket != null)
            {
                if (SelectedPacket.IsSelected == false)
                {
                    System.Windows.MessageBox.Show("请选择这条数据！");
                }
                else
                {
                    FolderBrowserDialog file = new FolderBrowserDialog();
                    file.Description = "请选择文件夹";
                    DialogResult fileresult = file.ShowDialog();
                    if (fileresult == System.Windows.Forms.DialogResult.OK || fileresult == System.Windows.Forms.DialogResult.Yes)
                    {
                        string _localFilePath = file.SelectedPath + "\\" + SelectedPacket.PacketName;
                        Thread thread = new Thread(() =>
                        {
                            LoadingContent = "正在下载........"; IsLoadingVisible = true;
                            long size = ftpService.ReaderFile(_localFilePath);
                            string _relativeFilePath = string.Format("{0}/{1}", splitPath(SelectTreeDQDM), SelectedPacket.PacketName);
                            long fileSize = ftpService.GetFileSize(_relativeFilePath);
                            if (System.IO.File.Exists(_localFilePath) && size == fileSize)
                            {
                                System.IO.File.Delete(_localFilePath);
                                size = 0;
                            }
                            bool b_success = ftpService.FtpBrokenDownload(_relativeFilePath, _localFilePath, true, size, updateProgress, true);//断点下载
                            if (b_success)
                            {
                                System.Windows.Forms.MessageBox.Show("下载成功！", "提示");
                                IsLoadingVisible = false;
                            }
                            else
                            {
                                System.Windows.Forms.MessageBox.Show("下载失败！", "提示");
                                IsLoadingVisible = false;
                            }

                        });
                        thread.IsBackground = true;
                        thread.Start();
                    }
                }
            }
        }

        private RelayCommand _upSearchDataPacketCommand;
        /// <summary>
        /// 查询上报按钮
        /// </summary>
        public RelayCommand UpSearchDataPacketCommand
        {
            get { return _upSearchDataPacketCommand = new RelayCommand(UpSearchPacket_Command); }
        }
        private void UpSearchPacket_Command()
        {
            // Same date rule as DownSearchPacket_Command, applied to the SchUp* dates; with both
            // left at their defaults, the search keeps entries from a single day.
            SchUpStartDateTime = SchUpStartDateTime.Date;//获取开时始日期
            if (SchUpStartDateTime.Date > SchUpEndDateTime.Date)
            {
                System.Windows.Forms.MessageBox.Show("上报结束时间必须大于开始时间！");
                return;
            }
            else
            {
                List<PacketModel> _allpacketModel = GetFileList(ftpService.splitPath(SelectTreeDQDM), true);
                List<PacketModel> _SchAll = _allpacketModel.Where(p => p.CreateTime < SchUpEndDateTime.Date.AddDays(1) && p.CreateTime >= SchUpStartDateTime).ToList();
                if (PacketSource != null)
                {
                    PacketSource.Clear();
                }
                // UpAllList takes the filtered result, so PageIndex changes browse the hits.
                // PageIndex is not reset, so a page past the end of the hits comes out empty.
                UpAllList.Clear();
                UpAllList = _SchAll;
                PacketSource = PagingUtil(_SchAll, PageSize, PageIndex);
            }
        }
        private RelayCommand _upAllDownLoadCommand;
        public RelayCommand UpAllDownLoadCommand
        {
            get
            {
                return _upAllDownLoadCommand = new RelayCommand(AllDownLoad_Command);
            }
        }
        /// <summary>
        ///全部下载
        /// </summary>
        private void AllDownLoad_Command()
        {
            ThreadStart WorkTask = null;
            // Same batch flow as DownLoad_Command, for the reported-up tab: only the checked rows
            // of the current page, the same resume rule, a stop at the first failure, and the
            // shared pause event. It passes true to FtpBrokenDownload, matching the reported-up
            // folder.
            int selectedCount = PacketSource.ToList().Count(p => p.IsSelected == true);//获取选择的数量
            if (selectedCount.Equals(0))
            {
                System.Windows.Forms.MessageBox.Show("请至少选择一条记录", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
            else
            {
                string localFilePath = "";
                List<PacketModel> Failurelist = new List<PacketModel>();
                FolderBrowserDialog file = new FolderBrowserDialog();
                file.Description = "请选择文件夹";
                DialogResult fileresult = file.ShowDialog();
                if (fileresult == System.Windows.Forms.DialogResult.OK || fileresult == System.Windows.Forms.DialogResult.Yes)
                {
                    localFilePath = file.SelectedPath; ;
                    IsLoadingVisible = true; LoadingContent = "正在下载........";
                    if (WorkTask == null)
                    {
                        WorkTask = new ThreadStart(() =>
                        {
                            foreach (var packet in PacketSource)
                            {
                                if (packet.IsSelected)
                                {
                                    // Reads the same on_off and manual as the sent-down loop, so
                                    // one pause command holds whichever batch is running, or both.
                                    if (on_off)
                                    {
                                        manual.WaitOne();
                                    }
                                    long size = ftpService.ReaderFile(localFilePath + "\\" + packet.PacketName);
                                    string _relativFilePath = string.Format("{0}/{1}", splitPath(SelectTreeDQDM), packet.PacketName);
                                    long fileSize = ftpService.GetFileSize(_relativFilePath);
                                    if (System.IO.File.Exists(localFilePath + "\\" + packet.PacketName) && size == fileSize)
                                    {
                                        System.IO.File.Delete(localFilePath + "\\" + packet.PacketName);
                                        size = 0;
                                    }
                                    bool b_success = ftpService.FtpBrokenDownload(_relativFilePath, localFilePath + "\\" + packet.PacketName, true, size, updateProgress, true);
                                    if (!b_success)
                                    {
                                        System.Windows.Forms.MessageBox.Show("网络或服务器异常！", "下载失败");
                                        Failurelist.Add(packet);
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
                                System.Windows.Forms.MessageBox.Show("全部下载成功！");
                                IsLoadingVisible = false;
                            }
                        });
                    }
                    Thread downloadthread = new Thread(WorkTask);
                    downloadthread.IsBackground = true;
                    downloadthread.Start();
                }
            }
        }
        private RelayCommand _pauseDownLoadCommand;
        /// <summary>
        /// 暂停下载
        /// </summary>
        public RelayCommand PauseDownLoadCommand
        {
            get
            {
                return _pauseDownLoadCommand = new RelayCommand(PauseDownLoad_Command);
            }
        }

        private void PauseDownLoad_Command()
        {
            // Toggles pause. Pausing resets the event before raising the flag, so a loop that sees
            // on_off true finds the event unsignaled and blocks. Resuming clears the flag before
            // signaling, which releases any loop waiting on the event.
            if (on_off)
            {
                on_off = false;
                manual.Set();
            }
            else
            {
                manual.Reset();
                on_off = true;
            }
        }
        private RelayCommand _upAllDeleteCommand;
        public RelayCommand UpAllDeleteCommand
        {
            get
            {
                return _upAllDeleteCommand = new RelayCommand(UpAllDelete_Command);
            }
        }
        private void UpAllDelete_Command()
        {
            ThreadStart WorkTask = null;
            // Confirms with Yes, then on a worker thread deletes each checked row of the current
            // page from the reported-up folder. After every delete it re-lists and re-pages, as
            // DownAllDelete_Command does for the sent-down folder.
            var selcetCount = PacketSource.ToList().Count(p => p.IsSelected == true);
            if (selcetCount.Equals(0))
            {
                System.Windows.Forms.MessageBox.Show("请至少选择一条数据！", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
            else
            {
                var result = System.Windows.Forms.MessageBox.Show("确定删除选择的数据包吗？", "删除确认", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Information); ;
                if (result == System.Windows.Forms.DialogResult.Yes)
                {
                    IsLoadingVisible = true;
                    LoadingContent = "正在删除........";
                    if (WorkTask == null)
                    {
                        WorkTask = new ThreadStart(() =>
                        {
                            foreach (var packet in PacketSource)
                            {
                                if (packet.IsSelected)
                                {
                                    string _relative = string.Format("{0}/{1}", splitPath(SelectTreeDQDM), packet.PacketName);
                                    ftpService.DeleteFileName(_relative, true);
                                    UpAllList = GetFileList(ftpService.splitPath(SelectTreeDQDM), true);
                                    PacketSource = PagingUtil(UpAllList, PageSize, PageIndex);
                                }
                            }
                            IsLoadingVisible = false;
                        });
                    }
                    Thread deleteThread = new Thread(WorkTask);
                    deleteThread.IsBackground = true;
                    deleteThread.Start();
                }
            }
        }

        private RelayCommand selectCommand;
        private RelayCommand unSelectCommand;
        private RelayCommand selectAllCommand;
        /// <summary>
        /// 单条数据勾选时的命令，当有一条数据没被勾选时，全选按钮取消勾选状态
        /// </summary>
        public RelayCommand SelectCommand
        {
            get
            {
                return selectCommand ?? (selectCommand = new RelayCommand(() =>
                {
                    // Runs after a row is checked, and sets IsSelectAll only when no row on the
                    // current page is unchecked, e.g. 20 of 20 checked. It never clears the flag;
                    // UnSelectCommand clears it on any uncheck.
                    var selected = PacketSource.ToList().Where(p => p.IsSelected == false).Count();
                    if (selected.Equals(0))
                    {
                        IsSelectAll = true;
                    }
                }));
            }
        }

        public RelayCommand UnSelectCommand
        {
            get
            {
                return unSelectCommand ?? (unSelectCommand = new RelayCommand(() =>
                {
                    IsSelectAll = false;
                }));
            }

        }
        private bool isSelectAll = false;

        /// <summary>
        /// Header check state for the reported-up page, driven by SelectCommand, UnSelectCommand
        /// and ExecuteUnSelectAllCommand. It is a separate flag from IsSelectedAll, and setting it
        /// checks or unchecks no rows.
        /// </summary>
        public bool IsSelectAll
        {
            get { return isSelectAll; }
            set
            {
                isSelectAll = value;
                RaisePropertyChanged("IsSelectAll");
            }
        }


        private RelayCommand unSelectAllCommand;
        public RelayCommand SelectAllCommand
        {
            get
            {
                return selectAllCommand ??
                       (selectAllCommand = new RelayCommand(ExecuteSelectAllCommand, CanExecuteSelectAllCommand));
            }
        }
        private void ExecuteSelectAllCommand()
        {
            if (PacketSource.Count < 1)
            {
                return;
            }
            // Checks every row on the reported-up page through the same assignment-in-predicate
            // FindAll that ExecuteSelectAllDownCommand uses.
            PacketSource.ToList().FindAll(p => p.IsSelected = true);
        }
        private bool CanExecuteSelectAllCommand()
        {
            return (PacketSource != null) && (PacketSource.Count > 0);
        }

        public RelayCommand UnSelectAllCommand
        {
            get
            {
                return unSelectAllCommand ??
                       (unSelectAllCommand = new RelayCommand(ExecuteUnSelectAllCommand, CanExecuteUnSelectAllCommand));
            }
        }

        private void ExecuteUnSelectAllCommand()
        {
            if (PacketSource.Count < 1)
            {
                return;
            }
            // Same rule as the sent-down version: rows are unchecked only when all of them are
            // checked; otherwise only IsSelectAll is cleared.
            var selected = PacketSource.ToList().FindAll(p => p.IsSelected == false);
            if (selected.Count == 0)
            {
                PacketSource.ToList().FindAll(p => p.IsSelected = false);
            }
            else
            {
                IsSelectAll = false;
            }
        }
        private bool CanExecuteUnSelectAllCommand()
        {
            return (PacketSource != null) && (PacketSource.Count > 0);
        }
        #endregion
        #region 工具方法
        /// <summary>
        /// Ftp检查
        /// </summary>
        public void CheckFtp()
        {
            try
            {
                // Shows the loading text while CheckNetWorkConnect runs and hides it once the
                // check returns. A false result returns quietly with no message; only an exception
                // shows the failure box.
                IsLoadingVisible = true;
                LoadingContent = "正在连接服务器，请等候...";
                Boolean netBool = ftpService.CheckNetWorkConnect();
                IsLoadingVisible = false;
                if (!netBool)
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("连接服务器失败");
            }
        }
        /// <summary>
        /// 点击Tree事件来获取上报和下发数据
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="header"></param>
        public void GetUpRecord(string dqdm, string header)
        {
            // Called with the region code and the header of the chosen tree tab; the path comes
            // from this class's splitPath. AllList is cleared before either branch runs, so
            // choosing the reported-up header also empties the sent-down full list. Each branch
            // resets its tab's dates to now and binds the unfiltered listing at the tab's current
            // page index.
            string _path = splitPath(dqdm);
            AllList.Clear();
            if (header == "上报记录")
            {
                SchUpStartDateTime = System.DateTime.Now;
                SchUpEndDateTime = System.DateTime.Now;
                UpAllList = GetFileList(_path, true);
                PacketSource = PagingUtil(UpAllList, PageSize, PageIndex);//数据绑定
            }
            else
            {
                SchDownStartDateTime = DateTime.Now;
                SchDownEndDateTime = DateTime.Now;
                AllList = GetFileList(_path, false);
                DownPacketSource = DownPagingUtil(AllList, DownPageSize, DownPageIndex);
            }
        }
        #region FTPServer文件管理方法
        /// <summary>
        /// 获取文件列表
        /// </summary>
        /// <param name="srcpath"></param>
        /// <param name="isUpReported"></param>
        /// <returns></returns>
        public List<PacketModel> GetFileList(string srcpath, bool isUpReported)
        {
            // Starts as an empty list, which is what the caller gets when the request or the
            // parsing throws. The error is logged and shown in a message box, and no exception
            // escapes.
            List<PacketModel> fileList = new List<PacketModel>();
            FtpWebRequest ftpWebRequest;
            WebResponse ftpWebResponse = null;
            string url = null;
            // The flag selects the top folder under FTPConfig.ServerUrl: true gives the
            // reported-up folder and false the sent-down folder, with srcpath appended below it.
            if (isUpReported)
            {
                url = string.Format("{0}/数据上报/{1}", FTPConfig.ServerUrl, srcpath);//创建连接地址  
            }
            else
            {
                url = string.Format("{0}/数据下发/{1}", FTPConfig.ServerUrl, srcpath);//创建连接地址  
            }
            try
            {
                ftpWebRequest = (FtpWebRequest)WebRequest.Create(url);
                ftpWebRequest.UseBinary = true;//传输类型二进制  
                ftpWebRequest.Credentials = new NetworkCredential(FTPConfig.UserName, FTPConfig.Password);
                // ListDirectoryDetails returns full listing lines with dates and sizes, which the
                // Unix and Windows parsers both read.
                ftpWebRequest.Method = WebRequestMethods.Ftp.ListDirectoryDetails;//ListDirectoryDetails ListDirectory  
                ftpWebResponse = (FtpWebResponse)ftpWebRequest.GetResponse();
                fileList = ListFilesAndDirectories((FtpWebResponse)ftpWebResponse);
                // Newest first, so page 1 shows the most recent packets.
                fileList = fileList.OrderByDescending(a => a.CreateTime).ToList();
                ftpWebResponse.Close();
            }
            catch (Exception ex)
            {
                if (ftpWebResponse != null)
                {
                    ftpWebResponse.Close();
                }
                Loger.Error(ex);
                System.Windows.Forms.MessageBox.Show(ex.Message, "提示");
            }
            return fileList;
        }
        /// <summary>
        /// 获取内容列表
        /// </summary>
        /// <param name="Response"></param>
        /// <returns></returns>
        public List<PacketModel> ListFilesAndDirectories(FtpWebResponse Response)
        {
            // Reads the whole listing as one string, using a byte order mark if one is present and
            // UTF-8 otherwise, and passes it to GetList.
            StreamReader r = new StreamReader(Response.GetResponseStream(), Encoding.UTF8, true);
            string FtpFileList = r.ReadToEnd();

            //通过这一句直接转到文件列表处理模块
            return GetList(FtpFileList);
        }
        /// <summary>
        /// 内存分页
        /// </summary>
        /// <param name="dataList">数据</param>
        /// <param name="pageSize">每页显示</param>
        /// <param name="pageindex">页码</param>
        /// <returns></returns>
        public List<PacketModel> PagingUtil(List<PacketModel> dataList, int pageSize, int pageindex)
        {
            // Slices one page and updates the reported-up counters as a side effect. With 45
            // entries and a page size of 20, PageCount = ceil(2.25) = 3, and page 3 skips 40
            // entries and takes the last 5. A page index past the end yields an empty list, and a
            // page size of 0 throws on the decimal division.
            List<PacketModel> nowList = new List<PacketModel>();
            PacketSourceCount = dataList.Count;//数据条数
            PageCount = (int)Math.Ceiling((decimal)PacketSourceCount / pageSize);//总共页数
            nowList.AddRange(dataList.Skip((pageindex - 1) * pageSize).Take(pageSize));
            return nowList;
        }
        public List<PacketModel> DownPagingUtil(List<PacketModel> dataList, int pageSize, int pageindex)
        {
            // Same slicing, but writes DownPacketCount and PacketCount. Calling PagingUtil for
            // sent-down data would overwrite the reported-up counts instead.
            List<PacketModel> nowList = new List<PacketModel>();
            DownPacketCount = dataList.Count;//数据条数
            PacketCount = (int)Math.Ceiling((decimal)DownPacketCount / pageSize);//总共页数
            nowList.AddRange(dataList.Skip((pageindex - 1) * pageSize).Take(pageSize));
            return nowList;
        }
        #endregion

        /// <summary>
        /// 选择地区和地区名，通过登录帐号的地区代码为登录的默认地区在TREE只显示自己地区及子地区
        /// </summary>
        private void SelectDQDMAndDQMC(string dqdm)//通过登录帐号的地区
        {
            // Takes the region code and name from the account, not from the argument, and builds a
            // one-node tree that is expanded and selected, with the level number from the region
            // data layer.
            int DW_Num = dalRegionInfo.GetLevelNum(UserContext.Instance.Account.DQDM, false);
            MyTrees = new List<MyTree>()
            {
                new MyTree{ Name = UserContext.Instance.Account.DQMC, Parent = null, DQDM = UserContext.Instance.Account.DQDM,levelNum=DW_Num,IsExpanded=true,IsSelected=true}
            };
        }
        /// <summary>
        /// 将地区代码按级拆分，以//连接成路径
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        private string splitPath(string dqdm)
        {
            // Cuts two characters per level and appends //, except that right after the
            // first-level prefixes 11, 12, 31 or 50 the next cut takes four characters. The loop
            // runs while more than three characters remain, then appends the rest. Example: 320102
            // gives 32//, then 32//01//, leaving 02, so the result is 32//01//02. For 110105, four
            // characters follow 11// and nothing is left, so the result ends in //. A code shorter
            // than two characters throws on the first cut.
            string str = string.Empty;
            do
            {
                if (str == "11//" || str == "12//" || str == "31//" || str == "50//")
                {
                    str = str + dqdm.Substring(0, 4) + "//";
                    dqdm = dqdm.Substring(4);
                }
                else
                {
                    str = str + dqdm.Substring(0, 2) + "//";
                    dqdm = dqdm.Substring(2);
                }
            }
            while (dqdm.Length > 3);

            str = str += dqdm;
            return str;
        }
        #region 获取文件的方法
        /// <summary>
        /// Loading显示进度条
        /// </summary>
        /// <param name="premax"></param>
        /// <param name="premin"></param>

        private void updateProgress(long premax, long premin)
        {
            // Turns the transferred count premin out of the total premax into a whole-number
            // percentage: 512 of 2,048 gives 25, shown as 25%. The multiplication by 100 happens
            // in long arithmetic before the conversion to double.
            double loadPercent = Math.Round(Convert.ToDouble(premin * 100) / (premax), 0);
            LoadingContent = loadPercent + "%";
        }
        #region 操作数据类型转化
        /// <summary>
        /// 将返回的字符串转为list
        /// </summary>
        /// <param name="datastring"></param>
        /// <returns></returns>
        List<PacketModel> GetList(string datastring)
        {
            List<PacketModel> myListArray = new List<PacketModel>();
            // Splits on line feeds only; the Trim that both parsers apply removes any carriage
            // return left at the end of a line. Empty lines and lines containing <DIR> are skipped
            // before parsing, and if the style cannot be guessed, every line is skipped and the
            // result is empty.
            string[] dataRecords = datastring.Split('\n');
            FileListStyle _directoryListStyle = ftpService.GuessFileListStyle(dataRecords);//LINUX / WINDOWS / UNKNOWN
            foreach (string s in dataRecords)
            {
                if (_directoryListStyle != FileListStyle.Unknown && s != "" && !(s.Contains("<DIR>")))
                {
                    PacketModel f = new PacketModel();
                    // Both parsers replace f entirely, so this name survives only for a style that
                    // has no case below, and the check after the switch then drops it.
                    f.PacketName = "..";//到上一个目录  
                    switch (_directoryListStyle)
                    {
                        case FileListStyle.UnixStyle:
                            f = ParseFileStructFromUnixStyleRecord(s);
                            break;
                        case FileListStyle.WindowsStyle:
                            f = ParseFileStructFromWindowsStyleRecord(s);
                            break;
                    }

                    // The parsers return null for directories and for entries filtered out for
                    // school administrators. Null entries and the . and .. names are left out.
                    if (f != null)
                    {
                        if (f.PacketName == "." || f.PacketName == "..")
                        {
                            continue;
                        }
                        myListArray.Add(f);
                    }
                }
            }
            return myListArray;
        }
        private PacketModel ParseFileStructFromUnixStyleRecord(string Record)
        {
            // Parses a Unix listing line: 10 flag characters, then link count, owner, group, size,
            // month, day, year-or-time and name. The link count and the size are cut and
            // discarded. When the third remaining token holds a time (it contains ':'), that token
            // is replaced with the current year, so recent entries get a date in this year and
            // lose their time of day.
            PacketModel f = new PacketModel();
            string processstr = Record.Trim();
            f.Flags = processstr.Substring(0, 10);
            f.IsDirectory = (f.Flags[0] == 'd');
            processstr = (processstr.Substring(11)).Trim();
            _cutSubstringFromStringWithTrim(ref processstr, ' ', 0);   //跳过一部分
            f.Owner = _cutSubstringFromStringWithTrim(ref processstr, ' ', 0);
            f.Group = _cutSubstringFromStringWithTrim(ref processstr, ' ', 0);
            _cutSubstringFromStringWithTrim(ref processstr, ' ', 0);   //跳过一部分
            string yearOrTime = processstr.Split(new char[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries)[2];
            if (yearOrTime.IndexOf(":") >= 0)  //time
            {
                processstr = processstr.Replace(yearOrTime, System.DateTime.Now.Year.ToString());
            }
            if (f.IsDirectory)
            {
                f = null;
            }
            else
            {
                // Searches for a space from index 8. In a month-day-year prefix, the three-letter
                // month, the day and the four-digit year end at or after index 10, so the first
                // space found follows the year. What remains is the file name, spaces included.
                f.CreateTime = System.DateTime.Parse(_cutSubstringFromStringWithTrim(ref processstr, ' ', 8));
                f.PacketName = processstr;
                // School administrators see only files whose third underscore-separated name part
                // contains the account's DWMC; other files become null and are dropped. The name
                // needs at least three parts for this check.
                if (UserContext.Instance.Account.Type == UserContext.UserType.SchAdmin)
                {
                    string[] packetArr = f.PacketName.Split(new char[] { '_' });
                    for (int i = 0; i < packetArr.Length; i++)
                    {
                        if (!packetArr[2].Contains(UserContext.Instance.Account.DWMC))
                        {
                            f = null;
                        }
                    }
                }
            }
            return f;
        }
        private PacketModel ParseFileStructFromWindowsStyleRecord(string Record)
        {
            // Parses a Windows-style listing line: an 8-character date, a 7-character time such as
            // 10:30AM, then <DIR> or a byte size, then the name. The date and time are parsed with
            // en-US rules, so the date is read month first.
            PacketModel f = new PacketModel();
            string processstr = "";
            string dateStr = Record.Trim();
            string date = dateStr.Substring(0, 8);
            dateStr = dateStr.Substring(8, dateStr.Length - 8).Trim();
            string time = dateStr.Substring(0, 7);
            dateStr = dateStr.Substring(7, dateStr.Length - 7).Trim();
            DateTimeFormatInfo jpDateFormatInfo = new CultureInfo("en-US", false).DateTimeFormat;
            jpDateFormatInfo.ShortTimePattern = "t";
            f.CreateTime = DateTime.Parse(date + " " + time, jpDateFormatInfo);
            if (dateStr.Substring(0, 5) == "<DIR>")
            {
                f.IsDirectory = true;
                dateStr = dateStr.Substring(5, dateStr.Length - 5).Trim();
            }
            else
            {
                // The first token after the time is the size; removing it leaves the name, with
                // surrounding spaces trimmed.
                string[] strs = dateStr.Split(new char[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
                processstr = strs[0];
                dateStr = dateStr.Replace(processstr, "").Trim();
                f.IsDirectory = false;
            }
            if (f.IsDirectory)
            {
                f = null;
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(processstr))
                {
                    //calculate file size
                    long KB = 1024;
                    long MB = KB * 1024;
                    long GB = MB * 1024;
                    // Formats the size in the largest unit it reaches, rounded to two decimals:
                    // 1,536 bytes gives 1.5KB, 3,145,728 gives 3MB, and 800 stays 800B.
                    if (Convert.ToInt64(processstr) >= GB)
                    {
                        f.fileSize = string.Format("{0} GB", Math.Round((Convert.ToDouble(processstr) / GB), 2));//保留2位小数
                    }
                    else if (Convert.ToInt64(processstr) >= MB)
                    {
                        f.fileSize = string.Format("{0}MB", Math.Round((Convert.ToDouble(processstr) / MB), 2));
                    }
                    else if (Convert.ToInt64(processstr) >= KB)
                    {
                        f.fileSize = string.Format("{0}KB", Math.Round((Convert.ToDouble(processstr) / KB), 2));
                    }
                    else
                    {
                        f.fileSize = string.Format("{0}B", processstr);
                    }
                }
                // Splits the name on '_'. With exactly seven parts, part 2 is stored as SCHOOL;
                // otherwise part 1 goes to DQMC, and part 0 always goes to DQDM. A name with no
                // underscore throws at the DQMC line, and GetFileList catches that, so one such
                // name empties the whole listing.
                string[] strArry = dateStr.Split(new char[] { '_' });
                if (strArry.Length == 7)
                {
                    f.SCHOOL = strArry[2];
                    f.DQDM = strArry[0];
                }
                else
                {
                    f.DQMC = strArry[1];
                    f.DQDM = strArry[0];
                }
                f.PacketName = System.Text.Encoding.UTF8.GetString(Encoding.UTF8.GetBytes(dateStr));
                if (UserContext.Instance.Account.Type == UserContext.UserType.SchAdmin)
                {
                    // School administrators keep only names whose third part contains DWMC; names
                    // with fewer than three parts are dropped rather than failing.
                    if (strArry.Length < 3 || !strArry[2].Contains(UserContext.Instance.Account.DWMC))
                    {
                        f = null;
                    }
                }
            }
            return f;
        }
        private string _cutSubstringFromStringWithTrim(ref string s, char c, int startIndex)
        {
            // Returns the text before the first c at or after startIndex, and leaves s holding the
            // rest from that character on, trimmed. For example, s = "owner group 0" returns
            // "owner" and leaves s as "group 0". If c is not found, IndexOf gives -1 and Substring
            // throws.
            int pos1 = s.IndexOf(c, startIndex);
            string retString = s.Substring(0, pos1);
            s = (s.Substring(pos1)).Trim();
            return retString;
        }
        #endregion
        #endregion
        #endregion
    }
}
