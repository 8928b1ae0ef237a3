/*
 * Opens a unit-code package, a password-protected zip whose file name carries a region code, unit
 * code, name and version. For each unit it keeps a SQLite database beside the executable, copied
 * from the blank data.db3 template. CheckFileName switches the shared ConnectionManager connection
 * to that unit database, refills its school and region tables from the zip when the stored version
 * differs or the database is new, and puts the main school, sub-schools and region into the view
 * model. Selected then builds a JTableSetting and the current account from that view model, copies
 * the package into the backup folder and saves its path to App.Config. fileFullPath carries the
 * package path between the two, so CheckFileName must run first.
 */
using Beldevo.DataAccess;
using Beldevo.DataAccess.Cxfldm;
using Beldevo.DataAccess.Region;
using Beldevo.DataAccess.Lsgxdm;
using Beldevo.DataAccess.School;
using static Beldevo.DataAccess.SqlHelper;
using Beldevo.DataAccess.Xxlbdm;
using Beldevo.Model._2015;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using Beldevo.JTableLibUnity;
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.Unity;
using log4net;
using Beldevo.Configuration;

namespace Beldevo.JYJF.Simplified
{
    public class PackageHelper
    {
        ILog log = LogManager.GetLogger(typeof(PackageHelper));

        /// <summary>
        /// Whole-name pattern for a region package: DWDM_, a region code of 2, 4, 6 or 9 letters or
        /// digits, a name that starts with a CJK character and is at least two characters long,
        /// then _V and a number; IgnoreCase also admits lower-case codes.
        /// </summary>
        Regex regionFileNameRegex = new Regex("^DWDM_([A-Z0-9]{2}|[A-Z0-9]{4}|[A-Z0-9]{6}|[A-Z0-9]{9})_([\\u4e00-\\u9fa5]+[\\u4e00-\\u9fa5A-Za-z0-9()\\[\\]_（）,，]+)_V\\d+$", RegexOptions.IgnoreCase);

        /// <summary>
        /// Same shape as the region pattern, with an 11-character unit code after the region code;
        /// groups are 1 region code, 2 unit code, 3 name, 4 version digits.
        /// </summary>
        Regex schoolFileNameRegex = new Regex("^DWDM_([A-Z0-9]{2}|[A-Z0-9]{4}|[A-Z0-9]{6}|[A-Z0-9]{9})_([A-Z0-9]{11})_([\\u4e00-\\u9fa5]+[\\u4e00-\\u9fa5A-Za-z0-9()\\[\\]_（）,，]+)_V(\\d+)$", RegexOptions.IgnoreCase);

        // The unit-code package (DWDM_...) is the one the 2016 transfer writes (029 Archive.ZipAll), with its password.
        string password = IxvoLia.DataTransService.Archive.CodePackagePassword;

        private string _fileFullPath;

        /// <summary>
        /// CheckFileName sets this even when the package is rejected, and Selected reads it to copy
        /// the package and record its path.
        /// </summary>
        public string fileFullPath
        {
            get { return _fileFullPath; }
            set { _fileFullPath = value; }
        }

        /// <summary>
        /// data.db3, which each unit's database is copied from, made on first start on the App's connection: the
        /// tables of the shipped data.db3.sql and the entry table of each 2015 table mapping (JTable/2015/j*.xml).
        /// </summary>
        public static void CreateDataDb3(string dataFile)
        {
            // An existing file is kept as it is; the schema script and mapping tables run only
            // when the file is absent.
            if (File.Exists(dataFile))
            {
                return;
            }
            DataBaseHelper.ExecuteNonQuery(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.db3.sql")));
            foreach (ModelJTableMapping mapping in IxvoLia.JTableLibUnity.ReporterConfigratrue.ReadAllMapping(2015))
            {
                DataBaseHelper.ExecuteNonQuery(IxvoLia.JTableLibUnity.ReporterConfigratrue.CreateDataTableSql(mapping, false));
            }
        }

        /// <summary>
        /// Returns true only when the name matches the school pattern and reading the package
        /// throws nothing; otherwise it shows a message box and returns false.
        /// </summary>
        public bool CheckFileName(string filePathName, IndexWindowViewModel _viewModel)
        {
            fileFullPath = filePathName;
            // The extension is dropped and not checked, so only the name part must match the
            // anchored pattern.
            string fileName = Path.GetFileNameWithoutExtension(filePathName);

            if (schoolFileNameRegex.IsMatch(fileName))
            {
                Match match = schoolFileNameRegex.Match(fileName);

                string dwdm = match.Groups[2].Value;
                string newVer = match.Groups[4].Value;


                try
                {
                    // The unit's own database is named by the unit code, for example
                    // AB123456789.db3 for unit code AB123456789, next to the executable.
                    string newFileName = string.Format("{0}.db3", dwdm);
                    string newFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, newFileName);

                    List<ModelSchoolInfo> schools = new List<ModelSchoolInfo>();
                    var needUpdate = false;

                    if (File.Exists(newFilePath))
                    {
                        // From here on, every DAL call in this method uses the unit database, as
                        // does every call elsewhere until the connection string changes again.
                        ConnectionManager.Instance.SetConnectionString(string.Format("Data Source={0};New=True;Pooling=true;FailIfMissing=false", newFilePath));
                        IDALSchool schoolDAL = DALResolver.Instance.Resolve<IDALSchool>();
                        var currentSchool = schoolDAL.Select(dwdm, false, "", "schoolinfo");
                        if (currentSchool != null)
                        {
                            // Versions are compared as text: a stored Ver of 3 against a file name
                            // ending _V03 gives "3" and "03", which differ, so the tables are
                            // refilled.
                            if (currentSchool.Ver.ToString() == newVer)
                            {
                                // With the same version, the schools already stored in the unit
                                // database are reused and the zip is not read.
                                schools = schoolDAL.SelectSchool(null, string.Empty, string.Empty, null, null, null, 0, int.MaxValue, string.Empty, string.Empty, false, string.Empty).ToList();
                            }
                            else
                            {
                                needUpdate = true;
                            }
                        }
                        else
                        {
                            needUpdate = true;
                        }
                    }
                    // After the block above, the file can only be missing if it was absent from
                    // the start; a new database is then copied from the data.db3 template that
                    // App.OnStartup ensures, and it must be filled.
                    if (!File.Exists(newFilePath))
                    {
                        File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.db3"), newFilePath, true);
                        ConnectionManager.Instance.SetConnectionString(string.Format("Data Source={0};New=True;Pooling=true;FailIfMissing=false", newFilePath));
                        needUpdate = true;
                    }

                    if (needUpdate)
                    {
                        // Each entry is copied into its own MemoryStream because ZipInputStream
                        // reads entries forward only, and the next GetNextEntry moves past the
                        // current data.
                        List<GenericKV<string, Stream>> streamList = new List<GenericKV<string, Stream>>();
                        using (ZipInputStream s = new ZipInputStream(new FileStream(filePathName, FileMode.Open)))
                        {
                            // The password has to be in place before the first entry is read.
                            s.Password = password;

                            ZipEntry theEntry;
                            while ((theEntry = s.GetNextEntry()) != null)
                            {
                                if (theEntry.IsFile)
                                {
                                    MemoryStream ms = new MemoryStream();
                                    int size = 2048;
                                    byte[] data = new byte[size];
                                    while (true)
                                    {
                                        // Read returns 0 at the end of the current entry, which
                                        // ends the copy loop.
                                        size = s.Read(data, 0, data.Length);
                                        if (size > 0)
                                        {
                                            ms.Write(data, 0, size);
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }
                                    // The stream is rewound so the XML readers start at the first
                                    // byte.
                                    ms.Position = 0;
                                    // Entries are keyed by the bare file name, so an entry under a
                                    // folder, such as data/regioninfo.xml, still matches the
                                    // switch below.
                                    streamList.Add(new GenericKV<string, Stream>(Path.GetFileName(theEntry.Name), ms));
                                }
                            }
                        }


                        List<ModelRegionInfo> regions = new List<ModelRegionInfo>();
                        foreach (var info in streamList)
                        {
                            // Lower-casing makes the match case-insensitive; entries with other
                            // names are ignored.
                            switch (info.Key1.ToLower())
                            {
                                // The writer numbers its school lists from 0 (ArchiveHelpser.ExportCode).
                                case "schoolinfo0.xml":
                                    var schoolList = CodeXMLReader.ReadSchool(info.Key2);
                                    schools.AddRange(schoolList);
                                    break;
                                case "regioninfo.xml":
                                    var regionList = CodeXMLReader.ReadRegion(info.Key2);
                                    foreach (var regionInfo in regionList)
                                    {
                                        // Region codes are de-duplicated ignoring case; the first
                                        // row read for a code wins.
                                        if (!regions.Exists(itor => string.Compare(itor.DQDM, regionInfo.DQDM, true) == 0))
                                        {
                                            regions.Add(regionInfo);
                                        }
                                    }
                                    break;
                            }
                        }

                        streamList.Clear();

                        // Tables are replaced only when the package gave both schools and regions;
                        // otherwise the unit database keeps its old rows, though the view model is
                        // still filled from whatever schools were read.
                        if (schools.Count > 0 && regions.Count > 0)
                        {
                            DataBaseHelper.ExecuteNonQuery("delete from schoolinfo;");
                            DataBaseHelper.ExecuteNonQuery("delete from regioninfo;");
                            DataBaseHelper.ExecuteNonQuery("delete from regionfeitongji;");
                            var regionDAL = DALResolver.Instance.Resolve<IDALRegion>();
                            foreach (var info in regions)
                            {
                                regionDAL.Insert(null, info, "regioninfo", "");
                            }
                            // regionfeitongji gets a copy of every region, which needs both tables
                            // to share one column layout, plus the extra level-2 row with code
                            // 999999999; the delete then keeps only level-2 rows, including that
                            // extra one.
                            DataBaseHelper.ExecuteNonQuery("insert into regionfeitongji select * from regioninfo;");
                            var region = new ModelRegionInfo();
                            region.DQDM = "999999999";
                            region.DQMC = "外埠省";
                            region.DQMCSZM = "WBS";
                            region.levelNum = 2;
                            regionDAL.Insert(null, region, "regionfeitongji", "");
                            DataBaseHelper.ExecuteNonQuery("delete from regionfeitongji where levelnum<>2;");

                            var schoolDAL = DALResolver.Instance.Resolve<IDALSchool>();
                            var cxfldmDAl = DALResolver.Instance.Resolve<IDALCxfldm>();
                            var regionDAL2 = DALResolver.Instance.Resolve<IDALRegion>();
                            var lsgxDAL = DALResolver.Instance.Resolve<IDALLsgxdm>();
                            var xxlbdmDAL = DALResolver.Instance.Resolve<IDALXxlbdm>();
                            // Each school's code fields are looked up in the code tables of the
                            // unit database and in the regions just inserted; a code with no row
                            // leaves that name as the package had it.
                            foreach (var info in schools)
                            {
                                var cxfl = cxfldmDAl.Select(info.CXFLDM);
                                if (cxfl != null)
                                {
                                    info.CXFLMC = cxfl.CXFLMC;
                                }

                                var region2 = regionDAL2.Select(info.DQDM, false, "regioninfo", "");
                                if (region2 != null)
                                {
                                    info.DQMC = region2.DQMC;
                                }

                                var hz = lsgxDAL.Select(info.LSGXDM);
                                if (hz != null)
                                {
                                    info.LSGXMC = hz.LSGXMC;
                                }

                                var xx = xxlbdmDAL.Select(info.XXLBDM);
                                if (xx != null)
                                {
                                    info.XXLBMC = xx.XXLBMC;
                                }

                                schoolDAL.Insert(null, info, "schoolinfo", "");
                            }
                        }
                    }

                    // With one school, that school is the main school; otherwise the main school
                    // is the one whose ZXXXXDM equals its XXDM (the last such one if several do),
                    // and every other school goes into SubSchoolSource.
                    if (schools.Count == 1)
                    {
                        _viewModel.SchoolInfo = schools[0];
                        _viewModel.SubSchoolSource = null;
                    }
                    else
                    {
                        // When there is no school or no matching one, SchoolInfo is not assigned
                        // here and keeps whatever value it had.
                        ObservableCollection<ModelSchoolInfo> subSource = new ObservableCollection<ModelSchoolInfo>();
                        foreach (var info in schools)
                        {
                            if (info.ZXXXXDM == info.XXDM)
                            {
                                _viewModel.SchoolInfo = info;
                            }
                            else
                            {
                                subSource.Add(info);
                            }
                        }
                        _viewModel.SubSchoolSource = subSource;
                    }
                    // The package's region, named by its file name, as the unit's database holds it.
                    _viewModel.RegionInfo = DALResolver.Instance.Resolve<IDALRegion>().Select(match.Groups[1].Value, false, "regioninfo", "");
                    _viewModel.IsSchool = true;
                    _viewModel.PackageFilePath = filePathName;
                    return true;
                }
                catch (Exception e)
                {
                    // The shared connection may already point at the unit database when this is
                    // reached.
                    MessageBox.Show(string.Format("打开单位代码包出错 \r\n {0}", e.Message));
                    log.Error("打开单位代码包出错", e);
                }
            }
            else
            {
                MessageBox.Show("不是有效的单位代码包");
            }

            return false;
        }

        /// <summary>
        /// 从单位代码界面转入
        /// </summary>
        /// <param name="viewModel"></param>
        /// <returns></returns>
        public JTableSetting Selected(IndexWindowViewModel viewModel)
        {
            // Returns null when the view model holds neither a school nor a region, when no
            // package path was recorded, or when copying the package fails.
            JTableSetting setting = null;

            // A school selection sets account Type 0; the region selection below sets Type 1 and
            // uses the region code and name as the unit code and name.
            if (viewModel.IsSchool && viewModel.SchoolInfo != null)
            {
                setting = new JTableSetting();

                setting.CXFLDM = viewModel.SchoolInfo.CXFLDM;
                setting.CXFLMC = viewModel.SchoolInfo.CXFLMC;
                setting.DWDM = viewModel.SchoolInfo.XXDM;
                setting.DWMC = viewModel.SchoolInfo.XXMC;
                setting.DQDM = viewModel.SchoolInfo.DQDM;
                setting.DQMC = viewModel.SchoolInfo.DQMC;
                setting.LSGXDM = viewModel.SchoolInfo.LSGXDM;
                setting.LSGXMC = viewModel.SchoolInfo.LSGXMC;
                setting.XXLBDM = viewModel.SchoolInfo.XXLBDM;
                setting.XXLBMC = viewModel.SchoolInfo.XXLBMC;
                setting.JGS = (int)viewModel.SchoolInfo.JGS;

                UserContext.Instance.Account = new IxvoLia.Model.Account.ModelAccountInfo
                {
                    DQDM = setting.DQDM,
                    DQMC = setting.DQMC,
                    DWDM = setting.DWDM,
                    DWMC = setting.DWMC,
                    Type = 0,
                };
            }
            else if (viewModel.RegionInfo != null)
            {
                setting = new JTableSetting();

                // A region has no school classification, affiliation or school category, so their
                // codes are 0 and their names are empty.
                setting.CXFLDM = 0;
                setting.CXFLMC = string.Empty;
                setting.DWDM = viewModel.RegionInfo.DQDM;
                setting.DWMC = viewModel.RegionInfo.DQMC;
                setting.DQDM = viewModel.RegionInfo.DQDM;
                setting.DQMC = viewModel.RegionInfo.DQMC;
                setting.LSGXDM = 0;
                setting.LSGXMC = string.Empty;
                setting.XXLBDM = 0;
                setting.XXLBMC = string.Empty;

                UserContext.Instance.Account = new IxvoLia.Model.Account.ModelAccountInfo
                {
                    DQDM = setting.DQDM,
                    DQMC = setting.DQMC,
                    DWDM = setting.DWDM,
                    DWMC = setting.DWMC,
                    Type = 1,
                };
            }

            if (setting != null && !string.IsNullOrEmpty(fileFullPath))
            {
                // The path is saved to the config only after the copy succeeds.
                if (CopyCodePackage(fileFullPath))
                {
                    // This is the same key as App.KeyPackagePath.
                    App.Config["packagepath"] = fileFullPath;
                    App.Config.SaveToOriginal();
                    return setting;
                }
            }

            return null;
        }

        /// <summary>
        /// 把代码包拷备到备份点,以便下一个窗口获取单位代码包
        /// </summary>
        /// <param name="codePackagePath"></param>
        private bool CopyCodePackage(string codePackagePath)
        {
            // Every other file in the backup folder is deleted first, so it holds only the newest
            // package.
            try
            {
                // Any exception from reading the folder, deleting or copying is caught below and
                // turns into false; files already deleted stay deleted.
                string outPutPath = UserContext.Instance.CodePackageFolder;

                //清空旧的代码包
                string[] oldPackages = Directory.GetFiles(outPutPath);
                if (oldPackages != null && oldPackages.Length > 0)
                {
                    foreach (string packageFile in oldPackages)
                    {
                        // Paths are compared in full form and ignoring case, so the source package
                        // is not deleted when it already sits in the backup folder.
                        if (string.Equals(Path.GetFullPath(packageFile), Path.GetFullPath(codePackagePath), StringComparison.OrdinalIgnoreCase))
                        {
                            continue;
                        }
                        File.Delete(packageFile);
                    }
                }

                string fileName = Path.GetFileName(codePackagePath);
                // If the source is already in the backup folder, it was kept above and is not
                // copied onto itself.
                if (!string.Equals(Path.GetFullPath(codePackagePath), Path.GetFullPath(Path.Combine(outPutPath, fileName)), StringComparison.OrdinalIgnoreCase))
                {
                    File.Copy(codePackagePath, Path.Combine(outPutPath, fileName), true);
                }
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show("拷贝代码包到备份点出现错误");
                log.Error("拷贝代码包到备份点出现错误", e);
                return false;
            }
        }
    }
}
