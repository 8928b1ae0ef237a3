/*
 * Turns one query row into a JTableSetting and a ZXXCFMode, then picks the base-table names for
 * that unit. The pick depends on the setting's DWOption, and then either on XXLBDM or on the
 * region level of the unit code. The name arrays are per-instance fields, and DataTableNames
 * points at one of them directly rather than at a copy. The processor's Vaildate loop later gets
 * these objects and writes its running count into CurrentNum.
 */
using System.Data;
using IxvoLia.JTableLibUnity.Model;

namespace IxvoLia.View.jbjy.JTableVaildater
{
    /// <summary>
    /// One unit to validate, built from a query row, together with the base-table names that apply
    /// to it.
    /// </summary>
    public class JTableProcessData
    {
        /// <summary>
        /// Each array lists the base-table names for one selection. j3 also carries jb, so a
        /// Xiang-level unit gets both.
        /// </summary>
        string[] j1 = new string[]{"j1_1","j1_2","j1_2f1","j1_2f2","j1_3","j1_3f1","j1_3f2","j1_4",};
        string[] j2 = new string[] {"j2_1", "j2_2", "j2_2f", "j2_3", "j2_3f", "j2_4", };
        string[] j3 = new string[] {"j3", "jb" };
        string[] j4 = new string[] {"j4" };
        string[] j5 = new string[] {"j5" };
        string[] jb = new string[] {"jb" };

        private JTableSetting _Setting;
        private int _ZXXCFMode;
        private string[] _DataTableNames;
        private int _CurrentNum;

        public JTableProcessData(DataRow row)
        {
            Setting = new JTableSetting();
            // Each column lookup throws when the column is missing from the row. cxfldm, LSGXDM
            // and XXLBDM must fit in a 16-bit integer and ZXXCFMode in a 32-bit one, or the
            // conversion throws.
            Setting.CXFLDM = System.Convert.ToInt16(row["cxfldm"]);
            Setting.DQDM = row["DQDM"].ToString();
            Setting.DQMC = row["DQMC"].ToString();
            Setting.DWDM = row["DWDM"].ToString();
            Setting.DWMC = row["DWMC"].ToString();
            Setting.LSGXDM = System.Convert.ToInt16(row["LSGXDM"]);
            Setting.XXLBDM = System.Convert.ToInt16(row["XXLBDM"]);
            ZXXCFMode = System.Convert.ToInt32(row["ZXXCFMode"]);

            // Option 0 picks the j1 tables when XXLBDM starts with "1" and the j2 tables
            // otherwise; option 1 picks by region level. Any other option leaves DataTableNames
            // null.
            int option = Setting.DWOption;
            switch (option)
            {
                case 0:
                    // The choice rests on the decimal text of the number. For example, XXLBDM 211
                    // becomes "211" and selects j2, while 1 and 10 both select j1.
                    DataTableNames = Setting.XXLBDM.ToString().StartsWith("1") ? j1 : j2;
                    break;
                case 1:
                    // The level comes from the unit code DWDM, not from the region code DQDM.
                    Model.Enums.RegionAdministrationOptions diqu = Common.ReporterHelper.RegionOption(Setting.DWDM);
                    switch (diqu)
                    {
                        case Model.Enums.RegionAdministrationOptions.School:
                            DataTableNames = j5;
                            break;
                        case Model.Enums.RegionAdministrationOptions.Village:
                            DataTableNames = j4;
                            break;
                        case Model.Enums.RegionAdministrationOptions.Xiang:
                            DataTableNames = j3;
                            break;
                        case Model.Enums.RegionAdministrationOptions.None:
                        case Model.Enums.RegionAdministrationOptions.RegionSub:
                        case Model.Enums.RegionAdministrationOptions.RegionCountry:
                            DataTableNames = jb;
                            break;
                        // A region level not listed here leaves DataTableNames null.
                        default:
                            break;
                    }
                    break;
            }
        }

        public JTableSetting Setting
        {
            get { return _Setting; }
            set { _Setting = value; }
        }

        public int ZXXCFMode
        {
            get { return _ZXXCFMode; }
            set { _ZXXCFMode = value; }
        }

        public string[] DataTableNames
        {
            get { return _DataTableNames; }
            set { _DataTableNames = value; }
        }

        /// <summary>
        /// Nothing here sets CurrentNum. The processor's Vaildate loop assigns its running count to
        /// it just before it reports progress with this object.
        /// </summary>
        public int CurrentNum
        {
            get { return _CurrentNum; }
            set { _CurrentNum = value; }
        }
    }
}
