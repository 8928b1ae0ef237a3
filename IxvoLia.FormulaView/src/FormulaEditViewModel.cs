/*
 * Backs a formula editor by holding a stored snapshot (FormulaItemOld) and an editable copy
 * (FormulaItem), plus a separate intermediate-result formula that can be added to or removed from
 * FormulaItem.IntermediateResultsList. Assigning Mappings rebuilds the static ParDic placeholder
 * table, which is passed to every JTableFormulaManager.CheckFormula call and to
 * CompileAllFormulaToDll. Saving runs PreCheck, then EditeFormulaValue, which parses the formula
 * and sorts each variable into parameter entries and table names. It then compiles the formula and
 * stores the generated code, and only after that does JTableFormulaManager persist the item. The
 * snapshot/copy pair lets CanFormulaSave detect edits and lets FormulaReset revert them.
 */
using Beldevo.Model;
using IxvoLia.Configuration;
using IxvoLia.Formula.Service;
using IxvoLia.Formula.View.ViewModel;
using IxvoLia.JTableLibUnity.Model;
using RulesEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace IxvoLia.Formula.View
{
    public class FormulaEditViewModel : ViewModel.ModelBase
    {
        private IEnumerable<ModelJTableMapping> _Mappings;
        public IEnumerable<ModelJTableMapping> Mappings
        {
            get { return _Mappings; }
            // The setter raises no change notification; its only side effect is rebuilding ParDic
            // by iterating the new value, so assigning null throws inside
            // SetComputeExpressionParam.
            set { _Mappings = value; SetComputeExpressionParam(); }
        }

#region property
        /// <summary>
        /// Snapshot of the last loaded, created or saved formula; CanFormulaSave compares
        /// FormulaItem against it and FormulaReset copies it back.
        /// </summary>
        private ModelFormulaItem _FormulaItemOld;
        public ModelFormulaItem FormulaItemOld
                {
                    get { return _FormulaItemOld; }
                   set {
                        _FormulaItemOld = value;
                        RaisePropertyChanged("FormulaItemOld");
                       }
                }
        private ModelFormulaItem _FormulaItem;
        public ModelFormulaItem FormulaItem
        {
            get { return _FormulaItem; }
            set
            {
                _FormulaItem = value;
                RaisePropertyChanged("FormulaItem");
            }
        }


        #region rightPanel

        private ModelFormulaItem _IntermediateResultOld;
        public ModelFormulaItem IntermediateResultOld
        {
            get { return _IntermediateResultOld; }
            set
            {
                _IntermediateResultOld = value;
                RaisePropertyChanged("IntermediateResultOld");
                // A null selection leaves IntermediateResult unchanged; otherwise the value from
                // DeepCloneWithCollection becomes the right-panel item that IntermediateResultSave
                // later writes back.
                if (_IntermediateResultOld != null)
                {
                    IntermediateResult = _IntermediateResultOld.DeepCloneWithCollection();
                }
            }
        }

        private ModelFormulaItem _IntermediateResult;
        public ModelFormulaItem IntermediateResult
        {
            get { return _IntermediateResult; }
            set
            {
                _IntermediateResult = value;
                RaisePropertyChanged("IntermediateResult");
            }
        }
        #endregion

#endregion property
        /// <summary>
        /// 公式数据操作
        /// </summary>
        public Service.JTableFormulaManagerBase JTableFormulaManager { get; set; }

        /// <summary>
        /// 公式解释器的参数占位信息
        /// </summary>
        static Dictionary<string, string> ParDic { get; set; }

#region constructor
        /// <summary>
        /// The manager is created before InitialData because InitialData looks up stored formulas
        /// through it; ParDic is not built here and keeps whatever the last Mappings assignment
        /// produced.
        /// </summary>
        public FormulaEditViewModel()
        {
            JTableFormulaManager = new JTableFormulaManager();
            InitialData();
        }
#endregion

#region method

        /// <summary>
        /// Returns true only if PreCheck passes and the parser returns an expression; msg carries
        /// the text from whichever of the two steps ran last.
        /// </summary>
        internal bool CheckFormula(out string msg)
        {
            bool result = PreCheck(out msg, FormulaItem);
            if (result)
            {
                var expression = JTableFormulaManager.CheckFormula(FormulaItem.Formula, out msg, ParDic);
                result = expression == null ? false : true;
            }
            return result;
        }

      
        internal bool CanFormulaSave()
        {
            // True when the editable item differs from the snapshot according to IsSameValue.
            return FormulaItemOld.IsSameValue(FormulaItem) ? false : true;
        }
        /// <summary>
        /// 保存修改的公式，公式计算有按钮计算保存也没有关系
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        internal bool FormulaSave(out string msg)
        {
            msg = string.Empty;

            // The formula text is lowercased before validation and saving; a null or empty formula
            // is left as is so PreCheck can report it.
            FormulaItem.Formula = string.IsNullOrEmpty(FormulaItem.Formula) ? FormulaItem.Formula : FormulaItem.Formula.ToLower();

            bool result = false;

            // When the configuration forbids editing system formulas, a stored item with the same
            // ID and SFZDY equal to 1 blocks the save.
            if (!CommentConfig.SystemFormulaCanEdite)
            {
                ModelFormulaItem formulaitemFromDb = JTableFormulaManager.FingdById(FormulaItem.FormulaID);
                if (formulaitemFromDb != null)
                {
                    if (formulaitemFromDb.SFZDY == 1)
                    {
                        msg = "系统公式不允许编辑";
                        return false;
                    }
                }
            }

            // ID rules: at most 20 characters and only ASCII letters and digits. For example,
            // "2000015" passes and "20-01" fails the regex. These checks run outside the try
            // block.
            if (FormulaItem.FormulaID.Length > 20)
            {
                msg = "系统公式编号允许20字符以内！";
                return false;
            }
            Regex isNumber = new Regex(@"^[A-Za-z0-9]+$");
            if (!isNumber.IsMatch(FormulaItem.FormulaID ))
            {
                msg = "系统公式编号必须是数字或者字母！";
                return false;
            }

            try
            {
                 // Every save gives each intermediate result a new 32-character id, the Guid text
                 // with its hyphens removed, so these ids change on each save.
                 foreach (var fsxm in FormulaItem.IntermediateResultsList)
                 {
                     fsxm.ModelFormulaItemStrID = Guid.NewGuid().ToString().Replace("-", "");
                 }
                // EditeFormulaValue rewrites FormulaItem in place (parameters, table names,
                // RunType, FormulaRun); the item is persisted only if that step succeeds.
                result = EditeFormulaValue(out msg, FormulaItem);
                if (result)
                {
                    result =  JTableFormulaManager.AddorSaveFormula(FormulaItem);
                }

                if (result)
                {
                 // Refreshing the snapshot after a successful save makes CanFormulaSave return
                 // false until the next edit.
                 this.FormulaItemOld=   FormulaItem.DeepCloneWithCollection();
                }

            }
            catch (Exception ex)
            {
                // Exceptions from validation, compilation or persistence become the returned
                // message instead of propagating.
                msg = "保存公式失败:" + ex.Message;
                result = false;
            }
            return result;
        }


        /// <summary>
        /// 公式窗体数据初始化
        /// </summary>
        /// <param name="id"></param>
        internal void InitialData(string id = "-1")
        {
            // The snapshot is cleared first so that a failed lookup, or the "-1" sentinel meaning
            // a new formula, falls through to a generated default item.
            FormulaItemOld = null;
            if (id != "-1")
            {
                FormulaItemOld = JTableFormulaManager.FingdById(id);
            }
            if (FormulaItemOld == null)
            {
                FormulaItemOld = GetDefultModelFormulaItem();
            }
            // The editable item is built from the snapshot, and the right panel is reset to a
            // fresh intermediate result.
            FormulaItem = FormulaItemOld.DeepCloneWithCollection();
            this.IntermediateResultNew();
        }

        /// <summary>
        /// 保存中间公式
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        internal bool IntermediateResultSave(out string msg)
        {
            msg = string.Empty;
            IntermediateResult.Formula = IntermediateResult.Formula.ToLower();
            var fmi = IntermediateResult.DeepCloneWithCollection();
            // An existing id is kept so the item can be found again; only items without one get a
            // new id.
            if (string.IsNullOrEmpty(fmi.ModelFormulaItemStrID))
            {
                fmi.ModelFormulaItemStrID = Guid.NewGuid().ToString().Replace("-", "");
            }
            // NeededCellParm is false, so an intermediate formula may reference no mapped cell at
            // all.
            var b = EditeFormulaValue(out msg, fmi, false);
            if (!b)
            {
                return b;
            }
            // Matching is by FormulaID. A new ID appends the clone; an existing one is updated
            // through CopyDataFromObject, which keeps the same list entry. The query is lazy, so
            // Count and First each evaluate it again.
            var q = from item in FormulaItem.IntermediateResultsList where item.FormulaID == fmi.FormulaID select item;
            if (q.Count() == 0)
            {
                FormulaItem.IntermediateResultsList.Add(fmi);
            }
            else
            {
                q.First().CopyDataFromObject(fmi);
            }


            return true;
        }

        internal void IntermediateResultsDelet()
        {
            // Removes every list entry whose FormulaID equals the current intermediate result's;
            // ToList takes a copy so the list is not changed while the query is being enumerated.
            var fmi = IntermediateResult.DeepCloneWithCollection();
            var query = from item in FormulaItem.IntermediateResultsList where item.FormulaID == fmi.FormulaID select item;
            if (query.Count() == 0)
            {
                return;
            }
            foreach (var d in query.ToList())
            {
                FormulaItem.IntermediateResultsList.Remove(d);
            }
        }


        /// <summary>
        /// 新建公式型表
        /// </summary>
        internal void FormulaNew()
        {
            // A new default becomes the snapshot and is copied into the existing FormulaItem
            // object, so FormulaItem keeps its identity and raises no PropertyChanged.
            FormulaItemOld = GetDefultModelFormulaItem();
            FormulaReset();
            this.IntermediateResultNew();
           
        }


        /// <summary>
        /// 重置当前公式型表实体
        /// </summary>
        internal void FormulaReset()
        {
            FormulaItem.CopyDataFromObject(FormulaItemOld);
        }


        /// <summary>
        /// 显示系统公式对话框
        /// </summary>
        internal void ShowSysFormula()
        {
            // Index 0 is passed for the system-formula list and 1 for the custom list; both go
            // through ShowWinFormulaList.
            ShowWinFormulaList(0);
        }


        /// <summary>
        /// 显示自定义公式对话框
        /// </summary>
        internal void ShowSelfFormula()
        {
            ShowWinFormulaList(1);
        }


        internal object FormulaRun(Dictionary<string, string> Paramdic)
        {
            string msg;
            // The current formula is parsed again on each run; the parse message is discarded and
            // the parsed expression is handed straight to RunCSFormula with the caller's parameter
            // values.
            var expression = JTableFormulaManager.CheckFormula(FormulaItem.Formula, out msg, ParDic);
            return JTableFormulaManager.RunCSFormula(expression, Paramdic, FormulaItem);
        }

        /// <summary>
        /// 编译校验公式到Dll中
        /// </summary>
        public bool CompileAllFormulaToDll(out string msg)
        {
       
            msg = "";
            var dtStart = DateTime.Now;
           
            // Passes the shared ParDic so that formulas compiled in bulk see the same placeholders
            // as single checks.
            var result = JTableFormulaManager.CompileAllFormulaToDll(out msg,ParDic);//生成校验公式的Dll文件
           
            var timeSpan = DateTime.Now - dtStart;
            return result;
        }
       

        /// <summary>
        /// 判断是否需要重新编译，如果不需要则直接使用以前的Dll
        /// </summary>
        /// <returns></returns>
        public bool NeedCompile()
        {
            return JTableFormulaManager.NeedCompile();
        }
        #endregion



        public string GetSourcelsgxdm(string sourcelsgxdm, string table)
        {
            // Builds per-table parameter names; for example, table " T1 " with code "abc" gives
            // "T1_abc".
            return string.Format("{0}_{1}", table.Trim(), sourcelsgxdm.Trim());
        }
        #region private method

        private void ShowWinFormulaList(int index)
        {
            // The dialog is modal; if the user picked an item, the editor reloads it by ID, and
            // any unsaved edits in FormulaItem are replaced.
            var win = new WinFormulaList();
            win.ShowIndex(index);
            win.ShowDialog();
            if (win.EditedItem != null)
            {
                InitialData(win.EditedItem.FormulaID);
            }
        }

        /// <summary>
        /// 公式编辑时预检
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        private bool PreCheck(out string msg, ModelFormulaItem formula)
        {
            // Formula text is required, and ErrorInfo may be null or empty but longer than 500
            // characters is rejected; for example, 501 characters fails.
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
        /// 保存，运行【公式正式修改】并且验证
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        private bool EditeFormulaValue(out string msg, ModelFormulaItem formula, bool NeededCellParm = true)
        {
            bool result = PreCheck(out msg, formula);
            if (!result)
            {
                return result;
            }
            //检查公式是否符合语法规范
            var expression = JTableFormulaManager.CheckFormula(formula.Formula, out msg, ParDic);
            
            if (expression == null)
            {
                return false;
            }

            // Derived fields are cleared before the rebuild, so saving the same formula twice does
            // not pile up parameters or table names.
            formula.RunType = (int)CommentRunFormulaType.CheckSign;
            formula.ModelParamMapColumnList.Clear();
            formula.JBDM = "";
            formula.DbTableNames.Clear();

            //获取expression 解释的参数
            expression.Variables = RulesEngine.ComputeExpression.GetVariables(expression.tree);
            
            // A formula with no variables is rejected even when it parses.
            if (expression.Variables == null || expression.Variables.Count == 0)
            {
                msg = "参数为空！";
                return false;
            }

            #region 根据公式的修改信息，保存修改后的信息item到parammapcolumn

            // Variables are trimmed, lowercased and made distinct, so "J1 " and "j1" produce a
            // single parameter.
            List<String> newList = new List<string>();
            foreach (string strAll in expression.Variables)
            {
                newList.Add(strAll.Trim().ToLower());
            }
            List<string> allvariables = newList.Distinct().ToList();
            TextToDisplay t = new TextToDisplay();


            foreach (var par in allvariables)
            {
                var current = par.Trim();
                ModelParamMapColumn item = new ModelParamMapColumn() { Id = Guid.NewGuid().ToString() };
                item.ParamName = current;
                int AllPosition = -1;
                // Each variable is classified in this order: a name containing the All marker is a
                // range, a name starting with J is a single cell, a name in ExpressionDmStr is a
                // local argument, and anything else is a hard parameter. Because the All check
                // comes first, a J name containing All is treated as a range.
                if (current.Contains(FormulaCommentString.All))
                {
                    // On failure the helper returns null and leaves the reason in msg. AllPosition
                    // selects which OrgPosition element names each sub-parameter below.
                    var mapping = MappingCellHelper.CellNameToMapping(this.Mappings, current, out msg, out AllPosition);
                    if (mapping == null)
                    {
                        return false;
                    }
                    item.DbTableName = mapping.DataTableName;
                    // Each table is recorded once in DbTableNames and appended once to JBDM
                    // followed by a separator.
                    if (!formula.DbTableNames.Contains(item.DbTableName))
                    {
                        formula.DbTableNames.Add(item.DbTableName);
                        formula.JBDM += string.Format("{0}&", item.DbTableName );
                    }
                    item.ParamType = (int)FormulaParameterType.NormalCell;
                    item.DbColumnNameList = new List<ModelParamMapColumn>();
                    foreach (var ite in mapping.Items)
                    {
                        var mpc = new ModelParamMapColumn();
                        mpc.DbTableName = mapping.DataTableName;
                        mpc.ParamName = ite.OrgPosition[AllPosition].ToString();
                        // Items with the OnlyReference option get an empty column name, so they
                        // are named but carry no data column.
                        if (ite.DataOption ==  ReadWriteOptions.OnlyReference )
                        {
                            mpc.DbColumnName = "";
                        }
                        else
                        {
                            mpc.DbColumnName = ite.DataColumnName;
                        }
                        item.DbColumnNameList.Add(mpc);
                    }
                     // Any range variable marks the formula as SingleTable; a non-empty Extend
                     // later overrides this with Special.
                     formula.RunType = (int)CommentRunFormulaType.SingleTable;
                }
                else if (current.StartsWith(FormulaCommentString.J))
                {//普通单元格或参数单元格
                    var mapping = MappingCellHelper.CellNameToMapping(this.Mappings, current, out msg, out AllPosition);
                    if (mapping == null)
                    {
                        return false;
                    }
                    // A single cell takes its column from the first item of the resolved mapping.
                    item.DbColumnName = mapping.Items[0].DataColumnName;
                    item.DbTableName = mapping.DataTableName;
                    if (!formula.DbTableNames.Contains(item.DbTableName))
                    {
                        formula.DbTableNames.Add(item.DbTableName);
                        formula.JBDM += string.Format("{0}{1}", item.DbTableName , FormulaCommentString.DbTableNameJionStr );
                    }
                    //是否是参数单元格
                    if (current.Contains(FormulaCommentString.Sourcelsgxdm)
                        || current.Contains(FormulaCommentString.Sourcedqdm))
                    {
                        // Cell names containing the Sourcelsgxdm or Sourcedqdm marker are stored
                        // as LocalArgumentCell rather than NormalCell.
                        item.ParamType = (int)FormulaParameterType.LocalArgumentCell;
                    }
                    else
                    {
                        item.ParamType = (int)FormulaParameterType.NormalCell;
                    }
                    
                }
                else if (FormulaCommentString.ExpressionDmStr.Contains(current))//参数
                {
                    item.DbColumnName = "";
                    item.ParamType = (int)FormulaParameterType.LocalArgument;
                }
                else
                {
                    item.ParamType = (int)FormulaParameterType.HardParameter;//硬参数
                }
                // Hard parameters are not stored on the formula; every other kind is added to
                // ModelParamMapColumnList.
                if (item.ParamType != (int)FormulaParameterType.HardParameter)
                {
                    formula.ModelParamMapColumnList.Add(item);//保存参数到公式实体
                }
                formula.InitialData();
            }

            // A main formula must reference at least one mapped table; intermediate results skip
            // this rule through NeededCellParm.
            if (formula.DbTableNames.Count == 0&& NeededCellParm)
            {
                msg = "最少选择一个单元格！";
                return false;
            }

            // Extend must parse as a CommentSpecialFormula member name. Enum.Parse is
            // case-sensitive here, also accepts numeric text, and any parse exception is turned
            // into the range message.
            if (!string.IsNullOrEmpty(formula.Extend))
            {
                formula.RunType = (int)CommentRunFormulaType.Special;
                formula.Extend = formula.Extend.Trim();
                object valueEnum =null;
                try
                {
                     valueEnum=  Enum.Parse(typeof(CommentSpecialFormula), formula.Extend);
                }
                catch
                {
                    valueEnum = null;
                }
                if (valueEnum == null)
                {
                    msg = "特殊处理输入的文字不在给定范围！";
                    return false;
                }
            }


            ///过滤掉最后的分割符号
            formula.DbTableName = formula.JBDM = formula.JBDM.Trim(FormulaCommentString.DbTableNameJionStr);
            #endregion
            try
            {
                // Compilation errors are returned as msg, and the formula is left with its rebuilt
                // parameters but without new FormulaRun code.
                JTableFormulaManager.CompileFormula(expression, formula);
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                return false;
            }



           // The generated code is stored on the formula, and the save path then persists it.
           var Result = JTableFormulaManager.GetCSFromExpression(expression, formula);
            formula.FormulaRun = Result;
            return true;
        }

        internal void IntermediateResultNew()
        {
            // A new random FormulaID ensures that saving a new intermediate result appends it
            // instead of overwriting an existing entry.
            var id = Guid.NewGuid().ToString().Replace("-", "");
            var cellfmi = new ModelFormulaItem(2, 2, 1)
            {
                FormulaID = id,
                ModelFormulaItemStrID= Guid.NewGuid().ToString().Replace("-", ""),
            };
            IntermediateResult = cellfmi;
        }


        /// <summary>
        /// 获取默认的公式ID，即区划代码加序数，如 未加载配置文件值：20000
        /// </summary>
        /// <returns></returns>
        ModelFormulaItem GetDefultModelFormulaItem()
        {
            //生成ID自动增1
            int defauldIndex = JTableFormulaManager.ModelFormulaItemCollection.Count + 1;
            // The candidate number starts at the collection count plus one and increases until
            // FingdById finds no item with that ID. For example, with 5 formulas and region code
            // "3301", the first try is "33016", then "33017" if that ID is taken.
            string defaluid = defauldIndex.ToString();
            defaluid = GetId(defauldIndex, defaluid);
            ModelFormulaItem item = null;
            do
            {
                item =  JTableFormulaManager.FingdById(defaluid) ;
                if (item != null)
                {
                    defauldIndex++;
                    defaluid = GetId(defauldIndex, defaluid);
                }
            } while (item != null);

            return new ModelFormulaItem(2, 2, 1 ) { FormulaID = defaluid };
        }

        /// <summary>
        /// The id argument is replaced at once. The result is the region code followed by the
        /// number when a region code is available, otherwise the number alone, for example "6".
        /// </summary>
        private static string GetId(int number, string id)
        {
            //生成ID自动增1
            id = number.ToString();
            if (UserContext.Instance != null
                && UserContext.Instance.AccountRegionInfo!=null
                && !string.IsNullOrEmpty(UserContext.Instance.AccountRegionInfo.DQDM))
            {
                id =  string.Format("{0}{1}", UserContext.Instance.AccountRegionInfo.DQDM, number);
            }



            return id;
        }

     

        /// <summary>
        /// 将映射信息的所有单元格作为参数计算公式的参数
        /// </summary>
        private void SetComputeExpressionParam()
        {
            // The known functions and the list parameter are registered with FormulaCheck,
            // lowercase name to uppercase, before the placeholder table is rebuilt.
            Dictionary<string, string> FnDic = new Dictionary<string, string>();
            FnDic.Add("abs", "ABS");
            FnDic.Add("max", "MAX");
            FnDic.Add("min", "MIN");
            FnDic.Add("subs", "SUBS");
            FnDic.Add("compare", "COMPARE");
            FnDic.Add("isletter", "ISLETTER");
            Dictionary<string, string> PDic = new Dictionary<string, string>();
            PDic.Add("list", "LIST");
            string cell;
            FormulaCheck.SetParameters(FnDic, PDic);
            // ParDic is replaced as a whole, and because it is static every instance of this view
            // model shares the latest table.
            ParDic = new Dictionary<string, string>();

            TextToDisplay t = new TextToDisplay();
            foreach (var item in FormulaCommentString.ExpressionDmStr)
            {
                // Expression parameters map to a quoted string literal, while cell names added
                // through ParDicAddValue map to the unquoted value 1.
                ParDic.Add(item, "\"1712sdddd34567hddhdddsdsdsd\"");
            }
            
            foreach (ModelJTableMapping mapping in Mappings)
       {
                foreach (var item in mapping.Items)
                {
                    // Items without any OrgPosition produce no cell names.
                    if (item.OrgPosition == null || item.OrgPosition.Length < 1 )
                    {
                        continue;
                    }
                    // Each item adds three names: its cell, its column range and its row range.
                    // Range names repeat across items of the same mapping, so ParDicAddValue skips
                    // names already present.
                    cell = MappingCellHelper.GetCellName(mapping, item);
                    ParDicAddValue(cell);
                    cell = MappingCellHelper.GetCellColumnNameWithAll(mapping, item);
                    ParDicAddValue(cell);
                    cell = MappingCellHelper.GetCellRowNameWithAll(mapping, item);
                    ParDicAddValue(cell);
                }
                var sourcelsgxdm = GetSourcelsgxdm(FormulaCommentString.Sourcelsgxdm, mapping.DataTableName);
                var sourcedqdm = GetSourcelsgxdm(FormulaCommentString.Sourcedqdm, mapping.DataTableName);//地区定义
                // These keys use Add directly, so two mappings with the same trimmed table name,
                // or a key already added earlier, throw ArgumentException.
                ParDic.Add(sourcelsgxdm, "\"1712sdddd34567hddhdddsdsdsd\""); ;
                ParDic.Add(sourcedqdm, "\"1712sdddd34567hddhdddsdsdsd\""); ;
               
            }
           
        }

        private void ParDicAddValue(string cellName)
        {
            // The first value registered for a name is kept, and later duplicates are ignored.
            if (!ParDic.Keys.Contains(cellName))
            {
                ParDic.Add(cellName, "1");
            }
        }
        #endregion
    }
}
