/*
 * Backs a form where the user picks change reasons and writes an explanation for one ModelFXBCheck
 * row. Assigning SelectedItem rebuilds the reason options from the JTableSettingHelper list and
 * restores the row's saved reasons and explanation. Assigning TipContent re-runs input validation,
 * which sets BtnSaveIsEnable and MsgContent. Save copies the reasons and explanation onto the row,
 * then inserts or updates it through IDALFxbjy. On success it may start joinValiteColumn, a
 * background task that passes each configured cell pair for the chosen reasons to
 * CommonUtil.jyvalue.
 */
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Fxbinfor;
using Beldevo.Year_2017_Rep.DataAccess.Fxbjy;
using IxvoLia.JTableLib;
using JTableSettingHelper = Beldevo.Year_2017_Rep.View.jblr.JTableSettingHelper;
using IxvoLia.Model;
using Beldevo.Year_2017_Rep.Model;
using Beldevo.Year_2017_Rep.View.fxbjy.Utils;
using Beldevo.Year_2017_Rep.View.ValidateHelper;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace Beldevo.Year_2017_Rep.View.fxbjy
{
    public class FxbjyReasonViewModel : ViewModelBaseWithCommand
    {
        private Visibility _DeleteBtnVisibility = Visibility.Collapsed;
        public Visibility DeleteBtnVisibility
        {
            get
            {
                return this._DeleteBtnVisibility;
            }
            set
            {
                this._DeleteBtnVisibility = value;
                this.RaisePropertyChanged("DeleteBtnVisibility");
            }
        }
        //地区代码
        public string DQDM;

        //序号
        public string XUHAO;

        //附示表代码
        public string FXBDM;

        private string _TipContent;
        //文本提示信息
        public string TipContent
        {
            get
            {
                return _TipContent;
            }
            set
            {
                this._TipContent = value;
                string invalidateContent = "";
                // Validation runs on every assignment, including the reset to an empty string
                // after a successful save. The save button follows the result, but MsgContent is
                // replaced only when the text is non-empty, so clearing the text leaves the last
                // message shown.
                bool isValidate = CheckInputStringHelper.CheckInputString(_TipContent, out invalidateContent);
                this.BtnSaveIsEnable = isValidate;
                if (!string.IsNullOrEmpty(this._TipContent))
                {
                    MsgContent = invalidateContent;
                }
                this.RaisePropertyChanged("TipContent");
            }
        }

        private string _MsgContent;
        //校验提示
        public string MsgContent
        {
            get
            {
                return _MsgContent;
            }
            set
            {
                this._MsgContent = value;
                this.RaisePropertyChanged("MsgContent");
            }
        }

        private string cbText = string.Empty;
        public string CbText
        {
            get
            {
                return cbText;
            }
            set
            {
                cbText = value;
                this.RaisePropertyChanged("CbText");
            }
        }

        public bool BtnSaveIsEnable
        {
            get
            {
                return this._BtnSaveIsEnable;
            }
            set
            {
                this._BtnSaveIsEnable = value;
                this.RaisePropertyChanged("BtnSaveIsEnable");
            }
        }
        private bool _BtnSaveIsEnable;

        private ModelFXBCheck _SelectedItem;
        public ModelFXBCheck SelectedItem
        {
            get
            {
                return _SelectedItem;
            }
            set
            {
                this._SelectedItem = value;
                this.RaisePropertyChanged("SelectedItem");

                // Every assignment, even of the same row, rebuilds the option list and clears
                // SelectedItems. GetChangReasonList dereferences the new value, so it needs a
                // non-null row.
                GetChangReasonList();
            }
        }

        private bool _ReasonExpainReadOnly = true;
        public bool ReasonExpainReadOnly
        {
            get
            {
                return _ReasonExpainReadOnly;
            }
            set
            {
                _ReasonExpainReadOnly = value;
                this.RaisePropertyChanged("ReasonExpainReadOnly");
            }
        }

        private Dictionary<string, object> _ChangReasonDataSource;
        public Dictionary<string, object> ChangeReasonDataSource
        {
            get
            {
                return _ChangReasonDataSource;
            }
            set
            {
                _ChangReasonDataSource = value;
                this.RaisePropertyChanged("ChangeReasonDataSource");
            }
        }

        /// <summary>
        /// Keys are reason texts and values are the GUID strings from ChangeReasonDataSource, so a
        /// selected entry matches its option by key and by value.
        /// </summary>
        private Dictionary<string, object> _SelectedItems = new Dictionary<string, object>();
        public Dictionary<string, object> SelectedItems
        {
            get
            {
                return _SelectedItems;
            }
            set
            {
                _SelectedItems = value;
                this.RaisePropertyChanged("SelectedItems");
            }
        }

        /// <summary>
        /// Builds a fresh option dictionary keyed by reason text for the current row, falls back to
        /// a single default when nothing is configured, and re-selects the reasons already saved on
        /// the row.
        /// </summary>
        private void GetChangReasonList()
        {
            Dictionary<string, object> dicChangReason = new Dictionary<string, object>();
            SelectedItems.Clear();

            List<IxvoLia.Unity.GenericKV<string, string, string, string, string, string, string, string, string>> chageList =
                JTableSettingHelper.Instance.getFxbJYInfoList("00");
            // A config row matches when Key1 equals the lower-cased table code, Key5 equals the
            // row's XuHao and Key7 equals the change type name; its Key8 is the reason text shown
            // as an option.
            IEnumerable<IxvoLia.Unity.GenericKV<string, string, string, string, string, string, string, string, string>>
                currentResult =
                    chageList.Where(
                        model =>
                        model.Key1.Equals(SelectedItem.FXBDM.ToLower()) &&
                        model.Key5.Equals(SelectedItem.XuHao) &&
                        model.Key7.Equals(SelectedItem.ChangType.Name));
            if (currentResult != null)
            {
                foreach(var result in currentResult)
                {
                    // Values are new GUIDs on every call, so they only pair entries within one
                    // rebuild. Add throws if two matching config rows share the same Key8.
                    dicChangReason.Add(result.Key8, System.Guid.NewGuid().ToString());
                }
                // With no configured reasons, "1.其他" becomes the only option and is written into
                // CbText.
                if (dicChangReason.Count <= 0)
                {
                    string key = System.Guid.NewGuid().ToString();
                    dicChangReason.Add("1.其他", key);
                    CbText = "1.其他";
                }
                else if (!string.IsNullOrEmpty(SelectedItem.ChangReason))
                {
                    // Saved reasons are one comma-joined string, e.g. "1.其他,2.x" gives two keys.
                    // Any key that is no longer an option is skipped.
                    string[] selectedItemsKey = SelectedItem.ChangReason.Split(',');
                    foreach (string key in selectedItemsKey)
                    {
                        object value;
                        if (dicChangReason.TryGetValue(key, out value) && value != null)
                        {
                            // SelectedItems is cleared at the start, so only this row's reasons are restored.
                            SelectedItems[key] = value;
                        }
                    }
                }
            }
            // Assigning here also re-validates the restored explanation and sets the save button.
            TipContent = SelectedItem.ChangExlain;
            ChangeReasonDataSource = dicChangReason;
        } 

        /// <summary>
        /// Writes the selected reasons and the current TipContent onto SelectedItem and persists
        /// them. It returns true only when the insert or update reports at least one affected row.
        /// Empty text or no selected row shows a message and returns false.
        /// </summary>
        public bool Save(string text)
        {
            if (SelectedItem == null)
            {
                MessageBox.Show("没有选中要填写原因说明的行。");
                return false;
            }
            if (string.IsNullOrEmpty(text))
            {
                MessageBox.Show("请选择变化原因！");
                return false;
            }
            // Stored as given. joinValiteColumn later splits it on commas and matches each part
            // against Key8, so callers pass comma-joined reason texts.
            SelectedItem.ChangReason = text;
            SelectedItem.ChangExlain = TipContent;
            SelectedItem.IsExplain = 1;
            if (!string.IsNullOrEmpty(SelectedItem.FXBDM))
            {
                SelectedItem.FXBDM = SelectedItem.FXBDM.ToLower();
            }
            //保存前附示表标记为未校验通过
            if (SelectedItem.IsValid == 0)
            {
                // IsValid values other than 0 and 1 leave TJZJ unchanged.
                SelectedItem.TJZJ = 4;//未检验通过提交在职情况覆盖到原附示表库中
            }
            else if (SelectedItem.IsValid == 1)
            {
                SelectedItem.TJZJ = 1;
            }
            IDALFxbjy dalFxbJY = DALResolver.Instance.Resolve<IDALFxbjy>();

            // An ID of zero or less marks a row not yet stored. This branch overrides the TJZJ
            // chosen above with 4 and resets IsValid to 0 before inserting.
            if (SelectedItem.ID <= 0)
            {
                SelectedItem.IsValid = 0;
                SelectedItem.TJZJ = 4;
                CommonUtil.setSortValue(SelectedItem);
                // A zero result skips the message and falls through to return false.
                if (dalFxbJY.Insert(SelectedItem) > 0)
                {
                    //添加区分本表对应几个金额关联
                    if (JTableSettingHelper.Instance.isJY(SelectedItem.FXBDM,SelectedItem.XuHao))
                    {
                        joinValiteColumn();
                    }
                  
                    MessageBox.Show("修改成功！");
                    // Clearing the explanation re-runs validation through the setter.
                    this.TipContent = "";
                    return true;
                }
            }
            else
            {
                if (dalFxbJY.Update(SelectedItem) > 0)
                {
                    if (JTableSettingHelper.Instance.isJY(SelectedItem.FXBDM, SelectedItem.XuHao))
                    {
                        joinValiteColumn();
                    }
                    MessageBox.Show("修改成功！");
                    this.TipContent = "";
                    return true;
                }
            }
            return false;
        }
        //改变原因选中之后，联动校改本表对应的金额值
        private void joinValiteColumn()
        {
            // The work runs on a thread-pool task, so Save shows its message and returns before
            // the linked cells are processed. Reasons, XuHao and change type come from the clone.
            // TableNameEx and DQDM are read from the live SelectedItem, so changing the selection
            // while the task runs mixes values from two rows.
            Task.Factory.StartNew(() =>
            {
                // Snapshot taken at task start, so later edits to the selected row's reasons do
                // not change what is processed.
                ModelFXBCheck currentSelectedItem = ((ModelFXBCheck)SelectedItem.Clone());
                IDALFxb dalFxb = DALResolver.Instance.Resolve<IDALFxb>();
                dalFxb.Select();
                DALResolver.Instance.Resolve<IDALFxbjy>();
                if (SelectedItem == null)
                {
                    return;
                }
                //从配置文件读取改变原因对应关联关系
                List<IxvoLia.Unity.GenericKV<string, string, string, string, string, string, string, string, string>>
                  chageList = JTableSettingHelper.Instance.getFxbJYInfoList(currentSelectedItem.DQDM);

                //当前改变原因
                string[] currentkeyArray = currentSelectedItem.ChangReason.Split(',');
                if (currentkeyArray.Length <= 0)
                {
                    return;
                }
                foreach (string onechangReason in currentkeyArray)
                {
                    // Matches on TableNameEx here, not on the lower-cased FXBDM used when the
                    // options were built.
                    string fxbdm = SelectedItem.TableNameEx;
                    IEnumerable<IxvoLia.Unity.GenericKV<string, string, string, string, string, string, string, string, string>>
                        currentResult =
                            chageList.Where(
                                model =>
                                model.Key1.Equals(fxbdm) &&
                                model.Key5.Equals(currentSelectedItem.XuHao) &&
                                model.Key7.Equals(currentSelectedItem.ChangType.Name)&& model.Key8.Equals(onechangReason));
                    #region 校验微表逻辑
                    if (currentResult.Count() > 0)
                    {
                        // Only the first matching config row is used per reason.
                        IxvoLia.Unity.GenericKV<string, string, string, string, string, string, string, string, string> itemReason = currentResult.ToList()[0];
                        // Key9 is a comma-separated list of entries, each a cell name and a
                        // gather-cell name joined by the last underscore.
                        string keyValues= itemReason.Key9;

                        if (!string.IsNullOrEmpty(keyValues))
                        {
                            string[] vst = keyValues.Split(',');
                            if (keyValues.Length > 0)
                            {
                                foreach (string cellInfo in vst)
                                {
                                    // Example: "A_B_C" gives lastIndex 3, gatherCell "C" and cell
                                    // "A_B". Each entry must contain an underscore, or the second
                                    // Remove gets a start index of -1.
                                    int lastIndex = cellInfo.LastIndexOf("_");
                                    string gatherCell = cellInfo.Remove(0, lastIndex + 1);
                                    string cell = cellInfo.Remove(lastIndex, cellInfo.Length - lastIndex);
                                    // Key2 and Key1 of the matched config row are passed through
                                    // unchanged with the row's DQDM and change type.
                                    CommonUtil.jyvalue(SelectedItem.DQDM, cell, gatherCell, currentSelectedItem.ChangType, itemReason.Key2, itemReason.Key1);
                                }
                            }                                                     
                        }                       
                    }
                    #endregion
                }
                return;
            });
        }
    }
}
