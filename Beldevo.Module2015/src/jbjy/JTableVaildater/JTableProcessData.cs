/*
 * Builds, from one data row, a unit's validation setting and the set of table names that the
 * unit's batch validation covers. The constructor copies the row's codes into a JTableSetting and
 * stores the transfer flag. It then picks one of the preset name arrays, either by school category
 * code or by the region level derived from the unit code.
 */
using System;
using System.Data;
using Beldevo.Model;
using Beldevo.Model.Enums;
using IxvoLia.JTableLibUnity.Model;
using Beldevo.Common;

namespace Beldevo.Module2015.jbjy.JTableVaildater
{
    public class JTableProcessData
    {
        /// <summary>
        /// Preset table-name groups. The j3 group also holds "jb", so a county-level unit validates
        /// both tables.
        /// </summary>
        string[] j1 = new string[] { "j1_1", "j1_2", "j1_2f1", "j1_2f2", "j1_3", "j1_3f1", "j1_3f2", "j1_4" };
        string[] j2 = new string[] { "j2_1", "j2_2", "j2_2f", "j2_3", "j2_3f", "j2_4" }; 
        string[] j3 = new string[] { "j3", "jb" };
        string[] j4 = new string[] { "j4" };
        string[] j5 = new string[] { "j5" };
        string[] jb = new string[] { "jb" };

        private JTableSetting _Setting;
        public JTableSetting Setting
        {
            get { return _Setting; }
            set { _Setting = value; }
        }

        private int _ZXXCFMode;
        /// <summary>
        /// 转入转出标记。0:转入；1:转出
        /// </summary>
        public int ZXXCFMode
        {
            get { return _ZXXCFMode; }
            set { _ZXXCFMode = value; }
        }

        private string[] _DataTableNames;
        /// <summary>
        /// 要校验数据的表格名称
        /// </summary>
        public string[] DataTableNames
        {
            get { return _DataTableNames; }
            set { _DataTableNames = value; }
        }

        private int _CurrentNum;
        /// <summary>
        /// 当前单位表格批量校验次序号
        /// </summary>
        public int CurrentNum
        {
            get { return _CurrentNum; }
            set { _CurrentNum = value; }
        }

        /// <summary>
        /// The row must have the columns read below with values that convert;
        /// System.Convert.ToInt16 throws on DBNull or on text that is not a number.
        /// </summary>
        public JTableProcessData(DataRow row)
        {
            Setting = new JTableSetting();
            Setting.CXFLDM = System.Convert.ToInt16(row["cxfldm"]);
            Setting.DQDM = row["DQDM"].ToString();
            Setting.DQMC = row["DQMC"].ToString();
            Setting.DWDM = row["DWDM"].ToString();
            Setting.DWMC = row["DWMC"].ToString();
            Setting.LSGXDM = System.Convert.ToInt16(row["LSGXDM"]);
            Setting.XXLBDM = System.Convert.ToInt16(row["XXLBDM"]);
            // Later passed to validation as ZXXCFMode + 1, so 0 becomes 1 and 1 becomes 2.
            ZXXCFMode = System.Convert.ToInt32(row["ZXXCFMode"]);

            // The switch reads Setting.DWOption, which this constructor does not assign from the
            // row. Any value other than 0 or 1 leaves DataTableNames null.
            switch (this.Setting.DWOption)
            {
                case 0:// 按学校类别校验j1或j2表格
                    // The test checks the first digit of the code's decimal text: 111 gives "111",
                    // so j1; 211 gives "211", so j2.
                    if (this.Setting.XXLBDM.ToString().StartsWith("1"))
                    {
                        // Assigns this instance's own array by reference, so a caller that changes
                        // DataTableNames also changes the field.
                        this.DataTableNames = j1;
                    }
                    else
                    {
                        this.DataTableNames = j2;
                    }
                    break;
                case 1:// 按地区级别校验
                    // The region level is derived from the unit code DWDM, not from the region
                    // code DQDM.
                    RegionAdministrationOptions regionOption = ReporterHelper.RegionOption(this.Setting.DWDM);
                    // A level not listed below leaves DataTableNames null.
                    switch (regionOption)
                    {
                        case RegionAdministrationOptions.ShengBenJi:
                        case RegionAdministrationOptions.ShiBenJi:
                        case RegionAdministrationOptions.XianBenJi:
                            DataTableNames = jb;
                            break;
                        case RegionAdministrationOptions.Xian:// 区县：自动对j3、jb表格检验
                            DataTableNames = j3;
                            break;
                        case RegionAdministrationOptions.Shi:// 地市：自动对j4表格检验
                            DataTableNames = j4;
                            break;
                        case RegionAdministrationOptions.Sheng:// 省份：自动对j5表格检验
                            DataTableNames = j5;
                            break;
                    }
                    break;
            }

        }
    }
}
