/*
 * A WPF user control that takes a code in LSGXDM, looks up its name into LSGXMC, and reports
 * problems through IDataErrorInfo. Each change of LSGXDM goes through MainPropertyChanged to
 * SetLSGXDM, which resets the name, checks the format with LSGXDMValidation, and then fetches the
 * record from the resolved data layer in SetLSGXMC. Error text for the key LSGXDM lives in a
 * case-insensitive dictionary that the indexer, SetDataError and ClearDataError share. Subscribers
 * hear of each reset and each successful lookup through OnValueChangedHandler.
 */
using IxvoLia.Common.Validation;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Lsgxdm;
using IxvoLia.Model;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;


namespace IxvoLia.BusinessRelatedControl
{
    /// <summary>
    /// TextBoxLSGXDMGongJianChaiFen.xaml 的交互逻辑
    /// </summary>
    public partial class TextBoxLSGXDMGongJianChaiFen : UserControl, System.ComponentModel.IDataErrorInfo
    {


        /// <summary>
        /// Registered with MainPropertyChanged, so every change re-runs validation and lookup. WPF
        /// calls back only when the new value differs from the old, so assigning the same code
        /// again does nothing.
        /// </summary>
        public static readonly DependencyProperty LSGXDMProperty = DependencyProperty.Register("LSGXDM", typeof(string), typeof(TextBoxLSGXDMGongJianChaiFen), new UIPropertyMetadata(string.Empty, MainPropertyChanged));
        public string LSGXDM
        {
            get { return (string)GetValue(LSGXDMProperty); }
            set { SetValue(LSGXDMProperty, value); }
        }

        public static readonly DependencyProperty LSGXMCProperty = DependencyProperty.Register("LSGXMC", typeof(string), typeof(TextBoxLSGXDMGongJianChaiFen), new UIPropertyMetadata(string.Empty));
        public string LSGXMC
        {
            get { return (string)GetValue(LSGXMCProperty); }
            set { SetValue(LSGXMCProperty, value); }
        }

        public static readonly DependencyProperty SuspendValidationProperty = DependencyProperty.Register("SuspendValidation", typeof(bool), typeof(TextBoxLSGXDMGongJianChaiFen), new UIPropertyMetadata(false));
        public bool SuspendValidation
        {
            get { return (bool)GetValue(SuspendValidationProperty); }
            set { SetValue(SuspendValidationProperty, value); }
        }

        /// <summary>
        /// Raised with a null record and an empty name when each check starts, and again with the
        /// record and its name after a successful lookup.
        /// </summary>
        public event Action<object, ModelLsgxdmInfo, string> OnValueChangedHandler;
        /// <summary>
        /// Raised with the found record before LSGXMC is filled, so a handler sees the record ahead
        /// of the value-changed event. It is not raised when no record is found.
        /// </summary>
        public event Action<object, ModelLsgxdmInfo> OnFilterHandler;

        public TextBoxLSGXDMGongJianChaiFen()
        {
            InitializeComponent();

        }
        private void ValueChangedExecute(ModelLsgxdmInfo info, string dqmc)
        {
            if (OnValueChangedHandler != null)
            {
                OnValueChangedHandler(this, info, dqmc);
            }
        }
       

        /// <summary>
        /// Maps a null new value to an empty string, so a cleared binding is handled the same way
        /// as an empty code.
        /// </summary>
        private static void MainPropertyChanged(DependencyObject dobject, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue == null)
            {
                ((TextBoxLSGXDMGongJianChaiFen)dobject).SetLSGXDM(string.Empty);
            }
            else
            {
                ((TextBoxLSGXDMGongJianChaiFen)dobject).SetLSGXDM(e.NewValue.ToString());
            }
        }

        /// <summary>
        /// Returns the single error key this control uses. It is null when the code is valid or
        /// empty.
        /// </summary>
        public string ErrorInfo
        {
            get { return this["LSGXDM"]; }
        }

        /// <summary>
        /// Created on the first non-empty code and reused for every later check.
        /// </summary>
        private LSGXDMValidation lsgxdmValidation;

        private void SetLSGXDM(string lsgxdm)
        {
            // With validation suspended, the code is accepted as it is. Any earlier error is
            // dropped, and LSGXMC and subscribers are left untouched.
            if (!SuspendValidation)
            {
                // The old name is cleared and subscribers are told before any check, so a rejected
                // code never leaves the previous name showing.
                LSGXMC = string.Empty;
                ValueChangedExecute(null, LSGXMC);
                // An empty code is not an error; it only clears the name.
                if (string.IsNullOrEmpty(lsgxdm))
                {
                    this["LSGXDM"] = null;
                    return;
                }
                if (lsgxdmValidation == null)
                {
                    lsgxdmValidation = new LSGXDMValidation();
                }
                // The error is cleared before the lookup, so the error SetLSGXMC sets for a code
                // with no record stays.
                if (lsgxdmValidation.Validate(lsgxdm))
                {
                    this["LSGXDM"] = null;
                    SetLSGXMC(lsgxdm);
                }
                else
                {
                    // A format failure stops here without a lookup, so LSGXMC stays empty and the
                    // validator's message becomes the error.
                    this["LSGXDM"] = lsgxdmValidation.Message;
                }
            }
            else
            {
                this["LSGXDM"] = null;
            }
        }

        /// <summary>
        /// Runs only after the format check has passed. It either fills LSGXMC from the stored
        /// record or marks the code as unknown.
        /// </summary>
        private void SetLSGXMC(string lsgxdm)
        {
            if (string.IsNullOrEmpty(lsgxdm))
            {
                this["LSGXDM"] = null;
                return;
            }
            IDALLsgxdm dalLsgdm = DALResolver.Instance.Resolve<IDALLsgxdm>();
            // If no data layer resolves, the method returns quietly, leaving LSGXMC empty and no
            // error set.
            if (dalLsgdm == null)
            {
                return;
            }
            // The lookup is keyed by a short, so the code is parsed first; for example "0042" is
            // looked up as 42.
            ModelLsgxdmInfo lsgxInfo = dalLsgdm.Select(short.Parse(lsgxdm));
            if (lsgxInfo != null)
            {
                if (OnFilterHandler != null)
                {
                    OnFilterHandler(this, lsgxInfo);
                }
                // The displayed name comes from the record's LSGXXZ field.
                LSGXMC = lsgxInfo.LSGXXZ; 
                ValueChangedExecute(lsgxInfo, LSGXMC);
                this["LSGXDM"] = null;
            }
            else
            {
                this["LSGXDM"] = "隶属关系代码错误";
            }
        }




        /// <summary>
        /// The object-level error is always empty; all errors are reported per property through the
        /// indexer.
        /// </summary>
        public string Error
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Keys compare case-insensitively, so "lsgxdm" and "LSGXDM" reach the same entry.
        /// </summary>
        Dictionary<string, string> ErrorDic = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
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
                // Setting null or an empty string removes the entry, so the getter then returns
                // null, which WPF reads as no error.
                if (!string.IsNullOrEmpty(value))
                {
                    SetDataError(columnName, value);
                    return;
                }
                ClearDataError(columnName);
            }
        }

        /// <summary>
        /// Adds or overwrites, so at most one message is kept per column.
        /// </summary>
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

        /// <summary>
        /// Removing a key that is not present does nothing.
        /// </summary>
        public void ClearDataError(string columnName)
        {
            if (ErrorDic.ContainsKey(columnName))
            {
                ErrorDic.Remove(columnName);
            }
        }
    }
}
