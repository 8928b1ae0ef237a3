/*
 * Accepts a list of XXLBDM codes in a single text field, checks each code, looks each one up, and
 * joins the names that are found. Changing XXLBDMS runs MainPropertyChanged, which calls
 * SetXXLBDMS. SetXXLBDMS splits the text, validates each piece and fetches each record through
 * SetXXLBMC. It stops at the first failure, and if every piece passes it fills XXLBMCS and raises
 * OnValueChangedHandler with the records. SetInfos takes the opposite path: it writes both texts
 * from records that are already loaded, with SuspendValidation on so that no lookups run. One
 * error slot, keyed "XXLBDMS" in a case-insensitive dictionary, covers the whole list.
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
using System.Text;

namespace IxvoLia.BusinessRelatedControl
{
    /// <summary>
    /// TextBoxXXLBDMMulti.xaml 的交互逻辑
    /// </summary>
    public partial class TextBoxXXLBDMMulti : UserControl, IDataErrorInfo
    {
        /// <summary>
        /// Created on the first non-empty input and shared by every piece of every later input.
        /// </summary>
        private XXLBDMValidation xxlbdmValidation;


        public TextBoxXXLBDMMulti()
        {
            ErrorDic = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            InitializeComponent();
        }

        #region Dependency Property
        /// <summary>
        /// Written by the user or by SetInfos; each real change goes through SetXXLBDMS.
        /// </summary>
        public static readonly DependencyProperty XXLBDMSProperty =
            DependencyProperty.Register("XXLBDMS", typeof(string), typeof(TextBoxXXLBDMMulti), new UIPropertyMetadata(string.Empty, MainPropertyChanged));
        public string XXLBDMS
        {
            get { return (string)GetValue(XXLBDMSProperty); }
            set { SetValue(XXLBDMSProperty, value); }
        }

        /// <summary>
        /// Holds the names joined by commas, in the same order as the codes; cleared at the start
        /// of each change that is validated.
        /// </summary>
        public static readonly DependencyProperty XXLBMCSProperty =
           DependencyProperty.Register("XXLBMCS", typeof(string), typeof(TextBoxXXLBDMMulti), new UIPropertyMetadata(string.Empty));
        public string XXLBMCS
        {
            get { return (string)GetValue(XXLBMCSProperty); }
            set { SetValue(XXLBMCSProperty, value); }
        }

        /// <summary>
        /// When true, a new XXLBDMS only clears its error, so SetInfos can write values without
        /// triggering lookups.
        /// </summary>
        public static readonly DependencyProperty SuspendValidationProperty =
                    DependencyProperty.Register("SuspendValidation", typeof(bool), typeof(TextBoxXXLBDMMulti), new UIPropertyMetadata(false, null));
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
        /// Example: two records with codes A and B and names X and Y give XXLBDMS "A,B" and XXLBMCS
        /// "X,Y". A null list does nothing; an empty list sets both texts to empty.
        /// </summary>
        public void SetInfos(List<ModelXxlbdmInfo> infos)
        {
            if (infos == null)
                return;
            // This must be on before XXLBDMS is set, because the change callback runs inside
            // SetValue; with it on, SetXXLBDMS only clears the error, keeps XXLBMCS and raises no
            // event.
            SuspendValidation = true;
            StringBuilder sbXXLBDMS = new StringBuilder();
            StringBuilder sbXXLBMCS = new StringBuilder();
            foreach (ModelXxlbdmInfo item in infos)
            {
                sbXXLBDMS.AppendFormat("{0},",item.XXLBDM);
                sbXXLBMCS.AppendFormat("{0},", item.XXLBMC); 
            }
            // Each item adds a trailing comma, so the last one is cut off.
            if (sbXXLBDMS.Length > 0)
                sbXXLBDMS.Length -= 1;
            if (sbXXLBMCS.Length > 0)
                sbXXLBMCS.Length -= 1;
            
            XXLBDMS = sbXXLBDMS.ToString();
            XXLBMCS = sbXXLBMCS.ToString();
            // Turned off again so later edits to XXLBDMS are validated as usual.
            SuspendValidation = false;
        }

        /// <summary>
        /// Arguments are the sender, the records that were found (null on reset) and a string.
        /// </summary>
        public event System.Action<object, List<ModelXxlbdmInfo>, string> OnValueChangedHandler;
        void ValueChangedExecute(List<ModelXxlbdmInfo> info, string xxlbmc)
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
            // A null value is turned into an empty string, so SetXXLBDMS's empty branch handles
            // it.
            if (e.NewValue == null)
                (dobject as TextBoxXXLBDMMulti).SetXXLBDMS(string.Empty);
            else
                (dobject as TextBoxXXLBDMMulti).SetXXLBDMS(e.NewValue.ToString());
        }

        #region IDataErrorInfo Member
        /// <summary>
        /// 错误信息
        /// </summary>
        public string ErrorInfo
        {
            // Returns the single message stored for "XXLBDMS", or null.
            get { return this["XXLBDMS"]; }
        }

        /// <summary>
        /// 设置学校类别代码
        /// </summary>
        /// <param name="xxlbdms">学校类别代码</param>
        private void SetXXLBDMS(string xxlbdms)
        {
            if (!SuspendValidation)
            {
                // A change that is not suspended first clears the names and raises the event with
                // a null list, so listeners see a reset before any result.
                XXLBMCS = string.Empty;
                ValueChangedExecute(null, XXLBMCS);
                if (string.IsNullOrEmpty(xxlbdms))
                {
                    this["XXLBDMS"] = null;
                    return;
                }

                if (xxlbdmValidation == null)
                {
                    xxlbdmValidation = new XXLBDMValidation();
                }

                // Splits on ASCII and full-width commas and semicolons and on spaces, dropping
                // empty entries. For example, "A, B；C" gives ["A","B","C"], and repeated
                // separators do no harm. Text made only of separators gives no pieces, so pass
                // stays true and the event fires with an empty list.
                string[] dqs = xxlbdms.Split(new char[] { ',', '，', ';', '；', ' ', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                List<ModelXxlbdmInfo> infos = new List<ModelXxlbdmInfo>();
                bool pass = true;
                // Stops at the first piece that fails validation or lookup; records gathered
                // before it are dropped, XXLBMCS stays empty and no second event is raised.
                for (int i = 0; i < dqs.Length; i++)
                {
                    if (xxlbdmValidation.Validate(dqs[i]))
                    {
                        // Each successful lookup clears the shared error, so a message that
                        // remains refers to the piece that failed.
                        var info = SetXXLBMC(dqs[i]);
                        if (info != null)
                        {
                            infos.Add(info);
                        }
                        else
                        {
                            pass = false;
                            break;
                        }
                    }
                    else
                    {
                        this["XXLBDMS"] = xxlbdmValidation.Message;
                        pass = false;
                        break;
                    }
                }
                // Names are joined in input order. The string sent with the event is the XXLBDMS
                // text, not XXLBMCS.
                if (pass)
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (var info in infos)
                    {
                        sb.AppendFormat("{0},", info.XXLBMC);
                    }
                    if (sb.Length > 0)
                        sb.Length -= 1;
                    XXLBMCS = sb.ToString();

                    ValueChangedExecute(infos, XXLBDMS);

                }
            }
            else
            {
                this["XXLBDMS"] = null;
            }


        }

        /// <summary>
        /// 设置学校类别名称
        /// </summary>
        /// <param name="xxlbdm">学校类别代码</param>
        private ModelXxlbdmInfo SetXXLBMC(string xxlbdm)
        {
            // Returns the record, or null. When no IDALXxlbdm resolves, it also returns null but
            // sets no message, so the caller stops with the error slot unchanged.
            if (string.IsNullOrEmpty(xxlbdm))
            {
                this["XXLBDMS"] = null;
                return null;
            }

            IDALXxlbdm iDALXxlbdm = DALResolver.Instance.Resolve<IDALXxlbdm>();
            if (iDALXxlbdm == null)
                return null;

            ModelXxlbdmInfo info = iDALXxlbdm.Select(short.Parse(xxlbdm));
            // If nothing is found, a fixed message is stored for the whole list and null makes the
            // caller stop.
            if (info != null)
            {
                //清空错误信息
                this["XXLBDMS"] = null;
                return info;
            }
            else
            {
                this["XXLBDMS"] = "学校类别代码错误";
                return null;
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

        /// <summary>
        /// A plain property with a default of true and no change callback in this class.
        /// </summary>
        public static readonly DependencyProperty IsInputMethodEnabledProperty =
            DependencyProperty.Register("IsInputMethodEnabled", typeof(bool), typeof(TextBoxXXLBDMMulti), new UIPropertyMetadata(true));
        public bool IsInputMethodEnabled
        {
            get { return (bool)GetValue(IsInputMethodEnabledProperty); }
            set { SetValue(IsInputMethodEnabledProperty, value); }
        }
    }
}
