/*
 * Backs a WPF input control that takes several LSGXDM codes in one text. Writing LSGXDMS runs
 * MainPropertyChanged and then SetLSGXDMS, which splits the text and checks each code with a
 * shared LSGXDMValidation. Each code is then looked up through SetLSGXMC, and only if every code
 * succeeds are the found names joined into LSGXMCS and OnValueChangedHandler raised with the full
 * list. SetInfos goes the other way: it writes codes and names from ready records while
 * SuspendValidation is set, so no lookup runs. Errors live in ErrorDic under "LSGXDMS" and reach
 * the UI through IDataErrorInfo.
 */
using IxvoLia.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Controls;
using System.Windows;
using IxvoLia.Common.Validation;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Lsgxdm;

namespace IxvoLia.BusinessRelatedControl
{
    /// <summary>
    /// 业务控件扩展类,隶属关系代码 
    /// </summary>
    public partial class TextBoxLSGXDMMulti : UserControl, IDataErrorInfo
    {
        /// <summary>
        /// Per-column error messages, keyed case-insensitively; a missing entry means no error.
        /// </summary>
        Dictionary<string, string> ErrorDic = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Created lazily and shared by all codes in one pass; its Message after a failed Validate
        /// becomes the error text.
        /// </summary>
        LSGXDMValidation lsgxdmValidation;

        /// <summary>
        /// Holds all codes as one separated string; every effective change re-runs the whole split,
        /// validate and lookup pass.
        /// </summary>
        public static readonly DependencyProperty LSGXDMSProperty =
           DependencyProperty.Register("LSGXDMS", typeof(string), typeof(TextBoxLSGXDMMulti),
           new UIPropertyMetadata(string.Empty, MainPropertyChanged));//主键属性

        /// <summary>
        /// Comma-joined names in the same order as the codes; empty whenever any code in the text
        /// fails.
        /// </summary>
        public static readonly DependencyProperty LSGXMCSProperty =
            DependencyProperty.Register("LSGXMCS", typeof(string), typeof(TextBoxLSGXDMMulti), new UIPropertyMetadata(string.Empty));

        /// <summary>
        /// While true, setting LSGXDMS only clears its error; SetInfos sets and resets it around
        /// its own writes.
        /// </summary>
        public static readonly DependencyProperty SuspendValidationProperty =
           DependencyProperty.Register("SuspendValidation", typeof(bool), typeof(TextBoxLSGXDMMulti), new UIPropertyMetadata(false));

        /// <summary>
        /// Defaults to true; nothing in this class reads it, it is only stored.
        /// </summary>
        public static readonly DependencyProperty IsInputMethodEnabledProperty =
           DependencyProperty.Register("IsInputMethodEnabled", typeof(bool), typeof(TextBoxLSGXDMMulti), new UIPropertyMetadata(true));

        public TextBoxLSGXDMMulti()
        {
            InitializeComponent();
        }

        public string LSGXDMS
        {
            get { return (string)GetValue(LSGXDMSProperty); }
            set { SetValue(LSGXDMSProperty, value); }
        }

        public string LSGXMCS
        {
            get { return (string)GetValue(LSGXMCSProperty); }
            set { SetValue(LSGXMCSProperty, value); }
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
        public event Action<object, List<ModelLsgxdmInfo>, string> OnValueChangedHandler;

        /// <summary>
        /// 值改变执行事件
        /// </summary>
        private void ValueChangedExecute(List<ModelLsgxdmInfo> info,string dqmc)
        {
            if (OnValueChangedHandler != null)
            {
                OnValueChangedHandler(this,info,dqmc);
            }
        }
        #endregion

        /// <summary>
        /// 设置信息
        /// </summary>
        /// <param name="infos"></param>
        public void SetInfos(List<ModelLsgxdmInfo> infos)
        {
            // A null list leaves both properties unchanged, while an empty list sets both to empty
            // strings.
            if (infos == null)
            {
                return;
            }

            // Suspending stops the LSGXDMS change from clearing LSGXMCS and looking the codes up
            // again, so the names built here stay in place.
            SuspendValidation = true;

            StringBuilder sbCode = new StringBuilder();
            StringBuilder sbName = new StringBuilder();

            foreach (var item in infos)
            {
                // Example: records with codes 11 and 12 build "11,12," here, and the trailing
                // comma is cut below to give "11,12".
                sbCode.AppendFormat("{0},", item.LSGXDM);
                sbName.AppendFormat("{0},", item.LSGXMC);
            }

            if (sbCode.Length > 0)
            {
                sbCode.Length -= 1;
            }
            if (sbName.Length > 0)
            {
                sbName.Length -= 1;
            }

            // Codes are written before names; with validation suspended this write only clears the
            // error.
            LSGXDMS = sbCode.ToString();
            LSGXMCS = sbName.ToString();

            // Reset afterwards so later edits are validated again; no value-changed event is
            // raised for the records set here.
            SuspendValidation = false;
        }

        /// <summary>
        /// 属性值改变事件
        /// </summary>
        private static void MainPropertyChanged(DependencyObject dobject, DependencyPropertyChangedEventArgs e)
        {
            // A null value is handled like an empty string.
            if (e.NewValue == null)
            {
                (dobject as TextBoxLSGXDMMulti).SetLSGXDMS(string.Empty);
            }
            else
            {
                (dobject as TextBoxLSGXDMMulti).SetLSGXDMS(e.NewValue.ToString());
            }
        }

        public string ErrorInfo
        {
            // Returns the message for "LSGXDMS", or null when all codes are valid or the text is
            // empty.
            get { return this["LSGXDMS"]; }
        }

        private void SetLSGXDMS(string lsgxdms)
        {
            
            
            if (!SuspendValidation)
            {
                // Clearing first and raising the event with a null list lets subscribers drop the
                // previous list even when the new text then fails.
                LSGXMCS = string.Empty;
                ValueChangedExecute(null,LSGXMCS);
              
                if (lsgxdmValidation == null)
                {
                    lsgxdmValidation = new LSGXDMValidation();
                }

                // Empty or null text counts as valid with no codes; the null-list event raised
                // above is the only notice subscribers get.
                if (string.IsNullOrEmpty(lsgxdms))
                {
                    this["LSGXDMS"] = null;
                    return;
                }

                // Splits on commas, semicolons (ASCII and full-width) and spaces, dropping empty
                // pieces, so "11,,12 " yields two codes; if only separators remain, the loop does
                // not run and LSGXMCS and the event carry an empty result.
                string[] lsgxdmsArr = lsgxdms.Split(new char[] { ',', '，', ';', '；', ' ', ' ' }, StringSplitOptions.RemoveEmptyEntries);

                List<ModelLsgxdmInfo> infos = new List<ModelLsgxdmInfo>();

                bool isSuccess = true;

                for (int i = 0; i < lsgxdmsArr.Length; i++)
                {
                    if (lsgxdmValidation.Validate(lsgxdmsArr[i]))
                    {
                        // A failed lookup ends the pass; SetLSGXMC has already stored the error,
                        // if any.
                        ModelLsgxdmInfo info = SetLSGXMC(lsgxdmsArr[i]);

                        if (info != null)
                        {
                            infos.Add(info);
                        }
                        else
                        {
                            isSuccess = false;
                            break;
                        }
                    }
                    else
                    {
                        // Stops at the first code the validator rejects and stores its message, so
                        // later codes are not checked.
                        this["LSGXDMS"] = lsgxdmValidation.Message;
                        isSuccess = false;
                        break;
                    }
                }

                // Only a pass where every code succeeded fills LSGXMCS and raises the event with
                // the found records; after a failure subscribers are left with the null list from
                // the start.
                if (isSuccess)
                {
                    StringBuilder sbName = new StringBuilder();

                    foreach (var item in infos)
                    {
                        sbName.AppendFormat("{0},", item.LSGXMC);
                    }

                    if (sbName.Length > 0)
                    {
                        sbName.Length -= 1;
                    }

                    LSGXMCS = sbName.ToString();

                    ValueChangedExecute(infos,LSGXMCS);
                }
            }
            else
            {
                this["LSGXDMS"] = null;
            }
        }

        /// <summary>
        /// Looks up one code and returns its record or null, and also clears or sets the shared
        /// "LSGXDMS" error, so each code's result overwrites the previous one's.
        /// </summary>
        private ModelLsgxdmInfo SetLSGXMC(string lsgxdm)
        {
            if (string.IsNullOrEmpty(lsgxdm))
            {
                this["LSGXDMS"] = null;
                return null;
            }

            var dalLsgxdm = DALResolver.Instance.Resolve<IDALLsgxdm>();

            // With no data-access implementation it returns null without setting an error, so the
            // pass stops with no message shown.
            if (dalLsgxdm == null)
            {
                return null;
            }

            // The code text is parsed as a 16-bit integer for the lookup key.
            ModelLsgxdmInfo lsgxdmInfo = dalLsgxdm.Select(short.Parse(lsgxdm));

            if (lsgxdmInfo != null)
            {
                this["LSGXDMS"] = null;
                return lsgxdmInfo;
            }
            else
            {
                // No record for the code: a fixed error message is stored and null ends the
                // caller's loop.
                this["LSGXDMS"] = "隶属关系代码错误";
                return null;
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

        public bool IsInputMethodEnabled
        {
            get { return (bool)GetValue(IsInputMethodEnabledProperty); }
            set { SetValue(IsInputMethodEnabledProperty, value); }
        }
    }
}
