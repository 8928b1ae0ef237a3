/*
 * Manages the formulas held in the shared JTableFormulaQueue singleton: adding, replacing,
 * deleting, importing and exporting them, and turning each one into C# source. RuleParser parses a
 * formula string into an Expression. GetDoubleCompareExpression rewrites the postfix lists of that
 * Expression's tree into C# expression text, and GetCSFromExpression wraps that text in a method
 * that returns a string. RunCSFormula compiles one such method in memory and invokes it by
 * reflection. CompileAllFormulaToDll stores every generated method in its item's FormulaRun, asks
 * the queue to save, and compiles the queue's source file into its DLL file. Edits set the queue's
 * NeedCompile flag, and reaching the end of CompileAllFormulaToDll clears it.
 */
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Linq;
using System.Text;
using IxvoLia.Model;
using System.IO;
using RulesEngine;
using System.Dynamic;
using System.Data;
using System.Text.RegularExpressions;
using Beldevo.Model;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Reflection;

namespace IxvoLia.Formula.Service
{
    public class JTableFormulaManager : JTableFormulaManagerBase
    {
        /// <summary>
        /// One parser per manager, created in the constructor. CheckFormula and RunFormula each set
        /// its parameters before using it, so the parameters from one call stay in the parser until
        /// the next call.
        /// </summary>
        private RuleParser RuleParser { get; set; }

        /// <summary>
        /// Returns the singleton's collection itself, so every manager instance reads and edits the
        /// same list.
        /// </summary>
        public ObservableCollection<ModelFormulaItem> ModelFormulaItemCollection
        {
            get
            {
                return JTableFormulaQueue.Instance.ModelFormulaItemCollection;
            }
        }

        /// <summary>
        /// construct
        /// </summary>
        public JTableFormulaManager()
        {
            InitialData();
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitialData()
        {
            RuleParser = new RuleParser();
        }

        /// <summary>
        /// Set to true in this class by SaveLoacalFile and Import, and set to false at the end of
        /// CompileAllFormulaToDll.
        /// </summary>
        public bool NeedCompile()
        {
            return JTableFormulaQueue.Instance.NeedCompile;
        }

        /// <summary>
        /// 获得C#的lambda表达式
        /// </summary>
        /// <returns></returns>
        public string GetCSFromExpression(Expression exp, ModelFormulaItem _Formula)
        {
            string DoubleTypeName = "double";
            // Maps each parameter name to its type code so GetDoubleCompareExpression can choose
            // exact or tolerance-based comparisons. Add throws if two mapped columns share a name.
            Dictionary<string, int> paraTypeDic = new Dictionary<string, int>();
            StringBuilder csBuilder = new StringBuilder();
            csBuilder.AppendLine();

            csBuilder.AppendFormat(@"       public string {0}(",GetMethodName(_Formula));
            bool haveParam = false;
            // Only two parameter kinds become method parameters: 分表规则参数列 as string and 取指标体系值 as
            // double. Other kinds are still recorded in paraTypeDic but are left out of the
            // signature.
            foreach (var para in _Formula.ModelParamMapColumnList)
            {
                paraTypeDic.Add(para.ParamName, para.ParamType);
                //公式参数类型1) 0 整型 1)  浮点型 2) 字符串 3) 数据集
                if (para.ParamType == (int)ModelParamType.分表规则参数列)
                {
                    csBuilder.AppendFormat(@"string {0}, ",para.ParamName);
                    haveParam = true;
                }

                if (para.ParamType == (int)ModelParamType.取指标体系值)
                {
                    csBuilder.AppendFormat(@"{1} {0}, ", para.ParamName, DoubleTypeName);
                    haveParam = true;
                }
            }
            if (haveParam)
            {
                // Removes only the comma of the trailing ", ", so "string a, double b, " becomes
                // "string a, double b " before the closing parenthesis.
                csBuilder = csBuilder.Remove(csBuilder.Length - 2, 1);
            }

            csBuilder.Append(
@")
        {
            string result = string.Empty;");
            csBuilder.AppendLine();

            // With no expression or no tree, the generated method returns the empty string.
            if (exp != null && exp.tree != null)
            {
                //结果表达式 
                string r = GetDoubleCompareExpression(exp.tree.TreeExpress, paraTypeDic);

                // A tree with a left branch becomes a conditional. The root is the condition, the
                // left branch gives the result when it is true, and the optional right branch
                // gives it when false. With no right branch, a false condition leaves the result
                // empty.
                if (exp.tree.LeftTree != null)
                {
                    csBuilder.AppendFormat(@"           if({0})", r);

                    csBuilder.AppendLine("           {");
                    string leftR = GetDoubleCompareExpression(exp.tree.LeftTree.TreeExpress, paraTypeDic);
                    csBuilder.AppendFormat(@"           result = ({0}).ToString();", leftR);
                    csBuilder.AppendLine("           }");
                    if (exp.tree.RightTree != null)
                    {
                        csBuilder.AppendLine("           else {");
                        string rightR = GetDoubleCompareExpression(exp.tree.RightTree.TreeExpress, paraTypeDic);
                        csBuilder.AppendFormat(@"           result = ({0}).ToString();", rightR);
                        csBuilder.AppendLine("           }");
                    }
                }
                else
                {
                    // Without a left branch the root itself is the value. A comparison root
                    // therefore yields "True" or "False" through bool.ToString.
                    csBuilder.AppendFormat(@"           result = ({0}).ToString();", r);
                }
            }

            csBuilder.AppendLine();
            csBuilder.Append(
@"            return result;
        }");
            return csBuilder.ToString();
        }

        // RulesEngine (045) marks the formula's numbers and cells alike as Variable, operators as
        // Symbols and the end of a postfix list as End; a part worked out here is pushed as Nothing,
        // so only the formula's own cells and numbers count as variables in the comparisons below.
        public string GetDoubleCompareExpression(List<SingleExpress> exps, Dictionary<string, int> paraTypeDic)
        {
            // Tolerance used by the numeric comparisons below. It is formatted into the generated
            // source and appears there as 1E-05.
            double precision = 1e-5;

            // Postfix evaluation stack of source fragments. Operands are pushed, and each binary
            // operator pops the right operand, then the left, and pushes the parenthesised
            // combination.
            Stack<SingleExpress> Q = new Stack<SingleExpress>();
            foreach (var curC in exps)
            {
                // Function tokens push nothing and produce no code.
                if (curC.Expresssign == ExpressSign.Func)
                {
                }
                else if (curC.Expresssign == ExpressSign.Variable)
                {
                    Q.Push(curC);
                }
                else if (curC.Expresssign == ExpressSign.Symbols)//运算符
                {
                    switch (curC.Op)
                    {
                        //二元运算
                        case Operate.add:
                            // Example: for the postfix list a b + c * End, + pops b and then a and
                            // pushes "(a) + (b)". After c is pushed, * produces "((a) + (b)) *
                            // (c)", which End returns. Too few operands make Pop throw
                            // InvalidOperationException.
                            SingleExpress expv2 = Q.Pop();
                            SingleExpress expv1 = Q.Pop();
                            string rc1 = string.Format("({0}) + ({1})", expv1.Express, expv2.Express);
                            Q.Push(new SingleExpress(rc1, ExpressSign.Nothing));
                            break;
                        case Operate.subtract:
                            expv2 = Q.Pop();
                            expv1 = Q.Pop();
                            string rc2 = string.Format("({0}) - ({1})", expv1.Express, expv2.Express);
                            Q.Push(new SingleExpress(rc2, ExpressSign.Nothing));
                            break;
                        case Operate.multiply:
                            expv2 = Q.Pop();
                            expv1 = Q.Pop();
                            string rc3 = string.Format("({0}) * ({1})", expv1.Express, expv2.Express);
                            Q.Push(new SingleExpress(rc3, ExpressSign.Nothing));
                            break;
                        case Operate.divide:
                            expv2 = Q.Pop();
                            expv1 = Q.Pop();
                            string rc4 = string.Format("({0}) / ({1})", expv1.Express, expv2.Express);
                            Q.Push(new SingleExpress(rc4, ExpressSign.Nothing));
                            break;
                        case Operate.equal:
                            expv2 = Q.Pop();
                            expv1 = Q.Pop();
                            string rc5 = string.Empty;
                            // Exact == is used when either side is a parameter with type code 2,
                            // or is a Variable token containing any parameter name. That is a
                            // substring test, so a Variable "ab" counts when a parameter is named
                            // "a". Otherwise both sides are treated as numbers and compared within
                            // precision. The same choice is made for every comparison operator
                            // below.
                            if ((paraTypeDic.ContainsKey(expv1.Express) && paraTypeDic[expv1.Express] == 2) //参数类型是字符串
                                || (paraTypeDic.ContainsKey(expv2.Express) && paraTypeDic[expv2.Express] == 2) //参数类型是字符串
                                || (expv1.Expresssign == ExpressSign.Variable && paraTypeDic.Keys.Any(k => expv1.Express.Contains(k))) //带参数的表达式
                                || (expv2.Expresssign == ExpressSign.Variable && paraTypeDic.Keys.Any(k => expv2.Express.Contains(k)))) //带参数的表达式
                            {
                                rc5 = string.Format("({0}) == ({1})", expv1.Express, expv2.Express);
                            }
                            else
                            {
                                // Numeric equality within tolerance: 0.1 + 0.2 against 0.3 differs
                                // by about 5.6E-17, which is below 1E-05, so the result is true.
                                rc5 = string.Format("System.Math.Abs(({0}) - ({1})) < {2}", expv1.Express, expv2.Express, precision);
                            }
                            Q.Push(new SingleExpress(rc5, ExpressSign.Nothing));
                            break;
                        case Operate.equalless:

                            expv2 = Q.Pop();
                            expv1 = Q.Pop();
                            string rc6 = string.Empty;
                            if ((paraTypeDic.ContainsKey(expv1.Express) && paraTypeDic[expv1.Express] == 2) //参数类型是字符串
                                || (paraTypeDic.ContainsKey(expv2.Express) && paraTypeDic[expv2.Express] == 2) //参数类型是字符串
                                || (expv1.Expresssign == ExpressSign.Variable && paraTypeDic.Keys.Any(k => expv1.Express.Contains(k))) //带参数的表达式
                                || (expv2.Expresssign == ExpressSign.Variable && paraTypeDic.Keys.Any(k => expv2.Express.Contains(k)))) //带参数的表达式
                            {
                                rc6 = string.Format("({0}) <= ({1})", expv1.Express, expv2.Express);
                            }
                            else
                            {
                                // Numeric <= lets the left side exceed the right by up to
                                // precision. For 1.000005 against 1, the difference 5E-06 is at
                                // most 1E-05, so the result is true.
                                rc6 = string.Format("({0}) - ({1}) <= {2}", expv1.Express, expv2.Express, precision);
                            }
                            Q.Push(new SingleExpress(rc6, ExpressSign.Nothing));
                            break;
                        case Operate.equalmore:
                            expv2 = Q.Pop();
                            expv1 = Q.Pop();
                            string rc7 = string.Empty;
                            if ((paraTypeDic.ContainsKey(expv1.Express) && paraTypeDic[expv1.Express] == 2) //参数类型是字符串
                                || (paraTypeDic.ContainsKey(expv2.Express) && paraTypeDic[expv2.Express] == 2) //参数类型是字符串
                                || (expv1.Expresssign == ExpressSign.Variable && paraTypeDic.Keys.Any(k => expv1.Express.Contains(k))) //带参数的表达式
                                || (expv2.Expresssign == ExpressSign.Variable && paraTypeDic.Keys.Any(k => expv2.Express.Contains(k))))//带参数的表达式
                            {
                                rc7 = string.Format("({0}) >= ({1})", expv1.Express, expv2.Express);
                            }
                            else
                            {
                                // Numeric >= lets the left side fall below the right by up to
                                // precision.
                                rc7 = string.Format("({0}) - ({1}) >= -{2}", expv1.Express, expv2.Express, precision);
                            }
                            Q.Push(new SingleExpress(rc7, ExpressSign.Nothing));

                            break;
                        case Operate.less:
                            expv2 = Q.Pop();
                            expv1 = Q.Pop();
                            string rc8 = string.Empty;
                            if ((paraTypeDic.ContainsKey(expv1.Express) && paraTypeDic[expv1.Express] == 2) //参数类型是字符串
                                || (paraTypeDic.ContainsKey(expv2.Express) && paraTypeDic[expv2.Express] == 2) //参数类型是字符串
                                || (expv1.Expresssign == ExpressSign.Variable && paraTypeDic.Keys.Any(k => expv1.Express.Contains(k))) //带参数的表达式
                                || (expv2.Expresssign == ExpressSign.Variable && paraTypeDic.Keys.Any(k => expv2.Express.Contains(k))))//带参数的表达式
                            {
                                rc8 = string.Format("({0}) < ({1})", expv1.Express, expv2.Express);
                            }
                            else
                            {
                                // Numeric < needs the left side to be below the right by more than
                                // precision. For 0.999995 against 1, the difference -5E-06 is not
                                // below -1E-05, so the result is false.
                                rc8 = string.Format("({0}) - ({1}) < -{2}", expv1.Express, expv2.Express, precision);
                            }
                            Q.Push(new SingleExpress(rc8, ExpressSign.Nothing));

                            break;
                        case Operate.more:
                            expv2 = Q.Pop();
                            expv1 = Q.Pop();
                            string rc9 = string.Empty;
                            if ((paraTypeDic.ContainsKey(expv1.Express) && paraTypeDic[expv1.Express] == 2) //参数类型是字符串
                                || (paraTypeDic.ContainsKey(expv2.Express) && paraTypeDic[expv2.Express] == 2) //参数类型是字符串
                                || (expv1.Expresssign == ExpressSign.Variable && paraTypeDic.Keys.Any(k => expv1.Express.Contains(k))) //带参数的表达式
                                || (expv2.Expresssign == ExpressSign.Variable && paraTypeDic.Keys.Any(k => expv2.Express.Contains(k))))//带参数的表达式
                            {
                                rc9 = string.Format("({0}) > ({1})", expv1.Express, expv2.Express);
                            }
                            else
                            {
                                // Numeric > needs the left side to exceed the right by more than
                                // precision, so values within 1E-05 of each other are not greater.
                                rc9 = string.Format("({0}) - ({1}) > {2}", expv1.Express, expv2.Express, precision);
                            }
                            Q.Push(new SingleExpress(rc9, ExpressSign.Nothing));
                            break;
                        case Operate.notequal:
                            expv2 = Q.Pop();
                            expv1 = Q.Pop();
                            string rc50 = string.Empty;
                            if ((paraTypeDic.ContainsKey(expv1.Express) && paraTypeDic[expv1.Express] == 2) //参数类型是字符串
                                || (paraTypeDic.ContainsKey(expv2.Express) && paraTypeDic[expv2.Express] == 2) //参数类型是字符串
                                || (expv1.Expresssign == ExpressSign.Variable && paraTypeDic.Keys.Any(k => expv1.Express.Contains(k))) //带参数的表达式
                                || (expv2.Expresssign == ExpressSign.Variable && paraTypeDic.Keys.Any(k => expv2.Express.Contains(k)))) //带参数的表达式
                            {
                                rc50 = string.Format("({0}) != ({1})", expv1.Express, expv2.Express);
                            }
                            else
                            {
                                // Values within precision of each other count as equal, so
                                // not-equal is false for them.
                                rc50 = string.Format("System.Math.Abs(({0}) - ({1})) > {2}", expv1.Express, expv2.Express, precision);
                            }
                            Q.Push(new SingleExpress(rc50, ExpressSign.Nothing));
                            break;
                        // Logical operators join the fragments already built, with no type checks.
                        case Operate.and:
                            expv2 = Q.Pop();
                            expv1 = Q.Pop();
                            string rc40 = string.Format("({0}) && ({1})", expv1.Express, expv2.Express);
                            Q.Push(new SingleExpress(rc40, ExpressSign.Nothing));
                            break;
                        case Operate.or:
                            expv2 = Q.Pop();
                            expv1 = Q.Pop();
                            string rc30 = string.Format("({0}) || ({1})", expv1.Express, expv2.Express);
                            Q.Push(new SingleExpress(rc30, ExpressSign.Nothing));
                            break;
                        default:
                            // Any other operator stops the translation with an exception.
                            throw new NotImplementedException("公式解析错误");

                    }
                }
                else if (curC.Expresssign == ExpressSign.End)
                {
                    //这是最后一个符号结束返回
                    string finalExp = Q.Pop().Express;
                    // Only the top of the stack is returned; anything left beneath it is ignored.
                    return finalExp;
                }
            }
            // A list with no End token yields null.
            return null;
        }

        /// <summary>
        /// Both GetCSFromExpression and RunCSFormula use this, so the generated method and the
        /// method looked up by reflection share one name built from FormulaID and
        /// ModelFormulaItemStrID.
        /// </summary>
        private static string GetMethodName(ModelFormulaItem _Formula)
        {
            return FormulaCSTemplate.GetMethodName(_Formula.FormulaID.ToString(), _Formula.ModelFormulaItemStrID);
        }

        public object RunCSFormula(Expression exp, Dictionary<string, string> ParDic, ModelFormulaItem _Formula)
        {
            // Compiles a new in-memory assembly on every call. The class IxvoLia.Run.FormulaCSRun
            // must exist in the compiled source, or CreateInstance returns null.
            object obj = CompileFormula(exp, _Formula).CompiledAssembly.CreateInstance("IxvoLia.Run.FormulaCSRun");
            string methodName = GetMethodName(_Formula);
            MethodInfo refT = obj.GetType().GetMethod(methodName);
            List<object> objList = new List<object>();

            // Arguments are built in the same order and with the same two type filters as the
            // signature in GetCSFromExpression, so position i here matches parameter i there.
            // Changing one loop without the other breaks the call.
            foreach (var para in _Formula.ModelParamMapColumnList)
            {
                //公式参数类型1) 0 整型 1)  浮点型 2) 字符串 3) 数据集
                if (para.ParamType == (int)ModelParamType.分表规则参数列)
                {
                    // A parameter name missing from ParDic throws KeyNotFoundException.
                    objList.Add(ParDic[para.ParamName]);
                }

                if (para.ParamType == (int)ModelParamType.取指标体系值)
                {
                    double val = 0;
                    // An unparsable value leaves val at 0, so "abc" becomes 0.0. Parsing uses the
                    // current culture's number format.
                    double.TryParse(ParDic[para.ParamName], out val);
                    objList.Add(val);
                }
            }
            object[] paras = objList.ToArray();
            // The result is the generated method's string, returned as object.
            return refT.Invoke(obj, paras);
        }

        /// <summary>
        /// 获得C#的CompilerResults
        /// </summary>
        /// <returns></returns>
        public CompilerResults CompileFormula(Expression exp, ModelFormulaItem _Formula)
        {
            string csResult = GetCSFromExpression(exp, _Formula);
            // The template's start and end text turn the single generated method into a complete
            // source unit.
            csResult = FormulaCSTemplate.TemplateStrStart + csResult + FormulaCSTemplate.TemplateStrEnd;

            #region CS执行

            CodeDomProvider prov = CodeDomProvider.CreateProvider("CSharp");
            CompilerParameters cp = new CompilerParameters();
            cp.GenerateExecutable = false;
            cp.GenerateInMemory = true;

            // Compiles the source with RoslynCompiler using cp. On any error, all the error texts,
            // one per line, are gathered into a single exception, so the caller gets either a
            // usable result or an exception.
            CompilerResults cr = RoslynCompiler.CompileAssemblyFromSource(cp, new string[] { csResult });

            if (cr.Errors.HasErrors)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("编译有错误的表达式: ");

                foreach (CompilerError ce in cr.Errors)
                {
                    sb.AppendFormat("{0}\n", ce.ErrorText);
                }
                throw new System.Exception("编译错误: " + sb.ToString());
            }

            #endregion
            return cr;

            
        }

        /// <summary>
        /// 编译保存所有的公式到文件
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool CompileAllFormulaToDll(out string msg, Dictionary<string, string> ParDic)
        {
            msg = "";
            //处理主表公式
            foreach (var formulaItem in JTableFormulaQueue.Instance.ModelFormulaItemCollection)
            {
                // A formula's intermediate results are translated before the formula itself. Any
                // without a string ID gets a GUID with its hyphens removed, so GetMethodName has
                // an ID to build a name from.
                foreach (var childItem in formulaItem.IntermediateResultsList)
                {
                    if (string.IsNullOrEmpty(childItem.ModelFormulaItemStrID))
                    {
                        childItem.ModelFormulaItemStrID = Guid.NewGuid().ToString().Replace("-", "");
                    }

                    // msg is overwritten by each CheckFormula. The first formula that fails to
                    // parse returns false with that parser's error text. Nothing is saved then,
                    // NeedCompile stays as it was, and the FormulaRun values already assigned keep
                    // their new text.
                    Expression expChild = CheckFormula(childItem.Formula, out msg, ParDic);
                    if (expChild == null)
                    {
                        return false;
                    }
                    childItem.FormulaRun = GetCSFromExpression(expChild, childItem);
                }
               
                //处理目标公式
                Expression exp = CheckFormula(formulaItem.Formula, out msg, ParDic);
                if (exp == null)
                {
                    return false;
                }
                formulaItem.FormulaRun = GetCSFromExpression(exp, formulaItem);
            }
            // Saving happens only after every formula in the collection has been translated.
            JTableFormulaQueue.Instance.SaveCs();

            string csFilename = JTableFormulaQueue.Instance.CsFilename;
            FileInfo srcFileInfo = new FileInfo(csFilename);
            CodeDomProvider prov = null;
            bool compileSuccess = false;
            // The extension test ignores case. prov only decides whether the compile step runs,
            // since RoslynCompiler does the compiling. Any other extension prints a message and
            // makes the method return false.
            if (srcFileInfo.Extension.ToUpper(CultureInfo.InvariantCulture) == ".CS")
            {
                prov = CodeDomProvider.CreateProvider("CSharp");
            }
            else
            {
                if (srcFileInfo.Extension.ToUpper(CultureInfo.InvariantCulture) == ".VB")
                {
                    prov = CodeDomProvider.CreateProvider("VisualBasic");
                }
                else
                {
                    Console.WriteLine("Source file must have a .cs or .vb extension");
                }
            }

            if (prov!=null)
            {
                string dllFilename = JTableFormulaQueue.Instance.DllFilename;
                CompilerParameters cp = new CompilerParameters();
                cp.GenerateExecutable = false;
                cp.OutputAssembly = dllFilename;
                cp.GenerateInMemory = false;
                cp.TreatWarningsAsErrors = false;
                // Unlike CompileFormula, this writes the assembly to the queue's DllFilename
                // instead of keeping it in memory.
                CompilerResults cr = RoslynCompiler.CompileAssemblyFromFile(cp, csFilename);
                // Errors throw here before NeedCompile is reset, so the flag stays set after a
                // failed build.
                if (cr.Errors.HasErrors)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("编译有错误的表达式: ");

                    foreach (CompilerError ce in cr.Errors)
                    {
                        sb.AppendFormat("{0}\n", ce.ErrorText);
                    }
                    throw new System.Exception("编译错误: " + sb.ToString());
                }
                if (cr.Errors.HasErrors)
                {
                    compileSuccess = false;
                }
                else
                {
                    //生成dll成功后，释放原来的dll
                    compileSuccess = true;
                    FormulaCSRunManager.Instance.UnLoad();
                }
            }
            // Reached after a successful build or after an unsupported extension, so in both cases
            // NeedCompile is cleared.
            JTableFormulaQueue.Instance.NeedCompile = false;
            return compileSuccess;

        }

        /// <summary>
        /// 将小数转换为高精度的十进制数
        /// </summary>
        private void ConvertConstantsToDecimal()
        {
            string csFilename = JTableFormulaQueue.Instance.CsFilename;

            FileInfo fileInfo = new FileInfo(csFilename);
            // If the source file does not exist, nothing is rewritten.
            if (fileInfo.Exists)
            {
                string str = File.ReadAllText(csFilename);

                // Matches signed numbers that have a fractional part, so "-3.25" becomes "-3.25m".
                // Whole numbers such as "5" are not matched and stay unchanged.
                Regex regex = new Regex(@"-?\d+\.\d+");
                MatchEvaluator matchEvaluator = new MatchEvaluator(ToDecimal);

                string result = regex.Replace(str, matchEvaluator);
                File.WriteAllText(csFilename, result);
            }
        }

        private string ToDecimal(Match mc)
        {
            // The m suffix makes the literal a C# decimal literal.
            return mc.Value + "m";
        }

        public bool Formula(string dwdm, string dqdm, string lsgxdm, string xxlbdm, string cxfldm)
        {
            // Returns false for any input.
            return false;
        }

        /// <summary>
        /// 检查公式如果在规则引擎，返回解析后的公式
        /// </summary>
        /// <returns></returns>
        public Expression CheckFormula(string inputFormula, out string msg, Dictionary<string, string> ParDic)
        {
            // Parameters must be set before Compile. msg is the parser's error text after
            // compiling, and a null result is what CompileAllFormulaToDll treats as failure.
            RuleParser.SetParameters(ParDic);
            Expression exp = RuleParser.Compile(inputFormula);
            msg = RuleParser.GetErrorInfor();
            return exp;
        }

        public object RunFormula(Expression exp, Dictionary<string, string> ParDic)
        {
            // Resets the parser's parameters to ParDic, then evaluates the Expression with the
            // parser instead of compiling C#.
            RuleParser.SetParameters(ParDic);
            return RuleParser.Execute(exp);
        }

        /// <summary>
        /// 添加或修改公式
        /// </summary>
        /// <param name="_Formula"></param>
        public bool AddorSaveFormula(ModelFormulaItem _Formula)
        {
            // The collection receives the copy from DeepCloneWithCollection, not the caller's
            // object.
            ModelFormulaItem _NewFormula = _Formula.DeepCloneWithCollection();

            // Any item with the same FormulaID is removed and the new one is appended, so a save
            // replaces by ID. Only the first match is removed, and the saved item moves to the end
            // of the collection.
            ModelFormulaItem deleteItem = FingdById(_NewFormula.FormulaID);
            if (deleteItem != null)
            {
                JTableFormulaQueue.Instance.ModelFormulaItemCollection.Remove(deleteItem);
            }
            JTableFormulaQueue.Instance.ModelFormulaItemCollection.Add(_NewFormula);
            // The queue's validation dictionary is cleared after every add or replace.
            JTableFormulaQueue.Instance.jTableValidateDicClear();
            SaveLoacalFile();
            // Returns true in every case that does not throw.
            return true;
        }

        public void SaveLoacalFile()
        {
            // Every save marks the formulas as needing compilation again.
            JTableFormulaQueue.Instance.NeedCompile = true;
            JTableFormulaQueue.Instance.SaveFormulas();
            
        }

        public ModelFormulaItem FingdById(string id)
        {
            ModelFormulaItem result = null;
            // Returns the first item whose FormulaID equals id, or null if there is none.
            var itemList = JTableFormulaQueue.Instance.ModelFormulaItemCollection.Where((item) => item.FormulaID == id);
            if (itemList.Count() > 0)
            {
                result = itemList.First();
            }
            return result;
        }

        /// <summary>
        /// 根据ID删除计算公式
        /// </summary>
        /// <param name="id"></param>
        public void DeletFormulaById(string id)
        {
            ModelFormulaItem deleteFormulaItem = FingdById(id);
            // An unknown ID changes nothing and saves nothing.
            if (deleteFormulaItem != null)
            {
                JTableFormulaQueue.Instance.ModelFormulaItemCollection.Remove(deleteFormulaItem);
                SaveLoacalFile();
            }
        }

        /// <summary>
        /// 根据表名获取计算公式
        /// </summary>
        /// <param name="tableNames"></param>
        /// <returns></returns>
        public List<ModelFormulaItem> GetModelFormulaItemsByTableNames(List<string> tableNames)
        {
            return JTableFormulaQueue.Instance.GetModelFormulaItemsByTableNames(tableNames);
        }

        public void OutPut(string filename)
        {
            JTableFormulaQueue.Instance.OutPut(filename);


        }

        public void Import(string filename)
        {
            // Importing also marks the formulas as needing compilation.
            JTableFormulaQueue.Instance.NeedCompile = true;
            JTableFormulaQueue.Instance.Import(filename);
        }

        /// <summary>
        /// 清空数据
        /// </summary>
        public void ClearDate()
        {
            // Clears only the in-memory collection; it neither calls SaveLoacalFile nor sets
            // NeedCompile.
            JTableFormulaQueue.Instance.ModelFormulaItemCollection.Clear();
        }


    }

}
