/*
 * Backs a WPF window that browses one FTP server, uploads files to it and downloads files from it.
 * The address and login come first from the application settings, and FtpWebRequest handles every
 * server call. Commands fill FilePath, which holds a local folder for downloads or a local file
 * for uploads. They also walk LabelDir, the current remote directory, whose listing is parsed from
 * Unix or Windows style into FileStruct items and published through FileList. Transfers run on
 * BackgroundWorker threads and resume from a byte offset, and progress reaches UpValue and
 * ProgressLabel through updateProgress on the WPF dispatcher. Helpers also build nested remote
 * directories, optionally under one of two fixed root folders.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Windows.Input;

namespace IxvoLia.FtpService
{
    public class FtpServiceViewModel : BaseViewModel
    {
        private string _ftp = ConfigurationManager.AppSettings["Ftp"];
        /// <summary>
        /// 用户名
        /// </summary>
        private string _userName = ConfigurationManager.AppSettings["UserName"];
        /// <summary>
        /// 密码
        /// </summary>
        private string _passWord = ConfigurationManager.AppSettings["PassWord"];
        /// <summary>
        /// Shared by both directions: SavePath_Command stores a local destination folder for
        /// downloads and Browse_Command a local source file for uploads, so choosing one replaces
        /// the other. The transfer workers read it when they run and set it back to empty after a
        /// transfer attempt.
        /// </summary>
        private string _filePath;
        /// <summary>
        /// 文件列表
        /// </summary>
        private List<FileStruct> _fileList = new List<FileStruct>();
        /// <summary>
        /// 文件选中
        /// </summary>
        private FileStruct _selectedItem;
        /// <summary>
        /// 链接命令
        /// </summary>
        private ICommand _connectCommand;
        /// <summary>
        /// 浏览命令
        /// </summary>
        private ICommand _browseCommand;
        /// <summary>
        /// 上传命令
        /// </summary>
        private ICommand _upLoadCommand;
        /// <summary>
        /// 下载命令
        /// </summary>
        private ICommand _downLoad;
        /// <summary>
        /// 另存为命令
        /// </summary>
        private ICommand _savePath;
        /// <summary>
        /// 返回命令
        /// </summary>
        private ICommand _backUp;
        /// <summary>
        /// Request object left by the latest Connect call. DeleteFileName configures and sends it
        /// right after calling Connect, so Connect must run immediately before that use.
        /// </summary>
        private FtpWebRequest reqFTP;

        /// <summary>
        /// 构造方法
        /// </summary>
        public FtpServiceViewModel()
        {
            // The interval is in milliseconds, so 2000 is two seconds. The timer object is held
            // only in this local variable.
            System.Timers.Timer timer = new System.Timers.Timer();
            timer.Interval = 2000;
            timer.Enabled = true;
        }
        /// <summary>
        /// 创建线程方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Loops until a probe succeeds. Each pass posts the disconnected title and the retry
            // text, rebuilds reqFTP and probes again, and only a successful second probe restores
            // the title and clears AutoConnet. The only wait between passes is CheckFtp's
            // one-second timeout, and any exception just starts the next pass.
            while (!CheckFtp())
            {
                Title = string.Empty;
                Title = string.Format("已和{0}服务器断开连接", Ftp);
                AutoConnet = string.Format("正在尝试重新连接");
                try
                {
                    string path = "ftp://" + Ftp;
                    // Connect only builds a request object and sends nothing until a response is
                    // requested, so reconnection is judged solely by the CheckFtp call after it.
                    Connect(path);
                    if (CheckFtp())
                    {
                        Title = string.Format("重新连接{0}服务器成功", Ftp);
                        AutoConnet = string.Empty;
                        break;
                    }
                }
                catch (Exception)
                {
                    continue;
                }
            }
        }

        /// <summary>
        /// 进度条最大值
        /// </summary>
        private int _upMinimum;
        /// <summary>
        /// FtpService窗体标题
        /// </summary>
        private string _title;
        /// <summary>
        /// 上传文件、下载文件的进度条的值
        /// </summary>
        private double _upValue;
        /// <summary>
        /// 文件上传、下载的Label
        /// </summary>
        private string _progressLabel;
        /// <summary>
        /// Current remote directory relative to the server root, kept with a leading and a trailing
        /// '/'. OkCommand sets "/", TraverseFolder appends "name/" and BackUp_Command removes the
        /// last segment. Remote file paths are LabelDir followed directly by the file name.
        /// </summary>
        private string _labelDir;
        /// <summary>
        /// Status text for the reconnect loop in timer_Elapsed: set while retrying and emptied
        /// after a successful reconnection.
        /// </summary>
        private string _autoConnet;
        /// <summary>
        /// Ftp地址
        /// </summary>
        public string Ftp { get { return _ftp; } set { _ftp = value; RaisePropertyChanged("Ftp"); } }
        /// <summary>
        /// 服务器登入账户名
        /// </summary>
        public string UserName { get { return _userName; } set { _userName = value; RaisePropertyChanged("UserName"); } }
        /// <summary>
        /// 服务器登入密码
        /// </summary>
        public string PassWord { get { return _passWord; } set { _passWord = value; RaisePropertyChanged("PassWord"); } }
        /// <summary>
        /// 服务器显示的列表
        /// </summary>
        public List<FileStruct> FileList { get { return _fileList; } set { _fileList = value; RaisePropertyChanged("FileList"); } }
        /// <summary>
        /// 服务器文件打开、另存为的路径
        /// </summary>
        public string FilePath { get { return _filePath; } set { _filePath = value;RaisePropertyChanged("FilePath"); } }
        /// <summary>
        /// 服务器文件被选中
        /// </summary>
        public FileStruct SelectedItem{get { return _selectedItem; }set {_selectedItem = value;RaisePropertyChanged("SelectedItem");}}
        /// <summary>
        /// 连接服务器命令
        /// </summary>
        public ICommand ConnectCommand { get { return _connectCommand = new ViewModelCommand(OkCommand); } }
        /// <summary>
        /// 打开文件浏览器命令
        /// </summary>
        public ICommand BrowseCommand { get { return _browseCommand = new ViewModelCommand(Browse_Command); } }
        /// <summary>
        /// 文件上传命令
        /// </summary>
        public ICommand UpLoadCommand { get { return _upLoadCommand = new ViewModelCommand(UpLoad_Command); } }
        /// <summary>
        /// 文件下载命令
        /// </summary>
        public ICommand DownLoad { get { return _downLoad = new ViewModelCommand(DownLoad_Command); } }
        /// <summary>
        /// 另存为
        /// </summary>
        public ICommand SavePath { get { return _savePath = new ViewModelCommand(SavePath_Command); } }
        /// <summary>
        /// 返回上级文件
        /// </summary>
        public ICommand BackUp { get { return _backUp = new ViewModelCommand(BackUp_Command); } }
        /// <summary>
        /// 返回上级文件夹
        /// </summary>
        private void BackUp_Command()
        {
            // An empty LabelDir means no directory has been opened yet, so there is no parent to
            // move to.
            if (!string.IsNullOrWhiteSpace(this.LabelDir))
            {
                // Splitting "/a/b/" on '/' gives ["", "a", "b", ""]. The loop keeps all but the
                // last two pieces and rebuilds "/a/". At the root "/" the split is ["", ""], the
                // loop runs zero times and str stays empty.
                string[] strArray2 = this.LabelDir.Split(new char[] { '/' });
                string str = string.Empty;
                for (int i = 0; i < (strArray2.Length - 2); i++)
                {
                    str = str + strArray2[i] + "/";
                }
                FileList.Clear();
                FileList = this.GetFileList(str);
                if (!string.IsNullOrWhiteSpace(str))
                {
                    this.LabelDir = str;
                }
            }
        }
        /// <summary>
        /// 链接远程地址
        /// </summary>
        /// <param name="path"></param>
        public void Connect(string path)
        {
            // Stores a fresh binary-mode request carrying the current credentials in reqFTP, and
            // callers then set the method and send it. A malformed path makes the Uri constructor
            // throw before reqFTP is replaced.
            reqFTP = (FtpWebRequest)WebRequest.Create(new Uri(path));
            reqFTP.UseBinary = true;
            reqFTP.Credentials = new NetworkCredential(UserName, PassWord);
        }
        /// <summary>
        /// 另存为命令
        /// </summary>
        void SavePath_Command()
        {
            FolderBrowserDialog filedialog = new FolderBrowserDialog();
            // The dialog's result is not checked: FilePath takes SelectedPath whichever button
            // closed the dialog. For a fresh dialog that is cancelled this is empty, which
            // DownLoad_Command then rejects.
            filedialog.ShowDialog();
            FilePath = filedialog.SelectedPath;
        }
        /// <summary>
        /// 进度条的最大值
        /// </summary>
        public int UpMinimum { get { return _upMinimum; } set { _upMinimum = value; RaisePropertyChanged("UpMinimum"); } }
        /// <summary>
        /// 窗体的标题,用于窗体Title
        /// </summary>
        public string Title { get { return _title; } set { _title = value; RaisePropertyChanged("Title"); } }
        /// <summary>
        /// 进度条的值
        /// </summary>
        public double UpValue { get { return _upValue; } set { _upValue = value; RaisePropertyChanged("UpValue"); } }
        /// <summary>
        /// 进度条的百分数
        /// </summary>
        public string ProgressLabel { get { return _progressLabel; } set { _progressLabel = value; RaisePropertyChanged("ProgressLabel"); } }
        /// <summary>
        /// 显示路径Label路径
        /// </summary>
        public string LabelDir { get { return _labelDir; } set { _labelDir = value; RaisePropertyChanged("LabelDir"); } }
        /// <summary>
        /// 自动重新连接Title
        /// </summary>
        public string AutoConnet { get { return _autoConnet; } set { _autoConnet = value; RaisePropertyChanged("AutoConnet"); } }
        /// <summary>
        /// 下载文件
        /// </summary>
        void DownLoad_Command()
        {
            // Both checks run on the UI thread before any worker starts. The YesNo answer is
            // ignored and the command stops either way.
            if (SelectedItem == null)
            {
                MessageBox.Show("请选择一个文件", "是否选择文件", MessageBoxButtons.YesNo, MessageBoxIcon.Hand);
                return;
            }
            if (string.IsNullOrWhiteSpace(FilePath))
            {
                MessageBox.Show("请选择保存位置", "是否选择保存路径", MessageBoxButtons.YesNo, MessageBoxIcon.Hand);
                return;
            }
            // A new worker is made for each click. It reads SelectedItem, FilePath and LabelDir
            // only when it runs, so changing them in the meantime changes what it downloads.
            System.ComponentModel.BackgroundWorker worker = new System.ComponentModel.BackgroundWorker();
            worker.DoWork += new System.ComponentModel.DoWorkEventHandler(bWorker_DoWork);
            worker.RunWorkerAsync();
        }
        /// <summary>
        /// 异步下载方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void bWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Resolves the target inside the chosen folder. A name that would leave the folder, or
            // any invalid path, yields null and the download is refused.
            string localFileName = GetLocalDownloadPath(FilePath, SelectedItem.Name);
            if (localFileName == null)
            {
                MessageBox.Show("下载失败", "下载" + SelectedItem.Name, MessageBoxButtons.YesNo, MessageBoxIcon.Hand);
                this.FilePath = string.Empty;
                return;
            }
            // The existing local length becomes the resume offset. A missing file gives 0 and the
            // whole file is downloaded; a partial file of 1000 bytes makes the server start at
            // byte 1000 while the new bytes are appended.
            long size = ReaderFile(localFileName);

            // The remote path is LabelDir plus the item name, so "/a/" and "f.txt" give
            // "/a/f.txt". The method group updateProgress is passed as the progress callback.
            if (FtpBrokenDownload(LabelDir + SelectedItem.Name, localFileName, true, size, updateProgress))
            {
                DialogResult dg = MessageBox.Show("下载成功", "下载" + "  " + SelectedItem.Name, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);

                // FilePath is cleared before the answer is checked. Only a Yes on the success box
                // resets the progress bar, and No leaves the final percentage on screen.
                this.FilePath = string.Empty;
                if (dg == DialogResult.Yes)
                {
                    UpValue = 0;
                    ProgressLabel = string.Empty;
                    return;
                }
            }
            else
            {
                // Failure covers any exception inside FtpBrokenDownload, including a blank server
                // address or a timeout.
                DialogResult dg = MessageBox.Show("下载失败", "下载" + SelectedItem.Name, MessageBoxButtons.YesNo, MessageBoxIcon.Hand);
                this.FilePath = string.Empty;
                return;

            }

        }
        /// <summary>
        /// 组合本地保存路径，结果须位于所选文件夹之内
        /// </summary>
        /// <param name="folder"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        private static string GetLocalDownloadPath(string folder, string name)
        {
            try
            {
                // Both paths are normalised with GetFullPath, so ".." segments are resolved before
                // they are compared.
                string baseDir = Path.GetFullPath(folder);
                // The prefix ends with a separator, so a sibling folder such as "C:\Save2" cannot
                // pass as inside "C:\Save".
                string prefix = baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()) ? baseDir : baseDir + Path.DirectorySeparatorChar;
                // Path.Combine returns name alone when name is rooted, and such a path then fails
                // the prefix test.
                string fullPath = Path.GetFullPath(Path.Combine(baseDir, name));
                // With folder "C:\Save", "a.txt" gives "C:\Save\a.txt", while "..\x" gives "C:\x"
                // and fails the prefix. The length test rejects a result equal to the prefix, for
                // example folder "C:\" with name ".". The comparison ignores case.
                if (!fullPath.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) || fullPath.Length == prefix.Length)
                {
                    return null;
                }
                return fullPath;
            }
            catch (Exception)
            {
                // Any exception from path handling, for example a null name or invalid characters,
                // becomes null.
                return null;
            }
        }
        /// <summary>
        /// 文件已存在判断
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public long ReaderFile(string path)
        {
            // Returns the local file's length in bytes, or 0 when the file is missing or cannot be
            // opened. FileShare.ReadWrite lets it open a file that another stream still has open
            // for writing.
            long size = 0;
            try
            {
                if (File.Exists(path))
                {
                    FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    size = fs.Length;
                    fs.Close();
                    fs.Dispose();
                }
            }
            catch (Exception)
            {
                size = 0;
            }
            return size;
        }
        /// <summary>
        /// 文件断点下载
        /// </summary>
        /// <param name="remoteFileName">远程文件相对路径</param>
        /// <param name="localFileName">本地文件绝对路径</param>
        /// <param name="ifCredential">是否启用身份验证</param>
        /// <returns>true下载文件成功，false下载文件失败</returns>
        public bool FtpBrokenDownload(string remoteFileName, string localFileName, bool ifCredential, long size, Action<long, long> updateProgress = null)
        {
            // Declared before the try so that finally can close the output stream whichever step
            // fails.
            FileStream outputStream = null;
            FtpWebResponse response = null;
            Stream ftpStream = null;
            try
            {
                // The local file is opened, and created if absent, before the address check, so a
                // call that fails later can still leave an empty file. FileMode.Append places
                // every write after the existing bytes, which matches the server offset set below.
                outputStream = new FileStream(localFileName, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);//以追加的方式写文件
                if (this.Ftp == null || this.Ftp.Trim().Length == 0)
                {
                    throw new Exception("ftp下载目标服务器地址未设置！");
                }
                Uri u = new Uri("ftp://" + this.Ftp + "/" + remoteFileName);

                // Two requests share the URI. The first sends SIZE to get the full length used as
                // the progress total, and the second fetches the data.
                FtpWebRequest sizeRequest = (FtpWebRequest)WebRequest.Create(u);
                sizeRequest.UseBinary = true;
                sizeRequest.ContentOffset = size;
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(u);
                request.UseBinary = true;
                request.KeepAlive = true;//连接不会被关闭 
                // ContentOffset makes the server send the remote file starting at byte size, the
                // resume point taken from the local length.
                request.ContentOffset = size;

                // Both values are in milliseconds. A response or a read that stalls longer than
                // five seconds throws, and the method returns false.
                request.ReadWriteTimeout = 5000;
                request.Timeout = 5000;
                // Without ifCredential no login is sent, so the server sees an anonymous user.
                if (ifCredential)
                {
                    sizeRequest.Credentials = new NetworkCredential(this.UserName, this.PassWord);
                    request.Credentials = new NetworkCredential(this.UserName, this.PassWord);
                }
                sizeRequest.Method = WebRequestMethods.Ftp.GetFileSize;
                FtpWebResponse sizeResonse = (FtpWebResponse)sizeRequest.GetResponse();
                // Full remote length in bytes regardless of the offset, for example 5000.
                long totalBytes = sizeResonse.ContentLength;
                sizeResonse.Close();
                request.Method = WebRequestMethods.Ftp.DownloadFile;
                response = (FtpWebResponse)request.GetResponse();
                ftpStream = response.GetResponseStream();
                if (updateProgress != null)
                {
                    // The first report runs directly on the worker thread. With 5000 bytes in
                    // total and 1000 already local it shows 20%.
                    updateProgress(totalBytes, size);
                }
                // The counter starts at the resume offset so that percentages cover the whole
                // file, not just this session.
                long totalDownloadedByte = size;
                int bufferSize = 2048;
                int readCount;
                byte[] buffer = new byte[bufferSize];
                // Reads up to 2048 bytes at a time, and a read of 0 marks the end of the stream.
                readCount = ftpStream.Read(buffer, 0, bufferSize);
                while (readCount > 0)
                {
                    totalDownloadedByte = readCount + totalDownloadedByte;
                    outputStream.Write(buffer, 0, readCount);
                    if (updateProgress != null)
                    {
                        // Action here is the nested parameterless delegate declared at the end of
                        // the class, invoked at once. Dispatcher.Invoke runs the callback on the
                        // UI thread and blocks the worker until it returns, so the captured
                        // counter is read at its current value. Application.Current is
                        // dereferenced, so a running WPF Application is required.
                        new Action(() => global::System.Windows.Application.Current.Dispatcher.Invoke(
                            new MethodInvoker(
                                () =>
                                {
                                    updateProgress(totalBytes, totalDownloadedByte);
                                })))();
                    }
                    readCount = ftpStream.Read(buffer, 0, bufferSize);
                }
                ftpStream.Close();
                outputStream.Close();
                response.Close();
                // Reaching this line means the data stream ended without an exception.
                return true;
            }
            catch (Exception)
            {
                // Every failure, such as a blank address, a refused SIZE or a timeout, is reported
                // only as false.
                return false;
            }
            finally
            {
                if (outputStream != null)
                {
                    outputStream.Close();
                }
                // A full garbage collection runs at the end of every call, whether it succeeded or
                // failed.
                GC.Collect(2);
            }
        }
        /// <summary>
        /// 截取出存入数据库的路径到FTP的路径
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public string splitPath(string dqdm)
        {
            // Cuts dqdm from the front into segments that each end with a backslash. A segment is
            // two characters, or four when the path so far is exactly "11\", "12\", "31\" or
            // "50\". Once three or fewer characters remain they become the last segment. "3201020"
            // gives "32\", then "01\", leaving "020", for "32\01\020". "1101020" gives "11\", then
            // "0102\", leaving "0", for "11\0102\0".
            string path = string.Empty;
            // The body runs at least once, so a dqdm shorter than two characters makes Substring
            // throw. A four-character cut with fewer than four characters left throws as well.
            do
            {
                if (path == "11\\" || path == "12\\" || path == "31\\" || path == "50\\")
                {
                    path = path + dqdm.Substring(0, 4) + "\\";
                    dqdm = dqdm.Substring(4);
                }
                else
                {
                    path = path + dqdm.Substring(0, 2) + "\\";
                    dqdm = dqdm.Substring(2);
                }
            } while (dqdm.Length > 3);
            path = path + dqdm;
            return path;
        }
        /// <summary>
        /// 上传文件至FTP
        /// </summary>
        void UpLoad_Command()
        {
            try
            {
                // An empty LabelDir means no remote directory has been opened. Both answers to the
                // prompt stop the command.
                if (string.IsNullOrWhiteSpace(LabelDir))
                {
                    DialogResult dialog = MessageBox.Show("请选择一个目录", "选择一个服务器上的目录", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);

                    if (dialog == System.Windows.Forms.DialogResult.Yes)
                    {
                        return;
                    }
                    else
                    {
                        return;
                    }
                }
                else if (string.IsNullOrWhiteSpace(FilePath))
                {
                    // No local file chosen yet: told here, as the download tells a missing choice.
                    MessageBox.Show("请选择一个文件", "是否选择文件", MessageBoxButtons.YesNo, MessageBoxIcon.Hand);
                    return;
                }
                else
                {
                    // The upload runs on a worker thread. Exceptions thrown there are not caught
                    // by the catch block below; the worker reports a failed transfer itself.
                    System.ComponentModel.BackgroundWorker worker = new System.ComponentModel.BackgroundWorker();
                    worker.DoWork += new System.ComponentModel.DoWorkEventHandler(worker_DoWork);
                    worker.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }


        }
        /// <summary>
        /// 异步执行方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        public void worker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs args)
        {
            // Stays false unless an upload call returns true. Both upload branches and the final
            // report use it.
            bool isSuccess = false;
            //获取文件确切名称
            FileInfo fileInfoName = new FileInfo(FilePath);
            // Compares the remote size of the same file name in LabelDir with the local length.
            // GetFileSize yields 0 when the remote file is absent or unreadable, so an absent
            // remote file and an empty local file also count as equal.
            long length = GetFileSize(fileInfoName.Name, LabelDir);
            long localFileLength = ReaderFile(FilePath);
            // Equal sizes are treated as an existing full copy, and the user must agree to replace
            // it. Any other pair of sizes goes to the resume branch below.
            if (length == localFileLength)
            {
                if (MessageBox.Show(string.Format("{0}文件已存在，是否覆盖？", FilePath), "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == System.Windows.Forms.DialogResult.Yes)
                {
                    try
                    {
                        // Removes the remote copy so that FtpUploadBroken reads a remote size of 0
                        // and sends the whole file. DeleteFileName shows its own message when the
                        // delete fails. The remote size then still equals the local one, and
                        // FtpUploadBroken returns false.
                        DeleteFileName(LabelDir + fileInfoName.Name);
                    }
                    catch (IOException)
                    {
                        MessageBox.Show("删除已存在的文件失败, 文件正在使用", "错误");
                        return;
                    }
                    catch (UnauthorizedAccessException)
                    {
                        MessageBox.Show("删除已存在的文件失败, 访问被禁止", "错误");
                        return;
                    }
                    // The listing is reloaded so the view no longer shows the deleted file.
                    // Assigning the new list is what makes the setter raise FileList's change
                    // notification.
                    FileList.Clear();
                    FileList = GetFileList(LabelDir);
                    try
                    {
                        isSuccess = FtpUploadBroken(FilePath, LabelDir, updateProgress);
                    }
                    catch (Exception)
                    {
                        // A failed transfer (for example a dropped connection) is reported below
                        // as "上传失败", as a failed download is.
                        isSuccess = false;
                    }
                    // FilePath is cleared and the listing reloaded whether or not the upload
                    // succeeded.
                    FilePath = string.Empty;
                    FileList.Clear();
                    FileList = GetFileList(LabelDir);
                }
                else
                {
                    // Declining the overwrite ends the worker with FilePath still set, so the same
                    // file stays selected for another try.
                    return;
                }
            }
            else
            {
                // A remote size smaller than the local size resumes from the remote length. A
                // larger remote size makes FtpUploadBroken return false, which is reported as a
                // failure, and so is a transfer that throws (for example a dropped connection).
                try
                {
                    isSuccess = FtpUploadBroken(FilePath, LabelDir, updateProgress);
                }
                catch (Exception)
                {
                    isSuccess = false;
                }
                FilePath = string.Empty;
                FileList.Clear();
                FileList = GetFileList(LabelDir);
            }

            if (isSuccess)
            {
                // As with downloads, only a Yes resets the progress bar.
                DialogResult dg = MessageBox.Show("上传成功", "上传文件", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                if (dg == DialogResult.Yes)
                {
                    UpValue = 0;
                    ProgressLabel = string.Empty;
                }
                else
                {
                    return;
                }
            }
            else
            {
                DialogResult dg = MessageBox.Show("上传失败", "上传 " + fileInfoName.Name, MessageBoxButtons.YesNo, MessageBoxIcon.Hand);
                FilePath = string.Empty;
                return;

            }
        }
        /// <summary>
        /// 进度条显示变量
        /// </summary>
        /// <param name="premax"></param>
        /// <param name="premin"></param>
        private void updateProgress(long premax, long premin)
        {
            // Turns a byte count into a whole percentage. premin 1000 of premax 5000 gives
            // 1000*100/5000 = 20, shown as "20%". The division is done in double, so a premax of 0
            // yields NaN or infinity instead of throwing.
            UpValue = Math.Round(Convert.ToDouble(premin * 100) / premax, 0);
            this.ProgressLabel = UpValue + "%";
        }
        /// <summary>
        /// 上传文件
        /// </summary>
        /// <param name="ftpServerIP"></param>
        /// <param name="FolderName"></param>
        /// <param name="ftpUserID"></param>
        /// <param name="ftpPassword"></param>
        /// <param name="filename"></param>
        private static void FTPUploadFile(string ftpServerIP, string FolderName, string ftpUserID, string ftpPassword, string filename)
        {
            FileInfo fileInfo = null;
            FileStream fileStream = null;
            FtpWebRequest ftpWebRequest = null;
            Stream uploadStream = null;
            try
            {
                fileInfo = new System.IO.FileInfo(filename);
                ftpWebRequest = (FtpWebRequest)WebRequest.Create(new Uri("ftp://" + ftpServerIP + "/" + FolderName + "/" + fileInfo.Name));
                ftpWebRequest.Credentials = new NetworkCredential(ftpUserID, ftpPassword);
                ftpWebRequest.KeepAlive = false;
                ftpWebRequest.Method = WebRequestMethods.Ftp.UploadFile;
                ftpWebRequest.UseBinary = true;
                ftpWebRequest.ContentLength = fileInfo.Length;
                int buffLength = 2048 * 1024;
                byte[] buff = new byte[buffLength];
                // The using block disposes the file stream, and finally closes it again along with
                // the upload stream, whichever step failed.
                using (fileStream = System.IO.File.OpenRead(fileInfo.ToString()))
                {
                    uploadStream = ftpWebRequest.GetRequestStream();
                    int contentLen = fileStream.Read(buff, 0, buffLength);
                    while (contentLen != 0)
                    {
                        uploadStream.Write(buff, 0, contentLen);
                        contentLen = fileStream.Read(buff, 0, buffLength);
                    }
                }
                System.Windows.Forms.MessageBox.Show("上传成功！");
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show("上传失败！");
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                }
                if (uploadStream != null)
                {
                    uploadStream.Close();
                }

            }
        }
        /// <summary>
        /// 浏览文件
        /// </summary>
        void Browse_Command()
        {
            // The filter shows every file, and the dialog opens in the user's History special
            // folder.
            System.Windows.Forms.OpenFileDialog fileDialog = new System.Windows.Forms.OpenFileDialog();
            fileDialog.Filter = "所有文件|*.*"; ;
            fileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.History);
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                string path = fileDialog.FileName;

                // FilePath receives the absolute path of the chosen file, which worker_DoWork
                // later uploads. A cancelled dialog leaves FilePath unchanged.
                this.FilePath = System.IO.Path.GetFullPath(fileDialog.FileName);
            }
        }
        /// <summary>
        /// 目录选中时,相应此方法
        /// </summary>
        /// <param name="folder"></param>
        public void TraverseFolder(string folder)
        {
            // Descends one level: LabelDir "/a/" with folder "b" becomes "/a/b/", and the listing
            // is reloaded from that path. folder is joined as text, so it is expected to be a bare
            // directory name.
            this.FileList.Clear();
            this.LabelDir = this.LabelDir + folder + "/";
            this.FileList = GetFileList(this.LabelDir);
        }
        /// <summary>
        /// 链接服务器(验证服务器链接是否成功方法)
        /// </summary>
        private void OkCommand()
        {
            // Succeeds when CheckFtp's NLST at the root returns. The listing is then loaded and
            // LabelDir starts at "/".
            if (CheckFtp())
            {
                Title = string.Format("Ftp:{0} 已连接", Ftp);
                FileList = GetFileList(" ");
                LabelDir = "/";
            }
            else
            {
                DialogResult dialog = MessageBox.Show("连接失败", "是否地址正确", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dialog == DialogResult.Yes)
                {
                    // Yes only probes again and discards the result. CheckFtp itself shows a
                    // message only for a connect failure.
                    CheckFtp();
                }
            }
        }
        /// <summary>
        /// 离线创建目录
        /// </summary>
        /// <param name="firstfile"></param>
        /// <param name="secondfile"></param>
        /// <param name="threefile"></param>
        /// <param name="fourfile"></param>
        /// <returns></returns>
        public bool checkDirectory(string firstfile, string secondfile, string threefile, string fourfile)
        {
            // Makes sure up to four nested levels exist, judging a level to exist when LISTing it
            // succeeds. When the first level is missing, each deeper level is tested and created
            // in turn. Finding an existing level there returns true without looking below it, and
            // a failed creation shows a message and returns false.
            Uri url = new Uri("ftp://" + this.Ftp + "/" + firstfile + "/");
            //判断一级目录是否存在
            if (!this.DirectoryIsExist(url, this.UserName, this.PassWord))
            {
                //创建一级目录
                url = new Uri("ftp://" + this.Ftp + "/" + firstfile);
                // MKD uses the URI without a trailing slash, while the existence test above uses
                // one.
                if (CreateDirectory(url, this.UserName, this.PassWord))
                {
                    //创建二级目录
                    url = new Uri("ftp://" + this.Ftp + "/" + firstfile + "/" + secondfile + "/");
                    if (!this.DirectoryIsExist(url, this.UserName, this.PassWord))
                    {
                        url = new Uri("ftp://" + this.Ftp + "/" + firstfile + "/" + secondfile);
                        if (CreateDirectory(url, this.UserName, this.PassWord))
                        {
                            //创建三级目录
                            url = new Uri("ftp://" + this.Ftp + "/" + firstfile + "/" + secondfile + "/" + threefile + "/");
                            if (!this.DirectoryIsExist(url, this.UserName, this.PassWord))
                            {
                                url = new Uri("ftp://" + this.Ftp + "/" + firstfile + "/" + secondfile + "/" + threefile);
                                if (CreateDirectory(url, this.UserName, this.PassWord))
                                {
                                    //创建四级目录
                                    url = new Uri("ftp://" + this.Ftp + "/" + firstfile + "/" + secondfile + "/" + threefile + "/" + fourfile + "/");
                                    if (!this.DirectoryIsExist(url, this.UserName, this.PassWord))
                                    {
                                        url = new Uri("ftp://" + this.Ftp + "/" + firstfile + "/" + secondfile + "/" + threefile + "/" + fourfile);
                                        if (CreateDirectory(url, this.UserName, this.PassWord))
                                        {
                                            return true;
                                        }
                                        else
                                        {
                                            System.Windows.MessageBox.Show("创建目录：{0}失败", fourfile);
                                            return false;
                                        }
                                    }
                                    else
                                    {
                                        return true;
                                    }
                                }
                                else
                                {
                                    System.Windows.MessageBox.Show("创建目录：{0}失败", threefile);
                                    return false;
                                }
                            }
                            else
                            {
                                return true;
                            }
                        }
                        else
                        {
                            System.Windows.MessageBox.Show("创建目录：{0}失败", secondfile);
                            return false;
                        }
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    System.Windows.MessageBox.Show("创建目录：{0}失败", firstfile);
                    return false;
                }
            }
            else
            {
                #region 判断二级目录是否子在
                // The first level already exists here, so the second level is checked or created
                // here and the third and fourth levels, which may be missing under it, by
                // CreateAndCheckDirectory.
                url = new Uri("ftp://" + this.Ftp + "/" + firstfile + "/" + secondfile + "/");
                //判断二级目录是否存在
                if (!this.DirectoryIsExist(url, this.UserName, this.PassWord))
                {
                    //创建二级目录
                    url = new Uri("ftp://" + this.Ftp + "/" + firstfile + "/" + secondfile);
                    if (CreateDirectory(url, this.UserName, this.PassWord))
                    {
                        // The path is joined with '\' because CreateAndCheckDirectory splits on
                        // that character. It checks the first two levels again and then creates
                        // whatever is missing below them.
                        return CreateAndCheckDirectory(firstfile + "\\" + secondfile + "\\" + threefile + "\\" + fourfile);
                    }
                    else
                    {
                        System.Windows.MessageBox.Show("创建目录：{0}失败", secondfile);
                        return false;
                    }
                }
                else
                {
                    return CreateAndCheckDirectory(firstfile + "\\" + secondfile + "\\" + threefile + "\\" + fourfile);
                } 
                #endregion
            }
        }
        /// <summary>
        /// 创建多级目录，并且判断是否存在
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public bool CreateAndCheckDirectory(string filePath)
        {
            // The flag is overwritten at every level, so the result reflects only the last level.
            // An earlier failure shows a message but does not stop the loop.
            bool isSuccessToCheckAndCreate = false;
            string stringPath = "";
            Uri url = new Uri("ftp://" + this.Ftp + "/");
            string[] pathList = filePath.Split(new char[] { '\\' });
            for (int i = 0; i < pathList.Length; i++)
            {
                stringPath = stringPath + pathList[i] + "/";
                //判断当前层级文件夹是否存在
                url = new Uri("ftp://" + this.Ftp + "/" + stringPath);
                if (!this.DirectoryIsExist(url, this.UserName, this.PassWord))//文件夹是否存在
                {
                    //如果不存在则创建当前层级文件夹
                    url = new Uri("ftp://" + this.Ftp + "/" + stringPath);
                    if (CreateDirectory(url, this.UserName, this.PassWord))
                    {
                        isSuccessToCheckAndCreate = true;
                    }
                    else
                    {
                        System.Windows.MessageBox.Show("创建目录：{0}失败", stringPath);
                        isSuccessToCheckAndCreate = false;
                    }
                }
                else
                {
                    isSuccessToCheckAndCreate = true;
                }
            }
            return isSuccessToCheckAndCreate;
        }
        /// <summary>
        /// 创建目录
        /// </summary>
        /// <param name="IP"></param>
        /// <param name="UserName"></param>
        /// <param name="PassWord"></param>
        /// <returns></returns>
        public bool CreateDirectory(Uri IP, string UserName, string PassWord)
        {
            try
            {
                // This local reqFTP hides the shared field, so the request that Connect stored is
                // left alone. Any failure, such as the server refusing MKD, returns false instead
                // of throwing.
                FtpWebRequest reqFTP = (FtpWebRequest)WebRequest.Create(IP);
                reqFTP.Credentials = new NetworkCredential(UserName, PassWord);
                reqFTP.Proxy = null;
                reqFTP.KeepAlive = false;
                // 操作
                reqFTP.Method = WebRequestMethods.Ftp.MakeDirectory;
                reqFTP.UseBinary = true;
                // 响应
                FtpWebResponse response = reqFTP.GetResponse() as FtpWebResponse;
                // 关闭响应
                response.Close();
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 判断目录是否存在
        /// </summary>
        /// <param name="pFtpServerIP"></param>
        /// <param name="pFtpUserID"></param>
        /// <param name="pFtpPW"></param>
        /// <returns></returns>
        public bool DirectoryIsExist(Uri pFtpServerIP, string pFtpUserID, string pFtpPW)
        {
            // Null stands for any failed LIST, so an unreachable server or a rejected login also
            // reads as a missing directory.
            if (GetFileList(pFtpServerIP, pFtpUserID, pFtpPW) == null)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 文件列表
        /// </summary>
        /// <param name="pFtpServerIP">服务器IP</param>
        /// <param name="pFtpUserID">用户名</param>
        /// <param name="pFtpPW">密码</param>
        /// <returns></returns>
        public string[] GetFileList(Uri pFtpServerIP, string pFtpUserID, string pFtpPW)
        {
            // This local StringBuilder named FileList hides the property of the same name.
            StringBuilder FileList = new StringBuilder();
            try
            {
                FtpWebRequest reqFTP;
                reqFTP = (FtpWebRequest)WebRequest.Create(pFtpServerIP);
                reqFTP.UseBinary = true;
                reqFTP.Credentials = new NetworkCredential(pFtpUserID, pFtpPW);
                reqFTP.Method = WebRequestMethods.Ftp.ListDirectoryDetails;
                WebResponse response = reqFTP.GetResponse();
                StreamReader reader = new StreamReader(response.GetResponseStream());
                string line = reader.ReadLine();
                while (line != null)
                {
                    FileList.Append(line);
                    FileList.Append("\n");
                    line = reader.ReadLine();
                }
                reader.Close();
                response.Close();
                // Every line is followed by "\n", so the split ends with an empty entry: lines "x"
                // and "y" give ["x", "y", ""], and an empty listing gives [""]. Any exception
                // yields null, which DirectoryIsExist depends on.
                return FileList.ToString().Split('\n');
            }
            catch
            {
                return null;
            }
        }
        public bool CheckNetWorkConnect()
        {
            // Returns exactly what CheckFtp returns.
            if (CheckFtp())
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        ///验证Ftp服务器链接是否成功
        /// </summary>
        /// <returns></returns>
        public bool CheckFtp()
        {
            // Starts true and is cleared only by a WebException. Other exception types, such as a
            // URI format error from a bad Ftp value, pass on to the caller.
            bool isConnet = true;
            try
            {
                FtpWebRequest reqFTP = (FtpWebRequest)WebRequest.Create("ftp://" + Ftp);
                reqFTP.Credentials = new NetworkCredential(UserName, PassWord);
                reqFTP.Method = "NLST";
                // The timeout is in milliseconds, so the NLST response must arrive within one
                // second.
                reqFTP.Timeout = 1000;
                FtpWebResponse response = (FtpWebResponse)reqFTP.GetResponse();
                response.Close();
            }
            catch (WebException ex)//链接失败时进入方法
            {
                // Only a connect failure shows a message. Other statuses, such as a rejected
                // login, return false without one.
                if (ex.Status == WebExceptionStatus.ConnectFailure)
                {
                    System.Windows.MessageBox.Show(ex.Message);
                }
                isConnet = false;
            }
            return isConnet;
        }
        /// <summary>
        /// 获取文件列表
        /// </summary>
        /// <param name="srcpath"></param>
        /// <returns></returns>
        public List<FileStruct> GetFileList(string srcpath)
        {
            // A failure leaves this empty list, so callers that assign the result show an empty
            // directory rather than null.
            List<FileStruct> FileList = new List<FileStruct>();
            WebResponse Response = null;
            string uri = string.Format("ftp://{0}/{1}", this.Ftp, srcpath);
            try
            {
                FtpWebRequest Request = WebRequest.Create(uri) as FtpWebRequest;
                Request.UseBinary = true;
                Request.Credentials = new NetworkCredential(UserName, PassWord);
                Request.Method = WebRequestMethods.Ftp.ListDirectoryDetails;
                Response = Request.GetResponse();
                // Parsing happens inside the try, so a record the parsers cannot read makes them
                // throw and empties the whole listing.
                FileList = ListFilesAndDirectories(Response as FtpWebResponse).ToList<FileStruct>();
                Response.Close();
            }
            catch
            {
                if (Response != null)
                {
                    Response.Close();
                }
            }
            return FileList;
        }
        public FileStruct[] ListFilesAndDirectories(FtpWebResponse Response)
        {
            // Reads the whole LIST text with the system default code page, switching to another
            // encoding when a byte order mark is present.
            StreamReader sr = new StreamReader(Response.GetResponseStream(), Encoding.Default, true);
            string str = sr.ReadToEnd();
            return GetList(str);
        }
        FileStruct[] GetList(string datastring)
        {
            List<FileStruct> myListArray = new List<FileStruct>();
            // Splitting on '\n' alone leaves a trailing '\r' on lines from servers that end lines
            // with CRLF, and the Trim calls in both parsers remove it.
            string[] dataRecords = datastring.Split('\n');
            // One style is chosen from the first record it recognises and applied to every line.
            // Unknown skips all lines and gives an empty array.
            FileListStyle _directoryListStyle = GuessFileListStyle(dataRecords);
            foreach (string s in dataRecords)
            {
                if (_directoryListStyle != FileListStyle.Unknown && s != "")
                {
                    FileStruct f = new FileStruct();
                    // With the ".." placeholder, a record that the switch does not replace is
                    // dropped by the name filter below.
                    f.Name = "..";
                    switch (_directoryListStyle)
                    {
                        case FileListStyle.UnixStyle:
                            f = ParseFileStructFromUnixStyleRecord(s);
                            break;
                        case FileListStyle.WindowsStyle:
                            f = ParseFileStructFromWindowsStyleRecord(s);
                            break;
                    }
                    // The current-directory and parent-directory entries are left out of the
                    // listing.
                    if (f.Name != "." && f.Name != "..")
                    {
                        myListArray.Add(f);
                    }
                }
            }
            return myListArray.ToArray();
        }
        private FileStruct ParseFileStructFromWindowsStyleRecord(string Record)
        {
            FileStruct f = new FileStruct();
            string processstr = "";
            string dateStr = Record.Trim();
            //07-23-13  01:50PM       <DIR>          $360
            //07-15-13  02:11PM                27996806 整理文档.rar
            string date = dateStr.Substring(0, 8);
            // Fixed widths follow the sample above: 8 characters of date, then, after trimming, 7
            // characters of time such as "02:11PM", then either "<DIR>" or the byte size followed
            // by the name.
            dateStr = dateStr.Substring(8, dateStr.Length - 8).Trim();
            string time = dateStr.Substring(0, 7);
            dateStr = dateStr.Substring(7, dateStr.Length - 7).Trim();
            System.Globalization.DateTimeFormatInfo dtFormat = new System.Globalization.CultureInfo("en-US", false).DateTimeFormat;
            dtFormat.ShortTimePattern = "t";
            // "07-15-13 02:11PM" is parsed with en-US rules, treated as local time and converted
            // to UTC.
            f.CreateTime = DateTime.Parse(date + " " + time, dtFormat).ToUniversalTime();
            // Directory entries carry no size, so their fileSize stays unset.
            if (dateStr.Substring(0, 5) == "<DIR>")
            {
                f.IsDirectory = true;
                dateStr = dateStr.Substring(5, dateStr.Length - 5).Trim();
            }
            else
            {
                // The first space-separated token is the size. Removing it from the string leaves
                // the name, spaces included.
                processstr = dateStr.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)[0];
                dateStr = dateStr.Replace(processstr, "").Trim();
                f.IsDirectory = false;
            }
            if (!string.IsNullOrWhiteSpace(processstr))
            {
                long k = 1024;
                long M = k * 1024;
                long G = M * 1024;
                // Thresholds are powers of 1024. 27996806 bytes is at least 1048576, so it becomes
                // 27996806 / 1048576 rounded to two places, "26.7MB". The GB format puts a space
                // before the unit; the others do not.
                if (Convert.ToInt64(processstr) >= G)
                {

                    f.fileSize = string.Format("{0} GB", Math.Round(Convert.ToDouble(processstr) / G, 2));

                }
                else if (Convert.ToInt64(processstr) >= M)
                {
                    f.fileSize = string.Format("{0}MB", Math.Round(Convert.ToDouble(processstr) / M, 2));
                }
                else if (Convert.ToInt64(processstr) >= k)
                {
                    f.fileSize = string.Format("{0}KB", Math.Round(Convert.ToDouble(processstr) / k, 2));
                }
                else
                {
                    f.fileSize = string.Format("{0}B", processstr);
                }
            }
            f.Name = Encoding.UTF8.GetString(Encoding.UTF8.GetBytes(dateStr));
            return f;
        }
        private FileStruct ParseFileStructFromUnixStyleRecord(string Record)
        {
            FileStruct f = new FileStruct();
            string processstr = Record.Trim();
            // For "drwxr-xr-x 2 owner group 4096 Jul 23 13:50 name", the first 10 characters are
            // the permission flags, and a leading 'd' marks a directory.
            f.Flags = processstr.Substring(0, 10);
            f.IsDirectory = (f.Flags[0] == 'd');
            // Skipping 11 characters drops the flags and the space after them, leaving "2 owner
            // group 4096 Jul 23 13:50 name".
            processstr = (processstr.Substring(11)).Trim();
            // Fields are taken from the left: the link count is dropped, then owner and group are
            // kept, then the size is dropped, leaving "Jul 23 13:50 name". Unix entries therefore
            // get no fileSize.
            _cutSubstringFromStringWithTrim(ref processstr, ' ', 0);   //跳过一部分
            f.Owner = _cutSubstringFromStringWithTrim(ref processstr, ' ', 0);
            f.Group = _cutSubstringFromStringWithTrim(ref processstr, ' ', 0);
            _cutSubstringFromStringWithTrim(ref processstr, ' ', 0); //跳过一部分
            // The third token is either a year or a time of day, since listings show a time such
            // as "13:50" in place of the year for recent files.
            string yearOrTime = processstr.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)[2];
            if (yearOrTime.IndexOf(":") >= 0)  //time 
            {
                // A time is replaced by the current year so the date can be parsed, giving "Jul 23
                // YYYY name". The time of day is lost.
                processstr = processstr.Replace(yearOrTime, DateTime.Now.Year.ToString());
            }
            // Cutting at the first space from index 8 takes "Jul 23 YYYY", ending at the space
            // after a four-digit year. What remains is the name, spaces included.
            f.CreateTime = DateTime.Parse(_cutSubstringFromStringWithTrim(ref processstr, ' ', 8));
            f.Name = processstr;   //最后就是名称 
            return f;
        }
        private string _cutSubstringFromStringWithTrim(ref string s, char c, int startIndex)
        {
            // Returns the text before the first c at or after startIndex and leaves s as the
            // trimmed remainder: "owner group x" gives "owner" and leaves "group x". When c is
            // absent IndexOf returns -1 and Substring throws, and GetFileList(string) turns that
            // into an empty listing.
            int pos1 = s.IndexOf(c, startIndex);
            string retString = s.Substring(0, pos1);
            s = (s.Substring(pos1)).Trim();
            return retString;
        }
        public FileListStyle GuessFileListStyle(string[] recordList)
        {
            foreach (string s in recordList)
            {
                // The Unix pattern has ten one-character alternatives tested against exactly ten
                // characters, so all ten must match, as in "-rw-r--r--". The Windows test likewise
                // needs the first eight characters to form a date such as "07-23-13". The first
                // record that matches either test decides the style.
                if (s.Length > 10
                     && Regex.IsMatch(s.Substring(0, 10), "(-|d)(-|r)(-|w)(-|x)(-|r)(-|w)(-|x)(-|r)(-|w)(-|x)"))
                {
                    return FileListStyle.UnixStyle;
                }
                else if (s.Length > 8
                     && Regex.IsMatch(s.Substring(0, 8), "[0-9][0-9]-[0-9][0-9]-[0-9][0-9]"))
                {
                    return FileListStyle.WindowsStyle;
                }
            }
            return FileListStyle.Unknown;
        }
        /// <summary>
        /// 断点续上传
        /// </summary>
        /// <param name="localFullPath">本地文件的绝对路径(@"c:\task\task.exe")</param>
        /// <param name="remoteFilepath">要求上传的FTP上相对路径(@"pictures\icons\huge")</param>
        public bool FtpUploadBroken(string localFullPath, string remoteFilepath,Action<long,long> updateProgress)
        {
            // A null directory is treated as the server root.
            if (remoteFilepath == null)
            {
                remoteFilepath = "";
            }
            string fileName = string.Empty;
            bool isUploading = true;
            FileInfo fileInfo = new FileInfo(localFullPath);
            long allbye = fileInfo.Length;            //获取文件的大小
            fileName = fileInfo.Name;
            // The remote size of the same file name is the resume point. GetFileSize yields 0 when
            // the file is absent or the query fails, and the upload then starts from the
            // beginning.
            long startfileSize = GetFileSize(fileName, remoteFilepath);        //check the remote file size
            // A remote copy at least as long as the local file returns false without sending
            // anything. An empty local file against a missing remote one also ends here, because 0
            // >= 0.
            if (startfileSize >= allbye)          //If the file has been uploaded, then no longer execute
            {
                return false;
            }
            long startbye = startfileSize;
            if (updateProgress!=null)
            {
                // The first report runs on the calling thread. With 4096 bytes already on the
                // server out of 10000, it shows 4096*100/10000 rounded, 41%.
                updateProgress(allbye, startfileSize);
            }
            string remoteFile = "";
            string[] lsit = remoteFilepath.Split(new char[] { '\\' });
            for (int i = 0; i < lsit.Length; i++)
            {
                remoteFile = remoteFile + lsit[i] + "/";
            }
            //Create an FTPWebRequest instance to describe the upload method to the FTP server
            FtpWebRequest ftpWebRequest = (FtpWebRequest)WebRequest.Create(new Uri("ftp://" + Ftp + "/" + remoteFile + fileName));//指定上传路径            
            ftpWebRequest.Credentials = new NetworkCredential(UserName, PassWord);  //指定用户验证信息
            ftpWebRequest.KeepAlive = false; //在请求之后关闭连接
            ftpWebRequest.Method = WebRequestMethods.Ftp.AppendFile;//指定执行上传的动作（上传续传文件（APPE））
            ftpWebRequest.UseBinary = true; //指定文件传输的数据类型
            ftpWebRequest.ContentLength = fileInfo.Length; //改变上传文件的长度

            int bufferSize = 2048;  //设置缓冲区大小
            byte[] fileContents = new byte[bufferSize];  //以制定的大小创建一个缓冲区实例
            FileStream fileStream = fileInfo.OpenRead(); //打开要上传的文件
            Stream stream = null;
            try
            {
                stream = ftpWebRequest.GetRequestStream(); //字节流面向IO
                // Seeking the local file to the remote length makes APPE add only the missing
                // tail. With 4096 bytes on the server, bytes from offset 4096 onward are sent.
                fileStream.Seek(startfileSize, SeekOrigin.Begin);
                int contentLen = fileStream.Read(fileContents, 0, bufferSize);//读取一块文件，从本地文件读取一块到事先定义的缓冲区
                while (contentLen != 0) //当等于0时表明文件已经读到尾部了
                {
                    stream.Write(fileContents, 0, contentLen);//上传这一块文件，这一块的大小从本地读取时就决定了,ps:网络环境下，文件太大时会被切块传输的
                    contentLen = fileStream.Read(fileContents, 0, bufferSize);//继续读取本地另外一块文件
                    startbye += contentLen; //记录已经上传的大小
                    if (updateProgress!=null)
                    {
                        // Same synchronous dispatcher call as in FtpBrokenDownload, so the worker
                        // waits for the UI thread after every 2048-byte chunk.
                        new Action(() => System.Windows.Application.Current.Dispatcher.Invoke(new MethodInvoker(() =>
                        {
                            updateProgress(allbye, startbye);
                        })))();
                    }
                }
                stream.Close();
                fileStream.Close();
            }
            catch
            {
                // isUploading is cleared but the exception is rethrown, so callers receive the
                // exception rather than false. worker_DoWork catches it and reports a failure.
                isUploading = false;
                throw;
            }
            finally
            {
                // On failure the file stream and the request stream are also closed here.
                if (fileStream != null)
                {
                    fileStream.Close();
                }
                if (stream!=null)
                {
                    stream.Close();
                }
            }
            // Reached only after the whole tail was written, so the value is true here.
            return isUploading;
        }
        /// <summary>
        /// 去除字符串中的空格符
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        static string RemoveSpaces(string str)
        {
            // Keeps each character whose ASCII encoding is not 32, which removes plain spaces.
            // Characters outside ASCII encode to '?' and are kept.
            string ReturnValue = "";
            CharEnumerator CE = str.GetEnumerator();

            while (CE.MoveNext())
            {
                byte[] _Byte = new byte[1];
                _Byte = System.Text.Encoding.ASCII.GetBytes(CE.Current.ToString());
                if (_Byte[0] != 32)
                {
                    ReturnValue = ReturnValue + CE.Current.ToString();
                }
            }
            string str1 = 
                  System.DateTime.Now.Year.ToString() 
                + System.DateTime.Now.Month.ToString()
                + System.DateTime.Now.Day.ToString()
                + System.DateTime.Now.Hour.ToString()
                + System.DateTime.Now.Minute.ToString()
                + System.DateTime.Now.Second.ToString()
                + System.DateTime.Now.Millisecond.ToString();
            // Returns only the last two dot-separated pieces: "my file.tar.gz" becomes
            // "myfile.tar.gz" and then "tar.gz", and "a b.txt" gives "ab.txt". A string with no
            // dot has one piece, so index -1 throws.
            return ReturnValue.Split('.')[ReturnValue.Split('.').Length - 2]
            + "." + ReturnValue.Split('.')[ReturnValue.Split('.').Length - 1];
        }
        /// <summary>
        /// 获取指定文件名的文件在ftp上的大小
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="remoteFilepath"></param>
        /// <returns></returns>
        public long GetFileSize(string filename, string remoteFilepath)
        {
            try
            {
                // FileInfo reduces filename to its last path component, so "C:\x\a.txt" is looked
                // up as "a.txt".
                FileInfo fileInfo = new FileInfo(filename);                
                string ftpuri;
                if (remoteFilepath.Length == 0)
                {
                     ftpuri = "ftp://" + Ftp + "/" + fileInfo.Name;                    
                }
                else
                {
                    ftpuri = "ftp://" + Ftp + "/" + remoteFilepath + "/" + fileInfo.Name;                    
                }
                FtpWebRequest reqFTP = (FtpWebRequest)WebRequest.Create(ftpuri);
                reqFTP.KeepAlive = false;
                reqFTP.UseBinary = true;
                reqFTP.Credentials = new NetworkCredential(this.UserName, this.PassWord);//获取文件大小操作：
                reqFTP.Method = WebRequestMethods.Ftp.GetFileSize;
                FtpWebResponse response = (FtpWebResponse)reqFTP.GetResponse(); ;
                // For SIZE, ContentLength holds the full remote length in bytes.
                return response.ContentLength;
            }
            catch
            {
                // A missing file, a refused SIZE and an empty file all come back as 0, which the
                // upload and download callers treat as nothing transferred yet.
                return 0;//拿不到文件大小，则返回0
            }
        }
        /// <summary>
        /// 获取某个文件在ftp上的大小(...填写ftp文件名)
        /// </summary>
        /// <param name="remoteFilepath"></param>
        /// <returns></returns>
        public long GetFileSize(string remoteFilepath)
        {
            try
            {

                // The path is used whole, so it must already use '/' separators, for example
                // "a/b/f.txt".
                FtpWebRequest reqFTP = (FtpWebRequest)WebRequest.Create("ftp://" + Ftp + "/" + remoteFilepath);
                reqFTP.KeepAlive = false;
                reqFTP.UseBinary = true;
                reqFTP.Credentials = new NetworkCredential(this.UserName, this.PassWord);//获取文件大小
                reqFTP.Method = WebRequestMethods.Ftp.GetFileSize;
                FtpWebResponse response = (FtpWebResponse)reqFTP.GetResponse();
                return response.ContentLength;
            }
            catch
            {
                return 0;  //拿不到文件大小，则返回0
            }
        }
        /// <summary>
        /// 删除文件
        /// </summary>
        /// <param name="filename"></param>
        public void DeleteFileName(string filename)//准备删除单个文件的方法
        {
            try
            {
                // Uses the shared reqFTP that Connect prepares, so the URI, binary mode and
                // credentials come from there. Only keep-alive and DELE are set here.
                string uri = "ftp://" + Ftp + "/" +  filename;
                Connect(uri);
                reqFTP.KeepAlive = false;//请求后执行的操作
                reqFTP.Method = WebRequestMethods.Ftp.DeleteFile;//删除
                FtpWebResponse ftpWebResponse = (FtpWebResponse)reqFTP.GetResponse();  //删除操作
                ftpWebResponse.Close();
            }
            catch (Exception e)
            {
                // Errors are shown here and not rethrown to the caller.
                MessageBox.Show(e.Message, "删除错误");
            }
        }
        /// <summary>
        /// 上报(true)或下发(false)数据包在服务器上的根目录，后接给定的相对路径
        /// </summary>
        private static string RootPath(bool isUpReported, string path, string separator)
        {
            // RootPath(true, "a\b", "\") gives "数据上报\a\b", and false with "/" puts "数据下发/" in
            // front. The separator must match how the target method splits or joins the path.
            return (isUpReported ? "数据上报" : "数据下发") + separator + path;
        }
        /// <summary>
        /// 文件断点下载（isUpReported：在数据上报目录(true)或数据下发目录(false)下）
        /// </summary>
        public bool FtpBrokenDownload(string remoteFileName, string localFileName, bool ifCredential, long size, Action<long, long> updateProgress, bool isUpReported)
        {
            // Uses '/' because FtpBrokenDownload joins the remote name straight into the URI.
            return FtpBrokenDownload(RootPath(isUpReported, remoteFileName, "/"), localFileName, ifCredential, size, updateProgress);
        }
        /// <summary>
        /// 断点续上传（isUpReported：到数据上报目录(true)或数据下发目录(false)下）
        /// </summary>
        public bool FtpUploadBroken(string localFullPath, string remoteFilepath, Action<long, long> updateProgress, bool isUpReported)
        {
            // Uses '\' because FtpUploadBroken splits the directory on backslashes before it
            // builds the URI.
            return FtpUploadBroken(localFullPath, RootPath(isUpReported, remoteFilepath, "\\"), updateProgress);
        }
        /// <summary>
        /// 创建多级目录，并且判断是否存在（isUpReported：在数据上报目录(true)或数据下发目录(false)下）
        /// </summary>
        public bool CreateAndCheckDirectory(string filePath, bool isUpReported)
        {
            // Uses '\' because CreateAndCheckDirectory splits on backslashes, so the root folder
            // is checked, and created if missing, first.
            return CreateAndCheckDirectory(RootPath(isUpReported, filePath, "\\"));
        }
        /// <summary>
        /// 删除文件（isUpReported：数据上报目录(true)或数据下发目录(false)下的文件）
        /// </summary>
        public void DeleteFileName(string filename, bool isUpReported)
        {
            // Uses '/' because DeleteFileName puts the name straight into the URI.
            DeleteFileName(RootPath(isUpReported, filename, "/"));
        }
        static object StateConnet = new object();

        /// <summary>
        /// Nested parameterless delegate that the new Action(() =&gt; ...)() wrappers in the
        /// transfer loops bind to. Inside this class, Action without type arguments resolves to
        /// this delegate, while Action&lt;long, long&gt; still names the System generic delegate.
        /// </summary>
        private delegate void Action();

    }
}
