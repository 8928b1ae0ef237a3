using System;
using System.Collections.Generic;
using System.Data;
using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLibUnity.Model;

namespace Beldevo.Year_2017_Rep.View.jbjy.JTableVaildater
{
    /// <summary>
    /// One unit to validate, built from a query row, with the base-table names that apply to it
    /// (the 2017 copy of the class that the 2015 and IxvoLia views hold).
    /// </summary>
    public class JTableProcessData
    {
        string[] j1 = new string[] { "j1_1", "j1_2", "j1_2f1", "j1_2f2", "j1_3", "j1_3f1", "j1_3f2", "j1_4" };
        string[] j2 = new string[] { "j2_1", "j2_2", "j2_2f", "j2_3", "j2_3f", "j2_4" };
        string[] j3 = new string[] { "j3", "jb" };
        string[] j4 = new string[] { "j4" };
        string[] j5 = new string[] { "j5" };
        string[] jb = new string[] { "jb" };

        private JTableSetting _Setting;
        private int _ZXXCFMode;
        private string[] _DataTableNames;
        private int _CurrentNum;

        /// <summary>
        /// 该单位在各基表中的数据行（表名 → 行）
        /// </summary>
        public Dictionary<string, List<DataRow>> JTableDataRows { get; set; }

        /// <summary>
        /// 至少有一个基表有该单位的行
        /// </summary>
        public bool JTableDataRowsHasdate { get; set; }

        public JTableSetting Setting
        {
            get { return _Setting; }
            set { _Setting = value; }
        }

        /// <summary>
        /// 转入转出标记。0:转入；1:转出
        /// </summary>
        public int ZXXCFMode
        {
            get { return _ZXXCFMode; }
            set { _ZXXCFMode = value; }
        }

        /// <summary>
        /// 要校验数据的表格名称
        /// </summary>
        public string[] DataTableNames
        {
            get { return _DataTableNames; }
            set { _DataTableNames = value; }
        }

        /// <summary>
        /// 当前单位表格批量校验次序号
        /// </summary>
        public int CurrentNum
        {
            get { return _CurrentNum; }
            set { _CurrentNum = value; }
        }

        /// <summary>
        /// The row holds the columns cxfldm, DQDM, DQMC, DWDM, DWMC, LSGXDM, XXLBDM and ZXXCFMode.
        /// </summary>
        public JTableProcessData(DataRow row)
        {
            this.Setting = new JTableSetting();
            this.Setting.CXFLDM = Convert.ToInt16(row["cxfldm"]);
            this.Setting.DQDM = row["DQDM"].ToString();
            this.Setting.DQMC = row["DQMC"].ToString();
            this.Setting.DWDM = row["DWDM"].ToString();
            this.Setting.DWMC = row["DWMC"].ToString();
            this.Setting.LSGXDM = Convert.ToInt16(row["LSGXDM"]);
            this.Setting.XXLBDM = Convert.ToInt16(row["XXLBDM"]);
            this.ZXXCFMode = Convert.ToInt32(row["ZXXCFMode"]);
            // The state of the unit's data (jtable_data_state.State) decides whether a passing unit is marked checked.
            this.Setting.State = Convert.ToInt32(row["State"]);

            switch (this.Setting.DWOption)
            {
                case 0:// 按学校类别校验j1或j2表格
                    this.DataTableNames = this.Setting.XXLBDM.ToString().StartsWith("1") ? j1 : j2;
                    break;
                case 1:// 按地区级别校验
                    switch (ReporterHelper.RegionOption(this.Setting.DWDM))
                    {
                        case Reporters.Xian:// 区县：自动对j3、jb表格检验
                            this.DataTableNames = j3;
                            break;
                        case Reporters.Shi:// 地市：自动对j4表格检验
                            this.DataTableNames = j4;
                            break;
                        case Reporters.Sheng:// 省份：自动对j5表格检验
                            this.DataTableNames = j5;
                            break;
                        default:
                            this.DataTableNames = jb;
                            break;
                    }
                    break;
            }
        }
    }
}
