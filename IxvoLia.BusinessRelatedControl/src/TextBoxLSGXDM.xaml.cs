/*
 * Backs a WPF input control for a single LSGXDM code. Writing the LSGXDM dependency property runs
 * MainPropertyChanged, which passes the new text to SetLSGXDM. That method clears LSGXMC and
 * checks the code with a lazily created LSGXDMValidation. When the check passes, SetLSGXMC looks
 * the code up through the data-access resolver and fills LSGXMC from the found record. Errors are
 * kept in ErrorDic under the key "LSGXDM" and exposed through IDataErrorInfo, and
 * OnValueChangedHandler subscribers get a null record at the start of each unsuspended change and
 * the found record after a successful lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using IxvoLia.Common.Validation;
using IxvoLia.DataAccess.Region;
using IxvoLia.Model;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Lsgxdm;

namespace IxvoLia.BusinessRelatedControl
{
    /// <summary>
    /// TextBoxLSGXDM.xaml 的交互逻辑
    /// </summary>
    public partial class TextBoxLSGXDM : UserControl, IDataErrorInfo
    {
        /// <summary>
        /// Per-column error messages; the case-insensitive comparer makes "LSGXDM" and "lsgxdm" the
        /// same key, and a column with no entry has no error.
        /// </summary>
        Dictionary<string, string> ErrorDic = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Created on the first unsuspended, non-empty change and reused after that, so its Message
        /// reflects the last Validate call.
        /// </summary>
        LSGXDMValidation lsgxdmValidation;

        /// <summary>
        /// Changes to this property drive all validation and lookup through MainPropertyChanged;
        /// WPF calls that callback only when the value actually changes, so assigning the same code
        /// again does nothing.
        /// </summary>
        public static readonly DependencyProperty LSGXDMProperty =
           DependencyProperty.Register("LSGXDM", typeof(string), typeof(TextBoxLSGXDM),
           new UIPropertyMetadata(string.Empty, MainPropertyChanged));//主键属性

        /// <summary>
        /// Filled from the looked-up record and reset to empty at the start of every unsuspended
        /// change, so it stays empty while the code is empty, invalid or not found.
        /// </summary>
        public static readonly DependencyProperty LSGXMCProperty =
            DependencyProperty.Register("LSGXMC", typeof(string), typeof(TextBoxLSGXDM), new UIPropertyMetadata(string.Empty));

        /// <summary>
        /// When true, a change to LSGXDM only clears the error and leaves LSGXMC and both events
        /// untouched.
        /// </summary>
        public static readonly DependencyProperty SuspendValidationProperty =
           DependencyProperty.Register("SuspendValidation", typeof(bool), typeof(TextBoxLSGXDM), new UIPropertyMetadata(false));

        /// <summary>
        /// 设置值改变事件定义
        /// </summary>
        public event Action<object, ModelLsgxdmInfo> OnFilterHandler;

        public TextBoxLSGXDM()
        {
            InitializeComponent();
        }

        public string LSGXDM
        {
            get { return (string)GetValue(LSGXDMProperty); }
            set { SetValue(LSGXDMProperty, value); }
        }

        public string LSGXMC
        {
            get { return (string)GetValue(LSGXMCProperty); }
            set { SetValue(LSGXMCProperty, value); }
        }

        public bool SuspendValidation
        {
            get { return (bool)GetValue(SuspendValidationProperty); }
            set { SetValue(SuspendValidationProperty, value); }
        }

        #region 值改变执行事件
        /// <summary>
        /// 设置值改变事件定义
        /// </summary>
        public event Action<object, ModelLsgxdmInfo, string> OnValueChangedHandler;
        /// <summary>
        /// 值改变执行事件
        /// </summary>
        private void ValueChangedExecute(ModelLsgxdmInfo info, string dqmc)
        {
            if (OnValueChangedHandler != null)
            {
                OnValueChangedHandler(this, info, dqmc);
            }
        }
        #endregion

        /// <summary>
        /// 属性值改变事件
        /// </summary>
        private static void MainPropertyChanged(DependencyObject dobject, DependencyPropertyChangedEventArgs e)
        {
            // A null value is treated like an empty string, which clears the error and leaves
            // LSGXMC empty.
            if (e.NewValue == null)
            {
                (dobject as TextBoxLSGXDM).SetLSGXDM(string.Empty);
            }
            else
            {
                (dobject as TextBoxLSGXDM).SetLSGXDM(e.NewValue.ToString());
            }
        }

        public string ErrorInfo
        {
            // Returns the current message for "LSGXDM", or null when the code is valid or empty.
            get { return this["LSGXDM"]; }
        }

        private void SetLSGXDM(string lsgxdm)
        {
            if (!SuspendValidation)
            {
                // Clearing the name and raising the event with a null record before validating
                // lets subscribers drop any previous record even when the new code then fails.
                LSGXMC = string.Empty;
                ValueChangedExecute(null,LSGXMC);
                if (string.IsNullOrEmpty(lsgxdm))
                {
                    this["LSGXDM"] = null;
                    return;
                }

                if (lsgxdmValidation == null)
                {
                    lsgxdmValidation = new LSGXDMValidation();
                }

                // A code that passes goes on to the lookup; one that fails keeps LSGXMC empty and
                // stores the validator's message as the error.
                if (lsgxdmValidation.Validate(lsgxdm))
                {
                    this["LSGXDM"] = null;
                    SetLSGXMC(lsgxdm);
                }
                else
                {
                    this["LSGXDM"] = lsgxdmValidation.Message;
                }
            }
            else
            {
                // The suspended path still clears any stale error so the field is not left
                // flagged.
                this["LSGXDM"] = null;
            }
        }

        private void SetLSGXMC(string lsgxdm)
        {
            if (string.IsNullOrEmpty(lsgxdm))
            {
                this["LSGXDM"] = null;
                return;
            }

            // If no data-access implementation is resolved, the method returns with LSGXMC empty
            // and no error set.
            var dalLsgxdm = DALResolver.Instance.Resolve<IDALLsgxdm>();

            if (dalLsgxdm == null)
            {
                return;
            }

            // The code text is parsed as a 16-bit integer to form the lookup key.
            ModelLsgxdmInfo lsgxdmInfo = dalLsgxdm.Select(short.Parse(lsgxdm));

            if (lsgxdmInfo != null)
            {
                // The filter handler receives the record before LSGXMC is set and before the
                // value-changed event is raised.
                if (OnFilterHandler != null)
                {
                    OnFilterHandler(this, lsgxdmInfo);
                }
                LSGXMC = lsgxdmInfo.LSGXMC;
                ValueChangedExecute(lsgxdmInfo,LSGXMC);
                this["LSGXDM"] = null;
            }
            else
            {
                // No record for the code: LSGXMC stays empty and a fixed error message is stored.
                this["LSGXDM"] = "隶属关系代码错误";
            }
        }

        public string Error
        {
            // Always empty; errors are reported per column through the indexer only.
            get { return string.Empty; }
        }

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
                // Null or empty clears the column's entry and any other text stores it, so callers
                // pass null to mean "valid".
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
    }
}
