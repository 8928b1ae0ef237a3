/*
 * A plain holder for one FTP listing entry. The size is kept as text and the creation time as a
 * DateTime.
 */
using System;

namespace IxvoLia.FtpService
{
    /// <summary>
    /// FTP 目录列表中的一项（文件或文件夹）
    /// </summary>
    public class FileStruct
    {
        public string Flags { get; set; }
        public string Owner { get; set; }
        public string Group { get; set; }
        public bool IsDirectory { get; set; }
        public DateTime CreateTime { get; set; }
        public string Name { get; set; }
        public string fileSize { get; set; }
    }
}
