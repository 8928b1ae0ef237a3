/*
 * Manages formulas stored in the shared JTableFormulaQueue.Instance collection. It checks and runs
 * them through one RuleParser, whose parameters are set before each compile or execute. It also
 * turns a parsed Expression into the text of a C# method, wraps that text in the FormulaCSTemplate
 * start and end, compiles it in memory and invokes it by reflection. CompileAllFormulaToDll does
 * this for every formula and its intermediate results, has the queue save the generated source,
 * compiles that file to the queue's DLL path, and then calls FormulaCSRunManager.Instance.UnLoad.
 * Adding and deleting formulas write the collection back through the queue's SaveFormulas.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using Beldevo.Formula.Service;
using Beldevo.Model;
using RulesEngine;
using System.CodeDom.Compiler;
using System.Reflection;

namespace Beldevo.Formula.Service
{
    /// <summary>
    /// jTable公式管理服务类，通过此类调用JTable自定义验证公式的新增修改删除方法。
    /// </summary>
    public class JTableFormulaManager : JTableFormulaManagerBase
    {

        public JTableFormulaManager()
        {
            // The parser must exist before CheckFormula or RunFormula is called, because both use
            // it.
            InitialData();
        }

        #region 属性

        /// <summary>
        /// A single parser is shared by every check and run. Parameters given to SetParameters stay
        /// on it between calls, so each caller sets them right before Compile or Execute.
        /// </summary>
        private RuleParser RuleParser { get; set; }

        public ObservableCollection<ModelFormulaItem> ModelFormulaItemCollection
        {
            // This class keeps no collection of its own and hands out whatever collection the
            // queue singleton holds.
            get { return JTableFormulaQueue.Instance.ModelFormulaItemCollection; }
        }

        #endregion

        #region 方法

        private void InitialData()
        {
            RuleParser = new RuleParser();
        }


        /// <summary>
        /// Builds the text of one public method that returns a string. Parameters marked XTCSLY are
        /// typed string and ParamType 1 parameters are numeric. A null exp or tree yields a method
        /// that returns an empty string.
        /// </summary>
        public string GetCSFromExpression(Expression exp, ModelFormulaItem _Formula)
        {
            string retVal = "long";

            // Any "/" in the formula text makes every numeric parameter double; otherwise it is
            // long. For example, "a/b" gives (double a, double b) and "a+b" gives (long a, long
            // b). RunCSFormula applies the same test when it converts arguments.
            if (_Formula.Formula.Contains("/"))
            {
                retVal = "double";
            }

            string retStr = string.Empty;
            StringBuilder sb = new StringBuilder();
            sb.AppendLine();
            sb.AppendFormat("       public string {0}(", GetMethodName(_Formula));

            bool havaPar = false;

            // Parameter order follows ModelParamMapColumnList. RunCSFormula walks the same list
            // with the same tests, so argument order matches, and columns of any other type are
            // skipped in both.
            foreach (ModelParamMapColumn _ModelParamMapColumn in _Formula.ModelParamMapColumnList)
            {
                if (_ModelParamMapColumn.ParamType == (int)ParamType.XTCSLY)
                {
                    sb.AppendFormat("string {0}, ", _ModelParamMapColumn.ParamName);
                    havaPar = true;
                }
                if (_ModelParamMapColumn.ParamType == 1)
                {
                    sb.AppendFormat("{1} {0}, ", _ModelParamMapColumn.ParamName, retVal);
                    havaPar = true;
                }
            }
            if (havaPar)
            {
                // Removes only the comma of the trailing ", ", so "string a, long b, " becomes
                // "string a, long b " before the closing parenthesis.
                sb = sb.Remove(sb.Length - 2, 1);
            }
            sb.Append(@")
        {
            string result = string.Empty;");
            sb.AppendLine();
            // Only the root condition and its direct left and right children are emitted.
            // Conditions are pasted in as C# text, so they must compile inside the generated
            // class. With a left child the output is if(cond){result = (left).ToString();}, plus
            // else {result = (right).ToString();} when a right child exists.
            if (exp != null && exp.tree != null)
            {
                if (exp.tree.LeftTree != null)
                {
                    sb.AppendFormat("           if({0})", exp.tree.condition);
                    sb.AppendLine("           {");
                    sb.AppendFormat("           result = ({0}).ToString();", exp.tree.LeftTree.condition);
                    sb.AppendLine("           }");

                    if (exp.tree.RightTree != null)
                    {
                        sb.AppendLine("           else {");
                        sb.AppendFormat("           result = ({0}).ToString();", exp.tree.RightTree.condition);
                        sb.AppendLine("           }");
                    }

                }
                else
                {
                    sb.AppendFormat("           result = ({0}).ToString();", exp.tree.condition);

                }
            }
            sb.AppendLine();
            sb.Append(@"            return result;
        }");

            retStr = sb.ToString();

            return retStr;
        }

        private static string GetMethodName(ModelFormulaItem _Formula)
        {
            // Generation and the reflection lookup in RunCSFormula both take the name from here,
            // so they always agree.
            return FormulaCSTemplate.GetMethodName(_Formula.FormulaID.ToString(), _Formula.ModelFormulaItemStrID);
        }

        public object RunCSFormula(Expression exp, Dictionary<string, string> ParDic, ModelFormulaItem _Formula)
        {

            // Each call compiles a fresh in-memory assembly. Nothing is cached between runs.
            CompilerResults cr = CompileFormula(exp, _Formula);

            Assembly asm = cr.CompiledAssembly;

            // The type name must match the class that FormulaCSTemplate wraps around the generated
            // method.
            object fcr = asm.CreateInstance("Beldevo.Run.FormulaCSRun");


            string methName = GetMethodName(_Formula);
            MethodInfo mi = fcr.GetType().GetMethod(methName);

            List<object> mParameters = new System.Collections.Generic.List<object>();

            foreach (ModelParamMapColumn _ModelParamMapColumn in _Formula.ModelParamMapColumnList)
            {
                if (_ModelParamMapColumn.ParamType == (int)ParamType.XTCSLY)
                {
                    // The Dictionary indexer throws KeyNotFoundException when ParDic lacks a
                    // parameter name.
                    mParameters.Add(ParDic[_ModelParamMapColumn.ParamName]);
                }
                if (_ModelParamMapColumn.ParamType == 1)
                {
                    if (_Formula.Formula.Contains("/"))
                    {
                        double dResult = 0;
                        // A failed parse leaves the value at 0, so text such as "abc" runs as 0
                        // instead of raising an error.
                        double.TryParse(ParDic[_ModelParamMapColumn.ParamName], out dResult);
                        mParameters.Add(dResult);
                    }
                    else
                    {
                        long result = 0;
                        long.TryParse(ParDic[_ModelParamMapColumn.ParamName], out result);
                        mParameters.Add(result);
                    }
                }
            }

            var mphs = mParameters.ToArray();

            // Returns the generated method's string result as an object.
            return mi.Invoke(fcr, mphs);
        }

        public CompilerResults CompileFormula(Expression exp, ModelFormulaItem _Formula)
        {

            // The method text alone cannot compile; the template start and end supply the
            // surrounding namespace and class.
            string cs = GetCSFromExpression(exp, _Formula);

            cs = FormulaCSTemplate.TemplateStrStart + cs + FormulaCSTemplate.TemplateStrEnd;

            CodeDomProvider p = null;

            p = CodeDomProvider.CreateProvider("CSharp");


            CompilerParameters cp = new CompilerParameters();
            cp.GenerateExecutable = false;

            cp.GenerateInMemory = true;

            CompilerResults cr = RoslynCompiler.CompileAssemblyFromSource(cp, cs);

            // All compiler errors are joined into one exception message, one ErrorText per line.
            // Callers therefore never receive a CompilerResults that has errors.
            if (cr.Errors.HasErrors)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("编译有错误的表达式: ");
                foreach (CompilerError ce in cr.Errors)
                {
                    sb.AppendFormat("{0}\n", ce.ErrorText);
                }
                throw new Exception("编译错误: " + sb.ToString());
            }

            return cr;
        }

        public bool CompileAllFormulaToDll(out string msg, Dictionary<string, string> ParDic)
        {

            msg = "";

            foreach (ModelFormulaItem _Formula in JTableFormulaQueue.Instance.ModelFormulaItemCollection)
            {
                // Intermediate results are processed before their parent formula.
                foreach (var tempFormula in _Formula.IntermediateResultsList)
                {
                    if (string.IsNullOrEmpty(tempFormula.ModelFormulaItemStrID))
                    {
                        // An item without a string ID gets a GUID with the hyphens removed (32 hex
                        // characters), giving GetMethodName an ID to build a name from.
                        tempFormula.ModelFormulaItemStrID = Guid.NewGuid().ToString().Replace("-",""); 
                    }

                    // msg is overwritten by every check. The first expression that fails to parse
                    // returns false with that message. Items handled earlier keep their new
                    // FormulaRun, but nothing is saved or compiled.
                    Expression exp = this.CheckFormula(tempFormula.Formula, out msg, ParDic);
                    if (exp == null)
                        return false;
                    tempFormula.FormulaRun = GetCSFromExpression(exp, tempFormula);
                }

                Expression exp1 = this.CheckFormula(_Formula.Formula, out msg, ParDic);
                if (exp1 == null)
                    return false;
                _Formula.FormulaRun = GetCSFromExpression(exp1, _Formula);
            }



            // The queue writes the source file at CsFilename, and the compile step below reads
            // that file from disk.
            JTableFormulaQueue.Instance.SaveCs();

            string filenameSrc = JTableFormulaQueue.Instance.CsFilename;
            FileInfo fileinfo = new FileInfo(filenameSrc);
            CodeDomProvider p = null;

            bool retVal = false;


            // Compilation itself goes through RoslynCompiler whatever the extension. Only whether
            // p is null matters: any extension other than .cs or .vb makes the method return
            // false.
            if (fileinfo.Extension.ToUpper(System.Globalization.CultureInfo.InvariantCulture) == ".CS")
            {
                p = CodeDomProvider.CreateProvider("CSharp");
            }
            else if (fileinfo.Extension.ToUpper(System.Globalization.CultureInfo.InvariantCulture) == ".VB")
            {
                p = CodeDomProvider.CreateProvider("VisualBasic");
            }
            else
            {
                Console.WriteLine("Source file must have a .cs or .vb extension");
            }

            if (p != null)
            {
                string outputAssembly = JTableFormulaQueue.Instance.DllFilename;

                // Unlike CompileFormula, the output is written to DllFilename on disk rather than
                // kept in memory.
                CompilerParameters cp = new CompilerParameters
                {
                    GenerateExecutable = false,
                    OutputAssembly = outputAssembly,
                    GenerateInMemory = false,
                    TreatWarningsAsErrors = false
                };

                CompilerResults cr = RoslynCompiler.CompileAssemblyFromFile(
                    cp, new[] { filenameSrc });

                if (cr.Errors.HasErrors)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("编译有错误的表达式: ");
                    foreach (CompilerError ce in cr.Errors)
                    {
                        sb.AppendFormat("{0}\n", ce.ErrorText);
                    }
                    throw new Exception("编译错误: " + sb.ToString());
                }


                if (cr.Errors.HasErrors)
                {
                    retVal = false;
                }
                else
                {
                    retVal = true;
                    // UnLoad is called only after the new DLL has been written successfully.
                    FormulaCSRunManager.Instance.UnLoad();
                }

            }


            return retVal;
        }

        public bool Formula(string dwdm, string dqdm, string lsgxdm, string xxlbdm, string cxfldm)
        {

            bool result = false;

            return result;
        }

        /// <summary>
        /// 检查常规公式，返回表达式和错误信息
        /// </summary>
        /// <param name="inputFormula"></param>
        /// <param name="ParDic"></param>
        /// <param name="msg"></param>
        /// <returns>表达式</returns>
        public Expression CheckFormula(string inputFormula, out string msg, Dictionary<string, string> ParDic)
        {
            // Parameters go in before Compile because the parser is shared. The error text is read
            // after Compile. Callers treat a null Expression as failure.
            RuleParser.SetParameters(ParDic);
            Expression exp = RuleParser.Compile(inputFormula);

            msg = RuleParser.GetErrorInfor();

            return exp;
        }

        /// <summary>
        /// 运行常规公式
        /// </summary>
        /// <param name="exp"></param>
        /// <param name="ParDic"></param>
        /// <returns></returns>
        public object RunFormula(Expression exp, Dictionary<string, string> ParDic)
        {

            // exp can be an Expression returned earlier by CheckFormula. The parameters used are
            // the ones passed here, not the ones used at check time.
            RuleParser.SetParameters(ParDic);

            return RuleParser.Execute(exp);

        }



        #endregion

        #region 表结构的数据验证公式方法

        /// <summary>
        /// 添加或保存公式
        /// </summary>
        /// <param name="_Formula"></param>
        public bool AddorSaveFormula(ModelFormulaItem _Formula)
        {
            // Stores the result of DeepCloneWithCollection rather than the object that was passed
            // in. Any existing item with the same FormulaID is removed first, so this method
            // leaves at most one item per ID. The new item is appended at the end.
            ModelFormulaItem newItem = _Formula.DeepCloneWithCollection();

            ModelFormulaItem item = FingdById(newItem.FormulaID);
            if (item != null)
            {
                JTableFormulaQueue.Instance.ModelFormulaItemCollection.Remove(item);
            }

            JTableFormulaQueue.Instance.ModelFormulaItemCollection.Add(newItem);

            // Runs after every add or replace, before the collection is saved. The method always
            // returns true.
            JTableFormulaQueue.Instance.jTableValidateDicClear();

            SaveLoacalFile();
            return true;

        }

        /// <summary>
        /// 保存本地文件
        /// </summary>
        public void SaveLoacalFile()
        {
            JTableFormulaQueue.Instance.SaveFormulas();

        }

        public ModelFormulaItem FingdById(string id)
        {
            ModelFormulaItem _ModelFormulaItem = null;

            // Linear scan that compares FormulaID with ordinal string equality. Count() walks the
            // whole sequence, then First() walks it again. Returns null when nothing matches.
            IEnumerable<ModelFormulaItem> query =
                   from item in JTableFormulaQueue.Instance.ModelFormulaItemCollection
                   where
                   item.FormulaID == id
                   select item;

            if (query.Count() > 0)
            {
                _ModelFormulaItem = query.First();
            }

            return _ModelFormulaItem;


        }

        /// <summary>
        /// 删除公式
        /// </summary>
        /// <param name="id"></param>
        public void DeletFormulaById(string id)
        {
            ModelFormulaItem ItemToDelete = FingdById(id);
            // A missing ID is a no-op, and the file is saved only when an item was actually
            // removed.
            if (ItemToDelete != null)
            {
                JTableFormulaQueue.Instance.ModelFormulaItemCollection.Remove(ItemToDelete);
                SaveLoacalFile();
            }
        }

        /// <summary>
        /// 通过表名取得公式
        /// </summary>
        /// <param name="tableNames"></param>
        /// <returns></returns>
        public List<ModelFormulaItem> GetModelFormulaItemsByTableNames(List<string> tableNames)
        {
            // Filtering by table name is done entirely by the queue.
            return JTableFormulaQueue.Instance.GetModelFormulaItemsByTableNames(tableNames);
        }

        public void OutPut(string filename)
        {
            JTableFormulaQueue.Instance.OutPut(filename);
        }

        public void Import(string filename)
        {
            JTableFormulaQueue.Instance.Import(filename);
        }

        public void ClearDate()
        {
            // Clears the in-memory collection only. Nothing is written to the file until the next
            // save.
            JTableFormulaQueue.Instance.ModelFormulaItemCollection.Clear();
        }
        #endregion



    }
}
