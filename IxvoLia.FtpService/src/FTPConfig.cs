using System.Configuration;

namespace IxvoLia.FtpService
{
    /// <summary>
    /// The FTP server the transfer screens list and fetch packets from: the same "Ftp", "UserName" and
    /// "PassWord" app settings the transfer window's view model starts from.
    /// </summary>
    public static class FTPConfig
    {
        /// <summary>
        /// The server's address as a URL (the screens add the folder to it): ftp:// and the "Ftp" setting (host:port).
        /// </summary>
        public static string ServerUrl
        {
            get { return "ftp://" + ConfigurationManager.AppSettings["Ftp"]; }
        }

        public static string UserName
        {
            get { return ConfigurationManager.AppSettings["UserName"]; }
        }

        public static string Password
        {
            get { return ConfigurationManager.AppSettings["PassWord"]; }
        }
    }
}
