/*
 * Lets a user enter several region codes as one text and keeps a comma-joined list of matching
 * region names beside it, reporting problems through IDataErrorInfo. Any change of DQDMS runs
 * SetDQDMS, including a change made by copying DefaultDQDM into it. SetDQDMS splits the text,
 * checks each code with RegionCodeValidation and looks it up through SetDQMC. Error text for the
 * codes is kept in a case-insensitive dictionary under the key DQDMS and read back by ErrorInfo
 * and the indexer. Subscribers to OnValueChangedHandler get a reset call with a null list, and
 * then the full record list only when no code fails. SetInfos fills both texts from records with
 * validation suspended.
 */
using IxvoLia.Common.Validation;
using Beldevo.Year_2017_Rep.Common.Validation;
using IxvoLia.DataAccess.Region;
using IxvoLia.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Linq.Expressions;

namespace IxvoLia.BusinessRelatedControl
{
    /// <summary>
    /// TextBoxRegionMulti.xaml 的交互逻辑
    /// </summary>
    public partial class TextBoxRegionMulti : UserControl, IDataErrorInfo
    {

        public TextBoxRegionMulti()
        {
            // Keys are compared ignoring case, so "DQDMS" and "dqdms" reach the same error entry.
            // The dictionary must exist before the indexer runs, since the indexer uses it without
            // a null check.
            ErrorDic = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
           InitializeComponent();
        }

        /// <summary>
        /// Writes the codes and names of the given records as two comma-joined texts in list order,
        /// e.g. records (c1, n1) and (c2, n2) give "c1,c2" and "n1,n2". Validation is suspended
        /// meanwhile, so the DQDMS change neither queries the data layer nor raises
        /// OnValueChangedHandler. A null list changes nothing, and an empty one writes two empty
        /// texts.
        /// </summary>
        public void SetInfos(List<ModelRegionInfo> infos)
        {
            if (infos == null)
                return;
            // Must be set before DQDMS changes, because the property callback runs synchronously
            // inside the DQDMS setter.
            SuspendValidation = true;
            StringBuilder dqdms = new StringBuilder();
            StringBuilder dqmcs = new StringBuilder();
            foreach (ModelRegionInfo info in infos)
            {
                dqdms.AppendFormat("{0},", info.DQDM);
                dqmcs.AppendFormat("{0},", info.DQMC);
            }
            // Drops the trailing comma left by the loop; the length check stops an empty list from
            // setting a negative length, which would throw.
            if (dqdms.Length > 0)
                dqdms.Length -= 1;
            if (dqmcs.Length > 0)
                dqmcs.Length -= 1;
            // Order matters: SetDQDMS clears DQMCS before it checks SuspendValidation, so writing
            // the names first would leave them empty. If the codes text is unchanged, WPF skips
            // the callback and only the names are rewritten.
            DQDMS = dqdms.ToString();
            DQMCS = dqmcs.ToString();
            // Turning validation back on does not re-check the codes just written; only later
            // DQDMS changes are checked.
            SuspendValidation = false;
        }


        #region IsReadOnly
        /// <summary>
        /// 是否只读
        /// </summary>
        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }
        /// <summary>
        /// 是否只读
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(TextBoxRegionMulti), new UIPropertyMetadata(false));
        #endregion

        #region IsInputMethodEnabled
        /// <summary>
        /// 是否启用输入法
        /// </summary>
        public bool IsInputMethodEnabled
        {
            get { return (bool)GetValue(IsInputMethodEnabledProperty); }
            set { SetValue(IsInputMethodEnabledProperty, value); }
        }
        /// <summary>
        /// 是否启用输入法
        /// </summary>
        public static readonly DependencyProperty IsInputMethodEnabledProperty = DependencyProperty.Register("IsInputMethodEnabled", typeof(bool), typeof(TextBoxRegionMulti), new UIPropertyMetadata(true));
        #endregion

        #region DefaultDQDM
        /// <summary>
        /// 默认地区代码
        /// </summary>
        public string DefaultDQDM
        {
            get { return (string)GetValue(DefaultDQDMProperty); }
            set
            {
                // Only writes through this wrapper map "00" to an empty default; a binding or a
                // direct SetValue on DefaultDQDMProperty stores "00" unchanged.
                if (value == "00")
                {
                    value = string.Empty;
                }
                SetValue(DefaultDQDMProperty, value);
            }
        }
        /// <summary>
        /// 默认地区代码
        /// </summary>
        public static readonly DependencyProperty DefaultDQDMProperty = DependencyProperty.Register("DefaultDQDM", typeof(string), typeof(TextBoxRegionMulti), new UIPropertyMetadata(string.Empty, DefaltDQDMPropertyChanged));
        /// <summary>
        /// 默认地区代码更改时执行的操作
        /// </summary>
        /// <param name="dobject"></param>
        /// <param name="e"></param>
        private static void DefaltDQDMPropertyChanged(DependencyObject dobject, DependencyPropertyChangedEventArgs e)
        {
            // Each non-null default is copied into DQDMS, replacing any typed codes and starting
            // the validation and lookup in SetDQDMS unless validation is suspended.
            if (e.NewValue != null)
            {
                (dobject as TextBoxRegionMulti).DQDMS = e.NewValue.ToString();
            }
        }
        #endregion

        #region DQMCS
        /// <summary>
        /// 地区名称
        /// </summary>
        public string DQMCS
        {
            get { return (string)GetValue(DQMCSProperty); }
            set { SetValue(DQMCSProperty, value); }
        }
        /// <summary>
        /// 地区名称
        /// </summary>
        public static readonly DependencyProperty DQMCSProperty = DependencyProperty.Register("DQMCS", typeof(string), typeof(TextBoxRegionMulti), new UIPropertyMetadata(string.Empty));
        #endregion

        #region DQDM
        /// <summary>
        /// 地区代码
        /// </summary>
        public string DQDMS
        {
            get { return (string)GetValue(DQDMSProperty); }
            set { SetValue(DQDMSProperty, value); }
        }
        /// <summary>
        /// 地区代码
        /// </summary>
        public static readonly DependencyProperty DQDMSProperty = DependencyProperty.Register("DQDMS", typeof(string), typeof(TextBoxRegionMulti), new UIPropertyMetadata(string.Empty, DQDMPropertyChanged));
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
        public static readonly DependencyProperty SuspendValidationProperty = DependencyProperty.Register("SuspendValidation", typeof(bool), typeof(TextBoxRegionMulti), new UIPropertyMetadata(false));
        #endregion

        #region ErrorInfo
        /// <summary>
        /// Returns the stored message for the codes text, or null when the last check left none.
        /// </summary>
        public string ErrorInfo
        {
            get
            {
                return this["DQDMS"];
            }
        }
        #endregion

        /// <summary>
        /// Created on the first non-empty codes text and reused afterwards; its DQDM is refreshed
        /// from DefaultDQDM on each run.
        /// </summary>
        private RegionCodeValidation dqdmValidation = null;


        #region SetRegion
        /// <summary>
        /// 设置地区代码及地区名称
        /// </summary>
        /// <param name="dqdms"></param>
        private void SetDQDMS(string dqdms)
        {
            // Names are cleared before the suspend check, so even a suspended change leaves DQMCS
            // empty; SetInfos depends on writing the names afterwards.
            DQMCS = string.Empty;
            if (SuspendValidation)
                return;
            // Subscribers get a reset call with a null list and empty text before any lookup; a
            // successful run adds a second call.
            ValueChangedExecute(null,DQMCS);
            if (string.IsNullOrEmpty(dqdms))
            {
                // A null or empty codes text only clears the error, with no lookup and no second
                // event.
                this["DQDMS"] = null;
            }
            else
            {
                if (dqdmValidation == null)
                    dqdmValidation = new RegionCodeValidation();
                dqdmValidation.DQDM = this.DefaultDQDM;
                // Codes may be separated by ASCII or full-width commas and semicolons, spaces or
                // ideographic spaces, and empty pieces are dropped, e.g. "c1, c2；;c3" gives c1, c2
                // and c3. A text made only of separators yields no codes, leaves IsOk true and
                // publishes an empty list.
                string[] dqdmArrays = dqdms.Split(new char[]{',','，',';','；',' ','　'},StringSplitOptions.RemoveEmptyEntries);
                bool IsOk = true;
                List<ModelRegionInfo> inofs =new List<ModelRegionInfo> ();
                for (int i = 0; i < dqdmArrays.Length; i++)
                {
                    // The first code that fails validation stores the validator's message and ends
                    // the loop; records already found are discarded and DQMCS stays empty.
                    if (!dqdmValidation.Validate(dqdmArrays[i]))
                    {
                        this["DQDMS"] = dqdmValidation.Message;
                        IsOk = false;
                        break;
                    }
                    // A passing code clears the entry before the lookup, which may set it again.
                    this["DQDMS"] = null;
                    // A null result from SetDQMC also ends the loop with nothing published.
                    ModelRegionInfo rinfo = SetDQMC(dqdmArrays[i]);
                    if (rinfo != null)
                    {
                        inofs.Add(rinfo);
                    }
                    else
                    {
                        IsOk = false;
                        break;
                    }
                }
                // Names are joined in input order; the event carries the record list and the
                // current DQDMS text as entered, not a rebuilt one.
                if (IsOk)
                {
                    StringBuilder builder = new StringBuilder();
                    foreach (var info in inofs)
                    {
                        builder.AppendFormat("{0},", info.DQMC);
                    }
                    if (builder.Length > 0)
                        builder.Length -= 1;
                    DQMCS = builder.ToString();
                    ValueChangedExecute(inofs, DQDMS);
                }
            }

        }

        #endregion

        #region OnValueChanged
        /// <summary>
        /// 当属性更改时发生
        /// </summary>
        public event Action<object,List<ModelRegionInfo>, string> OnValueChangedHandler;

        /// <summary>
        /// Raises OnValueChangedHandler with this control as sender; without subscribers nothing
        /// happens.
        /// </summary>
        private void ValueChangedExecute(List<ModelRegionInfo> info,string dqmc)
        {
            if (OnValueChangedHandler != null)
            {
                OnValueChangedHandler(this,info, dqmc);
            }
            return;
        }
        #endregion

        /// <summary>
        /// 地区代码更改时执行的操作
        /// </summary>
        /// <param name="dobject"></param>
        /// <param name="e"></param>
        private static void DQDMPropertyChanged(DependencyObject dobject, DependencyPropertyChangedEventArgs e)
        {
            // A null new value is handled like an empty text, so it only clears the error.
            if (e.NewValue == null)
            {
                (dobject as TextBoxRegionMulti).SetDQDMS(string.Empty);
            }
            else
            {
                (dobject as TextBoxRegionMulti).SetDQDMS(e.NewValue.ToString());
            }
        }
        
        #region SetDQMC
        /// <summary>
        /// 设置地区名称
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        private ModelRegionInfo SetDQMC(string dqdm)
        {
            // The data layer is resolved again on each call; if none is registered, the method
            // returns null without touching the error entry.
            IDALRegion dal = DataAccess.DALResolver.Instance.Resolve<IDALRegion>();
            if (dal == null)
                return null;
            // Fetches regions whose code starts with the given text; the code is accepted only if
            // one of them has a Key1 equal to it, ignoring case. So c1, matched only by c10 and
            // c11, is rejected.
            var items=dal.SelectRegionNamesStartWith(dqdm, false);
            if (items != null && items.Count > 0)
            {
                if(items.Exists(item=>string.Compare(item.Key1,dqdm,true)==0 ) == false){
                    this["DQDMS"] = "地区代码错误";
                    return null;
                }
                this["DQDMS"] = null;
                // The full record is then read by code, and that result, null included, is
                // returned as is.
                return dal.Select(dqdm, false, "regioninfo", "");
                
            }
            else
            {
                this["DQDMS"] = "地区代码错误";
                return null;
            }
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
            // Always null: only per-key messages from the indexer are reported.
            get { return null; }
        }
        /// <summary>
        /// 返回对应的列的错误信息
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public string this[string columnName]
        {
            get {
                // Unknown keys read as null rather than throwing.
                if (ErrorDic.ContainsKey(columnName))
                    return ErrorDic[columnName];
                return null;
            }
            set
            {
                // Null or empty text removes the entry instead of storing it, so it reads back as
                // null.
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
