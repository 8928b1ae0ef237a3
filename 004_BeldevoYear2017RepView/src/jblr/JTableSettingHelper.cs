using System;
using System.Linq;
using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLibUnity.Model;
using Beldevo.Year_2017_Rep.DataAccess.Region;
using Beldevo.Year_2017_Rep.DataAccess;
using System.Windows;
using Beldevo.Year_2017_Rep.DataAccess.School;
using Beldevo.Year_2017_Rep.DataAccess.JTableDataState;
using System.Xml.Serialization;

namespace Beldevo.Year_2017_Rep.View.jblr
{
    /// <summary>
    /// Validates a reporting unit and, on success, fills the derived name and code fields of the
    /// setting in place; the caller must use the same instance afterwards.
    /// </summary>
    public class JTableSettingHelper
    {
        /// <summary>
        /// 检查填报单位设置值是否合法
        /// </summary>
        public static bool CheckSetting(JTableSetting setting)
        {
            //地区代码
            if (string.IsNullOrEmpty(setting.DQDM))
            {
                // Each failure shows a message and returns false at once, so later checks and
                // field fills never run for an invalid setting.
                MessageBox.Show("地区代码为空");
                return false;
            }
            IDALRegion idalRegion = DALResolver.Instance.Resolve<IDALRegion>();
            var dqModel = idalRegion.Select(setting.DQDM, false, "regioninfo", "");
            if (dqModel == null)
            {
                MessageBox.Show("地区代码不存在");
                return false;
            }
            // The region name is copied before the unit code is checked, so a setting that fails
            // later may already have DQMC changed.
            setting.DQMC = dqModel.DQMC;
            //单位代码
            if (string.IsNullOrEmpty(setting.DWDM))
            {
                MessageBox.Show("单位代码为空");
                return false;
            }
            // A unit code equal to the region code (ignoring case) marks an education
            // administration department rather than a school.
            if (string.Compare(setting.DQDM,setting.DWDM,true)==0)
            {
                // Such a department must leave affiliation, school type and urban-rural codes at
                // zero or below; any positive value rejects the setting.
                if (setting.LSGXDM > 0 || setting.XXLBDM > 0 || setting.CXFLDM > 0)
                {
                    MessageBox.Show("当单个单位为教育行政部门时，隶属关系代码，学校类别代码，城乡分类代码不应有有效值");
                    return false;
                }
                setting.DWMC = dqModel.DQMC;
            }
            // School checks run only for non-department units and are skipped entirely on SQL
            // Server, where the setting is accepted without looking up the school.
            if (string.Compare(setting.DQDM,setting.DWDM,true)!=0 
                //sqlserver数据库，无DWDM,无需校验
                && DALResolver.Instance.DataBaseOption!=IxvoLia.Model.Enums.DataBaseOptions.SqlServer)
            {
                IDALSchool idalSchool = DALResolver.Instance.Resolve<IDALSchool>();
                var schoolModel = idalSchool.SelectDetail(setting.DWDM, false);
                if (schoolModel == null)
                {
                    MessageBox.Show("当单个单位为学校时，学校不存在");
                    return false;
                }
                // A ZXXLB of 2 marks a merged school whose data is reported under the school code
                // in ZXXXXDM.
                if (schoolModel.ZXXLB == 2)
                {
                    MessageBox.Show(string.Format("当前学校是被合并校，数据合并到{0}填报", schoolModel.ZXXXXDM));
                    return false;
                }
                if (string.Compare(setting.DQDM,schoolModel.DQDM,true)!=0)
                {
                    MessageBox.Show("学校不归属当前给定的地区");
                    return false;
                }
                //数据状态为空数据时，则不进去数据录入界面
                IDALJTableDataState dalJTableDataState = DALResolver.Instance.Resolve<IDALJTableDataState>();
                var states = dalJTableDataState.Select(schoolModel.XXDM);
                // Only the first returned state is inspected; a state of 3 means an empty-data
                // statement was filed, so entry is refused.
                if (states != null && states.Count > 0 && states[0].State == 3)//空数据说明
                {
                    MessageBox.Show("该学校已填写空数据说明，无需填写数据", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return false;
                }
                setting.DWMC = schoolModel.XXMC;
                setting.LSGXDM = schoolModel.LSGXDM;
                setting.LSGXMC = schoolModel.LSGXMC;
                setting.XXLBDM = schoolModel.XXLBDM;
                setting.XXLBMC = schoolModel.XXLBMC;
                setting.CXFLDM = schoolModel.CXFLDM;
                setting.CXFLMC = schoolModel.CXFLMC;
                // JGS is cast to int, so a fractional or out-of-range value from the school record
                // is truncated or fails here.
                setting.JGS = (int)schoolModel.JGS;
            }
            return true;
        }
    }

    /// <summary>
    /// 比较设置
    /// </summary>
    [Serializable]
    public class ModelCompareSetting
    {
        private int _CurrentAccountID;
        /// <summary>
        /// 当前账户id
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("CurrentAccountID")]
        public int CurrentAccountID
        {
            get { return _CurrentAccountID; }
            set { _CurrentAccountID = value; }
        }

        private int _LastAccountID;
        /// <summary>
        /// 上届账户id
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("LastAccountID")]
        public int LastAccountID
        {
            get { return _LastAccountID; }
            set { _LastAccountID = value; }
        }

        private string _LastDataBase;
        /// <summary>
        /// 上届数据库名
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("LastDataBase")]
        public string LastDataBase
        {
            get { return _LastDataBase; }
            set { _LastDataBase = value; }
        }
    }
}
