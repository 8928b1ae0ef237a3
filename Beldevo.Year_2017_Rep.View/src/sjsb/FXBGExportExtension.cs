using System.IO;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Fxbg;
using Beldevo.Year_2017_Rep.Model._2015;
using IxvoLia.DataTransService;

namespace Beldevo.Year_2017_Rep.View.sjsb
{
    /// <summary>
    /// The 2017 screens add the analysis report by file or by region: 数据上报 passes the file the user chose,
    /// 数据下发 no file and the region code, whose report the database keeps (IDalFxbg, table report).
    /// </summary>
    public static class FXBGExportExtension
    {
        public static void AddFile(this FXBGExport export, string fileFullPath, string dqdm)
        {
            if (!string.IsNullOrEmpty(fileFullPath) || string.IsNullOrEmpty(dqdm))
            {
                export.AddFile(fileFullPath);
                return;
            }
            ModelfxbgInfo model = DALResolver.Instance.Resolve<IDalFxbg>().GetModel(dqdm);
            if (model == null || model.FileContent == null)
            {
                return;
            }
            string file = Path.Combine(Path.GetTempPath(), model.FileName);
            File.WriteAllBytes(file, model.FileContent);
            export.AddFile(file);
            File.Delete(file);
        }
    }
}
