/*
 * Writes data tables out as XML files and batched SQL insert scripts in a ziptemp folder under the
 * application directory. It packs that folder into a layered upload archive and unpacks such
 * archives again. AddDataSetFile writes the per-table files through WriteSql, GetColumnSql and
 * GetRowSql. ZipAll zips ziptemp into an inner data.zip protected by EncryptModel.key, empties the
 * folder except the DataTransferInfo file, then adds a code package and a version file. It zips
 * the result and puts the archive's MD5 into its name. UnZip does these steps in reverse and sends
 * any _FXBG file to the FXBG folder. The three folder paths are static, so all instances share
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.IO;
using Beldevo.Configuration;
using Beldevo.Common;
using IxvoLia.Common;
using LogHelper = Beldevo.Year_2017_Rep.Common.LogHelper;
using LogType = Beldevo.Year_2017_Rep.Common.LogType;
using Beldevo.Model._2015;
using IxvoLia.Unity;
using Beldevo.Model.Enums;

namespace Beldevo.DataTransService
{
    /// <summary>
    /// 导出文件类
    /// </summary>
    public class Archive
    {
        /// <summary>
        /// 生成临时文件夹
        /// </summary>
        public static string ZipTempFolder
        {
            get
            {
                return _ZipTempFolder;
            }
        }
        private static string _ZipTempFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ziptemp");

        /// <summary>
        /// Scratch folder, deleted and recreated empty each time CheckZipTemp1Path runs.
        /// </summary>
        private static string _ZipTemp1Folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ziptemp1");

        /// <summary>
        /// Destination folder for the files moved there by MoveFXBG.
        /// </summary>
        private static string _FXBGFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FXBG");

        /// <summary>
        /// 构造函数，检测临时文件夹
        /// </summary>
        public Archive()
        {
            // Only ziptemp and FXBG are created here; ziptemp1 is created when needed.
            CheckPath(_ZipTempFolder);
            CheckPath(_FXBGFolder);
        }

        /// <summary>
        /// 检测文件夹是否存在
        /// </summary>
        /// <param name="path"></param>
        private void CheckPath(string path)
        {
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
        }

        /// <summary>
        /// 保存对象到文件中
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="Filename"></param>
        /// <returns></returns>
        public bool AddObjectFile(object obj, string Filename)
        {
            // ok never changes, so the method returns true or lets the write exception propagate.
            bool ok = true;
            FileInfo fi = new FileInfo(Filename);
            CheckPath(fi.DirectoryName);
            string str = obj.ObjectToXml();
            File.WriteAllText(Filename, str);
            return ok;
        }
        /// <summary>
        /// 保存列表中对象到文件中
        /// </summary>
        /// <param name="ds">源数据</param>
        /// <param name="path">文件夹名称</param>
        /// <param name="deletfilter"></param>
        /// <returns></returns>
        public bool AddDataSetFile(List<DataTable> ds, string path,string deletfilter)
        {
            if (OnExporting != null)
            {
                string msg = string.Format("正在处理地区代码为:{0} 数据！", path);
                OnExporting(msg);
            }
            string fullpath = "";

            // An empty path writes the files directly into ziptemp, not a sub-folder.
            if (string.IsNullOrEmpty(path))
            {
                fullpath = _ZipTempFolder;
            }
            else
            {
                fullpath = Path.Combine(_ZipTempFolder, path);
            }
            CheckPath(fullpath);
            foreach (DataTable dt in ds)
            {
                // Tables with no rows get neither an XML nor a SQL file.
                if (dt.Rows.Count == 0) continue;
                if (OnExporting != null)
                {
                    string msg = string.Format("正在处理地区代码为:{0} {1}数据！", path, dt.TableName);
                    OnExporting(msg);
                }
                string dfile = Path.Combine(fullpath, dt.TableName + CommentFileName.XmlExtend);
                // IgnoreSchema writes only the row data, with no inline schema.
                dt.WriteXml(dfile, System.Data.XmlWriteMode.IgnoreSchema);
                try
                {
                    // A failure here is logged and rethrown, so later tables are not written,
                    // though this table's XML file already exists.
                    WriteSql(dt, fullpath);
                }
                catch (Exception ex)
                {
                    LogHelper.GetLogHelper().Writelog(LogType.Error, ex.Message);
                    throw;
                }

            }

            return true;
        }

        //创建文件
        private void WriteSql(DataTable item, string fullPath)
        {
            if (item.Rows.Count == 0) return;
            string dfile = Path.Combine(fullPath, item.TableName + CommentFileName.SqlExtend);
            // Rows are grouped 100 to an INSERT: 250 rows give three statements with 100, 100 and
            // 50 value tuples.
            int timer_maxnum = 100;

            StringBuilder strsql = new StringBuilder();
            GetColumnSql(item, strsql);
            string selectSql = strsql.ToString();

            FileInfo f = new FileInfo(dfile);
            using (StreamWriter r = f.CreateText())
            {
                for (int rows = 0; rows < item.Rows.Count; rows = rows + timer_maxnum)
                {
                    // The builder is reused; each batch starts again from the saved column header.
                    strsql.Clear();
                    strsql.Append(selectSql);
                    strsql.Append(") values (");
                    for (int i = rows; i < rows + timer_maxnum && i < item.Rows.Count; i++)
                    {
                        GetRowSql(item, strsql, i);
                        strsql.Append("),(");
                    }

                    // Each row is followed by "),(", so cutting the last two characters leaves
                    // "(v1),(v2)" closed by its ")".
                    strsql.Length -= 2;
                    strsql.Append(";");
                    r.WriteLine(strsql.ToString());
                }

            }


        }

        //insert into {0} {1}这里代表新的表名
        private void GetColumnSql(DataTable item, StringBuilder sb)
        {
            // The literal "{0}" stays in the script before the table name, e.g. "insert  into
            // {0}t1", as a placeholder for a later name prefix.
            sb.AppendFormat("insert  into  {1}{0}", item.TableName, "{0}");
            sb.Append(" ( ");
            for (int i = 0; i < item.Columns.Count; i++)
            {
                // RecordID is skipped here and in GetRowSql, so the column and value counts line
                // up.
                if (item.Columns[i].ColumnName == "RecordID") continue;
                sb.Append(item.Columns[i].ColumnName);
                sb.Append(",");
            }
            sb.Length -= 1;
        }

        private void GetRowSql(DataTable item, StringBuilder sb, int rowindex)
        {
            for (int i = 0; i < item.Columns.Count; i++)
            {
                if (item.Columns[i].ColumnName == "RecordID") continue;
                object obj = item.Rows[rowindex][i];
                // Missing values become '' for string columns and NULL for every other type.
                if (obj == null || obj == DBNull.Value)
                {
                    sb.Append(item.Columns[i].DataType == typeof(string) ? "''," : "NULL,");
                    continue;
                }
                switch (item.Columns[i].DataType.ToString())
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
                        sb.AppendFormat("{0},", obj.ToString());
                        break;
                    case "System.Boolean":

                        if (((bool)obj) == true)
                            sb.Append("1,");
                        else
                            sb.Append("0,");
                        break;
                    case "System.DateTime":

                        // A failed TryParse leaves MinValue, which the next check turns into
                        // today's date. Only the date is written, without the time.
                        DateTime dt = DateTime.Now;
                        DateTime.TryParse(obj.ToString(), out dt);

                        if (dt <= DateTime.MinValue) dt = DateTime.Now;

                        sb.AppendFormat("'{0}',", dt.ToString("yyyy-MM-dd"));
                        break;
                    default:
                        // String columns with these names are treated as dates the same way, so
                        // unparsable text in them becomes today's date.
                        if (item.Columns[i].ColumnName.Equals("tbrq", StringComparison.CurrentCultureIgnoreCase)
                            || item.Columns[i].ColumnName.Equals("commontime", StringComparison.CurrentCultureIgnoreCase)
                            || item.Columns[i].ColumnName.Equals("tbriqi", StringComparison.CurrentCultureIgnoreCase))
                        {
                            DateTime dt1 = DateTime.Now;
                            DateTime.TryParse(obj.ToString(), out dt1);
                            if (dt1 <= DateTime.MinValue) dt1 = DateTime.Now;
                            sb.AppendFormat("'{0}',", dt1.ToString("yyyy-MM-dd"));
                        }
                        else
                            sb.AppendFormat("'{0}',", obj.ToString().Replace("'", "''"));
                        break;
                }
            }
            sb.Length -= 1;
        }

        /// <summary>
        /// 压缩所有数据文件
        /// </summary>
        /// <param name="zipoutFullFilename">生成的压缩文件全路径</param>
        /// <returns></returns>
        public string ZipAll(string zipoutFullFilename)
        {
            try
            {
                // The inner data.zip is built in ziptemp1 so that it is not inside the folder
                // being zipped.
                CheckZipTemp1Path();
                string data = Path.Combine(_ZipTemp1Folder, "data.zip");
                string ini = Path.Combine(_ZipTempFolder, "data.zip");
                ZipHelper.Zip(_ZipTempFolder, data, EncryptModel.key);
                string[] directories = Directory.GetDirectories(_ZipTempFolder);
                foreach (string directorie in directories)
                {
                    Directory.Delete(directorie, true);
                }

                // Every file in ziptemp is deleted except the ones whose names end with
                // DataTransferInfo.
                string[] files = Directory.GetFiles(_ZipTempFolder);
                foreach (var file in files)
                {
                    if (!file.EndsWith(CommentFileName.DataTransferInfo))
                        File.Delete(file);
                }
                // After the move, ziptemp holds the inner archive and the kept transfer-info file.
                File.Move(data, ini);

                // ziptemp1 is emptied again to hold the code export.
                CheckZipTemp1Path();
                string FeiTongJi = Path.Combine(_ZipTemp1Folder, @"FeiTongJi");
                ClearPath(FeiTongJi);
                ArchiveHelpser.ExportCode(_ZipTemp1Folder);
                // Region code A, name B and version 3 give DQDM_A_B_V3.zip.
                string initname = string.Format("DQDM_{0}_{1}_V{2}.zip",
                                        UserContext.Instance.AccountRegionInfo.DQDM,
                                        UserContext.Instance.AccountRegionInfo.DQMC,
                                        UserContext.Instance.AccountRegionInfo.Ver
                                        );
                initname = Path.Combine(_ZipTempFolder, initname);
                // This package uses a fixed password, not EncryptModel.key.
                ZipHelper.Zip(_ZipTemp1Folder, initname, "<code-package-password>");

                string VersionFileName = Path.Combine(_ZipTempFolder, "defaultpath_version.ini");
                FileHelper.SetTxtFileContent(VersionFileName, UserContext.Instance.Version.Trim());

                //压缩所有文件
                ZipHelper.Zip(_ZipTempFolder, zipoutFullFilename);
                //转换文件名
                string md5 = MD5Helper.getMD5Hash(zipoutFullFilename);
                // The hash goes before the last dot: out.zip becomes out_<md5>.zip. A name with no
                // dot makes Insert throw, which the catch turns into a null result.
                string filename1 = zipoutFullFilename.Insert(zipoutFullFilename.LastIndexOf("."), "_" + md5);
                File.Move(zipoutFullFilename, filename1);
                zipoutFullFilename = filename1;
            }
            catch (Exception ex)
            {
                //清空临时文件夹
                ArchiveHelpser.ClearFolder(_ZipTempFolder, true);
                // Any failure empties ziptemp, logs the error and returns null instead of
                // throwing.
                LogHelper.GetLogHelper().Writelog(LogType.Fatal, "上报打包时出错：" + ex.Message);
                return null;
            }
            //清空临时文件夹
            ArchiveHelpser.ClearFolder(_ZipTempFolder, true);
            // On success ziptemp is also emptied, and the renamed archive path is returned.
            return zipoutFullFilename;

        }
        /// <summary>
        /// 检测1临时文件夹路径
        /// </summary>
        private static void CheckZipTemp1Path()
        {
            string path = _ZipTemp1Folder;
            ClearPath(path);
        }

        private static void ClearPath(string path)
        {
            //检测路径,如果没有则新建立，如果有则删除
            if (Directory.Exists(path))
                Directory.Delete(path, true);
            // Deleting and recreating leaves the folder empty.
            Directory.CreateDirectory(path);
        }

        /// <summary>
        /// 解压导入压缩文件
        /// </summary>
        /// <param name="zipFullPath">全路径</param>
        public string UnZipCodeFile(string zipFullPath)
        {
            CheckZipTemp1Path();
            // No password is passed for this extraction.
            IxvoLia.Common.ZipHelper.UnZip(zipFullPath, _ZipTemp1Folder, null);
            return _ZipTemp1Folder;
        }

        /// <summary>
        /// 解压导入压缩文件
        /// </summary>
        /// <param name="zipFullPath">全路径</param>
        public string UnZip(string zipFullPath)
        {
            CheckZipTemp1Path();
            // The extracted outer archive is expected to hold the inner archive at
            // ziptemp/data.zip.
            string ziptempfile = Path.Combine(_ZipTemp1Folder, "ziptemp", "data.zip");
            //解密压缩文件
            IxvoLia.Common.ZipHelper.UnZip(zipFullPath, _ZipTemp1Folder, null);

            //清空临时文件夹
            string zipoutPath = _ZipTempFolder;

            // ziptemp is emptied so that only the inner archive's contents end up in it.
            ArchiveHelpser.ClearFolder(zipoutPath, true);
            //解压data压缩文件到临时文件夹
            string pwd = EncryptModel.key;
            // The inner archive is opened with the same key that ZipAll uses. When UnZip reports
            // false, the method returns null.
            if (IxvoLia.Common.ZipHelper.UnZip(ziptempfile, zipoutPath, pwd))
            {
                //剪切_FXBG.zip文件到安全备干压缩包文件夹下
                string pattern = "*.*";
                string[] allfiles = Directory.GetFiles(zipoutPath, pattern, SearchOption.AllDirectories);
                MoveFXBG(allfiles);
                return zipoutPath;
            }
            else
                return null;
        }

        /// <summary>
        /// 移动备干数据文件
        /// </summary>
        public void MoveFXBG(string[] files)
        {
            // Only the first path containing "_FXBG" (any case) is moved; any others stay where
            // they are.
            string filename = files.FirstOrDefault(t => t.IndexOf("_FXBG", StringComparison.CurrentCultureIgnoreCase) != -1);
            if (!string.IsNullOrEmpty(filename))
            {
                FileInfo fi = new FileInfo(filename);
                if (fi != null)
                {

                    string path = Path.Combine(_FXBGFolder, fi.Name);
                    // An existing file of the same name in FXBG is replaced.
                    if (File.Exists(path))
                        File.Delete(path);
                    fi.MoveTo(path);
                }
            }
        }

        /// <summary>
        /// 导出时执行事件
        /// </summary>
        public event Action<string> OnExporting;
    }
}
