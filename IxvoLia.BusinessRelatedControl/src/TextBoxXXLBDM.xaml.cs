/*
 * Displays one XXLBDM code, checks it and looks up its record, and reports problems through WPF's
 * IDataErrorInfo. Changing the XXLBDM dependency property runs MainPropertyChanged, which calls
 * SetXXLBDM. SetXXLBDM checks the code with XXLBDMValidation and then calls SetXXLBMC, which
 * fetches the record through the data-access resolver and fills XXLBMC. Messages are kept in a
 * case-insensitive dictionary behind the indexer, keyed "XXLBDM". Listeners of
 * OnValueChangedHandler get a reset call first and then, after a successful lookup, a second call
 * carrying the record.
 */
using System;
using System.Windows.Controls;
using IxvoLia.Model;
using Beldevo.Model._2015;
using System.Windows;
using IxvoLia.Common.Validation;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Xxlbdm;
using System.ComponentModel;
using System.Collections.Generic;

namespace IxvoLia.BusinessRelatedControl
{
    /// <summary>
    /// TextBoxXXLBDM.xaml 的交互逻辑
    /// </summary>
    public partial class TextBoxXXLBDM : UserControl,IDataErrorInfo
    {
        /// <summary>
        /// Created on the first non-empty code and reused after that; its Message is read right
        /// after a failed Validate.
        /// </summary>
        private XXLBDMValidation xxlbdmValidation;


        public TextBoxXXLBDM()
        {
            // Case-insensitive keys make "xxlbdm" and "XXLBDM" the same error slot.
            ErrorDic = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            InitializeComponent();
        }

        #region Dependency Property
        /// <summary>
        /// WPF calls MainPropertyChanged only when the value really changes, so setting the same
        /// code twice does not validate it again.
        /// </summary>
        public static readonly DependencyProperty XXLBDMProperty =
            DependencyProperty.Register("XXLBDM", typeof(string), typeof(TextBoxXXLBDM), new UIPropertyMetadata(string.Empty, MainPropertyChanged));
        public string XXLBDM
        {
            get { return (string)GetValue(XXLBDMProperty); }
            set { SetValue(XXLBDMProperty, value); }
        }



        /// <summary>
        /// 学校类别代码对应的学校类别名称
        /// </summary>
        public static readonly DependencyProperty XXLBMCProperty =
            DependencyProperty.Register("XXLBMC", typeof(string), typeof(TextBoxXXLBDM), new UIPropertyMetadata(string.Empty));
        public string XXLBMC
        {
            get { return (string)GetValue(XXLBMCProperty); }
            set { SetValue(XXLBMCProperty, value); }
        }




        /// <summary>
        /// When true, a new XXLBDM only clears its error: no validation, no lookup, XXLBMC keeps
        /// its value and no event is raised.
        /// </summary>
        public static readonly DependencyProperty SuspendValidationProperty =
                    DependencyProperty.Register("SuspendValidation", typeof(bool), typeof(TextBoxXXLBDM), new UIPropertyMetadata(false, null));
        /// <summary>
        /// 禁用验证，如果手工模拟录入XML文件
        /// </summary>
        public bool SuspendValidation
        {
            get { return (bool)GetValue(SuspendValidationProperty); }
            set { SetValue(SuspendValidationProperty, value); }
        } 
        #endregion


        /// <summary>
        /// Arguments are the sender, the record that was found (null on reset) and the current
        /// XXLBMC.
        /// </summary>
        public event System.Action<object, ModelXxlbdmInfo, string> OnValueChangedHandler;
        void ValueChangedExecute(ModelXxlbdmInfo info, string xxlbmc)
        {
            if (OnValueChangedHandler != null)
                OnValueChangedHandler.Invoke(this, info, xxlbmc);
        }


        /// <summary>
        /// 属性改变事件
        /// </summary>
        /// <param name="dobject">依赖对象</param>
        /// <param name="e">依赖属性改变事件</param>
        private static void MainPropertyChanged(DependencyObject dobject, DependencyPropertyChangedEventArgs e)
        {
            // A null value is turned into an empty string, so SetXXLBDM's empty branch handles it.
            if (e.NewValue == null)
                (dobject as TextBoxXXLBDM).SetXXLBDM(string.Empty);
            else
                (dobject as TextBoxXXLBDM).SetXXLBDM(e.NewValue.ToString());
        }

        #region IDataErrorInfo Member
        /// <summary>
        /// 错误信息
        /// </summary>
        public string ErrorInfo
        {
            // Returns the stored message for "XXLBDM", or null when there is none.
            get { return this["XXLBDM"]; }
        }

        /// <summary>
        /// 设置学校类别代码
        /// </summary>
        /// <param name="xxlbdm">学校类别代码</param>
        private void SetXXLBDM(string xxlbdm)
        {
            // A change that is not suspended first clears XXLBMC and raises the event with a null
            // record, so listeners see a reset before any successful lookup.
            if (!SuspendValidation)
            {
                XXLBMC = string.Empty;
                ValueChangedExecute(null, XXLBMC);
                if (string.IsNullOrEmpty(xxlbdm))
                {
                    this["XXLBDM"] = null;
                }
                else
                {
                    if (xxlbdmValidation == null)
                    {
                        xxlbdmValidation = new XXLBDMValidation();
                    }
                    // Only a code that passes validation reaches the data-access lookup; a failure
                    // stores the validator's message as the error.
                    if (xxlbdmValidation.Validate(xxlbdm))
                    {
                        this["XXLBDM"] = null;
                        SetXXLBMC(xxlbdm);
                    }
                    else
                    {
                        this["XXLBDM"] = xxlbdmValidation.Message;
                    }
                }
            }
            else
            {
                this["XXLBDM"] = null;
            }


        }

        /// <summary>
        /// 设置学校类别名称
        /// </summary>
        /// <param name="xxlbdm">学校类别代码</param>
        private void SetXXLBMC(string xxlbdm)
        {
            if (string.IsNullOrEmpty(xxlbdm))
            {
                this["XXLBDM"] = null;
                return;
            }
            // If no IDALXxlbdm resolves, the method returns with XXLBMC still empty and sets no
            // error, so no second event is raised.
            IDALXxlbdm iDALXxlbdm = DALResolver.Instance.Resolve<IDALXxlbdm>();
            if (iDALXxlbdm == null)
                return;

            // If a record is found, its name goes into XXLBMC and the event is raised again with
            // it; if not, a fixed message is stored under "XXLBDM".
            ModelXxlbdmInfo info = iDALXxlbdm.Select(short.Parse(xxlbdm));
            if (info != null)
            {
                XXLBMC = info.XXLBMC;
                //清空错误信息
                this["XXLBDM"] = null;
                ValueChangedExecute(info, XXLBMC);
            }
            else
            {
                this["XXLBDM"] = "学校类别代码错误";
            }
        }


        /// <summary>
        /// 错误信息
        /// </summary>
        public string Error
        {
            // The object-level error is always null; errors exist only per property, through the
            // indexer.
            get { return null; }
        }

        /// <summary>
        /// 获取错误
        /// </summary>
        /// <param name="columnName">列名</param>
        /// <returns>错误信息</returns>
        public string this[string columnName]
        {
            get
            {
                // Returns null for a name that was never set or has been cleared, and WPF reads
                // null as valid.
                if (ErrorDic.ContainsKey(columnName))
                {
                    return ErrorDic[columnName];
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // Null or empty removes the entry instead of storing it, so the dictionary holds
                // only real messages.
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
        #endregion

        #region Error Set、Clear
        /// <summary>
        /// 错误集合
        /// </summary>
        private Dictionary<string, string> ErrorDic;
        /// <summary>
        /// 设置错误
        /// </summary>
        /// <param name="columnName">列名</param>
        /// <param name="error">错误信息</param>
        public void SetDataError(string columnName, string error)
        {
            // Overwrites in place, so each name holds at most one message.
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
        /// 清除指定错误
        /// </summary>
        /// <param name="columnName">列名</param>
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
