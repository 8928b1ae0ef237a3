/*
 * Validates a JTableSetting before a table loads and fills its name and code fields from the
 * stored region and school records. At the first failed check it shows a message and returns
 * false, and fields already overwritten by then stay changed.
 */
using IxvoLia.Common;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.JTableDataState;
using IxvoLia.DataAccess.Region;
using IxvoLia.DataAccess.School;
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.Model;
using System.Linq;
using System.Windows;

namespace IxvoLia.View.jblr
{
    public class JTableSettingHelper
    {
        /// <summary>
        /// 检查setting
        /// </summary>
        public static bool CheckSetting(JTableSetting setting)
        {
            // The region is checked first: DQDM must be set and must exist, and its stored name
            // replaces DQMC even if a later check fails.
            if (string.IsNullOrEmpty(setting.DQDM))
            {
                MessageBox.Show("地区代码为空");
                return false;
            }

            IDALRegion dalRegion = DALResolver.Instance.Resolve<IDALRegion>();
            var region = dalRegion.Select(setting.DQDM);
            if (region == null)
            {
                MessageBox.Show("地区代码不存在");
                return false;
            }
            setting.DQMC = region.DQMC;

            if (string.IsNullOrEmpty(setting.DWDM))
            {
                MessageBox.Show("单位代码为空");
                return false;
            }

            // Codes that are equal, ignoring case, mean a region unit, e.g. "ab01" and "AB01". In
            // that case LSGXDM, XXLBDM and CXFLDM must all be 0 or less, and DWMC becomes the
            // region name.
            if (string.Compare(setting.DQDM, setting.DWDM, true) == 0)        //地区单位
            {
                if (setting.LSGXDM > 0 || setting.XXLBDM > 0 || setting.CXFLDM > 0)
                {
                    MessageBox.Show("当单个单位为教育行政部门时，隶属关系代码，学校类别代码，城乡分类代码不应有有效值");
                    return false;
                }
                setting.DWMC = region.DQMC;
            }

            // Any other unit is checked as a school, except with in-memory SQLite, where it passes
            // unchanged. The school must exist, must not have ZXXLB 2, must lie in DQDM and must
            // not have State 3 in its first data state entry. Its names and codes then overwrite
            // the setting.
            if (string.Compare(setting.DQDM, setting.DWDM, true) != 0 &&
            DALResolver.Instance.DataBaseOption != Model.Enums.DataBaseOptions.SqliteInMemory)
            {
                IDALSchool dalSchool = DALResolver.Instance.Resolve<IDALSchool>();
                var school = dalSchool.SelectDetail(setting.DWDM);

                if (school == null)
                {
                    MessageBox.Show("当单个单位为学校时，学校不存在");
                    return false;
                }

                if (school.ZXXLB == 2)
                {
                    MessageBox.Show(string.Format("当前学校是被合并校，数据合并到{0}填报", school.ZXXXXDM));
                    return false;
                }
                if (string.Compare(setting.DQDM, school.DQDM, true) != 0)
                {
                    MessageBox.Show("学校不归属当前给定的地区");
                    return false;
                }

                var s = DALResolver.Instance.Resolve<IDALJTableDataState>().Select(school.XXDM);
                if (s != null && s.Count > 0 && s[0].State == 3)
                {
                    MessageBox.Show("该学校已填写空数据说明，无需填写数据", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return false;
                }

                setting.DWMC = school.XXMC;
                setting.LSGXDM = school.LSGXDM;
                setting.LSGXMC = school.LSGXMC;
                setting.XXLBDM = school.XXLBDM;
                setting.XXLBMC = school.XXLBMC;
                setting.CXFLDM = school.CXFLDM;
                setting.CXFLMC = school.CXFLMC;
                setting.JGS = (int)school.JGS;
            }
            return true;
        }
    }
}
