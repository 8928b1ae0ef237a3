/*
 * Validates a JTableSetting before data entry and fills in names and codes from the database as it
 * goes. It stops at the first failed check, shows a message box and returns false, and each step
 * assumes the earlier ones passed. When the unit code equals the region code, the unit is the
 * region itself and the three classification codes must be unset. Otherwise, unless the connection
 * is JYKConnection, the unit must be an existing school in that region that is neither merged nor
 * in state 3, and the school's classification fields are copied onto the setting.
 */
using Beldevo.DataAccess;
using Beldevo.DataAccess.JTableDataState;
using Beldevo.DataAccess.Region;
using Beldevo.DataAccess.School;
using Beldevo.Model._2015;
using Beldevo.Model.Enums;
using IxvoLia.JTableLibUnity.Model;
using System.Linq;
using System.Windows;

namespace Beldevo.Module2015.jblr
{
    /// <summary>
    /// JTable设置帮助类
    /// </summary>
    public class JTableSettingHelper
    {
        public static bool CheckSetting(JTableSetting setting)
        {
            //地区校验
            if (string.IsNullOrEmpty(setting.DQDM))
            {
                MessageBox.Show("地区代码为空");
                return false;
            }

            IDALRegion dalRegion = DALResolver.Instance.Resolve<IDALRegion>();
            // The region must exist; its name becomes DQMC.
            var region = dalRegion.Select(setting.DQDM);
            if (region == null)
            {
                MessageBox.Show("地区代码不存在");
                return false;
            }

            //设置地区名称为所查询的地区的名称
            setting.DQMC = region.DQMC;

            // DQMC has already been written at this point, so a setting rejected by a later check
            // still carries the region name.
            if (string.IsNullOrEmpty(setting.DWDM))
            {
                MessageBox.Show("单位代码为空");
                return false;
            }

            // The comparison ignores case, so codes differing only in letter case are treated as
            // the same region.
            if (string.Compare(setting.DQDM, setting.DWDM, true) == 0)
            {
                // Values of 0 or less count as unset; any positive code rejects the setting.
                if (setting.LSGXDM > 0 || setting.XXLBDM > 0 || setting.CXFLDM > 0)
                {
                    MessageBox.Show("当单个单位为教育行政部门时，隶属关系代码，学校类别代码，城乡分类代码不应有有效值");
                    return false;
                }
                //设置单位名称
                setting.DWMC = region.DQMC;
            }
            else
            {
                #region 任务表无此datatable,故在学校管理下择返回已有学校
                // Under JYKConnection the school checks are skipped and the setting is accepted
                // without its school fields being filled in.
                if (DALResolver.Instance.DataBaseOption != IxvoLia.Model.Enums.DataBaseOptions.JYKConnection)
                {
                    IDALSchool schoolDal = DALResolver.Instance.Resolve<IDALSchool>();
                    ModelSchoolInfo school = schoolDal.SelectDetail(setting.DWDM);
                    if (school == null)
                    {
                        MessageBox.Show("当单个单位为学校时，学校不存在");
                        return false;
                    }
                    // The message treats ZXXLB 2 as a merged school and names ZXXXXDM as the
                    // school to enter data under.
                    if (school.ZXXLB == 2)
                    {
                        MessageBox.Show(string.Format("当前学校是被合并校，数据合并到{0}填报", school.ZXXXXDM));
                        return false;
                    }
                    //学校地区与选择地区一致
                    if (string.Compare(setting.DQDM, school.DQDM, true) != 0)
                    {
                        MessageBox.Show("学校不归属当前给定的地区");
                        return false;
                    }

                    IDALJTableDataState dalJTableDataState = DALResolver.Instance.Resolve<IDALJTableDataState>();
                    var item = dalJTableDataState.Select(school.XXDM);
                    if (item != null && item.Count > 0)
                    {
                        // Only the first state record is examined; per the message, state 3 means
                        // a note explaining empty data has already been filed.
                        if (item[0].State == 3)
                        {
                            MessageBox.Show("该学校已填写空数据说明，无需填写数据", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            return false;
                        }
                    }

                    //自动补全属性
                    //设置单位名称
                    setting.DWMC = school.XXMC;
                    // The school's values overwrite whatever the caller had put in these fields.
                    setting.LSGXDM = school.LSGXDM;
                    setting.LSGXMC = school.LSGXMC;
                    setting.XXLBDM = school.XXLBDM;
                    setting.XXLBMC = school.XXLBMC;
                    setting.CXFLDM = school.CXFLDM;
                    setting.CXFLMC = school.CXFLMC;

                    setting.JGS = (int) school.JGS;
                }
                #endregion
            }

            return true;
        }
    }
}
