/*
 * Lists analysis-report records and writes their stored file bytes to disk, either one record for
 * opening or many into nested folders. Setting DQDM looks up a level number through IDALZb and
 * from it sets which level checkboxes are enabled and checked. Those check flags decide which
 * records the bulk export skips. ImportCmdHandler needs OutFilePathALL, which
 * CommandSelectOutFilePathHandler fills, then runs on a background thread, building each target
 * with GetPathAndFileName. CreateDir, ToWordData and GetFileName form a second folder builder that
 * shares DQMC and DQMCDir as scratch state, so GetFileName must run before DQMCDir is read.
 */
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Fxbg;
using Beldevo.Model._2015;
using GalaSoft.MvvmLight.Command;
using log4net;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.IO;
using System.Windows;
using System.Diagnostics;
using IxvoLia.Configuration;
using System.Windows.Input;
using System.Threading;
using Beldevo.Year_2017_Rep.DataAccess.Region;
using Beldevo.Year_2017_Rep.DataAccess.Zbinfor;
using Beldevo.Year_2017_Rep.Model._2015;
namespace Beldevo.Year_2017_Rep.View.fxbg
{
    public class fxbgcxViewModel : ViewModelBaseWithCommand
    {
        private log4net.ILog log = LogManager.GetLogger(typeof(fxbgcxViewModel));

        private IDalFxbg dalfxbg;

        /// <summary>
        /// Bound list of report records; replacing the whole collection raises the change
        /// notification, but edits to the items inside it do not go through this setter.
        /// </summary>
        public ObservableCollection<ModelfxbgInfo> FXBGSource
        {
            get { return _FXBGSource; }
            set
            {
                _FXBGSource = value;
                Notify("FXBGSource");
            }
        }
        /// <summary>
        /// The record the user last picked; EventCommandExecute reads it and returns early when it
        /// is null.
        /// </summary>
        public ModelfxbgInfo SelectedItem
        {
            get { return _SelectedItem; }
            set
            {
                _SelectedItem = value;
                Notify("SelectedItem");
            }
        }
        /// <summary>
        /// The setter keeps checkbox state consistent with the code's level, then notifies. Level 0
        /// or -1 enables all three levels, 1 disables Sheng, 2 leaves only Xian enabled, and any
        /// other value disables and unchecks everything. For levels -1 to 2, Sheng and Shi end up
        /// unchecked and Xian checked.
        /// </summary>
        public string DQDM
        {
            get { return _DQDM; }
            set
            {
                _DQDM = value;

                // The level comes from the data layer on every assignment, so assigning the same
                // code again still triggers a lookup.
                DQLevel = DALResolver.Instance.Resolve<IDALZb>().GetLevelNum(DQDM);
                if (DQLevel == 0 || DQLevel == -1)
                {
                    ShengJGLEnabled = true;
                    ShiJGLEnabled = true;

                    XianJGLEnabled = true;
                    ShengJGLCheck = false;
                    ShiJGLCheck = false;
                    XianJGLCheck = true;
                }
                else if (DQLevel == 1)
                {

                    ShengJGLEnabled = false;
                    ShiJGLEnabled = true;

                    XianJGLEnabled = true;
                    ShengJGLCheck = false;
                    ShiJGLCheck = false;
                    XianJGLCheck = true;
                }
                else if (DQLevel == 2)
                {
                    ShengJGLEnabled = false;
                    ShiJGLEnabled = false;


                    XianJGLEnabled = true;
                    ShengJGLCheck = false;
                    ShiJGLCheck = false;
                    XianJGLCheck = true;
                }
                else
                {
                    // With both Sheng and Shi unchecked here, ImportCmdHandler applies neither of
                    // its length filters and exports every record it fetched.
                    ShengJGLEnabled = false;
                    ShiJGLEnabled = false;

                    XianJGLEnabled = false;
                    ShengJGLCheck = false;
                    ShiJGLCheck = false;


                    XianJGLCheck = false;
                }
                
                // Notification is raised only after the level-dependent flags are updated, so
                // bindings see the final state.
                Notify("DQDM"); }
        }


        public string DQMC
        {
            get { return _DQMC; }
            set { _DQMC = value; Notify("DQMC"); }
        }
        public bool IsLoadingVisible
        {
            get { return _IsLoadingVisible; }
            set { _IsLoadingVisible = value; RaisePropertyChanged("IsLoadingVisible"); }
        }
        /// <summary>
        /// Keeps DisableBtnClick as the inverse of this flag: setting true makes DisableBtnClick
        /// false, so bound buttons can be disabled while work runs.
        /// </summary>
        public bool ShowLoading
        {
            get { return _showLoading; }
            set
            {
                _showLoading = value;
                DisableBtnClick = !_showLoading;
                RaisePropertyChanged("ShowLoading");
            }
        }
        public bool DisableBtnClick
        {
            get { return disableBtnClick; }
            set
            {
                disableBtnClick = value;
                RaisePropertyChanged("DisableBtnClick");
            }
        }
        public string LoadingContent
        {
            get { return _loadingContent; }
            set { _loadingContent = value; RaisePropertyChanged("LoadingContent"); }
        }

        /// <summary>
        /// Root folder for bulk export; ImportCmdHandler refuses to start while it is null or
        /// empty.
        /// </summary>
        public string OutFilePathALL
        {
            get { return _OutFilePathALL; }
            set
            {
                _OutFilePathALL = value;
                RaisePropertyChanged("OutFilePathALL");
            }
        }

        /// <summary>
        /// When true, bulk export keeps only records whose DQDM is at most 2 characters long;
        /// GetLevel maps it to level 0. The setter stores the value given in either branch.
        /// </summary>
        public bool ShengJGLCheck
        {
            get { return _ShengJGLCheck; }
            set
            {
                if (value == false)
                {
                    _ShengJGLCheck = value;
                }
                else
                {
                    _ShengJGLCheck = value;

                }
                RaisePropertyChanged("ShengJGLCheck");
            }
        }

        /// <summary>
        /// When true and ShengJGLCheck is false, bulk export keeps records whose DQDM is at most 4
        /// characters long; GetLevel maps it to level 1.
        /// </summary>
        public bool ShiJGLCheck
        {
            get { return _ShiJGLCheck; }
            set
            {
                if (value == false)
                {
                    _ShiJGLCheck = value;
                }
                else
                {
                    _ShiJGLCheck = value;
                }
                RaisePropertyChanged("ShiJGLCheck");
            }
        }

        /// <summary>
        /// ImportCmdHandler does not read this flag; only GetLevel does, mapping it to level 2 when
        /// the other two flags are false.
        /// </summary>
        public bool XianJGLCheck
        {
            get { return _XianJGLCheck; }
            set { _XianJGLCheck = value; RaisePropertyChanged("XianJGLCheck"); }
        }

        public bool ShengJGLEnabled
        {
            get { return _ShengJGLEnabled; }
            set { _ShengJGLEnabled = value; RaisePropertyChanged("ShengJGLEnabled"); }
        }

        public bool ShiJGLEnabled
        {
            get { return _ShiJGLEnabled; }
            set { _ShiJGLEnabled = value; RaisePropertyChanged("ShiJGLEnabled"); }
        }

        public bool XianJGLEnabled
        {
            get { return _XianJGLEnabled; }
            set { _XianJGLEnabled = value; RaisePropertyChanged("XianJGLEnabled"); }
        }

        /// <summary>
        /// Bound to UI events; EventCommandExecute acts on mouse button events only.
        /// </summary>
        public RelayCommand<EventArgs> EventCommand
        {
            get { return _EventCommand; }
            set { _EventCommand = value; RaisePropertyChanged("EventCommand"); }
        }
        public RelayCommand<RoutedEventArgs> ImportCmd
        {
            get { return _ImportCmd; }
            set
            {
                _ImportCmd = value;
                RaisePropertyChanged("ImportCmd");
            }
        }

        public RelayCommand SelectOutFilePathCmd { get; set; }


        /// <summary>
        /// Local folder where single reports are written before opening. Paths are built by plain
        /// concatenation, so the trailing separator is required.
        /// </summary>
        private string sourcepath = "C:\\FXBGData\\";

        /// <summary>
        /// Holds -2 until the DQDM setter runs; the constructor assigns DQDM, so the value is
        /// replaced during construction.
        /// </summary>
        private int DQLevel = -2;
        /// <summary>
        /// Preloaded from the account so the field has a value before the constructor reassigns it
        /// through the property.
        /// </summary>
        private string _DQDM = UserContext.Instance.Account.DQDM;
        /// <summary>
        /// Source that CreateDir queries by DQDM length and prefix; the constructor starts it
        /// empty.
        /// </summary>
        private ObservableCollection<ModelfxbgInfo> fxbgCollecion;
        private ObservableCollection<ModelfxbgInfo> _FXBGSource;
        private ModelfxbgInfo _SelectedItem;
        private string _DQMC;
        private bool _IsLoadingVisible;
        private bool _showLoading;
        private bool disableBtnClick = true;
        private string _OutFilePathALL;
        private string _loadingContent = "正在处理...";

        private string filePath;

        private bool _ShengJGLCheck;
        private bool _ShiJGLCheck;

        private bool _ShengJGLEnabled;

        private bool _ShiJGLEnabled;

        private bool _XianJGLEnabled;

        /// <summary>
        /// Starts checked, matching the state the DQDM setter produces for levels -1 to 2.
        /// </summary>
        private bool _XianJGLCheck = true;

        /// <summary>
        /// Scratch folder name written by GetFileName and read by ToWordData right after it.
        /// Because it is shared instance state, two exports running at once would overwrite each
        /// other's value.
        /// </summary>
        private string DQMCDir = null;
       

        private RelayCommand<EventArgs> _EventCommand;
        private RelayCommand<RoutedEventArgs> _ImportCmd;

        

        /// <summary>
        /// Commands are created before DQDM is assigned, and the assignment goes through the
        /// property so the level lookup and checkbox flags run at construction.
        /// </summary>
        public fxbgcxViewModel()
        {
            dalfxbg = DALResolver.Instance.Resolve<IDalFxbg>();
            EventCommand = new RelayCommand<EventArgs>(EventCommandExecute);
            ImportCmd = new RelayCommand<RoutedEventArgs>(ImportCmdHandler);
            SelectOutFilePathCmd = new RelayCommand(CommandSelectOutFilePathHandler);
            // This repeats the field initializer's value on purpose: only the setter computes
            // DQLevel and the enable and check flags.
            DQDM = UserContext.Instance.Account.DQDM;
            fxbgCollecion = new ObservableCollection<ModelfxbgInfo>();

        }

        /// <summary>
        /// Bulk export: fetches the records, filters them by the level check flags, and writes each
        /// record's content under OutFilePathALL in the folders built by GetPathAndFileName.
        /// </summary>
        private void ImportCmdHandler(RoutedEventArgs evt)
        {
          
            // Precondition: a target folder must have been chosen first, otherwise a message is
            // shown and nothing starts.
            if (string.IsNullOrEmpty(OutFilePathALL))
            {
                System.Windows.MessageBox.Show("请选择存储路径！");
                return;
            }
            // Runs off the UI thread; IsBackground lets the process exit without waiting for an
            // export still in progress.
            System.Threading.Thread thread = new System.Threading.Thread(() =>
            {
               
                try
                {
                    IsLoadingVisible = true;
                    LoadingContent = "正在导出...";

                    IDalFxbg dalFxbg = DALResolver.Instance.Resolve<IDalFxbg>();

                    // A DQDM of "00" sends a null filter to SelectDQDM, and any other value sends
                    // the code itself.
                    string dqdm = null;
                    if (DQDM != "00")
                    {

                        dqdm = DQDM;
                    }

                    ObservableCollection<ModelfxbgInfo> collection = dalFxbg.SelectDQDM(dqdm);

                    // Stays true when the collection is empty or every record is filtered out,
                    // which selects the no-data message.
                    var isNodata = true;
                    foreach (var item in collection)
                    {


                        // The else-if gives Sheng precedence. With ShengJGLCheck true, "3201"
                        // (length 4 > 2) is skipped and "32" is kept. With only ShiJGLCheck true,
                        // "320101" is skipped and "3201" is kept.
                        if ((ShengJGLCheck == true) && item.DQDM.Length > 2)
                        {
                            continue;
                        }
                        else if ((ShiJGLCheck == true) && item.DQDM.Length > 4)
                        {
                            continue;
                        }
                        // The listed item is not written directly; the full model, including
                        // FileContent, is fetched again by its DQDM.
                        var selectModel = dalFxbg.GetModel(item.DQDM);

                        string path, fullFileName;
                        GetPathAndFileName(selectModel, out path, out fullFileName);

                        // Creates the whole nested folder chain in one call when it is missing.
                        if (!Directory.Exists(path))
                        {

                            Directory.CreateDirectory(path);
                        }

                        if (File.Exists(fullFileName))
                        {
                            File.Delete(fullFileName);

                        }

                        // Writes the full byte array. If the existing file cannot be deleted or
                        // opened, for example because it is locked, the exception goes to the
                        // catch below.
                        using (FileStream s = new FileStream(fullFileName, System.IO.FileMode.Create))
                        {
                            s.Write(selectModel.FileContent, 0, selectModel.FileContent.Length);
                        }



                        // Drops the reference so the content bytes can be collected before the
                        // next record is fetched.
                        selectModel = null;
                        isNodata = false;
                    }

                    if (isNodata)
                    {
                        System.Windows.MessageBox.Show("没有可导出的分析报告！");
                    }
                    else
                    {
                        System.Windows.MessageBox.Show("导出分析报告完成！");
                    }
                  
                }
                catch (Exception e)
                {
                    // The first failure ends the whole export; files already written stay on disk.
                    // The return still runs the finally block.
                    System.Windows.MessageBox.Show("导出分析报告失败！请查看文件是否被占用！");
                    log.ErrorFormat("导出分析报告出错，{0}", e);
                    return;
                }
                finally
                {
                    // Hides the loading indicator after both success and failure.
                    IsLoadingVisible = false;
                }
            })
            {
                IsBackground = true
            };
            thread.Start();
        }

        /// <summary>
        /// Shows a folder picker. On OK it stores the chosen path plus a fixed subfolder name and a
        /// trailing backslash. Cancelling leaves the previous value unchanged.
        /// </summary>
        private void CommandSelectOutFilePathHandler()
        {
            try
            {
                System.Windows.Forms.FolderBrowserDialog openFile = new System.Windows.Forms.FolderBrowserDialog();

                System.Windows.Forms.DialogResult result = openFile.ShowDialog();

                if (result == System.Windows.Forms.DialogResult.OK)
                {

                    OutFilePathALL = openFile.SelectedPath + "\\2017年教育经费统计分析报告\\";

                }
            }
            catch (Exception e)
            {
                // Errors from the dialog are only logged, and no message is shown.
                log.Error("导出分析报告选择文件出错", e);

            }

        }

        /// <summary>
        /// Opens the selected report. Only mouse button events act, and other event types fall
        /// through and do nothing.
        /// </summary>
        private void EventCommandExecute(EventArgs e)
        {
            if (e is MouseButtonEventArgs)
            {
                #region MyRegion
                // The local folder is created even when nothing is selected, because the null
                // check comes afterwards.
                if (!System.IO.Directory.Exists(sourcepath))
                {

                    Directory.CreateDirectory(sourcepath);
                }

                if (SelectedItem == null)
                {
                    return;
                }

                // Plain concatenation: sourcepath "C:\FXBGData\" with DQDM "32" and FileName
                // "a.doc" gives "C:\FXBGData\32a.doc".
                string filePath = sourcepath + SelectedItem.DQDM + SelectedItem.FileName;

                try
                {
                    ToWordFile(SelectedItem, filePath, true);
                }
                catch (Exception ex)
                {
                    System.Windows.MessageBox.Show("打开分析报告失败！请查看文件是否被占用！");
                    log.ErrorFormat("打开分析报告出错，{0}", ex);
                }



                #endregion
            }
           
        }

        /// <summary>
        /// Fetches content by FileName, not by DQDM, overwrites filePath with it, and launches the
        /// file through the shell when IsShowWord is true. Exceptions are not caught here; they
        /// reach the caller.
        /// </summary>
        private void ToWordFile(ModelfxbgInfo selectedInfo, string filePath, bool IsShowWord = false)
        { 


            IDalFxbg dalFxbg = DALResolver.Instance.Resolve<IDalFxbg>();

            ModelfxbgInfo model = dalFxbg.GetFileConent(selectedInfo.FileName);

            
            FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.Write);
            BinaryWriter bw = new BinaryWriter(fs);
            //写内容内容
            byte[] bytes = model.FileContent;

            bw.Write(bytes);

            //处理完以后记得将两个流关闭
            bw.Close();
            fs.Close();

            if (IsShowWord)
            {
                //调用进程启动指定的外部程序
                Process.Start(filePath);
            }
        }

        /// <summary>
        /// 根据层级onclevel 来创建文件夹
        /// </summary>
        /// <param name="level"></param>
        private void CreateDir(int level)
        {
            // Builds the folder tree under sourcepath from fxbgCollecion on a background thread.
            // Levels 0 to 2 have branches, and any other level exports nothing. Errors are logged
            // without a message, and the finally block hides the loading indicator.
            System.Threading.Thread thread = new System.Threading.Thread(() =>
            {
                try
                {
                    IsLoadingVisible = true;
                    LoadingContent = "正在导出...";

                    // Level 0: every record gets its own top-level folder, whatever its code
                    // length.
                    if (level == 0)
                    {
                        foreach (var item in fxbgCollecion)
                        {
                            ToWordData(item, null, true, false);
                        }

                        return;
                    }

                    // Level 1 with a 2-character DQDM nests each 4-character record under the
                    // folder of its first-two-character record.
                    if (level == 1)
                    {
                        if (DQDM.Length == 2)
                        {
                            //遍历每个省
                            var sj = from a in fxbgCollecion
                                     where a.DQDM.Length == 2
                                     select a;
                            foreach (var shengjiInfo in sj)
                            {
                               var shengfolder= ToWordData(shengjiInfo, null, true, false);

                                // For the four listed codes no 4-character records are nested;
                                // only their own folder is written.
                                if (shengjiInfo.DQDM != "11" && shengjiInfo.DQDM != "12" && shengjiInfo.DQDM != "31" && shengjiInfo.DQDM != "50")
                                {
                                    var shijilist = (from a in fxbgCollecion
                                                     where a.DQDM.Length == 4 &&
                                                     shengjiInfo.DQDM == a.DQDM.Substring(0, 2)
                                                     select a);
                                    foreach (var item in shijilist)
                                    {
                                        ToWordData(item, shengfolder,false, false);
                                    }
                                }
                            }
                            return;

                        }



                        // Level 1 with a longer DQDM: each 4-character record gets its own
                        // top-level folder, with no nesting.
                        var shijiList = from a in fxbgCollecion
                                        where a.DQDM.Length == 4
                                        select a;
                        foreach (var item in shijiList)
                        {
                            ToWordData(item, null, true, false);
                        }

                        return;
                    }

                    // Level 2 with a 2-character DQDM builds up to three levels: 2-character, then
                    // 4-character, then records of 6 or more characters. Records at the deepest
                    // level are written as files, not folders.
                    if (level == 2)
                    {

                        if (DQDM.Length == 2)
                        {
                            ////遍历每个省
                            var sj = from a in fxbgCollecion
                                     where a.DQDM.Length == 2
                                     select a;
                            foreach (var shengji in sj)
                            {
                               
                                var shengfolder= ToWordData(shengji, null, true, false);

                                // Non-listed codes nest records of 6 or more characters under the
                                // matching 4-character folder. The listed codes skip that middle
                                // level and put them straight under the 2-character folder.
                                if (shengji.DQDM != "11" && shengji.DQDM != "12" && shengji.DQDM != "31" && shengji.DQDM != "50")
                                {
                                    var shijis = (from a in fxbgCollecion
                                                where a.DQDM.Length == 4 &&
                                                shengji.DQDM == a.DQDM.Substring(0, 2)
                                                select a);

                                    foreach (var shijiInfo in shijis)
                                    {
                                        var shiFolder=ToWordData(shijiInfo, shengfolder, false, false);
                                        ////遍历每个县
                                        var xianList = from a in fxbgCollecion
                                                       where a.DQDM.Length >= 6 &&
                                                       shijiInfo.DQDM == a.DQDM.Substring(0, 4)
                                                       select a;
                                        // Calling ToList here runs the query once more before the
                                        // loop enumerates it again.
                                        if (xianList != null && xianList.ToList().Count > 0)
                                        {
                                            foreach (var item in xianList)
                                            {
                                                ToWordData(item,shiFolder, false, true);
                                            }
                                        }


                                    }
                                }
                                else
                                {
                                    ////遍历每个县
                                    var xianList = from a in fxbgCollecion
                                                   where a.DQDM.Length >= 6 &&
                                                   shengji.DQDM == a.DQDM.Substring(0, 2)
                                                   select a;
                                    // Passing isbenjing true writes each record as a file named
                                    // after its DQMCDir inside the 2-character folder.
                                    foreach (var item in xianList)
                                    {
                                        ToWordData(item, shengfolder, false, true);
                                    }
                                }
                                    
                            }

                            return;
                        }


                        ////遍历每个市
                        var shijilist = from a in fxbgCollecion
                                        where a.DQDM.Length >= 4
                                        select a;
                        // Level 2 with a longer DQDM: every record of 4 or more characters gets
                        // its own top-level folder.
                        foreach (var shiji in shijilist)
                        {
                            ToWordData(shiji, null, true, false);
                        }

                        return;
                    }




                }
                catch (Exception e)
                {
                    log.ErrorFormat("导出分析报告出错，{0}", e);
                    return;
                }
                finally
                {
                    IsLoadingVisible = false;
                }
            })
            {
                IsBackground = true
            };
            thread.Start();
        }

        /// <summary>
        /// Returns the folder path, or file stem, that GetFileName built, so callers can pass it as
        /// the parent for the next level down. GetFileName returns null when shegnjiFile is null
        /// and isShiji is false; every shown caller passes true whenever the parent is null.
        /// </summary>
        private string ToWordData(ModelfxbgInfo info, string shegnjiFile, bool isShiji = false, bool isbenjing = false)
        {
            string fileName = null;
            string filePath = null;
            fileName = GetFileName(info, shegnjiFile, isShiji,false);
            if (isbenjing)
            {
                // The file goes directly in the parent. For a parent "P", the result is "P\" plus
                // DQMCDir plus the source extension, such as ".doc".
                filePath = fileName + System.IO.Path.GetExtension(info.FileName);
            }
            else
            {

                if (!Directory.Exists(fileName))
                {
                    Directory.CreateDirectory(fileName);
                }

                // The file goes inside its own new folder and reuses the folder name, DQMCDir,
                // plus the original extension.
                filePath = fileName + "\\" + DQMCDir + System.IO.Path.GetExtension(info.FileName);
            }

            ToWordFile(info, filePath, false);

            return fileName;

        }

      

        /// <summary>
        /// 获取文件存储路径和文件名
        /// </summary>
        /// <param name="info"></param>
        /// <param name="path"></param>
        /// <param name="fullFileName"></param>
        private void GetPathAndFileName(ModelfxbgInfo info, out string path, out string fullFileName)
        {
            // For "3201" with region names A and B, path is root\32_A_<suffix>\3201_B_<suffix> and
            // the file is "3201_A_B_2017年" plus FileName. Codes whose length is not 2, 4, 6 or 9
            // leave fullFileName null.
            path = null;
            fullFileName = null;

            string dqSheng = DALResolver.Instance.Resolve<IDALRegion>().SelectDQMC(info.DQDM.Substring(0, 2));
            // Codes shorter than 4 skip the second lookup, so dqShi stays null and adds nothing to
            // later concatenations.
            string dqShi= info.DQDM.Length>=4? DALResolver.Instance.Resolve<IDALRegion>().SelectDQMC(info.DQDM.Substring(0, 4)):null;
 
                  // If neither name is found for a 2- or 4-character code, path stays null, and
                  // Path.Combine then throws; ImportCmdHandler's catch ends the export.
                  if (!string.IsNullOrEmpty(dqSheng))
            {
                dqSheng = dqSheng + "_";
                path = Path.Combine(OutFilePathALL, info.DQDM.Substring(0, 2)+"_"+dqSheng+ "2017年教育经费统计分析报告");
                if (!string.IsNullOrEmpty(dqShi))
                {
                    dqShi = dqShi + "_";
                    path = Path.Combine(path, info.DQDM.Substring(0, 4)+"_"+dqShi + "2017年教育经费统计分析报告");
                }
            }
            else if (!string.IsNullOrEmpty(dqShi))
            {
                dqShi = dqShi + "_";
                path = Path.Combine(OutFilePathALL, info.DQDM.Substring(0, 4) + "_" + dqShi + "2017年教育经费统计分析报告");
            }
            
            if (info.DQDM.Length == 2)
            {
              
                fullFileName = Path.Combine(path,   info.DQDM+"_"+dqSheng + "2017年" + info.FileName);
            }
            else if (info.DQDM.Length == 4)
            {
               
                fullFileName = Path.Combine(path,  info.DQDM + "_" + dqSheng + dqShi + "2017年" + info.FileName);
            }
            else if (info.DQDM.Length == 6)
            {
                // A 6-character code goes in the folder built above. It gets its own top-level
                // folder only when no name was found for either prefix.
                string dqXian = DALResolver.Instance.Resolve<IDALRegion>().SelectDQMC(info.DQDM);
                dqXian = dqXian + "_";
                if (path == null)
                {
                    //当省为空的时候
                    path = Path.Combine(OutFilePathALL,  info.DQDM + "_" + dqXian + "2017年教育经费统计分析报告");
                }

                fullFileName = Path.Combine(path,   info.DQDM + "_" + dqSheng + dqShi + dqXian + "2017年" + info.FileName);
            }
            else if (info.DQDM.Length == 9)
            {
                // The full 9-character code is looked up directly. Codes ending in seven zeros get
                // an extra folder below the folder built above; other codes share that folder.
                string dqXian = DALResolver.Instance.Resolve<IDALRegion>().SelectDQMC(info.DQDM) + "_";
                if (path == null)
                {
                    //当省为空的时候
                    path = Path.Combine(OutFilePathALL, info.DQDM + "_" + dqXian + "2017年教育经费统计分析报告");
                }
                else if (info.DQDM.EndsWith("0000000"))
                {
                    //如果乡村是以0000000结尾，则创建乡村文件夹
                    path = Path.Combine(path, info.DQDM + "_" + dqXian + "2017年教育经费统计分析报告");
                }
                fullFileName = Path.Combine(path,  info.DQDM + "_" + dqSheng + dqShi + dqXian + "2017年" + info.FileName);
            }


        }
        /// <summary>
        /// Sets DQMC from the names of the code's prefixes, and DQMCDir from DQMC, then returns the
        /// folder path. For "3201" with names A and B, DQMC is "A_B". With isDir and no parent, the
        /// result is "C:\FXBGData\3201_A_B_&lt;suffix&gt;". Other code lengths keep the previous
        /// DQMC.
        /// </summary>
        private string GetFileName(ModelfxbgInfo info, string shijiFileName = null, bool isDir = false,bool isShi = false)
        {
            if (info.DQDM.Length == 2)
            {
                string dqSheng =DALResolver.Instance.Resolve<IDALRegion>().SelectDQMC(info.DQDM.Substring(0, 2));
               
                DQMC = dqSheng ;
            }
            else if (info.DQDM.Length == 4)
            {
                string dqSheng = DALResolver.Instance.Resolve<IDALRegion>().SelectDQMC(info.DQDM.Substring(0, 2));
                string dqShi =DALResolver.Instance.Resolve<IDALRegion>().SelectDQMC(info.DQDM.Substring(0, 4));
                
                DQMC = dqSheng +"_" + dqShi ;
            }
            else if (info.DQDM.Length == 6)
            {
                string dqSheng = DALResolver.Instance.Resolve<IDALRegion>().SelectDQMC(info.DQDM.Substring(0,2));
                string dqShi = DALResolver.Instance.Resolve<IDALRegion>().SelectDQMC(info.DQDM.Substring(0, 4));
                string dqXian =DALResolver.Instance.Resolve<IDALRegion>().SelectDQMC(info.DQDM.Substring(0, 6));
                
                DQMC = dqSheng + "_" + dqShi + "_" +  dqXian ;
            }
            else if (info.DQDM.Length == 9)
            {
                string dqSheng = DALResolver.Instance.Resolve<IDALRegion>().SelectDQMC(info.DQDM.Substring(0, 2));
                string dqXian = DALResolver.Instance.Resolve<IDALRegion>().SelectDQMC(info.DQDM);
                // The 9-character case joins only the first-two-character name and the full code's
                // name, with no middle level.
                DQMC = dqSheng + "_" + dqXian;
            }

            DQMCDir = info.DQDM + "_" + DQMC + "_2017年教育经费统计分析报告";

            string fileName = null;

            // With a parent given, the folder goes under it whatever isDir is. With no parent and
            // isDir false, the method returns null.
            if (isDir && shijiFileName == null)
            {

                fileName = sourcepath + DQMCDir;
            }
            else if (shijiFileName != null)
            {
   
                fileName = shijiFileName + "\\" + DQMCDir;
            }


            return fileName;
        }

        /// <summary>
        /// 前提是同级
        ///city 拷贝到province里面
        ///  </summary>
        /// <param name="sourcePath"></param>
        /// <param name="targetPath"></param>
        /// <returns></returns>
        private bool CopyDir(string sourcePath, string targetPath)
        {
            try
            {
                // Adds the trailing separator so that plain concatenation produces child paths:
                // "D:\out" becomes "D:\out\" and then "D:\out\a.doc". An empty targetPath throws
                // here and lands in the catch.
                if (targetPath[targetPath.Length - 1] != Path.DirectorySeparatorChar)
                    targetPath += Path.DirectorySeparatorChar;
                if (!Directory.Exists(targetPath)) Directory.CreateDirectory(targetPath);
                // Entries include both files and subfolders. Subfolders are copied recursively,
                // and files overwrite existing copies because the overwrite flag is true.
                string[] fileList = Directory.GetFileSystemEntries(sourcePath);
                foreach (string file in fileList)
                    if (Directory.Exists(file))
                        CopyDir(file, targetPath + Path.GetFileName(file));
                    else
                        File.Copy(file, targetPath + Path.GetFileName(file), true);
                // True means the copy at this level finished without an exception.
                return true;
            }
            catch (Exception e)
            {
                log.ErrorFormat("拷贝文件夹出错，{0}", e);
                return false;
            }
        }



        /// <summary>
        /// The first checked flag wins: Sheng gives 0, Shi gives 1, and Xian gives 2. If none is
        /// checked, the result is also 0, the same as Sheng.
        /// </summary>
        private int GetLevel()
        {
            int level = 0;

            if (ShengJGLCheck == true)
            {
                level = 0;
            }
            else if (ShiJGLCheck == true)
            {
                level = 1;
            }
            else if (XianJGLCheck == true)
            {
                level = 2;
            }


            return level;
        }


    }

}
