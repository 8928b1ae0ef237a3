using System;
using System.IO;
using System.Linq;
using System.Net;
using IxvoLia.FtpService;
using Xunit;

namespace AnnualReport.Tests.Transfer
{
    /// <summary>
    /// The FTP window's view model against the local vsftpd of .ci/services.sh, its address, user and password
    /// taken from the app settings (tests/App.config) as the window takes them: the window lists and uploads as
    /// the user into the folder it shows (LabelDir) and downloads from it as the user too.
    /// </summary>
    public class FtpServiceTests : IDisposable
    {
        private readonly string folder = "t_transfer_" + Guid.NewGuid().ToString("N");
        private readonly string local = Path.Combine(Path.GetTempPath(), "t_transfer_ftp_" + Guid.NewGuid().ToString("N"));
        private readonly FtpServiceViewModel vm = new FtpServiceViewModel();

        public FtpServiceTests()
        {
            Directory.CreateDirectory(local);
        }

        public void Dispose()
        {
            Directory.Delete(local, true);
            foreach (var item in new FtpServiceViewModel().GetFileList("/" + folder + "/"))
            {
                Send(WebRequestMethods.Ftp.DeleteFile, "/" + folder + "/" + item.Name);
            }
            Send(WebRequestMethods.Ftp.RemoveDirectory, "/" + folder);
        }

        private void Send(string method, string path)
        {
            try
            {
                var request = (FtpWebRequest)WebRequest.Create("ftp://" + vm.Ftp + path);
                request.Credentials = new NetworkCredential(vm.UserName, vm.PassWord);
                request.Method = method;
                request.GetResponse().Close();
            }
            catch (WebException)
            {
            }
        }

        [Fact]
        public void FileIsUploadedListedAndDownloadedAgain()
        {
            Assert.Equal("127.0.0.1:2121", vm.Ftp);
            // Connect (OkCommand): the root listed, LabelDir "/"; a folder is made and opened by double-click.
            vm.FileList = vm.GetFileList(" ");
            vm.LabelDir = "/";
            Assert.True(vm.CreateDirectory(new Uri("ftp://" + vm.Ftp + "/" + folder), vm.UserName, vm.PassWord));
            Assert.Contains(vm.GetFileList(" "), f => f.Name == folder && f.IsDirectory);
            vm.TraverseFolder(folder);
            Assert.Equal("/" + folder + "/", vm.LabelDir);
            Assert.Empty(vm.FileList);

            string upload = Path.Combine(local, "unit.zip");
            byte[] content = Enumerable.Range(0, 5000).Select(i => (byte)(i * 7)).ToArray();
            File.WriteAllBytes(upload, content);
            Assert.True(vm.FtpUploadBroken(upload, vm.LabelDir, null));
            // The same file again: the server already has all of it.
            Assert.False(vm.FtpUploadBroken(upload, vm.LabelDir, null));

            var listed = Assert.Single(vm.GetFileList(vm.LabelDir));
            Assert.Equal("unit.zip", listed.Name);
            Assert.False(listed.IsDirectory);
            Assert.Equal(5000, vm.GetFileSize(vm.LabelDir + "unit.zip"));

            // Download as the window does (with the login), resuming after the bytes already on disk.
            string download = Path.Combine(local, "down.zip");
            File.WriteAllBytes(download, content.Take(1000).ToArray());
            Assert.True(vm.FtpBrokenDownload(vm.LabelDir + listed.Name, download, true, vm.ReaderFile(download)));
            Assert.Equal(content, File.ReadAllBytes(download));
        }

        [Fact]
        public void WrongPasswordListsNothingAndUploadFailsNotLoggedIn()
        {
            vm.PassWord = "wrong";
            string upload = Path.Combine(local, "unit.zip");
            File.WriteAllText(upload, "data");

            Assert.Empty(vm.GetFileList(" "));
            var ex = Assert.Throws<WebException>(() => vm.FtpUploadBroken(upload, "/", null));
            Assert.Equal(FtpStatusCode.NotLoggedIn, ((FtpWebResponse)ex.Response).StatusCode);
        }
    }
}
