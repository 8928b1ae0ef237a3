/*
 * Lets a user enter one school code and shows the matching school name in XXMC, reporting problems
 * through IDataErrorInfo under the key XXDM. Each change of XXDM runs SetXXDM, which checks the
 * code with SchoolCodeValidation. SetXXMC then reads the record through the resolved IDALSchool,
 * passing IsGlobal along. On every unsuspended change, OnValueChangedHandler fires once with a
 * null record and empty name, and again with the record and its name when the lookup succeeds.
 * SuspendValidation, set by the caller, skips all of this and only clears the error.
 */
using IxvoLia.Common.Validation;
using IxvoLia.DataAccess.School;
using IxvoLia.Model;
using IxvoLia.BusinessRelatedControl;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace IxvoLia.BusinessRelatedControl
{
    /// <summary>
    /// TextBoxSchool.xaml 的交互逻辑
    /// </summary>
    public partial class TextBoxSchool : UserControl, IDataErrorInfo
    {
        /// <summary>
        /// Handlers receive the sender, the found record or null, and the school name text.
        /// </summary>
        public event Action<object, ModelSchoolInfo, string> OnValueChangedHandler;

        /// <summary>
        /// Created on the first non-empty code and reused afterwards.
        /// </summary>
        private SchoolCodeValidation xxdmValidation = null;

        public TextBoxSchool()
        {
            // Keys are compared ignoring case; the dictionary must exist before the indexer runs,
            // since the indexer uses it without a null check.
            ErrorDic = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
           InitializeComponent();
        }

        #region IsGlobal
        /// <summary>
        /// 是否全局学校
        /// </summary>
        public bool IsGlobal
        {
            // Read by SetXXMC at lookup time and passed to the data layer's Select; changing it
            // does not start a new lookup by itself.
            get { return (bool)GetValue(IsGlobalProperty); }
            set { SetValue(IsGlobalProperty, value); }
        }
        /// <summary>
        /// 是否全局
        /// </summary>
        public static readonly DependencyProperty IsGlobalProperty = DependencyProperty.Register("IsGlobal", typeof(bool), typeof(TextBoxSchool), new UIPropertyMetadata(false));
        #endregion

        #region XXDM
        /// <summary>
        /// 学校代码
        /// </summary>
        public string XXDM
        {
            get { return (string)GetValue(XXDMProperty); }
            set { SetValue(XXDMProperty, value); }
        }
        /// <summary>
        /// 学校代码
        /// </summary>
        public static readonly DependencyProperty XXDMProperty = DependencyProperty.Register("XXDM", typeof(string), typeof(TextBoxSchool), new UIPropertyMetadata(string.Empty, XXDMValueChanged));

        private static void XXDMValueChanged(DependencyObject dobject, DependencyPropertyChangedEventArgs e)
        {
            // A null new value is handled like an empty code.
            if (e.NewValue == null)
            {
                (dobject as TextBoxSchool).SetXXDM(string.Empty);
            }
            else
            {
                (dobject as TextBoxSchool).SetXXDM(e.NewValue.ToString());
            }
        }
        #endregion

        #region XXMC
        /// <summary>
        /// 学校名称
        /// </summary>
        public string XXMC
        {
            get { return (string)GetValue(XXMCProperty); }
            set { SetValue(XXMCProperty, value);}
        }
        /// <summary>
        /// 学校名称
        /// </summary>
        public static readonly DependencyProperty XXMCProperty = DependencyProperty.Register("XXMC", typeof(string), typeof(TextBoxSchool), new UIPropertyMetadata(string.Empty));
        #endregion

        #region SuspendValidation
        /// <summary>
        /// 暂停验证
        /// </summary>
        public bool SuspendValidation
        {
            get { return (bool)GetValue(SuspendValidationProperty); }
            set { SetValue(SuspendValidationProperty, value); }
        }
        /// <summary>
        /// 暂停验证
        /// </summary>
        public static readonly DependencyProperty SuspendValidationProperty = DependencyProperty.Register("SuspendValidation", typeof(bool), typeof(TextBoxSchool), new UIPropertyMetadata(false));
        #endregion

        #region ErrorInfo
        /// <summary>
        /// 错误信息
        /// </summary>
        public string ErrorInfo
        {
            get
            {
                // Null when the last check left no message.
                return this["XXDM"];
            }
        }
        #endregion

        #region OnValueChanged
        private void ValueChangedExecute(ModelSchoolInfo info, string xxdm)
        {
            if (OnValueChangedHandler != null)
            {
                OnValueChangedHandler(this,info, xxdm);
            }
            return;
        }
        #endregion
       

        #region SetXXDM
        private void SetXXDM(string xxdm)
        {
            // While suspended, the error is cleared and XXMC keeps its current text, with no
            // lookup and no event.
            if (SuspendValidation)
            {
                this["XXDM"] = null;
                return;
            }
            // The name is cleared and the reset event raised before validation, so a rejected or
            // unknown code leaves XXMC empty and subscribers see only the null record.
            XXMC = string.Empty;
            ValueChangedExecute(null, XXMC);
            if (string.IsNullOrEmpty(xxdm))
            {
                this["XXDM"] = null;
            }
            else
            {
                if (xxdmValidation == null)
                    xxdmValidation = new SchoolCodeValidation();
                // A code that fails validation stores the validator's message and stops here; a
                // passing one clears it and goes on to the lookup.
                if (xxdmValidation.Validate(xxdm))
                {
                    this["XXDM"] = null;
                    SetXXMC(xxdm);
                }
                else
                    this["XXDM"] = xxdmValidation.Message;
            }
        }
        #endregion

        #region SetXXMC
        /// <summary>
        /// 设置学校名称
        /// </summary>
        /// <param name="xxdm">学校代码</param>
        private void SetXXMC(string xxdm)
        {
            // Guard for other callers; from SetXXDM the code is never empty here.
            if (string.IsNullOrEmpty(xxdm))
            {
                this["XXDM"] = null;
                return;
            }
            IDALSchool dal = DataAccess.DALResolver.Instance.Resolve<IDALSchool>();
            // Without a registered data layer, the method returns with the name empty and no error
            // stored.
            if (dal == null)
                return;

            ModelSchoolInfo info = dal.Select(xxdm, this.IsGlobal, "", "schoolinfo");
            if (info != null)
            {
                // The name is set before the event, so handlers reading XXMC see the new name,
                // which also equals the string argument.
                XXMC = info.XXMC;
                this["XXDM"] = null;
                ValueChangedExecute(info, XXMC);
            }
            else
                this["XXDM"] = "学校代码错误";
        }

        #endregion

        #region IDataErrorInfo 成员
         private Dictionary<string, string> ErrorDic = null;
        /// <summary>
        /// 获取错误消息，不用实现
        /// </summary>
        public string Error
        {
            // Always null; errors are reported per key through the indexer.
            get { return null; }
        }
        /// <summary>
        /// 返回对应的列的错误信息
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public string this[string columnName]
        {
            get
            {
                if (ErrorDic.ContainsKey(columnName))
                    return ErrorDic[columnName];
                return null;
            }
            set
            {
                // Null or empty text removes the entry, which then reads back as null.
                if (!string.IsNullOrEmpty(value))
                    this.SetDataError(columnName, value);
                else
                    this.ClearDataError(columnName);
            }
        }
        /// <summary>
        /// 设置数据验证信息
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="error"></param>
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
        /// 清除验证信息
        /// </summary>
        /// <param name="columnName"></param>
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
