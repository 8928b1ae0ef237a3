/*
 * Lets a user enter several school codes as one text and fills XXMCS with the comma-joined names
 * of the schools found, reporting problems through IDataErrorInfo under the key XXDMS. A change of
 * XXDMS runs SetXXDM, which splits the text, checks each code with SchoolCodeValidation and reads
 * each record through SetXXMC. An invalid code is skipped while the loop goes on. A code the
 * lookup cannot find stops the loop but keeps the records already found. OnValueChangedHandler
 * gets a reset call with a null list, then the found records with their codes rejoined. SetInfos
 * fills both texts with validation suspended.
 */
using IxvoLia.Common.Validation;
using IxvoLia.DataAccess.School;
using IxvoLia.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace IxvoLia.BusinessRelatedControl
{
    /// <summary>
    /// TextBoxSchoolMulti.xaml 的交互逻辑
    /// </summary>
    public partial class TextBoxSchoolMulti : UserControl, IDataErrorInfo
    {
        /// <summary>
        /// Handlers get the sender, the list of found records (null on reset) and a text that is
        /// empty on reset and holds the rejoined codes afterwards.
        /// </summary>
        public event Action<object, List<ModelSchoolInfo>, string> OnValueChangedHandler;

        /// <summary>
        /// Created on the first non-empty codes text and reused afterwards.
        /// </summary>
        private SchoolCodeValidation xxdmValidation = null;

        public TextBoxSchoolMulti()
        {
            // Keys are compared ignoring case; the dictionary must exist before the indexer runs,
            // since the indexer uses it without a null check.
            ErrorDic = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            InitializeComponent();
        }

        /// <summary>
        /// Writes the records' codes and names as two comma-joined texts in list order, e.g. (s1,
        /// n1) and (s2, n2) give "s1,s2" and "n1,n2". Suspension makes the XXDMS callback only
        /// clear the error, so no lookups or events happen. A null list changes nothing, and an
        /// empty one writes two empty texts.
        /// </summary>
        public void SetInfos(List<ModelSchoolInfo> infos)
        {
            if (infos == null)
                return;
            SuspendValidation = true;
            StringBuilder builderxxdm = new StringBuilder();
            StringBuilder builderxxmc = new StringBuilder();
            foreach (ModelSchoolInfo info in infos)
            {
                builderxxdm.AppendFormat("{0},", info.XXDM);
                builderxxmc.AppendFormat("{0},", info.XXMC);
            }
            // Removes the trailing comma; the checks stop an empty list from setting a negative
            // length.
            if (builderxxdm.Length > 0)
                builderxxdm.Length -= 1;
            if (builderxxmc.Length > 0)
                builderxxmc.Length -= 1;
            XXDMS = builderxxdm.ToString();
            XXMCS = builderxxmc.ToString();
            // The written codes are not re-checked when validation resumes; only later changes are
            // checked.
            SuspendValidation = false;
        }

        #region XXDMS
        /// <summary>
        /// 学校代码
        /// </summary>
        public string XXDMS
        {
            get { return (string)GetValue(XXDMSProperty); }
            set { SetValue(XXDMSProperty, value); }
        }
        /// <summary>
        /// 学校代码
        /// </summary>
        public static readonly DependencyProperty XXDMSProperty = DependencyProperty.Register("XXDMS", typeof(string), typeof(TextBoxSchoolMulti), new UIPropertyMetadata(string.Empty, XXDMValueChanged));

        private static void XXDMValueChanged(DependencyObject dobject, DependencyPropertyChangedEventArgs e)
        {
            // A null new value is handled like an empty text.
            if (e.NewValue == null)
            {
                (dobject as TextBoxSchoolMulti).SetXXDM(string.Empty);
            }
            else
            {
                (dobject as TextBoxSchoolMulti).SetXXDM(e.NewValue.ToString());
            }
        }
        #endregion

        #region XXMCS
        /// <summary>
        /// 学校名称
        /// </summary>
        public string XXMCS
        {
            get { return (string)GetValue(XXMCSProperty); }
            set { SetValue(XXMCSProperty, value); }
        }
        /// <summary>
        /// 学校名称
        /// </summary>
        public static readonly DependencyProperty XXMCSProperty = DependencyProperty.Register("XXMCS", typeof(string), typeof(TextBoxSchoolMulti), new UIPropertyMetadata(string.Empty));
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
        public static readonly DependencyProperty SuspendValidationProperty = DependencyProperty.Register("SuspendValidation", typeof(bool), typeof(TextBoxSchoolMulti), new UIPropertyMetadata(false));
        #endregion

        #region ErrorInfo
        /// <summary>
        /// 错误信息
        /// </summary>
        public string ErrorInfo
        {
            get
            {
                return this["XXDMS"];
            }
        }
        #endregion

        #region OnValueChanged
        private void ValueChangedExecute(List<ModelSchoolInfo> infos, string xxmcs)
        {
            if (OnValueChangedHandler != null)
            {
                OnValueChangedHandler(this,infos, xxmcs);
            }
            return;
        }
        #endregion


        #region SetXXDM
        private void SetXXDM(string xxdms)
        {
            // While suspended, only the error is cleared and XXMCS keeps its text, so SetInfos can
            // write the names in either order.
            if (SuspendValidation)
            {
                this["XXDMS"] = null;
                return;
            }
            // The names are cleared and a reset event raised first; for a non-empty text a second
            // event always follows, even when no record was found.
            XXMCS = string.Empty;
            ValueChangedExecute(null, XXMCS);
            if (string.IsNullOrEmpty(xxdms))
            {
                this["XXDMS"] = null;
            }
            else
            {
                if (xxdmValidation == null)
                    xxdmValidation = new SchoolCodeValidation();
                // Splits on ASCII or full-width commas and semicolons, spaces and ideographic
                // spaces, dropping empty pieces.
                string[] xxdmarrs = xxdms.Split(new char[]{',','，',';','；',' ','　'},StringSplitOptions.RemoveEmptyEntries);
                List<ModelSchoolInfo> infos = new List<ModelSchoolInfo>();
                for (int i = 0; i < xxdmarrs.Length; i++)
                {
                    // An invalid code stores the validator's message and is skipped without ending
                    // the loop. The next code that passes validation clears the entry again, e.g.
                    // for "bad,s1" the message set for bad is removed when s1 passes.
                    if (xxdmValidation.Validate(xxdmarrs[i]))
                    {
                        this["XXDMS"] = null;
                        ModelSchoolInfo info = SetXXMC(xxdmarrs[i]);
                        // A code with no record, or a missing data layer, ends the loop; records
                        // found before it are still published.
                        if (info == null)
                            break;
                        infos.Add(info);
                    }
                    else
                        this["XXDMS"] = xxdmValidation.Message;
                }
                // Codes are rebuilt from the returned records rather than the input text, e.g.
                // "s1；s2 x" with x unknown gives "s1,s2". XXDMS itself is not rewritten.
                StringBuilder builderxxdm=new StringBuilder();
                StringBuilder builderxxmc = new StringBuilder();
                foreach (ModelSchoolInfo info in infos)
                {
                    builderxxdm.AppendFormat("{0},", info.XXDM);
                    builderxxmc.AppendFormat("{0},", info.XXMC);
                }
                if (builderxxdm.Length > 0)
                    builderxxdm.Length -= 1;
                if (builderxxmc.Length > 0)
                    builderxxmc.Length -= 1;
                // XXMCS gets only the names of the schools found, while the event gets the rebuilt
                // code text.
                XXMCS = builderxxmc.ToString();
                ValueChangedExecute(infos, builderxxdm.ToString());
            }
        }
        #endregion

        #region SetXXMC
        /// <summary>
        /// 设置学校名称
        /// </summary>
        /// <param name="xxdm">学校代码</param>
        private ModelSchoolInfo SetXXMC(string xxdm)
        {
            // Guard for other callers; split pieces from SetXXDM are never empty.
            if (string.IsNullOrEmpty(xxdm))
            {
                this["XXDMS"] = null;
                return null;
            }
            IDALSchool dal = DataAccess.DALResolver.Instance.Resolve<IDALSchool>();
            // With no data layer resolved, the method returns null and leaves the error entry
            // untouched.
            if (dal == null)
                return null;
            
            // The second argument is fixed to false, since this control has no setting that would
            // change it.
            ModelSchoolInfo info = dal.Select(xxdm, false, "", "schoolinfo");
            if (info != null)
            {
                this["XXDMS"] = null;
                return info;
            }
            else
                this["XXDMS"] = "学校代码错误";
            return null;
        }
        #endregion

        #region IDataErrorInfo 成员
        /// <summary>
        /// Holds at most one message per key; an absent key means no error.
        /// </summary>
        private Dictionary<string, string> ErrorDic = null;
        /// <summary>
        /// 获取错误消息，不用实现
        /// </summary>
        public string Error
        {
            // Always null; errors are only reported per key through the indexer.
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
