/*
 * Stages data tables as files in a "ziptemp" folder under the application directory, packs that
 * folder into a fingerprinted upload archive, and unpacks such archives again. AddDataSetFile
 * writes each non-empty table as XML plus batched SQL insert scripts, optionally into a subfolder.
 * ZipAll then wraps the staged files in a password-protected data.zip and adds a code package
 * built in the "ziptemp1" scratch folder. It zips everything into the output file, renames it with
 * its MD5 hash, and hands the staging folder to ArchiveHelpser.ClearFolder. Both folders are
 * static and shared by all instances, and ziptemp1 is emptied at the start of every ZipAll,
 * CheckZip, UnZipCodeFile and UnZip call.
 */
using Beldevo.Model;
using IxvoLia.Common;
using LogHelper = Beldevo.Year_2017_Rep.Common.LogHelper;
using LogType = Beldevo.Year_2017_Rep.Common.LogType;
using IxvoLia.Configuration;
using IxvoLia.Model;
using IxvoLia.Unity;
using System.Text;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

namespace IxvoLia.DataTransService
{
    public class Archive
    {
        /// <summary>
        /// Staging folder that AddDataSetFile fills and ZipAll packs; ZipAll and UnZip pass it to
        /// ArchiveHelpser.ClearFolder, so its contents last only for one export or import.
        /// </summary>
        private static string _ZipTempFolder = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "ziptemp");
        /// <summary>
        /// Scratch folder that ClearPath deletes and recreates on each use, so what one call leaves
        /// there is gone after the next call that resets it.
        /// </summary>
        private static string _ZipTemp1Folder = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "ziptemp1");
        /// <summary>
        /// Destination folder for report files moved by MoveFXBG.
        /// </summary>
        private static string _FXBGFolder = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "FXBG");
        public static string ZipTempFolder { get { return _ZipTempFolder; } }
        /// <summary>
        /// The password of the unit-code packages (DQDM_/DWDM_) that ZipAll writes; the 2015 simplified client reads them with it.
        /// </summary>
        public const string CodePackagePassword = "123456";
        /// <summary>
        /// Only the staging and report folders are created here; ziptemp1 is created on demand by
        /// CheckZipTemp1Path.
        /// </summary>
        public Archive()
        {
            CheckPath(_ZipTempFolder);
            CheckPath(_FXBGFolder);
        }
        private void CheckPath(string path)
        {
            if (!System.IO.Directory.Exists(path))
            {
                System.IO.Directory.CreateDirectory(path);
            }
        }
        /// <summary>
        /// Creates the target's directory if needed and overwrites the file with the object's XML;
        /// the result is always true, and write or serialization errors propagate.
        /// </summary>
        public bool AddObjectFile(object obj, string Filename)
        {
            bool result = true;
            string path = new FileInfo(Filename).DirectoryName;
            CheckPath(path);
            string streamstr = XmlSerializerHelper.ObjectToXml(obj);
            File.WriteAllText(Filename, streamstr);
            return result;
        }
        /// <summary>
        /// Raised with progress messages; ExportBase forwards it to its own OnExporting.
        /// </summary>
        public event Action<string> OnExporting;

        /// <summary>
        /// 添加文件到临时目录中
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="path">可以为空，为空时存储到临时文件根目录</param>
        /// <returns></returns>
        public bool AddDataSetFile(List<DataTable> ds, String path, string deletfilter)
        {
            if (OnExporting != null)
            {
                string s = string.Format("正在处理地区代码为:{0} 数据！", path);
                OnExporting(s);
            }
            string FullPath = "";
            if (string.IsNullOrEmpty(path))
            {
                FullPath = _ZipTempFolder;
            }
            else
            {
                FullPath = Path.Combine(_ZipTempFolder, path);
            }
            CheckPath(FullPath);
            foreach (DataTable item in ds)
            {
                // An empty table produces neither an XML nor an SQL file.
                if (item.Rows.Count == 0)
                {
                    if (item != null)
                    {
                        item.Dispose();
                    }
                    continue;
                }
                if (OnExporting != null)
                {
                    string s = string.Format("正在处理地区代码为:{0} {1}数据！", path, item.TableName);
                    OnExporting(s);
                }
                try
                {
                    WriteXml(FullPath, item);
                    WriteSql(item, FullPath);
                }
                catch (Exception ex)
                {
                    LogHelper.GetLogHelper().Writelog(LogType.Error, ex.Message);
                    throw;
                }
                finally
                {
                    if (item != null)
                    {
                        item.Dispose();
                    }
                }
            }
            return true;
        }

        private void WriteXml(string FullPath, DataTable dt)
        {
            // With a limit of 1000 and 2500 rows, the loop writes rows 0–999, 1000–1999 and
            // 2000–2499 to T.1000.xml, T.2000.xml and T.2500.xml. Each suffix is the exclusive end
            // index. A table with exactly 1000 rows goes through the loop and becomes T.1000.xml,
            // not T.xml.
            var max = CommentConfig.MaxXmlCount;
            if (dt.Rows.Count < max)
            {
                var path = Path.Combine(FullPath, dt.TableName + CommentFileName.XmlExtend);
                dt.WriteXml(path, XmlWriteMode.IgnoreSchema);
                return;
            }
            for (int i = 0; i < dt.Rows.Count; i += max)
            {
                var dt1 = dt.Clone();
                int j = i;
                for (; j < i + max && j < dt.Rows.Count; j++)
                {
                    dt1.ImportRow(dt.Rows[j]);
                }
                var path = Path.Combine(FullPath, dt.TableName + "." + j + CommentFileName.XmlExtend);
                dt1.WriteXml(path, XmlWriteMode.IgnoreSchema);
            }

        }
        void WriteSql(DataTable item, string fullPath)
        {
            if (item.Rows.Count == 0)
            {
                return;
            }
            string path = Path.Combine(fullPath, item.TableName + CommentFileName.SqlExtend);
            // Each output line is one multi-row insert holding at most 100 rows; 250 rows give
            // three lines with 100, 100 and 50 value groups.
            int Max = 100;
            StringBuilder sb = new StringBuilder();
            // The column header is built once and reused for every batch, because sb is cleared
            // for each line.
            GetColumnSql(item, sb);
            var columsql = sb.ToString();

            FileInfo file = new FileInfo(path);
            using (StreamWriter sw = file.CreateText())
            {
                for (int i = 0; i < item.Rows.Count; i += Max)
                {
                    sb.Clear();
                    sb.Append(columsql);
                    sb.Append(") values (");
                    for (int j = i; j < i + Max && j < item.Rows.Count; j++)
                    {
                        GetRowSql(item, sb, j);
                        sb.Append("),(");
                    }
                    // Drops the trailing ",(" after the last row group, leaving "...),(...)"
                    // closed by ";".
                    sb.Length -= 2;
                    sb.Append(";");
                    sw.WriteLine(sb.ToString());
                }
            }
        }
        void GetColumnSql(DataTable item, StringBuilder sb)
        {
            // The literal "{0}" is emitted before the table name, so table XS yields "insert  into
            // {0}XS ( " and the placeholder stays in the written script.
            sb.AppendFormat("insert  into  {1}{0}", item.TableName, "{0}");
            sb.Append(" ( ");
            //构建列名
            for (int j = 0; j < item.Columns.Count; j++)
            {
                // RecordID is left out here and in GetRowSql, so column names and values stay
                // aligned.
                if (item.Columns[j].ColumnName == "RecordID")
                {
                    continue;
                }
                sb.Append(item.Columns[j].ColumnName);
                sb.Append(",");
            }
            sb.Length -= 1;
        }
        /// <summary>
        /// Appends row j's values, comma separated, in column order, using the same RecordID skip
        /// as GetColumnSql.
        /// </summary>
        void GetRowSql(DataTable item, StringBuilder sb, int j)
        {

            for (int k = 0; k < item.Columns.Count; k++)
            {
                if (item.Columns[k].ColumnName == "RecordID")
                {
                    continue;
                }
                var o = item.Rows[j][k];
                // Null and DBNull are written as an empty quoted string in a string column, else as NULL.
                if (o == null || o == DBNull.Value)
                {
                    // Missing values in string columns become '' and all others become NULL.
                    sb.Append(item.Columns[k].DataType == typeof(string) ? "''," : "NULL,");
                    continue;
                };
                var datatype = item.Columns[k].DataType.ToString();

                switch (datatype)
                {
                    case "System.Int16":
                    case "System.Int32":
                    case "System.Int64":
                    case "System.Double":
                    case "System.Decimal":
                    case "System.UInt16":
                    case "System.UInt32":
                    case "System.UInt64":
                    case "System.Byte":
                    case "System.SByte":
                        // Numeric values are written unquoted, as their ToString text.
                        sb.AppendFormat("{0},", o.ToString());
                        break;
                    case "System.Boolean":
                        if ((bool)o)
                        {
                            sb.Append("1,");
                        }
                        else
                        {
                            sb.Append("0,");
                        }
                        break;
                    case "System.DateTime":
                        // Only the date part is kept as 'yyyy-MM-dd'. A failed TryParse leaves
                        // DateTime.MinValue, which the check replaces with the current date, so
                        // unparseable values are written as today.
                        var dt = DateTime.Now;
                        DateTime.TryParse(o.ToString(), out dt);
                        if (dt <= DateTime.MinValue)
                        {
                            dt = DateTime.Now;
                        }
                        sb.AppendFormat("'{0}',", dt.ToString("yyyy-MM-dd"));
                        break;
                    default:
                        // String-typed columns named tbrq, commontime or tbriqi, matched
                        // case-insensitively, are formatted as dates like DateTime columns; the
                        // continue inside the switch moves on to the next column.
                        if (string.Equals(item.Columns[k].ColumnName, "tbrq", StringComparison.CurrentCultureIgnoreCase)
                            || string.Equals(item.Columns[k].ColumnName, "commontime", StringComparison.CurrentCultureIgnoreCase)
                            || string.Equals(item.Columns[k].ColumnName, "tbriqi", StringComparison.CurrentCultureIgnoreCase)
                            )
                        {
                            dt = DateTime.Now;
                            DateTime.TryParse(o.ToString(), out dt);
                            if (dt <= DateTime.MinValue)
                            {
                                dt = DateTime.Now;
                            }
                            sb.AppendFormat("'{0}',", dt.ToString("yyyy-MM-dd"));
                            continue;
                        }
                        // Other values are quoted after CRLF pairs and single quotes become
                        // spaces; for example it's is written as 'it s'.
                        sb.AppendFormat("'{0}',", o.ToString().Replace("\r\n", " ").Replace("'", " "));
                        break;
                }
            }
            sb.Length -= 1;
        }
        public string ZipAll(string zipoutFullFilename, DataTransferInfo dti)
        {
            try
            {
                CheckZipTemp1Path();
                string path = Path.Combine(_ZipTemp1Folder, "data.zip");
                var path1 = Path.Combine(_ZipTempFolder, "data.zip");
                // The whole staging folder, including region subfolders and DataTransferInfo.xml,
                // goes into the password-protected data.zip.
                ZipHelper.Zip(_ZipTempFolder, path, EncryptModel.key);
                foreach (string str in System.IO.Directory.GetDirectories(_ZipTempFolder))
                {
                    Directory.Delete(str, true);
                }
                // DataTransferInfo.xml is the only file kept, so it stays readable beside data.zip
                // in the outer archive.
                foreach (string str in System.IO.Directory.GetFiles(_ZipTempFolder))
                {
                    if (!str.EndsWith(CommentFileName.DataTransferInfo))
                        File.Delete(str);
                }
                // data.zip moves into staging before ziptemp1 is reset for the code package.
                File.Move(path, path1);
                CheckZipTemp1Path();
                path = Path.Combine(_ZipTemp1Folder, "FeiTongJi");
                // Leaves an empty FeiTongJi subfolder in ziptemp1 before ExportCode writes into
                // that folder.
                ClearPath(path);
                ArchiveHelpser.ExportCode(_ZipTemp1Folder, dti);
                string s = string.Format("DQDM_{0}_{1}_V{2}.zip", dti.DQDM, dti.DQMC, dti.Ver);
                s = Path.Combine(_ZipTempFolder, s);
                ZipHelper.Zip(_ZipTemp1Folder, s, CodePackagePassword);
                if (dti.IsSchoolUser)
                {
                    string di = dti.DQDM;
                    // The district code is cut to six characters unless it ends with "00000". For
                    // example, "123456789012" becomes "123456", while a code ending in 00000 is
                    // kept whole.
                    if (!dti.DQDM.EndsWith("00000") && di.Length > 6)
                    {
                        di = dti.DQDM.Substring(0, 6);
                    }

                    string path2 = Path.Combine(_ZipTempFolder, string.Format("DWDM_{0}_{1}_{2}_V{3}.zip", di, dti.XXDM, dti.XXMC, dti.Ver));
                    // The school package is a byte copy of the DQDM package under a DWDM name;
                    // File.Copy throws if that name already exists.
                    File.Copy(s, path2);
                }
                FileHelper.SetTxtFileContent(Path.Combine(_ZipTempFolder, "defaultpath_version.ini"), UserContext.Instance.Version.Trim());
                // The outer archive has no password and holds DataTransferInfo.xml, data.zip, the
                // code package(s) and the version ini.
                ZipHelper.Zip(_ZipTempFolder, zipoutFullFilename);

                string md5 = MD5Helper.getMD5Hash(zipoutFullFilename);
                // The hash goes before the last dot, so out.zip becomes out_<md5>.zip, and the
                // renamed path is returned.
                var nfilename = zipoutFullFilename.Insert(zipoutFullFilename.LastIndexOf("."), "_" + md5);
                File.Move(zipoutFullFilename, nfilename);
                zipoutFullFilename = nfilename;

            }
            catch (Exception ex)
            {
                // On failure the staging folder is passed to ClearFolder before the error is
                // logged and rethrown, so staged tables must be added again before retrying.
                ArchiveHelpser.ClearFolder(_ZipTempFolder, true);
                LogHelper.GetLogHelper().Writelog(LogType.Error, "上报打包时出错：" + ex.Message);
                throw ex;
            }

            ArchiveHelpser.ClearFolder(_ZipTempFolder, true);

            return zipoutFullFilename;

        }

        /// <summary>
        /// 校验压缩文件
        /// </summary>
        /// <param name="zipoutFullFileName"></param>
        internal void CheckZip(string zipoutFullFileName)
        {
            // Verification uses the current account's district code; an empty result or an error
            // on the first entry aborts. Otherwise the archive is unpacked into a freshly reset
            // ziptemp1, where its contents remain.
            var zipData = ZipFileModel.VerifySBZip(new string[] { zipoutFullFileName }, UserContext.Instance.Account.DQDM);
            if (zipData.Count == 0)
            {
                throw new Exception("检查压缩的数据包出现错误");
            }
            if (!string.IsNullOrEmpty(zipData[0].ErrorInfo))
            {
                throw new Exception("检查压缩的数据包出现错误");
            }
            CheckZipTemp1Path();
            ZipHelper.UnZip(zipoutFullFileName, _ZipTemp1Folder);
        }

        /// <summary>
        /// Despite the name, this empties ziptemp1 rather than only checking it.
        /// </summary>
        private static void CheckZipTemp1Path()
        {
            ClearPath(_ZipTemp1Folder);
        }

        private static void ClearPath(string path)
        {
            // Recursive delete then create leaves an empty, existing directory.
            if (System.IO.Directory.Exists(path))
            {
                System.IO.Directory.Delete(path, true);
            }
            System.IO.Directory.CreateDirectory(path);
        }
        public string UnZipCodeFile(string zipFullPath)
        {
            CheckZipTemp1Path();
            // No password is passed, and the returned path is valid only until the next call that
            // resets ziptemp1.
            ZipHelper.UnZip(zipFullPath, _ZipTemp1Folder);
            return _ZipTemp1Folder;
        }
        public string UnZip(string zipFullPath)
        {
            CheckZipTemp1Path();

            // The inner package is expected at ziptemp/data.zip inside the outer archive.
            string filePath = Path.Combine(_ZipTemp1Folder, "ziptemp", "data.zip");
            //Decompression
            ZipHelper.UnZip(zipFullPath, _ZipTemp1Folder);

            string outFilePath = Path.GetFileNameWithoutExtension(zipFullPath);
            string filedatapath = _ZipTempFolder;
            ArchiveHelpser.ClearFolder(filedatapath, true);
            string decodeStr = EncryptModel.key;

            // The staging folder is cleared before the inner package is extracted into it with
            // EncryptModel.key; null is returned when that extraction reports failure.
            if (ZipHelper.UnZip(filePath, filedatapath, decodeStr))
            {
                string filePattern = "*.*";

                var file = Directory.GetFiles(filedatapath, filePattern, SearchOption.AllDirectories);
                MoveFXBG(file);
                return filedatapath;
            }

            return null;
        }
        /// <summary>
        /// 移动放学报告文件到放学方便于XCOPY
        /// </summary>
        /// <param name="files"></param>
        public void MoveFXBG(string[] files)
        {
            // Only the first path containing "_FXBG", matched case-insensitively anywhere in the
            // path, is moved, and a same-named file already in the report folder is replaced.
            var file = files.FirstOrDefault(t => t.IndexOf("_FXBG", System.StringComparison.CurrentCultureIgnoreCase) != -1);
            if (!string.IsNullOrEmpty(file))
            {
                var fi = new FileInfo(file);
                if (fi != null)
                {
                    var path = Path.Combine(_FXBGFolder, fi.Name);
                    if (File.Exists(path))
                    {
                        File.Delete(path);
                    }
                    fi.MoveTo(path);

                }
            }
        }
    }
}
