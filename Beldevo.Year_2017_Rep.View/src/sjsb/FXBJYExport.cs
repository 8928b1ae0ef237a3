using System.Collections.Generic;
using System.Data;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Fxbjy;
using IxvoLia.DataTransService;

namespace Beldevo.Year_2017_Rep.View.sjsb
{
    /// <summary>
    /// 分析校验数据: the analysis check rows (fxbvalidtip, as IDALFxbjy.GetDataTableForExport gives them "供数据上报保存使用")
    /// added to the package in the region's folder, as the base-table export adds its tables.
    /// </summary>
    public class FXBJYExport : ExportBase
    {
        public FXBJYExport(DataTransferInfo cad)
            : base(cad)
        {
        }

        /// <summary>
        /// 数据上报: every check row of the database.
        /// </summary>
        public override bool AddFile()
        {
            return AddTable(DALResolver.Instance.Resolve<IDALFxbjy>().GetDataTableForExport());
        }

        /// <summary>
        /// 数据下发: the check rows of the region DQDM and the regions under it.
        /// </summary>
        public bool AddFileByDQDM()
        {
            DataTable all = DALResolver.Instance.Resolve<IDALFxbjy>().GetDataTableForExport();
            DataTable table = all.Clone();
            foreach (DataRow row in all.Rows)
            {
                if (row["DQDM"].ToString().StartsWith(DQDM))
                {
                    table.ImportRow(row);
                }
            }
            return AddTable(table);
        }

        private bool AddTable(DataTable table)
        {
            string where = string.Format("dqdm LIKE '{0}%' ", DQDM.Replace("'", "''"));
            return ArchiveSvc.AddDataSetFile(new List<DataTable> { table }, DQDM, where);
        }
    }
}
