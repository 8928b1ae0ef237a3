/*
 * Holds the state and logic of a formula editor: one formula being edited, and one intermediate
 * result that is edited and then put into the formula's IntermediateResultsList. Each edited item
 * is a deep clone of a stored baseline (the Old properties), so CanFormulaSave can compare the two
 * and FormulaReset can restore the baseline. Setting Mappings rebuilds the static ParDic of
 * placeholder parameter values, and CheckFormula, FormulaRun and EditeFormulaValue pass ParDic to
 * the manager. Saving runs ID checks, then EditeFormulaValue, which parses the formula, rebuilds
 * its parameter-to-column map, compiles it and stores the generated source, and then persists it
 * through the manager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Messaging;
using Beldevo.Model;
using Beldevo.Configuration;
using IxvoLia.JTableLibUnity.Model;
namespace Beldevo.Formula.View
{
    public class FormulaEditViewModel : Beldevo.Formula.View.ViewModel.ModelBase
    {
        /// <summary>
        /// The manager must exist before InitialData, because InitialData and
        /// GetDefultModelFormulaItem query it for existing formulas and their count.
        /// </summary>
        public FormulaEditViewModel()
        {
            JTableFormulaManager = new Beldevo.Formula.Service.JTableFormulaManager();
            InitialData();
        }
        /// <summary>
        /// Baseline for FormulaItem: FormulaItem starts as a deep clone of this, and after a
        /// successful save this is replaced by a clone of FormulaItem.
        /// </summary>
        ModelFormulaItem _FormulaItemOld;
        ModelFormulaItem _FormulaItem;

        /// <summary>
        /// Same baseline-and-clone pairing, used for the intermediate result being edited.
        /// </summary>
        ModelFormulaItem _IntermediateResultOld;
        ModelFormulaItem _IntermediateResult;

        private IEnumerable<ModelJTableMapping> _Mappings;
        /// <summary>
        /// Must be set to a non-null sequence before validating: the setter enumerates it with
        /// ToList while rebuilding ParDic, and EditeFormulaValue resolves cell parameters against
        /// it.
        /// </summary>
        public IEnumerable<ModelJTableMapping> Mappings
        {
            get
            {
                return _Mappings;
            }
            set
            {
                _Mappings = value;

                // Runs on every assignment, even of the same value, and rebuilds ParDic from
                // scratch.
                this.SetComputeExpressionParam();

            }
        }
        public ModelFormulaItem FormulaItemOld
        {
            get
            {
                return _FormulaItemOld;
            }
            set
            {
                _FormulaItemOld = value;
                base.RaisePropertyChanged("FormulaItemOld");
            }
        }
        public ModelFormulaItem FormulaItem
        {
            get
            {
                return _FormulaItem;
            }
            set
            {
                _FormulaItem = value;
                base.RaisePropertyChanged("FormulaItem");
            }
        }
        public ModelFormulaItem IntermediateResultOld
        {
            get
            {
                return _IntermediateResultOld;
            }
            set
            {
                _IntermediateResultOld = value;
                base.RaisePropertyChanged("IntermediateResultOld");
                // A null assignment leaves IntermediateResult as it was; otherwise the editor
                // works on a deep clone, so edits do not change the assigned object.
                if (_IntermediateResultOld != null)
                {
                    IntermediateResult = _IntermediateResultOld.DeepCloneWithCollection();
                }
            }
        }
        public ModelFormulaItem IntermediateResult
        {
            get
            {
                return _IntermediateResult;
            }
            set
            {
                _IntermediateResult = value;
                base.RaisePropertyChanged("IntermediateResult");
            }
        }
        public Beldevo.Formula.Service.JTableFormulaManagerBase JTableFormulaManager { set; get; }
        /// <summary>
        /// Static, so every instance shares it, and the last Mappings assignment on any instance
        /// decides its contents.
        /// </summary>
        static Dictionary<string, string> ParDic { set; get; }
        /// <summary>
        /// Returns true only when PreCheck passes and the manager gives back a parsed expression.
        /// msg holds the text from whichever of the two steps ran last.
        /// </summary>
        internal bool CheckFormula(out string msg)
        {
            bool returnValue = this.PreCheck(out msg);
            if (returnValue)
            {
                returnValue = JTableFormulaManager.CheckFormula(FormulaItem.Formula, out msg, ParDic) != null;
            }
            return returnValue;
        }
        internal bool CanFormulaSave()
        {
            // True when the edited item no longer matches its baseline, so after a save or a reset
            // this is false until the next edit.
            return !FormulaItemOld.IsSameValue(FormulaItem);
        }
        internal bool FormulaSave(out string msg)
        {
            msg = string.Empty;
            // The formula text is stored in lower case, while null or empty text is kept as it is.
            FormulaItem.Formula = string.IsNullOrEmpty(FormulaItem.Formula) ? FormulaItem.Formula : FormulaItem.Formula.ToLower();
            bool returnValue = false;
            ModelFormulaItem olditem;
            // This lookup runs only when the configuration disallows editing system formulas. A
            // stored item with the same ID and FType 1 is then rejected before any other check.
            if (!CommentConfig.SystemFormulaCanEdite)
            {
                olditem = JTableFormulaManager.FingdById(FormulaItem.FormulaID);
                if (olditem != null && olditem.FType == 1)
                {
                    msg = "系统公式不允许编辑";
                    return false;
                }
            }

            if (this.FormulaItem.FormulaID.Length>20)
            {
                msg = "系统公式编号允许20字符以内！";
                return false;
            }

            // Needs at least one ASCII letter or digit and nothing else: "A12" passes, while
            // "A-12" and "" fail.
            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@"^[A-Za-z0-9]+$");
            
            bool b = reg.IsMatch(this.FormulaItem.FormulaID);
            if (!b)
            {
                msg="系统公式编号必须是数字或者字母！";
                return false;  
            }


            try
            {
                // Each save gives every intermediate result a new 32-character hex ID, so these
                // IDs differ after each save.
                foreach (ModelFormulaItem fmi in FormulaItem.IntermediateResultsList)
                {
                    fmi.ModelFormulaItemStrID = System.Guid.NewGuid().ToString().Replace("-", "");
                };
                returnValue = EditeFormulaValue(out msg, FormulaItem);
                if (returnValue)
                {
                    returnValue = JTableFormulaManager.AddorSaveFormula(FormulaItem);
                }
                // The baseline is updated only after the manager reports a successful save, so a
                // failed save leaves CanFormulaSave true.
                if (returnValue)
                {
                    FormulaItemOld=FormulaItem.DeepCloneWithCollection();
                }
                
            }
            catch (Exception ex)
            {
                // Any exception from validation, compilation or persistence turns into a false
                // result with the exception message appended.
                msg = "保存公式失败:" + ex.Message;
                returnValue = false;
            }
            return returnValue;

        
        }
        /// <summary>
        /// "-1" means no stored formula. An ID that the manager cannot find also falls back to a
        /// fresh default formula with a free ID. The intermediate result is reset each time.
        /// </summary>
        internal void InitialData( string id="-1")
        {
            FormulaItemOld = null;
            if (id != "-1")
            {
                FormulaItemOld = JTableFormulaManager.FingdById(id);
            }
            if (FormulaItemOld == null)
            {
                FormulaItemOld = GetDefultModelFormulaItem();
            }
            FormulaItem = FormulaItemOld.DeepCloneWithCollection();

            IntermediateResultNew();



        }
        /// <summary>
        /// Works on a clone and validates it with NeededCellParm false, so an intermediate result
        /// may reference no table cells. It then adds the clone to the formula's list, or updates
        /// the existing entry with the same FormulaID.
        /// </summary>
        internal bool IntermediateResultSave(out string msg)
        {
            msg = string.Empty;
            IntermediateResult.Formula = IntermediateResult.Formula.ToLower();
            
            ModelFormulaItem fmi = IntermediateResult.DeepCloneWithCollection();

            // Keeps an existing ID, so saving an entry again updates the same record.
            if (string.IsNullOrEmpty(fmi.ModelFormulaItemStrID))
            {
                fmi.ModelFormulaItemStrID = System.Guid.NewGuid().ToString().Replace("-", "");
            }


            bool returnValue = this.EditeFormulaValue(out msg, fmi,false);
            if (!returnValue)
            {
                return returnValue;
            }
            // When several entries share the FormulaID, only the first receives the new values.
            IEnumerable<ModelFormulaItem> oldfmis = FormulaItem.IntermediateResultsList.Where(item => item.FormulaID == fmi.FormulaID);
            if (oldfmis.Count() == 0)
            {
                FormulaItem.IntermediateResultsList.Add(fmi);
            }
            else
            {
                ModelFormulaItem fmioldfmi = oldfmis.First();
                fmioldfmi.CopyDataFromObject(fmi);
            }
            return true;


        }
        /// <summary>
        /// Removes every entry whose FormulaID equals the edited one. The matches are copied to a
        /// list first, because removing items while the lazy Where query still enumerates the same
        /// list would break that enumeration.
        /// </summary>
        internal void IntermediateResultsDelet()
        {
            ModelFormulaItem fmi = IntermediateResult.DeepCloneWithCollection();
            IEnumerable<ModelFormulaItem> oldfmis = FormulaItem.IntermediateResultsList.Where(item => item.FormulaID == fmi.FormulaID);
            if (oldfmis.Count() == 0)
            {
                return;
            }
            else
            {
                List<ModelFormulaItem> needRemoved = oldfmis.ToList();
                foreach (ModelFormulaItem item in needRemoved)
                {
                    FormulaItem.IntermediateResultsList.Remove(item);
                }
            }
        }
        /// <summary>
        /// FormulaItem keeps its object identity: the new default baseline is copied into it rather
        /// than assigned.
        /// </summary>
        internal void FormulaNew()
        {
            FormulaItemOld = GetDefultModelFormulaItem();
            FormulaReset();
            IntermediateResultNew();
        }
        internal void FormulaReset()
        {
            // Copies the values in place, so no PropertyChanged is raised for FormulaItem itself.
            FormulaItem.CopyDataFromObject(FormulaItemOld);

        }

        

        internal void ShowSysFormula()
        {
           
            ShowWinFormulaList(0);
           
        }
        internal void ShowSelfFormula()
        {
            ShowWinFormulaList(1);
        }
        /// <summary>
        /// Parses the current formula again against ParDic and runs it with the caller's values.
        /// The check message is discarded.
        /// </summary>
        internal object FormulaRun(Dictionary<string, string> Paramdic)
        {
            string msg;
            RulesEngine.Expression CSExpression = JTableFormulaManager.CheckFormula(FormulaItem.Formula, out msg, ParDic);
            return JTableFormulaManager.RunCSFormula(CSExpression, Paramdic, FormulaItem);

        }
        public bool CompileAllFormulaToDll(out string msg)
        {
           
            msg = "";
            DateTime dtNow = DateTime.Now;
            bool retVsule = JTableFormulaManager.CompileAllFormulaToDll(out msg,ParDic);
            TimeSpan ts = DateTime.Now - dtNow;   
           
           
            return retVsule;
        }
     
         /// <summary>
         /// Trims both parts and joins them with an underscore: table " T1 " and code "X" give
         /// "T1_X".
         /// </summary>
         public string GetSourcelsgxdm(string sourcelsgxdm,string table)
         {
             return String.Format("{0}_{1}", table.Trim(), sourcelsgxdm.Trim());
         }




         /// <summary>
         /// Modal: when the dialog closes with an item chosen, that formula is loaded by ID.
         /// Otherwise the editor keeps its state.
         /// </summary>
         private void ShowWinFormulaList(int index)
        {
            WinFormulaList winFormulaList = new WinFormulaList();
            winFormulaList.ShowIndex(index);
            winFormulaList.ShowDialog();
            if (winFormulaList.EditedItem != null)
            {
                InitialData(winFormulaList.EditedItem.FormulaID);
            }
        }

        private bool PreCheck(out string msg)
        {
            return PreCheck(out msg, FormulaItem);
        }

        /// <summary>
        /// Formula text is required, and ErrorInfo may have at most 500 characters: 500 passes, 501
        /// fails.
        /// </summary>
        private bool PreCheck(out string msg, ModelFormulaItem formula)
        {
            msg = null;
            if (string.IsNullOrEmpty(formula.Formula))
            {
                msg = "请输入校验公式！";
                return false;
            }
            if (!string.IsNullOrEmpty(formula.ErrorInfo) && formula.ErrorInfo.Length > 500)
            {
                msg = "出错信息长度不能超过500！";
                return false;
            }
            return true;
        }
        /// <summary>
        /// Validates a formula and rebuilds its derived fields: run type, table list, JBDM,
        /// parameter-to-column map, compiled form and generated source. It returns false with msg
        /// set at the first failing step, and by then the derived fields may already be cleared or
        /// partly rebuilt.
        /// </summary>
        private bool EditeFormulaValue(out string msg,ModelFormulaItem formula,bool NeededCellParm=true)
        {
            bool returnValue = this.PreCheck(out msg, formula);
            if (!returnValue)
            {
                return returnValue;
            }

             // A null expression means the text did not parse against the ParDic names. msg then
             // holds the manager's message.
             RulesEngine.Expression CSExpression= JTableFormulaManager.CheckFormula(formula.Formula, out msg, ParDic);
             if ( CSExpression == null)
                {
                    return false;
                }
                // The derived fields are cleared before the rebuild, so validating the same item
                // twice does not keep old tables or columns. RunType starts at 1, becomes 2 when a
                // parameter contains FormulaCommentString.All, and becomes 3 when Extend is set.
                formula.RunType = 1;
                formula.ModelParamMapColumnList.Clear();
                formula.JBDM = "";
                formula.DbTableNames.Clear();
                CSExpression.Variables = RulesEngine.ComputeExpression.GetVariables(CSExpression.tree);
                if (CSExpression.Variables == null || CSExpression.Variables.Count == 0)
                {
                    msg = "参数为空！";
                    return false;
                }
                List<string> ParmsList = new List<string>();
                foreach (string tempParm in CSExpression.Variables)
                {
                    ParmsList.Add(tempParm.Trim().ToLower());
                }
                // Names are trimmed and lowercased before Distinct, so "A1" and " a1" yield one
                // parameter.
                List<string> distinctList = ParmsList.Distinct().ToList();
                TextToDisplay tds = new TextToDisplay();
                foreach (string tempd in distinctList)
                {
                    string tempDisplayName = tempd.Trim();
                    ModelParamMapColumn columnModel = new ModelParamMapColumn();
                    columnModel.Id = Guid.NewGuid().ToString();
                    columnModel.ParamName = tempDisplayName;
                    int index = -1;
                    // A name containing FormulaCommentString.All is resolved to a mapping and a
                    // position index. Each mapping item becomes one child column, named by its
                    // OrgPosition at that index.
                    if (tempDisplayName.Contains(FormulaCommentString.All))
                    {
                        ModelJTableMapping jtableMapping = Beldevo.Formula.Service.MappingCellHelper.CellNameToMapping(Mappings, tempDisplayName, out msg, out index);
                        if (jtableMapping == null)
                        {
                            return false;
                        }
                        columnModel.DbTableName = jtableMapping.DataTableName;
                        // Each table is recorded once, however many parameters refer to it.
                        if (!formula.DbTableNames.Contains(columnModel.DbTableName))
                        {
                            formula.DbTableNames.Add(columnModel.DbTableName);
                            formula.JBDM += string.Format("{0}&", columnModel.DbTableName);
                        }
                        columnModel.ParamType = 1;
                        columnModel.DbColumnNameList = new List<ModelParamMapColumn>();
                        foreach (ModelJTableMappingItem item in jtableMapping.Items)
                        {
                            ModelParamMapColumn column = new ModelParamMapColumn();
                            column.DbTableName = jtableMapping.DataTableName;
                            column.ParamName = item.OrgPosition[index].ToString();
                            column.DbColumnName = item.DataColumnName;
                            columnModel.DbColumnNameList.Add(column);

                        }
                        formula.RunType = 2;
                    }
                    else
                    {
                        // A name starting with FormulaCommentString.J maps to the first item's
                        // column of its mapping. ParamType is 2 when the name also contains
                        // Sourcelsgxdm, and 1 otherwise.
                        if (tempDisplayName.StartsWith(FormulaCommentString.J))
                        {
                            ModelJTableMapping jtableMapping = Beldevo.Formula.Service.MappingCellHelper.CellNameToMapping(Mappings, tempDisplayName, out msg, out index);
                            if (jtableMapping == null)
                            {
                                return false;
                            }
                            columnModel.DbColumnName = jtableMapping.Items[0].DataColumnName;
                            columnModel.DbTableName = jtableMapping.DataTableName;
                            if (!formula.DbTableNames.Contains(columnModel.DbTableName))
                            {
                                formula.DbTableNames.Add(columnModel.DbTableName);
                                formula.JBDM += string.Format("{0}{1}", columnModel.DbTableName, FormulaCommentString.DbTableNameJionStr);
                            }
                            if (tempDisplayName.Contains(FormulaCommentString.Sourcelsgxdm))
                            {
                                columnModel.ParamType = 2;
                            }
                            else
                            {
                                columnModel.ParamType = 1;
                            }

                        }
                        else
                        {
                            // Names listed in ExpressionDmStr get ParamType 2 with no column. Any
                            // other name gets ParamType 3.
                            if (FormulaCommentString.ExpressionDmStr.Contains(tempDisplayName))
                            {
                                columnModel.DbColumnName = "";
                                columnModel.ParamType = 2;
                            }
                            else
                            {

                                columnModel.ParamType = 3;
                            };


                        }
                    }
                    // Type 3 parameters are left out of the map, so only names tied to tables or
                    // to ExpressionDmStr are stored.
                    if (columnModel.ParamType != 3)
                    {
                        formula.ModelParamMapColumnList.Add(columnModel);
                    }
                }

                formula.InitialData();
                // The main formula must reference at least one table, while an intermediate
                // result, saved with NeededCellParm false, may reference none.
                if (formula.DbTableNames.Count == 0)
                {
                    if (NeededCellParm)
                    {
                        msg = "最少选择一个单元格！";
                        return false;
                    }
                }
                // Any non-empty Extend text must name a CommentSpecialFormula member. Enum.Parse
                // is case-sensitive here, and any parse exception is treated as an invalid value.
                if (!string.IsNullOrEmpty(formula.Extend))
                {
                    formula.RunType = 3;
                    formula.Extend = formula.Extend.Trim();
                    object temp = null;
                    try
                    {
                        temp = Enum.Parse(typeof(CommentSpecialFormula), formula.Extend);
                    }
                    catch
                    {
                        temp = null;
                    }
                    if (temp == null)
                    {
                        msg = "特殊处理输入的文字不在给定范围！";
                        return false;
                    }
                }
                // JBDM holds each table followed by a separator. Trimming the separator characters
                // from both ends leaves the tables joined by separators, e.g. T1, separator, T2.
                formula.DbTableName = formula.JBDM.Trim(FormulaCommentString.DbTableNameJionStr);
                try
                {
                    // Compilation failures return the exception text as msg, and FormulaRun keeps
                    // its old source.
                    this.JTableFormulaManager.CompileFormula(CSExpression, formula);
                }
                catch (Exception ex)
                {
                       msg=ex.Message;
                       return false;
                }
                string tempsource = JTableFormulaManager.GetCSFromExpression( CSExpression, formula);
              

                formula.FormulaRun = tempsource;
               
                return true;
            
        }
        internal void IntermediateResultNew( )
        { 
            // The new result gets two fresh 32-character hex IDs, so it will not match an existing
            // list entry by FormulaID.
            ModelFormulaItem result = new ModelFormulaItem(2, 2,1);
            result.FormulaID = System.Guid.NewGuid().ToString().Replace("-","");
            result.ModelFormulaItemStrID = System.Guid.NewGuid().ToString().Replace("-", "");
            IntermediateResult = result;
        }
        /// <summary>
        /// Starts from the stored count plus one and counts up until the manager finds no formula
        /// with that ID. With 5 formulas and DQDM "X", where "X6" already exists, the result is
        /// "X7".
        /// </summary>
        private ModelFormulaItem GetDefultModelFormulaItem()
        {
            int number = JTableFormulaManager.ModelFormulaItemCollection.Count + 1;
            string id = number.ToString();
            id = GetId(number, id);
            ModelFormulaItem tempitem = null;
            do
            {
                tempitem = JTableFormulaManager.FingdById(id);
                if (tempitem != null)
                {
                    number++;
                    id = GetId(number, id);
                }
            } while (tempitem != null);
            ModelFormulaItem item = new ModelFormulaItem(2, 2,1 );
         
            item.FormulaID = id;

            return item;
        }

        private static string GetId(int number, string id)
        {
            id = number.ToString();
            // The DQDM prefix is used only when a user context with region info and a non-empty
            // DQDM is present. Otherwise the ID is the bare number.
            if (UserContext.Instance != null && UserContext.Instance.AccountRegionInfo != null && !string.IsNullOrEmpty(UserContext.Instance.AccountRegionInfo.DQDM))
            {
                id = UserContext.Instance.AccountRegionInfo.DQDM + number.ToString();
            }
            return id;
        }

        /// <summary>
        /// 设置函数表达式计算参数值
        /// </summary>
        private void SetComputeExpressionParam()
        {
            // Maps lowercase function names to their uppercase forms, and registers them together
            // with the list function with FormulaCheck before any parsing.
            Dictionary<string, string> ParameterDic = new Dictionary<string, string>();
            ParameterDic.Add("abs","ABS");
            ParameterDic.Add("max", "MAX");
            ParameterDic.Add("min", "MIN");
            ParameterDic.Add("subs", "SUBS");
            
            ParameterDic.Add("compare", "COMPARE");
            
            Dictionary<string, string> ListParameterDic = new Dictionary<string, string>();
            ListParameterDic.Add("list", "LIST");
            
            RulesEngine.FormulaCheck.SetParameters(ParameterDic,ListParameterDic);

            //用于检查公式合法性的{编码，值}字典， 因为解析系统公式需要所有参数，所以得把这个放这里了
             ParDic = new Dictionary<string, string>();
            TextToDisplay tds = new TextToDisplay();
            // Each ExpressionDmStr entry gets a quoted string literal as its placeholder value,
            // while cell names get "1" below.
            foreach (string temp in FormulaCommentString.ExpressionDmStr)
                {
                    ParDic.Add(temp, "\"1712sdddd34567hddhdddsdsdsd\"");
                }
            List<ModelJTableMapping> jtableAllList = Mappings.ToList<ModelJTableMapping>();
            foreach (ModelJTableMapping jtm in jtableAllList)
            {
                
                foreach (ModelJTableMappingItem jti in jtm.Items)
                {
                    // Items without positions add no cell names. Each other item adds its cell
                    // name and its column and row names with All.
                    if (jti.OrgPosition != null && jti.OrgPosition.Length > 0)
                    {
                        string cellName = Beldevo.Formula.Service.MappingCellHelper.GetCellName(jtm,jti);
                        ParDicAddValue(cellName);
                        cellName = Beldevo.Formula.Service.MappingCellHelper.GetCellColumnNameWithAll(jtm, jti);
                        ParDicAddValue(cellName);
                        cellName = Beldevo.Formula.Service.MappingCellHelper.GetCellRowNameWithAll(jtm, jti);
                        ParDicAddValue(cellName);
                    }

                }
                string sourcelsgxdm = GetSourcelsgxdm(FormulaCommentString.Sourcelsgxdm, jtm.DataTableName);
                // Dictionary.Add throws when the key already exists, for example when two mappings
                // share a DataTableName.
                ParDic.Add(sourcelsgxdm, "\"1712sdddd34567hddhdddsdsdsd\"");

            }

        }
        private void ParDicAddValue(string cellName)
        {

            // Duplicate cell names are skipped, so the first entry is kept.
            if (!(ParDic.Keys.Contains(cellName)))
            {
                ParDic.Add(cellName, "1");
            }
        }
    }
}
