/*
 * Backs a WPF input control for a region code held in DQDM. Setting DQDM, directly or by copying
 * from DefaultDQDM, runs DQDMPropertyChanged and then SetDQDM. SetDQDM clears DQMC, validates the
 * code with a lazily created RegionCodeValidation that is given DefaultDQDM each time, and on
 * success calls SetDQMC to fill DQMC. SetDQMC either builds a fixed record for the code 999999999
 * or asks the resolved IDALRegion, passing IsGlobal. Errors are kept in ErrorDic under "DQDM" and
 * surfaced through IDataErrorInfo, and OnValueChangedHandler gets a null record at the start of
 * each check and the outcome at its end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using IxvoLia.Common.Validation;
using Beldevo.Year_2017_Rep.Common.Validation;
using IxvoLia.DataAccess.Region;
using IxvoLia.Model;
using IxvoLia.DataAccess;

namespace IxvoLia.BusinessRelatedControl
{
    /// <summary>
    /// TextBoxRegion.xaml 的交互逻辑
    /// </summary>
    public partial class TextBoxRegion : UserControl, IDataErrorInfo
    {
        /// <summary>
        /// Per-column error messages, keyed case-insensitively; a missing entry means no error.
        /// </summary>
        Dictionary<string, string> ErrorDic = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        #region 成员
        /// <summary>
        /// Created on first use and reused; its DQDM is reassigned before every Validate call.
        /// </summary>
        RegionCodeValidation dqdmValidation;
        #endregion

        #region 依赖属性

        /// <summary>
        /// Only stored; nothing in this class reads it.
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyProperty =
           DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(TextBoxRegion), new UIPropertyMetadata(false));//是否只读
        /// <summary>
        /// Passed to the region lookup in SetDQMC; changing it does not re-run the check for the
        /// current code, only for codes checked later.
        /// </summary>
        public static readonly DependencyProperty IsGlobalProperty =
            DependencyProperty.Register("IsGlobal", typeof(bool), typeof(TextBoxRegion), new UIPropertyMetadata(false));//是否外埠省
        /// <summary>
        /// Each change of this value is copied into DQDM, which then runs the usual validation.
        /// </summary>
        public static readonly DependencyProperty DefaultDQDMProperty =
          DependencyProperty.Register("DefaultDQDM", typeof(string), typeof(TextBoxRegion), new UIPropertyMetadata(string.Empty, DefaltDQDMPropertyChanged));//默认地区代码
        /// <summary>
        /// Filled from the found region, or from the fixed record for 999999999; empty while the
        /// code is empty, invalid or unknown.
        /// </summary>
        public static readonly DependencyProperty DQMCProperty =
          DependencyProperty.Register("DQMC", typeof(string), typeof(TextBoxRegion), new UIPropertyMetadata(string.Empty));//地区名称
        /// <summary>
        /// While true, SetDQDM returns at once, leaving DQMC, the error and the events as they
        /// were.
        /// </summary>
        public static readonly DependencyProperty SuspendValidationProperty =
           DependencyProperty.Register("SuspendValidation", typeof(bool), typeof(TextBoxRegion), new UIPropertyMetadata(false));

        /// <summary>
        /// Changes run DQDMPropertyChanged; WPF calls it only when the value actually changes, so
        /// reassigning the same code does not re-check it.
        /// </summary>
        public static readonly DependencyProperty DQDMProperty =
            DependencyProperty.Register("DQDM", typeof(string), typeof(TextBoxRegion),
            new UIPropertyMetadata(string.Empty, DQDMPropertyChanged));//地区代码主键属性

        public TextBoxRegion()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 是否只读
        /// </summary>
        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }

        /// <summary>
        /// 是否外埠省
        /// </summary>
        public bool IsGlobal
        {
            get { return (bool)GetValue(IsGlobalProperty); }
            set { SetValue(IsGlobalProperty, value); }
        }

        /// <summary>
        /// 默认的地区代码
        /// </summary>
        public string DefaultDQDM
        {
            get { return (string)GetValue(DefaultDQDMProperty); }
            set { SetValue(DefaultDQDMProperty, value); }
        }

        private static void DefaltDQDMPropertyChanged(DependencyObject dobject, DependencyPropertyChangedEventArgs e)
        {
            // A null default leaves DQDM unchanged rather than clearing it.
            if (e.NewValue == null)
            {
                return;
            }
            (dobject as TextBoxRegion).DQDM = e.NewValue.ToString(); 
        }

        
        public string DQMC
        {
            get { return (string)GetValue(DQMCProperty); }
            set { SetValue(DQMCProperty, value); }
        }

        public string DQDM
        {
            get { return (string)GetValue(DQDMProperty); }
            set { SetValue(DQDMProperty, value); }
        }

        public bool SuspendValidation
        {
            get { return (bool)GetValue(SuspendValidationProperty); }
            set { SetValue(SuspendValidationProperty, value); }
        }
        #endregion

        public string ErrorInfo
        {
            // Returns the message for "DQDM", or null when the code is valid or empty.
            get { return this["DQDM"]; }
        }
  
        /// <summary>
        /// 设置地区代码
        /// </summary>
        private void SetDQDM(string value)
        {
            // Unlike the other controls' suspended path, this keeps any existing error in place.
            if (SuspendValidation)
            {
                return;
            }

            // Clearing the name and raising the event with a null record first lets subscribers
            // drop the previous region even when the new code fails.
            DQMC = string.Empty;
            ValueChangedExecute(null,DQMC);

            // An empty code clears the error and leaves DQMC empty.
            if (string.IsNullOrEmpty(value))
            {
                this["DQDM"] = null;
                return;
            }

            string dqdm = value;
            if (dqdmValidation == null)
            {
                dqdmValidation = new RegionCodeValidation();
            }

            // Each check uses the default code current at that moment.
            dqdmValidation.DQDM = DefaultDQDM;

            // On a failed check the validator's message is stored and DQMC stays empty.
            if (!dqdmValidation.Validate(dqdm))
            {
                SetDataError("DQDM", dqdmValidation.Message);
            }
            else
            {
                ClearDataError("DQDM");
                // The error is cleared before the lookup; SetDQMC sets it again if no region is
                // found.
                SetDQMC(dqdm);
            }
        }

        #region 值改变执行事件
        /// <summary>
        /// 设置值改变事件定义
        /// </summary>
        public event Action<object, ModelRegionInfo, string> OnValueChangedHandler;
        
        /// <summary>
        /// 值改变执行事件
        /// </summary>
        private void ValueChangedExecute(ModelRegionInfo info, string dqmc)
        {
            if (OnValueChangedHandler != null)
            {
                OnValueChangedHandler(this,info, dqmc);
            }
        }
        #endregion

        /// <summary>
        /// 属性值改变事件
        /// </summary>
        private static void DQDMPropertyChanged(DependencyObject dobject, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue == null)
            {
                (dobject as TextBoxRegion).SetDQDM( string.Empty);
            }
            else
            {
                (dobject as TextBoxRegion).SetDQDM(e.NewValue.ToString());
            }      
        }

        private void SetDQMC(string dqdm)
        {
            // This code bypasses the lookup: a record with RegionID int.MaxValue and a fixed name
            // is built, so it is accepted whatever IsGlobal is.
            if (dqdm == "999999999")
            {
                ClearDataError("DQDM");
                ModelRegionInfo temp=new ModelRegionInfo ();
                temp.RegionID = int.MaxValue;
                temp.DQDM = "999999999";
                temp.DQMC = "外埠省";
                DQMC = temp.DQMC;
                ValueChangedExecute(temp, DQMC);
                return;
            }

            // Looks the code up with IsGlobal and the literal "regioninfo", using the resolved
            // implementation directly.
            ModelRegionInfo regionInfo = DALResolver.Instance.Resolve<IDALRegion>().Select(dqdm, IsGlobal,"regioninfo",string.Empty);

            // No match: DQMC is emptied, a fixed error is stored and the event is raised with
            // null, so subscribers see a null record twice for this change.
            if (regionInfo == null)
            {
                DQMC = string.Empty;
                SetDataError("DQDM", "地区代码错误");
                ValueChangedExecute(null, DQMC);
            }
            else
            {
                // The name is set before the error is cleared and the event raised, so handlers
                // read the new DQMC.
                DQMC = regionInfo.DQMC;
                ClearDataError("DQDM");
                ValueChangedExecute(regionInfo,DQMC);
            }
        }

        public string Error
        {
            // Always empty; errors are reported per column through the indexer only.
            get { return string.Empty; }
        }


        #region 单元格验证相关函数
        public string this[string columnName]
        {
            get
            {
                if (ErrorDic.ContainsKey(columnName))
                {
                    return ErrorDic[columnName];
                }
                return null;
            }

            set
            {
                // Null or empty clears the column's entry; any other text stores it.
                if (!string.IsNullOrEmpty(value))
                {
                    SetDataError(columnName, value);
                }
                else
                {
                    ClearDataError(columnName);
                }
            }
        }

        public void SetDataError(string columnName, string error)
        {
            if (ErrorDic.ContainsKey(columnName))
            {
                ErrorDic[columnName] = error;
            }
            else
            {
                ErrorDic.Add(columnName, error);
            }
        }

        public void ClearDataError(string columnName)
        {
            if (ErrorDic.ContainsKey(columnName))
            {
                ErrorDic.Remove(columnName);
            }
        }
        #endregion
    }
}
