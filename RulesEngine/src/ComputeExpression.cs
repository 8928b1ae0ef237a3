/*
 * Compiles and runs rule text written as "if(cond){...}else{...}" or "if cond then ... else ...",
 * where every value travels as a string: number text, "true" or "false", or text in double quotes.
 * Compiling cuts the text into a BinaryTree of condition and branch nodes. It then evaluates every
 * node once against the parameter table with an operator-precedence scanner, and finally rewrites
 * each node as postfix tokens in TreeExpress. A run either re-scans the node text or executes
 * those tokens, follows the branch whose condition gives "true" or "false", and appends each
 * statement's value and a ';' to the output. The function tables are static and shared by all
 * instances, while the parameter table and the last error message belong to one instance, and each
 * public instance call resets the message.
 */
using System;
using System.Collections.Generic;
namespace RulesEngine
{
    /// <summary>
    /// 这是计算引擎的基本接口，在这里调用编译和运行表达式
    /// </summary>
    public class ComputeExpression
    {
        /// <summary>
        /// 编译表达式int_single
        /// </summary>
        /// <param name="input_in">输入表达式字符串</param>
        /// <param name="Tree">树表达式</param>
        /// <returns></returns>
        public bool CompileExpression_single(string input_in, ref BinaryTree Tree)
        {
            // Cleared first so that a failure at any stage leaves only that stage's message, and
            // success leaves the pass message set at the end.
            ErrorInfor = String.Empty;
            // JudgeEmpty treats null, empty and whitespace-only text alike, so all three stop here
            // before Tree is touched. Tree.input and any children from an earlier compile stay as
            // they were.
            if (JudgeEmpty(input_in) == false)
            {
                ErrorInfor = "输入为空";
                return false;
            }
            // Compilation runs in three stages, each depending on the one before. ProduceTree
            // splits the if/then/else structure into nodes. TraversalTree evaluates every node
            // once with the current parameter table. SuffixExpression fills each node's
            // TreeExpress with postfix tokens for the suffix runner.
            Tree.input = input_in.Trim();
            // A false result already carries ProduceTree's message, which usually quotes the
            // offending text inside 【】, so this method returns without overwriting it. ProduceTree
            // hangs new child nodes on the same root object the caller passed, so the caller's
            // reference sees the whole tree.
            bool q1 = ProduceTree(ref Tree);
            if (q1 == false)
            {
                return false;
            }
            // Each node's text is actually evaluated here, so every variable it names must resolve
            // through the parameter table at compile time, or compilation fails.
            bool q2 = TraversalTree(ref Tree);
            // TraversalTree needs the parameter table. With ParDic unset, every number and every
            // name fails to resolve. Evaluation uses the table's current values, so a division or
            // comparison is only exercised with the data present at compile time.
            if (q2 == false)
            {
                return false;
            }
            // Postfix tokens are written into each node's TreeExpress.
            // RunsExpression_single_suffix reads only those tokens, so this stage must succeed
            // before the suffix runner is used.
            bool q3 = SuffixExpression(ref Tree);
            // Conversion rewrites node after node. If it fails part way, nodes already visited
            // hold new tokens, the failing node holds a partial list, and nodes not yet reached
            // keep whatever they held, so the suffix runner cannot rely on this tree.
            if (q3 == false)
            {
                return false;
            }
            ErrorInfor = "编译通过";
            return true;
        }
        /// <summary>
        /// 运行int_single
        /// </summary>
        /// <param name="Tree">编译后的树表达式</param>
        /// <param name="output">输出结果</param>
        /// <returns></returns>
        public bool RunsExpression_single(ref BinaryTree Tree, ref string output)
        {
            // Cleared first so that a false result shows only the message set by the step that
            // failed, not one left from an earlier compile or run.
            ErrorInfor = String.Empty;
            // Re-parses each node's text on every run. This path does not use TreeExpress.
            bool q1 = TraversalTreeByCondition(ref Tree,ref output);
            if (q1 == false)
            {
                return false;
            }
            ErrorInfor = "运行通过";
            return true;
        }
        /// <summary>
        /// 运行suffix——single
        /// </summary>
        /// <param name="Tree">树表达式</param>
        /// <param name="output">输出结果</param>
        /// <returns></returns>

        public bool RunsExpression_single_suffix(ref BinaryTree Tree, ref string output)
        {
            ErrorInfor = String.Empty;
            // Runs the postfix tokens in TreeExpress. The tree must have been through
            // CompileExpression_single first.
            bool q1 = TraversalTreeByCondition_suffix(ref Tree, ref output);
            // The suffix path reads Tree.condition only to build the message for a non-boolean
            // condition. Edits to condition text after compiling therefore have no effect on this
            // runner until the tree is compiled again.
            if (q1 == false)
            {
                return false;
            }
            ErrorInfor = "运行通过";
            return true;
        }
        /// <summary>
        /// Shared by every instance. The keys are function names as written in rules, and the
        /// values are the keys that FuncCompute switches on: ABS, MAX, MIN, SUBS, COMPARE,
        /// ISLETTER.
        /// </summary>
        static private Dictionary<string, string> FuncDic = new Dictionary<string, string>();
        /// <summary>
        /// Names of functions whose arguments are a cell range rather than expressions. MAX and MIN
        /// check this table to decide how to read an argument.
        /// </summary>
        static private Dictionary<string, string> FuncPraDic = new Dictionary<string,string>();
        /// <summary>
        /// 设置当前系统支持的函数测参表
        /// </summary>
        /// <param name="funcdic">函数名和函数字符串的映射表</param>
        /// <param name="funpardic">函数和函数测参的映射表</param>
        static public void SetParameters(Dictionary<string, string> funcdic, Dictionary<string, string> funpardic)
        {
            // Each table is replaced with a copy of the caller's dictionary, so later changes to
            // the caller's dictionary are not seen here.
            lock (FuncDic)
            {
                //把前台传来的funcdic，添加到静态成员函数Dic中成为它的数据成员；
                if (FuncDic != null) { FuncDic.Clear(); }
                FuncDic = null;
                // The copy uses the default string comparer, so a rule must write a function name
                // with exactly the case of its key. A null funcdic makes this constructor throw
                // ArgumentNullException after the old table has already been cleared.
                FuncDic = new Dictionary<string, string>(funcdic);
            }
            lock (FuncPraDic)
            {
                if (FuncPraDic != null) { FuncPraDic.Clear(); }
                FuncPraDic = null;
                // Only the keys of this table are read, through ContainsKey in My_max and My_min.
                FuncPraDic = new Dictionary<string, string>(funpardic);
            }
        }
        /// <summary>
        /// Maps parameter names to value text. JudgeData returns a stored value as it is. Compute
        /// then treats it as quoted text if it starts with '"' and otherwise parses it as a double,
        /// so an unquoted value such as abc makes any arithmetic or comparison on it fail.
        /// </summary>
        private Dictionary<string, string> ParDic;
        /// <summary>
        /// 设置参数表
        /// </summary>
        /// <param name="pardic">参数名和参数值的映射表</param>
        public void SetParameters(Dictionary<string, string> pardic)
        {
            ErrorInfor = String.Empty;
            // Replaced with a copy on each call. JudgeData and the range functions look names up
            // here, so this must be set before compiling or running.
            if (ParDic != null) { ParDic.Clear(); ParDic = null; }
            // Until this runs, ParDic is null. JudgeData then throws inside its try and returns
            // null for every name and every number literal, while "true", "false" and quoted text
            // still resolve. A null pardic makes the copy constructor throw after the old table
            // was dropped.
            ParDic = new Dictionary<string, string>(pardic);
        }
        /// <summary>
        /// Each public instance method except GetErrorInfor starts by resetting this. After the
        /// call it holds the failure message or the pass text. An outer step can replace an inner
        /// message; for example, an argument error inside a function call is reported with the
        /// function's name.
        /// </summary>
        private string ErrorInfor = String.Empty;
        /// <summary>
        /// 读取错误信息
        /// </summary>
        /// <returns></returns>
        public string GetErrorInfor()
        {
            return ErrorInfor;
        }
        #region 获取变量
        //最稳定版本（只做字符查找）
        static public List<string> GetVariables(BinaryTree Tree)
        {
            // Lists the operand texts of a compiled tree without evaluating anything, so it needs
            // no parameter table and uses only the static function table. It reads each node's
            // postfix tokens and, for function-call tokens, the raw text of the call's arguments.
            // The result keeps duplicates and visiting order, and null stands for any failure,
            // including a root that was never converted.
            try
            {
                if (Tree == null || Tree.TreeExpress == null || Tree.TreeExpress.Count == 0)
                {
                    return null;
                }
                List<string> output = new List<string>();

                //深度优先遍历
                Stack<BinaryTree> PathEntry = new Stack<BinaryTree>();
                PathEntry.Push(Tree);
                while (PathEntry.Count > 0)
                {
                    BinaryTree item = PathEntry.Pop();
                    // Left is pushed before right, so each node's own tokens are listed first,
                    // then the else-branch, then the then-branch. For "if(a>1){b}else{c}" the
                    // result is "a", "1", "c", "b".
                    if (item.LeftTree != null)
                    {
                        PathEntry.Push(item.LeftTree);
                    }
                    if (item.RightTree != null)
                    {
                        PathEntry.Push(item.RightTree);
                    }
                    // A child whose TreeExpress is null throws here, and the catch at the end
                    // returns null for the whole call.
                    for (int i = 0; i < item.TreeExpress.Count; i++)
                    {
                        // Every operand token is marked Variable, not only parameter names. Number
                        // literals, quoted strings and the "0" inserted before a negative sign all
                        // appear in the result, so callers that want names alone must filter them
                        // out.
                        if (item.TreeExpress[i].Expresssign == ExpressSign.Variable)
                        {
                            output.Add(item.TreeExpress[i].Express);
                        }
                        if (item.TreeExpress[i].Expresssign == ExpressSign.Func)
                        {
                            // The function text is lower-cased before it is split, so a function
                            // name is only found in FuncDic if its key is also lower case.
                            string _str = item.TreeExpress[i].Express.Trim().ToLower();
                            if (_str.Length <= 0)
                            {
                                continue;
                            }
                            List<string> par = new List<string>();
                            int q1 = 0;
                            int q2 = 0;
                            // Splits at commas outside brackets. For example, "max(a,min(b,c))"
                            // becomes one piece, "max(a,min(b,c))", and "a,b" becomes "a" and "b".
                            for (int n = 0; n < _str.Length; n++)
                            {
                                if (_str[n] == '(')
                                {
                                    q1++;
                                }
                                if (_str[n] == ')')
                                {
                                    q1--;
                                }
                                if (_str[n] == ',' && q1 == 0)
                                {
                                    par.Add(_str.Substring(q2, n - q2));
                                    q2 = n + 1;
                                }
                                if (n == _str.Length - 1)
                                {
                                    if (q1 == 0)
                                    {
                                        par.Add(_str.Substring(q2, n + 1 - q2));
                                        q2 = n + 1;
                                    }
                                    else
                                    {
                                        // Brackets still open at the end of the text make the
                                        // whole result null, not just this token.
                                        return null;
                                    }
                                }
                            }
                            for (int n = 0; n < par.Count; n++)
                            {
                                string tempstr = par[n].Trim();
                                int begin = tempstr.IndexOf('(');
                                // Only a piece that starts with a known function name has its
                                // bracket contents added, split on commas. Any other piece adds
                                // nothing.
                                if (begin != -1 && FuncDic.ContainsKey(tempstr.Substring(0, begin)))//函数递归需要特殊处理，对于函数本身的参数不用解析（去掉括号）
                                {
                                    // q1 is reused as a bracket counter that starts inside the
                                    // call's '(' and only counts down, so the first ')' must also
                                    // be the last character. A call with a bracket inside its
                                    // arguments, such as "max(a,abs(b))", makes the whole result
                                    // null.
                                    q1 = 1;
                                    for (int j = begin + 1; j < tempstr.Length; j++)
                                    {
                                        if (tempstr[j] == ')')
                                        {
                                            q1--;
                                            if (q1 != 0 || j != tempstr.Length - 1)
                                            {
                                                return null;
                                            }
                                        }
                                    }
                                    // Drops the name, the opening bracket and the final closing
                                    // bracket. For example, "f(x,y)" yields "x" and "y".
                                    string[] par1 = tempstr.Substring(begin + 1, tempstr.Length - begin - 2).Split(new char[] { ',' });
                                    // Arguments are added exactly as split: untrimmed, in lower
                                    // case, and without any check that they are names. "max(a,
                                    // b+1)" adds "a" and " b+1".
                                    for (int j = 0; j < par1.Length; j++)
                                    {
                                        output.Add(par1[j]);
                                    }
                                }
                            }
                        }
                    }
                }

                return output;
            }
            catch (Exception)
            {
                // Any exception inside the walk, such as a null token list on a child, gives null
                // rather than the partial list built so far.
                return null;
            }
        }
        #endregion

        #region 编译
        /// <summary>
        /// 产生树
        /// </summary>
        /// <param name="Tree">树对象</param>
        /// <returns></returns>
        private bool ProduceTree(ref BinaryTree Tree)
        {
            // Fills condition, LeftTree and RightTree from Tree.input, recursing into the
            // branches. A branching node keeps only its if-condition in condition, and a leaf
            // keeps its statement list there. For "if(a>1){a+1}else{0}" the root condition is
            // "a>1", the left leaf is "a+1" and the right leaf is "0".
            try
            {
                // Each recursive call checks its own node first, so an empty branch such as the
                // "{}" in "if(a){}" fails here on the child node.
                if (JudgeEmpty(Tree.input) == false)//如果表达式为空，则直接返回
                {
                    ErrorInfor = "表达式错误，输入为空";
                    return false;
                }
                string temp = Tree.input.Trim();
                //判断是否为if表达式
                if (temp.Length > 2 && temp.Substring(0, 2) == "if")
                {
                    // The keyword must be lower-case "if" at the very start. "IF(a){b}" and the
                    // bare word "if", which is only two characters long, are both treated as leaf
                    // statements and evaluated as expressions.
                    string iftem = temp.Substring(2).Trim();//剔除if
                    if (iftem.Length < 1)
                    {
                        ErrorInfor = "【" + iftem + "】表达式不完整";
                        return false;
                    }
                    // In the bracket form the condition is the text inside the first balanced pair
                    // of round brackets after "if".
                    if (iftem[0] == '(')//如果if后面紧跟（，说明是括号表达式，否则是有then语句的
                    {
                        // bk_left starts at 1 for iftem[0]. For "(a>(b+1)){x}" it goes 1, 2, 1 and
                        // reaches 0 at index 8, so the condition is the seven characters "a>(b+1)"
                        // and iftem_end is 9.
                        int bk_left = 1;
                        int iftem_begin = -1;
                        int iftem_end = -1;
                        int elsetem_bk_left = 0;
                        for (int i = 1; i < iftem.Length; i++)
                        {
                            if (iftem[i] == '(')
                            {
                                bk_left++;
                            }
                            if (iftem[i] == ')')
                            {
                                bk_left--;
                            }
                            if (bk_left == 0)
                            {
                                // The condition is taken from index 1, which skips the opening
                                // bracket. i is the index of the matching closing bracket.
                                iftem_begin = 1;
                                Tree.condition = iftem.Substring(iftem_begin, i - iftem_begin).Trim();
                                iftem_end = i + 1;
                                break;
                            }
                        }
                        // iftem_end stays -1 when the round brackets never balance, as in
                        // "if(a>(b){c}", where the count never falls back to zero.
                        if (iftem_end == -1)
                        {
                            ErrorInfor = "【" + iftem + "】括号不匹配";
                            return false;
                        }
                        string elsetem = iftem.Substring(iftem_end).Trim();//剔除if（。。。）
                        // Text with nothing after the condition brackets throws here, and the
                        // catch below reports it as an expression error.
                        if (elsetem[0] != '{')////判断if(后面是否为{
                        {
                            ErrorInfor = "【" + elsetem + "】缺少大括号";
                            return false;
                        }
                        bk_left = 1;
                        elsetem_bk_left = 0;
                        int else_else = -1;
                        // Finds the brace that closes the then-block. Round brackets are counted
                        // separately so that an unbalanced round bracket inside the block is
                        // reported.
                        for (int i = 1; i < elsetem.Length; i++)
                        {
                            if (elsetem[i] == '{')
                            {
                                bk_left++;
                            }
                            if (elsetem[i] == '(')
                            {
                                elsetem_bk_left++;
                            }
                            if (elsetem[i] == '}')
                            {
                                bk_left--;
                            }
                            if (elsetem[i] == ')')
                            {
                                elsetem_bk_left--;
                            }
                            if (bk_left == 0)
                            {
                                if (elsetem_bk_left != 0)//括号不匹配
                                {
                                    ErrorInfor = "【" + elsetem + "】括号不匹配";
                                    return false;
                                }
                                // lefttem is the block's inner text from index 1 up to i-1. For
                                // "{a+1;b*2} else{...}", the closing brace is at 8, so lefttem is
                                // "a+1;b*2" and else_else is 9.
                                string lefttem = elsetem.Substring(1, i - 1).Trim();
                                Tree.LeftTree = new BinaryTree();
                                Tree.LeftTree.input = lefttem;
                                else_else = i + 1;
                                break;
                            }
                        }
                        if (else_else == -1)
                        {
                            ErrorInfor = "【" + elsetem + "】缺少大括号";
                            return false;
                        }
                        // At least six characters must follow the then-block to hold "else{}". Any
                        // shorter tail is treated as no else, and the check below rejects it
                        // unless it is empty.
                        if (else_else < elsetem.Length - 5)//判断是否有else
                        {
                            string righttem = elsetem.Substring(else_else).Trim();
                            // A tail of six or more characters that trims to fewer than four, such
                            // as several spaces before one letter, makes Substring throw. The
                            // catch then reports an expression error for this node.
                            if (righttem.Substring(0, 4) != "else")
                            {
                                ErrorInfor = "【" + elsetem + "】表达式不完整缺少else";
                                return false;
                            }
                            // Both "else" and the '{' after it are matched exactly, so "else
                            // if(...)" is rejected for lacking a brace. A nested rule has to sit
                            // inside the else-block, as in "else{if(b){c}}", which the recursive
                            // call then parses.
                            righttem = righttem.Substring(4).Trim();//剔除else
                            if (righttem[0] != '{')//判断else后面是否为{
                            {
                                ErrorInfor = "【" + elsetem + "】缺少大括号";
                                return false;
                            }
                            bk_left = 1;
                            elsetem_bk_left = 0;
                            if (righttem.Length <= 1)
                            {
                                ErrorInfor = "【" + elsetem + "】表达式不完整";
                                return false;
                            }
                            for (int i = 1; i < righttem.Length; i++)
                            {
                                if (righttem[i] == '{')
                                {
                                    bk_left++;
                                }
                                if (righttem[i] == '(')
                                {
                                    elsetem_bk_left++;
                                }
                                if (righttem[i] == '}')
                                {
                                    bk_left--;
                                }
                                if (righttem[i] == ')')
                                {
                                    elsetem_bk_left--;
                                }
                                if (bk_left == 0)//这时候应该等于rigntend
                                {
                                    if (elsetem_bk_left != 0)//括号不匹配
                                    {
                                        ErrorInfor = "【" + righttem + "】括号不匹配";
                                        return false;
                                    }
                                    // Nothing may follow the else-block's closing brace.
                                    if (i != righttem.Length - 1)
                                    {
                                        ErrorInfor = "【" + righttem + "】表达式错误";
                                        return false;
                                    }
                                    string righttem1 = righttem.Substring(1, i - 1).Trim();
                                    Tree.RightTree = new BinaryTree();
                                    Tree.RightTree.input = righttem1;
                                    break;
                                }
                            }
                            // The loop ends without a closing brace when the else-block never
                            // closes, as in "else{b". bk_left is then still 1, and this reports a
                            // bracket mismatch.
                            if (bk_left != 0 || elsetem_bk_left != 0)//括号不匹配
                            {
                                ErrorInfor = "【" + righttem + "】括号不匹配";
                                return false;
                            }
                        }
                        else
                        {
                            if (else_else != elsetem.Length)//表达式逻辑错误
                            {
                                ErrorInfor = "【" + elsetem + "】表达式错误";
                                return false;
                            }
                        }
                    }
                    else
                    {
                        // In the keyword form, "if" must be followed by a space, so a name such as
                        // "iffy" is not read as a rule.
                        if (temp[2] != ' ') {
                            ErrorInfor = "【" + temp + "】缺少空格";
                            return false;
                        }
                        // Both keywords are matched with a space on each side, and only the first
                        // " then " and the first " else " count. The branch texts are cut at those
                        // positions. For example, "if a>1 then x=2 else x=3" gives the condition
                        // "a>1", the then-branch "x=2" and the else-branch "x=3".
                        int index_then = iftem.IndexOf(" then ");
                        if (index_then == -1)
                        {
                            ErrorInfor = "【" + iftem + "】表达式不完整缺少then";
                            return false;
                        }
                        // The condition text is not checked here. Its brackets, operators and
                        // names are only tested when TraversalTree evaluates it.
                        Tree.condition = iftem.Substring(0, index_then).Trim();
                        // 6 is the length of " then ".
                        int leftbegin_num = index_then + 6;
                        string tempcond = iftem.Substring(leftbegin_num);
                        // Only the first " else " after then is used. In "if a then if b then x
                        // else y else z", the left branch receives "if b then x" and the right
                        // branch receives "y else z".
                        int index_else = tempcond.IndexOf(" else ");
                        if (index_else == -1)
                        {
                            // RightTree is set to null explicitly here, so a root reused from an
                            // earlier compile with an else-branch does not keep that old branch.
                            Tree.LeftTree = new BinaryTree();
                            Tree.LeftTree.input = tempcond;
                            Tree.RightTree = null;
                        }
                        else
                        {
                            Tree.LeftTree = new BinaryTree();
                            Tree.LeftTree.input = tempcond.Substring(0,index_else);
                            Tree.RightTree = new BinaryTree();
                            // 6 is the length of " else ".
                            Tree.RightTree.input = tempcond.Substring(index_else + 6);
                        }
                    }
                    if (Tree.LeftTree == null)
                    {
                        ErrorInfor = "【" + temp + "】表达式不完整";
                        return false;
                    }
                    // Branches are parsed recursively, so they can hold nested if rules.
                    bool q = ProduceTree(ref (Tree.LeftTree));
                    if (q == false)
                    {
                        return false;
                    }
                    if (Tree.RightTree != null)
                    {
                        bool q1 = ProduceTree(ref (Tree.RightTree));
                        if (q1 == false)
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    // A leaf node: its whole text is a list of statements separated by ';', and it
                    // has no children.
                    Tree.condition = temp;
                    Tree.LeftTree = null;
                    Tree.RightTree = null;
                }
                return true;
            }
            catch
            {
                // Any exception while cutting the text, such as an index past the end, is reported
                // as an error in this node's input.
                ErrorInfor = "【" + Tree.input + "】表达式错误";
                return false;
            }
        }
        /// <summary>
        /// 遍历树
        /// </summary>
        /// <param name="Tree">树对象</param>
        /// <returns></returns>
        private bool TraversalTree(ref BinaryTree Tree)
        {
            // Walks every node depth-first and evaluates its condition or statement list once,
            // purely to check it. The results are thrown away.
            Stack<BinaryTree> PathEntry = new Stack<BinaryTree>();
            if (Tree == null)
            {
                PathEntry.Clear();
                PathEntry = null;
                ErrorInfor = "表达式错误";
                return false;
            }
            PathEntry.Push(Tree);
            while (PathEntry.Count > 0)
            {
                BinaryTree item = PathEntry.Pop();
                string temp = string.Empty;
                
                //表达式计算
                bool q = ExpressionCompute(item.condition, ref temp);
                if (q == false)
                {
                    PathEntry.Clear();
                    PathEntry = null;
                    return false;
                }
                if (item.LeftTree != null)
                {
                    PathEntry.Push(item.LeftTree);
                }
                if (item.RightTree != null)
                {
                    PathEntry.Push(item.RightTree);
                }
            }
            PathEntry.Clear();
            PathEntry = null;
            return true;
        }
        /// <summary>
        /// 根据条件遍历树int
        /// </summary>
        /// <param name="Tree">树</param>
        /// <param name="output">运行</param>
        /// <returns></returns>
        private bool TraversalTreeByCondition(ref BinaryTree Tree, ref string output)
        {
            //当满足节点时
            if (Tree.LeftTree == null)
            {
                // The output is appended to, not replaced, so the caller must pass an empty string
                // to get only this rule's results.
                bool q = ExpressionCompute(Tree.condition, ref output);
                if (q == false)
                {
                    return false;
                }
            }
            else
            {
                string result = String.Empty;
                // The condition must come out exactly as "true" or "false", the forms Compute and
                // Compute_ex produce. A parameter whose value is "True" or "1" does not choose a
                // branch and gives the condition error below.
                bool q = ExpressionCompute_single(Tree.condition, ref result);
                if (q == false)
                {
                    return false;
                }
                if (result == "true")
                {
                    // Only the chosen branch is evaluated, so names used only in the other branch
                    // are not looked up during this run, and their values need not be valid for
                    // it.
                    bool q1 = TraversalTreeByCondition(ref Tree.LeftTree,ref output);
                    if (q1 == false)
                    {
                        return false;
                    }
                }
                else if (result == "false")
                {
                    if (Tree.RightTree == null)
                    {
                        // A false condition with no else-branch gives the marker "pass;" in place
                        // of statement results.
                        output = "pass;";
                    }
                    else
                    {
                        bool q1 = TraversalTreeByCondition(ref Tree.RightTree, ref output);
                        if (q1 == false)
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    // A condition that evaluates to anything other than a boolean, such as a
                    // number, is rejected.
                    ErrorInfor = "【" + Tree.condition + "】条件错误";
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 根据条件遍历树suffix
        /// </summary>
        /// <param name="Tree">树</param>
        /// <param name="output">输出</param>
        /// <returns></returns>
        private bool TraversalTreeByCondition_suffix(ref BinaryTree Tree, ref string output)
        {
            //当满足节点时
            if (Tree.LeftTree == null)
            {
                // Leaf tokens hold one Begin...End span per statement. ExpressionCompute_suffix
                // evaluates each span and appends its value and ';' to output, in the order the
                // statements were written.
                bool q = ExpressionCompute_suffix(Tree.TreeExpress,ref output);
                if (q == false)
                {
                    return false;
                }
            }
            else
            {
                string result = String.Empty;
                // The condition's tokens cover all of TreeExpress. The Begin and End markers
                // inside it are skipped by the single runner.
                bool q = ExpressionCompute_single_suffix(Tree.TreeExpress,0,Tree.TreeExpress.Count,ref result);
                if (q == false)
                {
                    return false;
                }
                if (result == "true")
                {
                    bool q1 = TraversalTreeByCondition_suffix(ref Tree.LeftTree,ref output);
                    if (q1 == false)
                    {
                        return false;
                    }
                }
                else if (result == "false")
                {
                    if (Tree.RightTree == null)
                    {
                        // This assigns output rather than appending, the same handling the text
                        // runner gives a false condition without an else-branch.
                        output = "pass;";
                    }
                    else
                    {
                        bool q1 = TraversalTreeByCondition_suffix(ref Tree.RightTree, ref output);
                        if (q1 == false)
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    ErrorInfor = "【" + Tree.condition + "】条件错误";
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 后缀表达式多行运行
        /// </summary>
        /// <param name="input">输入的</param>
        /// <param name="output">输出的</param>
        /// <returns></returns>
        private bool ExpressionCompute_suffix(List<SingleExpress> input, ref string output)
        {
            if (input.Count == 0)
            {
                ErrorInfor = "表达式错误，输入为空";
                return false;
            }
            // begin and end mark one statement's span. With a = 2 and b = 5, the list Begin a 1 +
            // End Begin b End gives the spans 0 to 4 and 5 to 7. Each span is evaluated alone, and
            // the output gains "3;5;".
            int begin = -1;int end = -1;
            for (int i = 0; i < input.Count; i++)
            {
                if (input[i].Expresssign == ExpressSign.Begin)
                {
                    begin = i;
                }
                else if (input[i].Expresssign == ExpressSign.End)
                {
                    // An End with no Begin before it is rejected.
                    if (begin == -1)
                    {
                        ErrorInfor = "表达式错误，输入为空";
                        return false;
                    }
                    end = i;
                    string cell = String.Empty;
                    //表达式计算
                    bool q = ExpressionCompute_single_suffix(input,begin,end,ref cell);
                    if (q == false)
                    {
                        return false;
                    }
                    output = output + cell + ";";
                    begin = -1;
                    end = -1;
                }
            }
            return true;
        }
        /// <summary>
        /// 后缀单条运行
        /// </summary>
        /// <param name="input">输入</param>
        /// <param name="output">输出</param>
        /// <returns></returns>
        private bool ExpressionCompute_single_suffix(List<SingleExpress> input, int beginpos, int endpos, ref string output)
        {
            try
            {
                // Operands stay on the stack as raw token text, names included. They become values
                // only inside Compute_ex or in the final JudgeData call. An operator token with
                // fewer than two operands makes Pop throw, which the catch reports as an
                // expression error.
                Stack<string> data = new Stack<string>();
                for (int i = beginpos; i < endpos; i++)
                {
                    switch (input[i].Expresssign)
                    {
                        case ExpressSign.Begin:
                            //do nothing;
                            break;
                        case ExpressSign.End:
                            //do nothing;
                            break;
                        case ExpressSign.Func:
                            string mmm = String.Empty;
                            int fbegpos = input[i].Express.IndexOf('(');
                            // A function token is stored as "name(args)", so the name is the text
                            // before the first '(' and the arguments are the text between it and
                            // the final character.
                            string func_name = input[i].Express.Substring(0,fbegpos);
                            // FuncDic is read at run time, so a name removed from the static table
                            // since compiling throws KeyNotFoundException here, and the catch
                            // reports a plain expression error. FuncCompute re-splits and
                            // re-evaluates the stored argument text on every run.
                            bool t=FuncCompute(FuncDic[func_name], input[i].Express.Substring(fbegpos + 1, input[i].Express.Length - fbegpos - 2), ref mmm);
                            if (t == false)
                            {
                                ErrorInfor = "【" + func_name + "】表达式错误";
                                return false;
                            }
                            data.Push(mmm);
                            break;
                        case ExpressSign.Symbols:
                            // The right operand is popped first, so "a b -" computes a - b.
                            // Swapping these lines would reverse subtraction, division and the
                            // comparisons.
                            string arg2 = data.Pop();
                            string arg1 = data.Pop();
                            // Compute_ex handles && and || itself and hands every other operator
                            // to Compute, so this one call covers arithmetic, comparison and logic
                            // tokens alike.
                            string result = Compute_ex(arg1, arg2, input[i].Op);
                            if (result != null)
                            {
                                data.Push(result);
                            }
                            else
                            {
                                ErrorInfor = "表达式错误";
                                return false;
                            }
                            break;
                        case ExpressSign.Variable:
                            data.Push(input[i].Express);
                            break;
                        default:
                            ErrorInfor = "表达式错误";
                            return false;
                    }
                }
                // A correct statement leaves exactly one value. Two operands with no operator
                // between them, such as "a b", leave two and fail here.
                if (data.Count == 1)
                {
                    output = data.Pop();
                    // The result can be a parameter name or a literal. JudgeData turns it into a
                    // value. A name missing from the table gives null here rather than an error.
                    output = JudgeData(output);
                }
                else
                {
                    ErrorInfor = "表达式错误";
                    return false;
                }
                return true;
            }
            catch
            {
                ErrorInfor = "表达式错误";
                return false;
            }
        }
        /// <summary>
        /// 条件表达式多行运行
        /// </summary>
        /// <param name="input">输入的</param>
        /// <param name="output">输出的</param>
        /// <returns></returns>
        private bool ExpressionCompute(string input, ref string output)
        {
            // For "1+2;3*4" with output starting empty, each statement is evaluated alone, and
            // output ends as "3;12;". A failing statement stops the loop, and output keeps the
            // results already appended.
            if (JudgeEmpty(input) == false)
            {
                ErrorInfor = "表达式错误，输入为空";
                return false;
            }
            input = input.Trim();
            //分号分割
            string[] expresslist = input.Split(new char[] { ';' });
            for (int i = 0; i < expresslist.Length; i++)
            {
                string outtem = String.Empty;
                //表达式计算
                bool q = ExpressionCompute_single(expresslist[i], ref outtem);
                if (q == false)
                {
                    return false;
                }
                output = output + outtem + ";";
            }
            return true;
        }
        /// <summary>
        /// 表达式单条运行
        /// </summary>
        /// <param name="input">输入</param>
        /// <param name="output">输出</param>
        /// <returns></returns>
        private bool ExpressionCompute_single(string input, ref string output)
        {
            // Evaluates one statement directly with two stacks. Operands are pushed as text, and
            // each incoming operator first applies the stacked operators it must not precede.
            // Function calls are evaluated on the spot and pushed as values. The result is one
            // resolved value string. Any exception during the scan, such as reading past the end,
            // becomes an expression error that quotes the statement.
            try
            {
                #region 判空
                if (JudgeEmpty(input) == false)
                {
                    ErrorInfor = "输入为空";
                    return false;
                }
                #endregion
                #region 初始化
                input = input.Trim();
                // data holds operand text that is not yet resolved, and opera holds operators that
                // are waiting for their right operand. temppos is the start index of the operand
                // being read, or -1 when no operand is open.
                Stack<string> data = new Stack<string>();
                Stack<Operate> opera = new Stack<Operate>();
                int i = 0;
                int temppos = -1;
                // A leading minus is made binary by pushing 0, so "-3" is evaluated as 0-3.
                if (input[0] == '-')
                {
                    data.Push("0");
                }
                #endregion
                #region 循环分析
                // Each pass handles one character or one operator. Because a space closes an
                // operand, quoted text cannot contain spaces or operator characters: a quoted "a
                // b" becomes the two tokens '"a' and 'b"', and the statement fails.
                while (true)
                {
                    //最后一段
                    if (i == input.Length)
                    {
                        if (temppos != -1)
                        {
                            data.Push(input.Substring(temppos, i - temppos).Trim());
                            temppos = -1;
                        }
                        break;
                    }

                    //判断符号
                    Operate type = JudgeOpera(input[i]);
                    // A two-character operator is read by moving i onto its second character and
                    // setting sim to 1, so the operand before it is cut one character earlier. For
                    // "a&&b", i moves from 1 to 2, and the operand is the single character "a".
                    if (type != Operate.nothing)//多字符合并运算符，运算符判断
                    {
                        #region 运算符判断
                        int sim = 0;
                        // A lone '&', '|' or '=' is illegal: the logic operators are "&&" and
                        // "||", and equality is written "==". A statement that ends in one of
                        // these characters reads past the end, throws, and is reported as an
                        // expression error.
                        if (type == Operate.and)//双重识别
                        {
                            i++;
                            sim = 1;
                            if (input[i] != '&')
                            {
                                ErrorInfor = "【" + input + "】存在非法字符&";
                                return false;
                            }
                        }
                        else if (type == Operate.or)//双重识别
                        {
                            i++;
                            sim = 1;
                            if (input[i] != '|')
                            {
                                ErrorInfor = "【" + input + "】存在非法字符|";
                                return false;
                            }
                        }
                        else if (type == Operate.equal)//双重识别
                        {
                            i++;
                            sim = 1;
                            if (input[i] != '=')
                            {
                                ErrorInfor = "【" + input + "】存在非法字符=";
                                return false;
                            }
                        }
                        else if (type == Operate.more)
                        {
                            // Looks one character ahead. A '>' or '<' at the very end throws, and
                            // the catch reports an expression error.
                            if (input[i + 1] == '=')
                            {
                                type = Operate.equalmore;
                                i++;
                                sim = 1;
                            }
                        }
                        else if (type == Operate.less)
                        {
                            if (input[i + 1] == '=')
                            {
                                type = Operate.equalless;
                                i++;
                                sim = 1;
                            }
                        }
                        else if (type == Operate.notequal)
                        {
                            // '!' only begins "!=". There is no logical not, and "!a" is rejected
                            // because the next character is not '='.
                            i++;
                            sim = 1;
                            if (input[i] != '=')
                            {
                                ErrorInfor = "【" + input + "】存在非法字符!";
                                return false;
                            }
                        }
                        // Text directly before '(' that names a function is a call. Its arguments
                        // up to the matching ')' are evaluated by FuncCompute, and the result is
                        // pushed as one operand. Unknown names fall through, and '(' is treated as
                        // a grouping bracket.
                        if (type == Operate.leftbracket && temppos != -1)//函数识别
                        {
                            string funcname = input.Substring(temppos, i - sim - temppos).Trim();
                            if (FuncDic.ContainsKey(funcname))
                            {
                                // kh starts at 1 for the call's own '(' and the scan stops at the
                                // bracket that brings it back to zero. In "MAX(ABS(a),2)", i is 3,
                                // endpos is 12, and the argument text is "ABS(a),2".
                                int kh = 1;
                                int endpos = -1;
                                for (int n = i + 1; n < input.Length; n++)
                                {
                                    if (input[n] == '(')
                                    {
                                        kh++;
                                    }
                                    if (input[n] == ')')
                                    {
                                        kh--;
                                    }
                                    if (kh == 0)
                                    {
                                        endpos = n;
                                        break;
                                    }
                                }
                                if (endpos == -1)
                                {
                                    ErrorInfor = "【" + input + "】括号不匹配";
                                    return false;
                                }
                                string tempdata = String.Empty;
                                // Calls nest through recursion. FuncCompute splits the argument
                                // text at top-level commas, and ABS, MAX and MIN evaluate each
                                // argument with this same method, so "ABS(a-MAX(b,1))" is computed
                                // inside out.
                                bool q = FuncCompute(FuncDic[funcname], input.Substring(i + 1, endpos - i - 1).Trim(), ref tempdata);
                                if (q == false)
                                {
                                    ErrorInfor = "【" + funcname + "】表达式错误";
                                    return false;
                                }
                                data.Push(tempdata);
                                // Scanning resumes after the call's closing bracket, and the
                                // bracket is not pushed as an operator.
                                i = endpos + 1;
                                temppos = -1;
                                continue;
                            }
                        }
                        // A '(' after a name that is not a function ends up here. The name is
                        // pushed as an operand and the bracket opens a group, so "x(1)" leaves two
                        // operands and fails at the end.
                        if (temppos != -1)
                        {
                            data.Push(input.Substring(temppos, i - sim - temppos).Trim());
                            temppos = -1;
                        }
                        /// 说明：一般来说，在运算符判为优先级高于栈顶（或栈为空）时进栈，
                        /// 否则出栈一个元素，继续判断，直至运算符能入栈。
                        if (opera.Count == 0)
                        {
                            opera.Push(type);
                        }
                        else if (type == Operate.leftbracket)
                        {
                            opera.Push(type);
                        }
                        else if (type == Operate.add || type == Operate.subtract)
                        {
                            #region
                            // How each incoming operator reduces the stack: '+' and '-' apply
                            // every stacked arithmetic operator, '*' and '/' apply only stacked
                            // '*' and '/', comparisons apply stacked arithmetic, and '&&' and '||'
                            // apply everything back to '('. In "a+2*3>7 && b", '>' first applies
                            // 2*3 and then a+6, and '&&' then applies the comparison.
                            while (true)
                            {
                                //####change_begin Desc:判断条件栈不空且栈顶元素优先级高于输入元素时，进入分支
                                if (opera.Count > 0)
                                {
                                    Operate t = opera.Peek();
                                    if (t == Operate.add || t == Operate.subtract || t == Operate.multiply || t == Operate.divide)
                                    //####change_end
                                    {
                                        //出栈，若表达式错误，则计算出错，返回错误
                                        if (data.Count >= 2)
                                        {
                                            // Arithmetic reductions call Compute directly rather
                                            // than Compute_ex, so a boolean operand such as "true"
                                            // fails in double.Parse, and the statement reports an
                                            // expression error.
                                            opera.Pop();
                                            string arg2 = data.Pop();
                                            string arg1 = data.Pop();
                                            //####change_begin Desc：计算arg1与arg2的值并返回答案
                                            string result = Compute(arg1, arg2, t);
                                            if (result != null)
                                            {
                                                data.Push(result);
                                            }
                                            else
                                            {
                                                ErrorInfor = "【" + input + "】表达式错误";
                                                return false;
                                            }
                                            //####change_end
                                        }
                                        else
                                        {
                                            ErrorInfor = "【" + input + "】表达式错误";
                                            return false;
                                        }
                                    }
                                    else//优先级低于栈顶元素
                                    {
                                        opera.Push(type);
                                        break;
                                    }
                                }
                                else//栈为空
                                {
                                    opera.Push(type);
                                    break;
                                }
                            }
                            #endregion
                        }
                        else if (type == Operate.multiply || type == Operate.divide)
                        {
                            #region
                            // '*' and '/' reduce only stacked '*' and '/'. "a+b*c" therefore keeps
                            // '+' waiting and multiplies first, and "8/4/2" reduces left to right:
                            // 8/4 gives 2, and at the end 2/2 gives 1.
                            while (true)
                            {
                                if (opera.Count > 0)
                                {
                                    Operate t = opera.Peek();
                                    if (t == Operate.multiply || t == Operate.divide)
                                    {
                                        if (data.Count >= 2)
                                        {
                                            opera.Pop();
                                            string arg2 = data.Pop();
                                            string arg1 = data.Pop();
                                            string result = Compute(arg1, arg2, t);
                                            if (result != null)
                                            {
                                                data.Push(result);
                                            }
                                            else
                                            {
                                                ErrorInfor = "【" + input + "】表达式错误";
                                                return false;
                                            }
                                        }
                                        else
                                        {
                                            ErrorInfor = "【" + input + "】表达式错误";
                                            return false;
                                        }
                                    }
                                    else
                                    {
                                        opera.Push(type);
                                        break;
                                    }
                                }
                                else
                                {
                                    opera.Push(type);
                                    break;
                                }
                            }
                            #endregion
                        }
                        else if (type == Operate.more || type == Operate.less || type == Operate.equal || type == Operate.equalmore || type == Operate.equalless || type == Operate.notequal)
                        {
                            #region
                            // Comparisons do not reduce an earlier comparison, so "1<2<3" leaves
                            // both '<' stacked, and the final loop applies them right to left. 2<3
                            // gives "true", then 1 against "true" mixes a number with a boolean
                            // and fails in Compute_ex. With fewer than two operands the operator
                            // is simply pushed.
                            while (true)
                            {
                                //####change_begin Desc:判断条件栈不空且栈顶元素优先级高于输入元素时，进入分支
                                if (opera.Count > 0 && data.Count >= 2)
                                {
                                    Operate t = opera.Peek();
                                    if (t == Operate.add || t == Operate.subtract || t == Operate.multiply || t == Operate.divide)
                                    //####change_end
                                    {
                                        opera.Pop();
                                        string arg2 = data.Pop();
                                        string arg1 = data.Pop();
                                        string result = Compute(arg1, arg2, t);
                                        if (result != null)
                                        {
                                            data.Push(result);
                                        }
                                        else
                                        {
                                            ErrorInfor = "【" + input + "】表达式错误";
                                            return false;
                                        }
                                    }
                                    else
                                    {
                                        opera.Push(type);
                                        break;
                                    }
                                }
                                else
                                {
                                    opera.Push(type);
                                    break;
                                }
                            }
                            #endregion
                        }
                        else if (type == Operate.and || type == Operate.or)
                        {
                            #region
                            // '&&' and '||' share one level and reduce everything back to '(', so
                            // a chain groups left to right: "x || y && z" is computed as (x || y)
                            // && z.
                            while (true)
                            {
                                //####change_begin Desc:判断条件栈不空且栈顶元素优先级高于输入元素时，进入分支
                                if (opera.Count > 0 && data.Count >= 2)
                                {
                                    Operate t = opera.Peek();
                                    if (t != Operate.leftbracket)
                                    //####change_end
                                    {
                                        opera.Pop();
                                        string arg2 = data.Pop();
                                        string arg1 = data.Pop();
                                        //####change_begin Desc：计算arg1与arg2的值并返回答案
                                        string result = Compute_ex(arg1, arg2, t);
                                        if (result != null)
                                        {
                                            data.Push(result);
                                        }
                                        else
                                        {
                                            ErrorInfor = "【" + input + "】表达式错误";
                                            return false;
                                        }
                                        //####change_end
                                    }
                                    else//优先级低于栈顶元素
                                    {
                                        opera.Push(type);
                                        break;
                                    }
                                }
                                else//栈为空
                                {
                                    opera.Push(type);
                                    break;
                                }
                            }
                            #endregion
                        }
                        else if (type == Operate.rightbracket)
                        {
                            #region
                            // Reduces everything back to the matching '('. A ')' with no '(' on
                            // the stack is a bracket mismatch.
                            while (true)
                            {
                                if (opera.Count > 0)
                                {
                                    Operate t = opera.Pop();
                                    if (t == Operate.leftbracket)
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        if (data.Count >= 2)
                                        {
                                            string arg2 = data.Pop();
                                            string arg1 = data.Pop();
                                            string result = Compute_ex(arg1, arg2, t);
                                            if (result != null)
                                            {
                                                data.Push(result);
                                            }
                                            else
                                            {
                                                ErrorInfor = "【" + input + "】表达式错误";
                                                return false;
                                            }
                                        }
                                        else
                                        {
                                            ErrorInfor = "【" + input + "】表达式错误";
                                            return false;
                                        }
                                    }
                                }
                                else
                                {
                                    ErrorInfor = "【" + input + "】括号不匹配";
                                    return false;
                                }
                            }
                            #endregion
                        }
                        //####change_begin Desc:运算符后面有负号的情况
                        if (type == Operate.leftbracket || type == Operate.and || type == Operate.or || type == Operate.equal || type == Operate.notequal || type == Operate.equalless || type == Operate.equalmore || type == Operate.less || type == Operate.more)
                        {
                            // After '(' or a comparison or logic operator, each following '-',
                            // with spaces skipped, pushes a "0", so "a>-1" is computed as a > 0-1.
                            // A '-' after '+', '-', '*' or '/' gets no "0", so "2*-3" fails for
                            // lack of a second operand.
                            for (int n = i + 1; n < input.Length; n++)
                            {
                                if (input[n] == ' ') { continue; }
                                else if (input[n] == '-')
                                {
                                    data.Push("0");
                                }
                                else { break; }
                            }
                        }
                        //####change_end
                        i++;//运算符后面接着为运算符，直接跳过，继续判断
                        #endregion
                    }
                    else if (JudgeLegal(input[i]))//合理的连续字符
                    {
                        if (temppos == -1)
                        {
                            temppos = i;
                        }
                        i++;
                    }
                    else if (input[i] == ' ')
                    {
                        // A space closes the open operand, so two operands written with only a
                        // space between them, as in "a b", are both pushed, and the final count
                        // check rejects them.
                        if (temppos != -1)
                        {
                            data.Push(input.Substring(temppos, i - temppos).Trim());
                            temppos = -1;
                        }
                        i++;
                    }
                    else//非法字符
                    {
                        // Characters outside the operand set, the operators and the plain space
                        // are rejected here. This includes ',' outside a function call, ';', tab
                        // characters and non-ASCII letters.
                        ErrorInfor = "【" + input + "】含有非法字符:" + input[i];
                        return false;
                    }
                }
                #endregion
                #region 结尾计算
                // Remaining operators are applied from the top of the stack, which is right to
                // left. Exactly one operand must be left, and it must resolve through JudgeData.
                while (true)
                {
                    if (opera.Count > 0)
                    {
                        Operate t = opera.Pop();
                        if (data.Count >= 2)
                        {
                            string arg2 = data.Pop();
                            string arg1 = data.Pop();
                            string result = Compute_ex(arg1, arg2, t);
                            if (result != null)
                            {
                                data.Push(result);
                            }
                            else
                            {
                                ErrorInfor = "【" + input + "】表达式错误";
                                return false;
                            }
                        }
                        else
                        {
                            ErrorInfor = "【" + input + "】表达式错误";
                            return false;
                        }
                    }
                    else
                    {
                        if (data.Count == 1)
                        {
                            string temp = data.Pop();
                            // The final value goes through JudgeData. A bare name yields its table
                            // value, a number is rebuilt in JudgeData's form (for example "007"
                            // becomes "7"), and a boolean or quoted text comes back as written.
                            if (null != (output = JudgeData(temp)))
                            {
                                break;
                            }
                            else
                            {
                                // A leftover name that is neither a literal nor in the parameter
                                // table is reported as not existing.
                                ErrorInfor = temp + "不存在";
                                return false;
                            }
                        }
                        else
                        {
                            ErrorInfor = "【" + input + "】表达式错误";
                            return false;
                        }
                    }
                }
                #endregion
                return true;
            }
            catch
            {
                ErrorInfor = "【" + input + "】表达式错误";
                return false;
            }
        }
        #endregion
        #region 转后缀式
        /// <summary>
        /// 后缀表达式
        /// </summary>
        /// <param name="Tree">表达式树</param>
        /// <returns></returns>
        private bool SuffixExpression(ref BinaryTree Tree)
        {
            // Uses the same depth-first walk as TraversalTree. Each node's tokens are rebuilt from
            // the condition text that TraversalTree has just evaluated successfully.
            Stack<BinaryTree> PathEntry = new Stack<BinaryTree>();
            if (Tree == null)
            {
                PathEntry.Clear();
                PathEntry = null;
                ErrorInfor = "表达式错误";
                return false;
            }
            PathEntry.Push(Tree);
            while (PathEntry.Count > 0)
            {
                BinaryTree item = PathEntry.Pop();
                //表达式计算
                bool q = ExpressionComputeSuffixExpression(ref item);
                if (q == false)
                {
                    PathEntry.Clear();
                    PathEntry = null;
                    return false;
                }
                if (item.LeftTree != null)
                {
                    PathEntry.Push(item.LeftTree);
                }
                if (item.RightTree != null)
                {
                    PathEntry.Push(item.RightTree);
                }
            }
            PathEntry.Clear();
            PathEntry = null;
            return true;
        }
        /// <summary>
        /// 后缀表达式多行运行
        /// </summary>
        /// <param name="Tree">表达式树</param>
        /// <returns></returns>

        private bool ExpressionComputeSuffixExpression(ref BinaryTree Tree)
        {
            string input = Tree.condition.Trim();
            //分号分割
            string[] expresslist = input.Split(new char[] { ';' });
            // A new list replaces any earlier tokens, so compiling the same tree again does not
            // pile up tokens. For "a+1;b", the list becomes Begin a 1 + End Begin b End.
            Tree.TreeExpress = new List<SingleExpress>();
            for (int i = 0; i < expresslist.Length; i++)
            {
                //插入标识
                Tree.TreeExpress.Add(new SingleExpress("begin", ExpressSign.Begin));

                //表达式计算
                bool q = ExpressionComputeSuffixExpression_single(expresslist[i], ref Tree.TreeExpress);
                if (q == false)
                {
                    return false;
                }

                //插入单条之间分隔
                Tree.TreeExpress.Add(new SingleExpress("end", ExpressSign.End));
            }
            return true;
        }
        /// <summary>
        /// 后缀表达式单条运行
        /// </summary>
        /// <param name="input">输入</param>
        /// <param name="output">输出</param>
        /// <returns></returns>
        private bool ExpressionComputeSuffixExpression_single(string input, ref List<SingleExpress> output)
        {
            // Follows the same scan and precedence rules as ExpressionCompute_single, but appends
            // postfix tokens to output instead of computing. Operands and the inserted "0" become
            // Variable tokens, operators become Symbols tokens, and each recognised call becomes
            // one Func token.
            try
            {
                #region 初始化
                input = input.Trim();
                Stack<Operate> opera = new Stack<Operate>();
                int i = 0;
                int temppos = -1;
                if (input[0] == '-')
                {
                    output.Add(new SingleExpress("0", ExpressSign.Variable));
                }
                #endregion
                #region 循环分析
                while (true)
                {
                    //最后一段
                    if (i == input.Length)
                    {
                        if (temppos != -1)
                        {
                            output.Add(new SingleExpress(input.Substring(temppos, i - temppos).Trim(), ExpressSign.Variable));
                            temppos = -1;
                        }
                        break;
                    }
                    //判断符号
                    Operate type = JudgeOpera(input[i]);
                    if (type != Operate.nothing)//多字符合并运算符，运算符判断
                    {
                        int sim = 0;
                        // The second character of "&&", "||", "==" and "!=" is skipped without
                        // being checked. TraversalTree has already run the same text through
                        // ExpressionCompute_single, which rejects the single-character forms.
                        if (type == Operate.and)//双重识别
                        {
                            i++;
                            sim = 1;
                        }
                        else if (type == Operate.or)//双重识别
                        {
                            i++;
                            sim = 1;
                        }
                        else if (type == Operate.equal)//双重识别
                        {
                            i++;
                            sim = 1;
                        }
                        else if (type == Operate.more)
                        {
                            if (input[i + 1] == '=')
                            {
                                type = Operate.equalmore;
                                i++;
                                sim = 1;
                            }
                        }
                        else if (type == Operate.less)
                        {
                            if (input[i + 1] == '=')
                            {
                                type = Operate.equalless;
                                i++;
                                sim = 1;
                            }
                        }
                        else if (type == Operate.notequal)
                        {
                            i++;
                            sim = 1;
                        }
                        if (type == Operate.leftbracket && temppos != -1)//函数识别
                        {
                            string funcname = input.Substring(temppos, i - sim - temppos).Trim();
                            if (FuncDic.ContainsKey(funcname))
                            {
                                int kh = 1;
                                int endpos = -1;
                                for (int n = i + 1; n < input.Length; n++)
                                {
                                    if (input[n] == '(')
                                    {
                                        kh++;
                                    }
                                    if (input[n] == ')')
                                    {
                                        kh--;
                                    }
                                    if (kh == 0)
                                    {
                                        endpos = n;
                                        break;
                                    }
                                }
                                // The call is kept whole as one Func token and is evaluated only
                                // at run time.
                                output.Add(new SingleExpress(funcname + "(" + input.Substring(i + 1, endpos - i - 1).Trim() + ")", ExpressSign.Func));
                                i = endpos + 1;
                                temppos = -1;
                                continue;
                            }
                        }
                        if (temppos != -1)
                        {
                            output.Add(new SingleExpress(input.Substring(temppos, i - sim - temppos).Trim(), ExpressSign.Variable));
                            temppos = -1;
                        }
                        /// 说明：一般来说，在运算符判为优先级高于栈顶（或栈为空）时进栈，
                        /// 否则出栈一个元素，继续判断，直至运算符能入栈。
                        if (opera.Count == 0)
                        {
                            opera.Push(type);
                        }
                        else if (type == Operate.leftbracket)
                        {
                            opera.Push(type);
                        }
                        else if (type == Operate.add || type == Operate.subtract)
                        {
                            while (true)
                            {
                                //####change_begin Desc:判断条件栈不空且栈顶元素优先级高于输入元素时，进入分支
                                if (opera.Count > 0)
                                {
                                    Operate t = opera.Peek();
                                    if (t == Operate.add || t == Operate.subtract || t == Operate.multiply || t == Operate.divide)
                                    //####change_end
                                    {
                                        opera.Pop();
                                        output.Add(new SingleExpress(t, ExpressSign.Symbols));
                                    }
                                    else//优先级低于栈顶元素
                                    {
                                        opera.Push(type);
                                        break;
                                    }
                                }
                                else//栈为空
                                {
                                    opera.Push(type);
                                    break;
                                }
                            }
                        }
                        else if (type == Operate.multiply || type == Operate.divide)
                        {
                            while (true)
                            {
                                if (opera.Count > 0)
                                {
                                    Operate t = opera.Peek();
                                    if (t == Operate.multiply || t == Operate.divide)
                                    {
                                        opera.Pop();
                                        output.Add(new SingleExpress(t, ExpressSign.Symbols));
                                    }
                                    else
                                    {
                                        opera.Push(type);
                                        break;
                                    }
                                }
                                else
                                {
                                    opera.Push(type);
                                    break;
                                }
                            }
                        }
                        else if (type == Operate.more || type == Operate.less || type == Operate.equal || type == Operate.equalmore || type == Operate.equalless || type == Operate.notequal)
                        {
                            while (true)
                            {
                                //####change_begin Desc:判断条件栈不空且栈顶元素优先级高于输入元素时，进入分支
                                if (opera.Count > 0)
                                {
                                    Operate t = opera.Peek();
                                    if (t == Operate.add || t == Operate.subtract || t == Operate.multiply || t == Operate.divide)
                                    //####change_end
                                    {
                                        opera.Pop();
                                        output.Add(new SingleExpress(t, ExpressSign.Symbols));
                                    }
                                    else
                                    {
                                        opera.Push(type);
                                        break;
                                    }
                                }
                                else
                                {
                                    opera.Push(type);
                                    break;
                                }
                            }
                        }
                        else if (type == Operate.and || type == Operate.or)
                        {
                            while (true)
                            {
                                //####change_begin Desc:判断条件栈不空且栈顶元素优先级高于输入元素时，进入分支
                                if (opera.Count > 0)
                                {
                                    Operate t = opera.Peek();
                                    if (t != Operate.leftbracket)
                                    //####change_end
                                    {
                                        opera.Pop();
                                        output.Add(new SingleExpress(t, ExpressSign.Symbols));
                                    }
                                    else//优先级低于栈顶元素
                                    {
                                        opera.Push(type);
                                        break;
                                    }
                                }
                                else//栈为空
                                {
                                    opera.Push(type);
                                    break;
                                }
                            }
                        }
                        else if (type == Operate.rightbracket)
                        {
                            while (true)
                            {
                                // No bracket check here. TraversalTree has already parsed the same
                                // text, which rejects unmatched brackets.
                                Operate t = opera.Pop();
                                if (t == Operate.leftbracket)
                                {
                                    break;
                                }
                                else
                                {
                                    output.Add(new SingleExpress(t, ExpressSign.Symbols));
                                }
                            }
                        }
                        //####change_begin Desc:运算符后面有负号的情况
                        if (type == Operate.leftbracket || type == Operate.and || type == Operate.or || type == Operate.equal || type == Operate.notequal || type == Operate.equalless || type == Operate.equalmore || type == Operate.less || type == Operate.more)
                        {
                            // Emits a "0" token before each '-' that follows these operators, just
                            // as the direct evaluator pushes "0". "a>-1" therefore becomes a 0 1 -
                            // >.
                            for (int n = i + 1; n < input.Length; n++)
                            {
                                if (input[n] == ' ') { continue; }
                                else if (input[n] == '-')
                                {
                                    output.Add(new SingleExpress("0", ExpressSign.Variable));
                                }
                                else { break; }
                            }
                        }
                        //####change_end
                        i++;//运算符后面接着为运算符，直接跳过，继续判断
                    }
                    else if (JudgeLegal(input[i]))//合理的连续字符
                    {
                        if (temppos == -1)
                        {
                            temppos = i;
                        }
                        i++;
                    }
                    else if (input[i] == ' ')
                    {
                        if (temppos != -1)
                        {
                            output.Add(new SingleExpress(input.Substring(temppos, i - temppos).Trim(), ExpressSign.Variable));
                            temppos = -1;
                        }
                        i++;
                    }
                }
                #endregion
                #region 结尾计算
                // Operators still stacked when the text ends are emitted from the top down. For
                // "a>1&&b" the output is a 1 > b &&.
                while (true)
                {
                    if (opera.Count > 0)
                    {
                        Operate t = opera.Pop();
                        output.Add(new SingleExpress(t, ExpressSign.Symbols));
                    }
                    else
                    {
                        break;
                    }
                }
                #endregion
                return true;
            }
            catch
            {
                ErrorInfor = "【" + input + "】表达式错误";
                return false;
            }
        }
        #endregion
        #region 子计算过程
        /// <summary>
        /// 判断条件是否为空
        /// </summary>
        /// <param name="arg1"></param>
        /// <returns></returns>
        private bool JudgeEmpty(string arg1)
        {
            if (arg1 == null || arg1 == String.Empty || arg1.Trim().Length < 1)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 符合条件
        /// </summary>
        /// <param name="arg1"></param>
        /// <returns></returns>
        private bool JudgeLegal(char arg1)
        {
            // Operand characters are ASCII digits and letters, '_', '.' and '"'. The quote is
            // accepted anywhere in a token, so whether quotes are paired is only checked later, by
            // JudgeData.
            if (arg1 >= '0' && arg1 <= '9')
            {
                return true;
            }
            if (arg1 >= 'A' && arg1 <= 'Z')
            {
                return true;
            }
            if (arg1 >= 'a' && arg1 <= 'z')
            {
                return true;
            }
            if (arg1 == '_' || arg1 == '.')
            {
                return true;
            }
            if (arg1 == '\"')
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 判断数据  返回null说明数据错误
        /// </summary>
        /// <param name="arg1"></param>
        /// <returns></returns>
        private string JudgeData(string arg1)
        {
            try
            {
                arg1 = arg1.Trim();
                // Checks run in a fixed order: the boolean words, then quoted text, then parameter
                // names, then numbers. A token "true" is never looked up in the table.
                if (arg1 == "true" || arg1 == "false")
                {
                    return arg1;
                }
                // A token starting with '"' must also end with one, and it is returned with its
                // quotes; Compute and SUBS strip them later. Text such as '"abc' with no closing
                // quote gives null.
                if (arg1.StartsWith("\""))
                {
                    if(!arg1.EndsWith("\""))
                    {
                        return null;
                    }
                    return arg1;
                }
                // A parameter name shadows the literal it spells. With a key "1" in the table, the
                // token 1 resolves to that key's value rather than to the number.
                if (ParDic.ContainsKey(arg1))
                {
                    return ParDic[arg1];
                }
                // Digits are summed from right to left. At a '.', the sum is scaled down by the
                // number of digits after it. For example, "12.5": 5, then ×0.1 gives 0.5, then +2
                // gives 2.5, then +10 gives 12.5. A leading '-' negates the result.
                int startpos = arg1.Length - 1;
                double result = 0;
                for (int i = arg1.Length - 1; i >= 0; i--)
                {
                    if (i == 0 && arg1[i] == '-')
                    {
                        result = -result;
                        break;
                    }
                    else if (arg1[i] == '.')
                    {
                        if (i == arg1.Length-1 || i == 0)
                        {
                            double q = Convert.ToDouble(arg1);
                            return q.ToString();
                        }
                        result = result * Math.Pow(0.1, startpos - i);
                        startpos = i - 1;
                    }
                    else if (arg1[i] >= '0' && arg1[i] <= '9')
                    {
                        result += (arg1[i] - '0') * Math.Pow(10, startpos - i);
                    }
                    else
                    {
                        double q = Convert.ToDouble(arg1);
                        return q.ToString();
                    }
                }
                return result.ToString();
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// 算式运算
        /// </summary>
        /// <param name="arg1">操作数</param>
        /// <param name="arg2">操作数</param>
        /// <param name="oper">运算符</param>
        /// <returns></returns>
        private string Compute_ex(string arg1, string arg2, Operate oper)
        {
            try
            {
                // Both operands are resolved only to see whether either is a boolean. Numbers and
                // strings continue as their original tokens, and Compute resolves them again.
                string b1 = JudgeData(arg1);
                string b2 = JudgeData(arg2);
                if (b1 == "true" || b1 == "false") { arg1 = b1; }
                if (b2 == "true" || b2 == "false") { arg2 = b2; }
                // Mixing a boolean with a non-boolean is rejected for every operator, so "true ==
                // 1" and "a && 1" both give null when a is a number.
                if (arg1 == "true" || arg1 == "false")
                {
                    if (arg2 != "true" && arg2 != "false")
                    {
                        return null;
                    }
                }
                if (arg2 == "true" || arg2 == "false")
                {
                    if (arg1 != "true" && arg1 != "false")
                    {
                        return null;
                    }
                }
                if ((arg2 == "true" || arg2 == "false") && (arg2 == "true" || arg2 == "false"))
                {
                    // With boolean operands only && and || are accepted, so "true == false" gives
                    // null rather than "false".
                    if (oper == Operate.and || oper == Operate.or)
                    {
                        switch (oper)
                        {
                            case Operate.and:
                                {
                                    bool tt1 = false;
                                    bool tt2 = false;
                                    if (arg1 == "true")
                                    {
                                        tt1 = true;
                                    }
                                    if (arg2 == "true")
                                    {
                                        tt2 = true;
                                    }
                                    if (tt1 && tt2)
                                    {
                                        return "true";
                                    }
                                    else
                                    {
                                        return "false";
                                    }
                                }
                            case Operate.or:
                                {
                                    bool tt1 = false;
                                    bool tt2 = false;
                                    if (arg1 == "true")
                                    {
                                        tt1 = true;
                                    }
                                    if (arg2 == "true")
                                    {
                                        tt2 = true;
                                    }
                                    if (tt1 || tt2)
                                    {
                                        return "true";
                                    }
                                    else
                                    {
                                        return "false";
                                    }
                                }
                            default:
                                return null;
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
                // && or || on numbers or text also ends here, and Compute has no logic cases, so
                // it returns null.
                return Compute(arg1, arg2, oper);
            }
            catch{
                return null;
            }
        }
        /// <summary>
        /// 算式运算
        /// </summary>
        /// <param name="arg1">操作数字符串</param>
        /// <param name="arg2">操作数字符串</param>
        /// <param name="oper">运算符符号</param>
        /// <returns>返回运行结果</returns>
        private string Compute(string arg1, string arg2, Operate oper)
        {
            try
            {
                // The literal text "null" only passes this check with !=. It must still resolve in
                // JudgeData after that.
                if (arg1 == "null" || arg2 == "null")
                {
                    if (oper != Operate.notequal)
                    {
                        return null;
                    }
                }
                // An operand is read as text if its resolved value starts with '"', and as a
                // number otherwise. double.Parse throws on anything else, and the catch returns
                // null.
                string arg1_temp = JudgeData(arg1);
                if (arg1_temp == null)
                {
                    return null;
                }
                double arg1_type_int = 0;
                double arg2_type_int = 0;
                string arg1_type_string = String.Empty;
                string arg2_type_string = String.Empty;
                char arg1_type = 's';
                char arg2_type = 's';
                if (arg1_temp.StartsWith("\""))
                {
                    // The surrounding quotes are removed before comparing.
                    arg1_type_string = arg1_temp.Substring(1, arg1_temp.Length - 2);
                }
                else
                {
                    arg1_type_int = double.Parse(arg1_temp);
                    arg1_type = 'i';
                }
                string arg2_temp = JudgeData(arg2);
                if (arg2_temp == null)
                {
                    return null;
                }
                if (arg2_temp.StartsWith("\""))
                {
                    arg2_type_string = arg2_temp.Substring(1, arg2_temp.Length - 2);
                }
                else
                {
                    arg2_type_int = double.Parse(arg2_temp);
                    arg2_type = 'i';
                }
                // Text and numbers never compare: "\"5\" == 5" gives null, not "false".
                if (arg1_type != arg2_type)
                {
                    return null;
                }
                if (arg1_type == 'i')
                {
                    string output = null;
                    double data;
                    switch (oper)
                    {
                        // Results are written back with double.ToString, so they return to the
                        // stack as number text that the next operator can parse again.
                        case Operate.add:
                            data = arg1_type_int + arg2_type_int;
                            output = data.ToString();
                            break;
                        case Operate.subtract:
                            data = arg1_type_int - arg2_type_int;
                            output = data.ToString();
                            break;
                        case Operate.multiply:
                            data = arg1_type_int * arg2_type_int;
                            output = data.ToString();
                            break;
                        case Operate.divide:
                            if (arg2_type_int != 0)
                            {
                                data = arg1_type_int / arg2_type_int;
                                output = data.ToString();
                            }
                            else
                            {
                                // Division by zero yields "0" instead of an error or infinity.
                                output = "0";
                            }
                            break;
                        // Numbers compare as doubles, so "2.0 == 2" is true: JudgeData turns "2.0"
                        // into "2" before parsing.
                        case Operate.equal:
                            if (arg1_type_int == arg2_type_int)
                            {
                                output = "true";
                            }
                            else
                            {
                                output = "false";
                            }
                            break;
                        case Operate.notequal:
                            if (arg1_type_int != arg2_type_int)
                            {
                                output = "true";
                            }
                            else
                            {
                                output = "false";
                            }
                            break;
                        case Operate.equalmore:
                            if (arg1_type_int >= arg2_type_int)
                            {
                                output = "true";
                            }
                            else
                            {
                                output = "false";
                            }
                            break;
                        case Operate.equalless:
                            if (arg1_type_int <= arg2_type_int)
                            {
                                output = "true";
                            }
                            else
                            {
                                output = "false";
                            }
                            break;
                        case Operate.less:
                            if (arg1_type_int < arg2_type_int)
                            {
                                output = "true";
                            }
                            else
                            {
                                output = "false";
                            }
                            break;
                        case Operate.more:
                            if (arg1_type_int > arg2_type_int)
                            {
                                output = "true";
                            }
                            else
                            {
                                output = "false";
                            }
                            break;
                        default:
                            return null;
                    }
                    return output;
                    
                }
                else if (arg1_type == 's')
                {
                    string output = null;
                    // Text supports only == and !=. Any other operator returns null, so quoted
                    // strings cannot be joined or ordered.
                    switch (oper)
                    {
                        case Operate.equal:
                        // == ignores case, while != below compares the text as written.
                        arg1_type_string = arg1_type_string.ToLower();
                        arg2_type_string = arg2_type_string.ToLower();
                            if (arg1_type_string == arg2_type_string)
                            {
                                output = "true";
                            }
                            else
                            {
                                output = "false";
                            }
                            break;
                        case Operate.notequal:
                            if (arg1_type_string != arg2_type_string)
                            {
                                output = "true";
                            }
                            else
                            {
                                output = "false";
                            }
                            break;
                        default:
                            return null;
                    }
                    return output;
                }
                return null;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// 运算符号
        /// </summary>
        /// <param name="arg1"></param>
        /// <returns></returns>
        private Operate JudgeOpera(char arg1)
        {
            // Maps only the first character of an operator; the callers read any second character
            // themselves. For any other character the caller goes on to test it as an operand
            // character or a space.
            if (arg1 == '(')
            {
                return Operate.leftbracket;
            }
            if (arg1 == ')')
            {
                return Operate.rightbracket;
            }
            if (arg1 == '+')
            {
                return Operate.add;
            }
            if (arg1 == '-')
            {
                return Operate.subtract;
            }
            if (arg1 == '*')
            {
                return Operate.multiply;
            }
            if (arg1 == '/')
            {
                return Operate.divide;
            }
            if (arg1 == '&')
            {
                return Operate.and;
            }
            if (arg1 == '|')
            {
                return Operate.or;
            }
            if (arg1 == '=')
            {
                return Operate.equal;
            }
            if (arg1 == '>')
            {
                return Operate.more;
            }
            if (arg1 == '<')
            {
                return Operate.less;
            }
            if (arg1 == '!')
            {
                return Operate.notequal;
            }
            return Operate.nothing;
        }
        /// <summary>
        /// 运算函数
        /// </summary>
        /// <param name="Funcname">函数对照字符串</param>
        /// <param name="par">参数</param>
        /// <returns></returns>
        private bool FuncCompute(string Funcname, string par, ref string output)
        {
            try
            {
                // Funcname is the value FuncDic maps the written name to, so the switch below sees
                // the internal key whatever name the rule used. Empty argument text, as in
                // "ABS()", leaves inputpar empty, and every function in the switch rejects that
                // count.
                List<string> inputpar = new List<string>();
                int kuohao = 0;
                int temppos = 0;
                // For example, "a,MAX(b,c),2" splits into "a", "MAX(b,c)" and "2". A ')' without a
                // '(' before it, or a '(' left open, makes the call fail.
                for (int i = 0; i < par.Length; i++)
                {
                    if (par[i] == '(')
                    {
                        kuohao++;
                    }
                    if (par[i] == ')')
                    {
                        kuohao--;
                    }
                    if (par[i] == ',' && kuohao == 0)
                    {
                        inputpar.Add(par.Substring(temppos, i - temppos));
                        temppos = i + 1;
                    }
                    if (i == par.Length - 1)
                    {
                        if (kuohao == 0)
                        {
                            inputpar.Add(par.Substring(temppos, i + 1 - temppos));
                            temppos = i + 1;
                        }
                        else
                        {
                            return false;//表达式逻辑错误
                        }
                    }
                }
                // A mapped value outside these six keys makes the call fail. Argument pieces are
                // passed on untrimmed.
                switch (Funcname)
                {
                    case "ABS":
                        return My_abs(inputpar,ref output);
                    case "MAX":
                        return My_max(inputpar,ref output);
                    case "MIN":
                        return My_min(inputpar, ref output);
                    case "SUBS":
                        return My_subs(inputpar, ref output);
                    case "COMPARE":
                        return My_compare(inputpar, ref output);
                    case "ISLETTER":
                        return My_isletter(inputpar, ref output);
                    default:
                        return false;
                }
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 求最大值
        /// </summary>
        /// <param name="par">参数集合</param>
        /// <returns></returns>
        private bool My_max(List<string> par, ref string output)
        {
            try
            {
                // max is replaced by the first value seen, which dataIsNull tracks, so
                // all-negative arguments give their real maximum rather than 0.
                double max = 0;
                bool dataIsNull = false;
                if (par.Count < 1)
                {
                    return false;
                }
                for (int i = 0; i < par.Count; i++)
                {
                    string _str = par[i].Trim();
                    int begin = _str.IndexOf('(');
                    // An argument whose text before '(' is a key in FuncPraDic is read as a cell
                    // range. Every other argument, including ordinary function calls, is evaluated
                    // as an expression.
                    if (begin != -1 && FuncPraDic.ContainsKey(_str.Substring(0, begin)))//函数递归需要特殊处理，对于函数本身的参数不用解析（去掉括号）
                    {
                        int q = 1;
                        // The range call must end at its first ')'. Any ')' before the last
                        // character fails the call.
                        for (int j = begin + 1; j < _str.Length; j++)
                        {
                            if (_str[j] == ')')
                            {
                                q--;
                                if (q != 0 || j != _str.Length - 1)
                                {
                                    return false;
                                }
                            }
                        }
                        // A range has two corner names, each with four '_' parts. The first part
                        // loses its leading character and must parse as a number. For example,
                        // "j1_2_3_4" gives 1, 2, 3 and 4.
                        string[] par1 = _str.Substring(begin + 1, _str.Length - begin - 2).Split(new char[]{','});
                        if (par1.Length != 2)
                        {
                            return false;
                        }
                        string par11 = par1[0];
                        string par12 = par1[1];
                        string[] partem1 = par11.Split(new char[] { '_' });
                        if (partem1.Length != 4)
                        {
                            return false/*表达式逻辑错误*/;
                        }
                        string[] partem2 = par12.Split(new char[] { '_' });
                        if (partem2.Length != 4)
                        {
                            return false/*表达式逻辑错误*/;
                        }
                        int j1 = int.Parse(partem1[0].Substring(1));
                        int lie1 = int.Parse(partem1[1]);
                        int hang11 = int.Parse(partem1[2]);
                        int hang12 = int.Parse(partem1[3]);
                        int j2 = int.Parse(partem2[0].Substring(1));
                        int lie2 = int.Parse(partem2[1]);
                        int hang21 = int.Parse(partem2[2]);
                        int hang22 = int.Parse(partem2[3]);
                        // Both corners must share their first two parts. Only the last two parts
                        // vary.
                        if (j1 != j2 || lie1 != lie2)
                        {
                            return false/*表达式逻辑错误*/;
                        }
                        if (hang11 > hang21 || hang12 > hang22)
                        {
                            return false/*表达式逻辑错误*/;
                        }
                        // The third part runs across the outer loop and the fourth across the
                        // inner loop. For example, corners j1_2_3_4 and j1_2_5_6 read 3×3 = 9
                        // cells, from j1_2_3_4 to j1_2_5_6. Every cell must be in the parameter
                        // table.
                        for (int hang = hang11; hang <= hang21; hang++)
                        {
                            for (int lie = hang12; lie <= hang22; lie++)
                            {
                                // Cell names are rebuilt with a leading lower-case "j", whatever
                                // letter the corners were written with.
                                string temp = "j" + j1 + "_" + lie1 + "_" + hang + "_" + lie;
                                if (ParDic.ContainsKey(temp))
                                {
                                    // Cell values are parsed with double.Parse directly, so a
                                    // quoted or boolean value inside the range throws, and the
                                    // call fails.
                                    double juzhi = double.Parse(ParDic[temp]);
                                    if (dataIsNull == false)
                                    {
                                        max = juzhi;
                                        dataIsNull = true;
                                    }
                                    else if (max < juzhi)
                                    {
                                        max = juzhi;
                                    }
                                }
                                else
                                {
                                    return false;
                                }
                            }
                        }
                    }
                    else
                    {
                        string outtem = string.Empty;
                        // Each plain argument is a full expression, so "MAX(a+1, b*2)" works. On
                        // failure, the caller replaces this evaluation's message with one that
                        // names the function.
                        bool q = ExpressionCompute_single(_str, ref outtem);
                        if (q == false)
                        {
                            return false;
                        }
                        // Rejects results that are not numbers, such as quoted strings or
                        // booleans.
                        for (int n = 0; n < outtem.Length; n++)
                        {
                            if (outtem[n] >= '0' && outtem[n] <= '9')
                            {
                                continue;
                            }
                            if (outtem[n]=='.')//内部数据类型为字符串，数据必须为浮点数,并且需要能被表达式求解
                            {
                                continue;
                            }
                            if (outtem[n]=='-')//内部数据类型为字符串，数据必须为浮点数,并且需要能被表达式求解
                            {
                                continue;
                            }
                            return false/*数据类型错误*/;
                        }
                        // A number printed in exponent form, as double.ToString does for very
                        // large or very small values, contains 'E' and is rejected by the check
                        // above.
                        double juzhi = double.Parse(outtem);
                        if (dataIsNull == false)
                        {
                            max = juzhi;
                            dataIsNull = true;
                        }
                        else if (max < juzhi)
                        {
                            max = juzhi;
                        }
                    }
                }
                // The result is plain number text without quotes, so it can feed arithmetic or
                // comparisons directly.
                output = max.ToString();
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 求最小值
        /// </summary>
        /// <param name="par">参数集合</param>
        /// <returns></returns>
        private bool My_min(List<string> par, ref string output)
        {
            try
            {
                // Handles arguments exactly as My_max does, keeping the smallest value instead.
                // min likewise starts from the first value seen, not from 0.
                double min = 0;
                bool dataIsNull = false;
                if (par.Count < 1)
                {
                    return false;
                }
                for (int i = 0; i < par.Count; i++)
                {
                    string _str = par[i].Trim();
                    int begin = _str.IndexOf('(');
                    if (begin != -1 && FuncPraDic.ContainsKey(_str.Substring(0, begin)))//函数递归需要特殊处理，对于函数本身的参数不用解析（去掉括号）
                    {
                        int q = 1;
                        for (int j = begin + 1; j < _str.Length; j++)
                        {
                            if (_str[j] == ')')
                            {
                                q--;
                                if (q != 0 || j != _str.Length - 1)
                                {
                                    return false;
                                }
                            }
                        }
                        // A range takes two corner names, each with four '_' parts, under the same
                        // rules as in My_max.
                        string[] par1 = _str.Substring(begin + 1, _str.Length - begin - 2).Split(new char[] { ',' });
                        if (par1.Length != 2)
                        {
                            return false;
                        }
                        string par11 = par1[0];
                        string par12 = par1[1];
                        string[] partem1 = par11.Split(new char[] { '_' });
                        if (partem1.Length != 4)
                        {
                            return false/*表达式逻辑错误*/;
                        }
                        string[] partem2 = par12.Split(new char[] { '_' });
                        if (partem2.Length != 4)
                        {
                            return false/*表达式逻辑错误*/;
                        }
                        int j1 = int.Parse(partem1[0].Substring(1));
                        int lie1 = int.Parse(partem1[1]);
                        int hang11 = int.Parse(partem1[2]);
                        int hang12 = int.Parse(partem1[3]);
                        int j2 = int.Parse(partem2[0].Substring(1));
                        int lie2 = int.Parse(partem2[1]);
                        int hang21 = int.Parse(partem2[2]);
                        int hang22 = int.Parse(partem2[3]);
                        if (j1 != j2 || lie1 != lie2)
                        {
                            return false/*表达式逻辑错误*/;
                        }
                        if (hang11 > hang21 || hang12 > hang22)
                        {
                            return false/*表达式逻辑错误*/;
                        }
                        for (int hang = hang11; hang <= hang21; hang++)
                        {
                            for (int lie = hang12; lie <= hang22; lie++)
                            {
                                // Every cell between the corners must exist in the parameter
                                // table; one missing cell makes the whole call fail.
                                string temp = "j" + j1 + "_" + lie1 + "_" + hang + "_" + lie;
                                if (ParDic.ContainsKey(temp))
                                {
                                    double juzhi = double.Parse(ParDic[temp]);
                                    if (dataIsNull == false)
                                    {
                                        min = juzhi;
                                        dataIsNull = true;
                                    }
                                    else if (min > juzhi)
                                    {
                                        min = juzhi;
                                    }
                                }
                                else
                                {
                                    return false;
                                }
                            }
                        }
                    }
                    else
                    {
                        string outtem = string.Empty;
                        // Non-range arguments must evaluate to plain number text, just as in
                        // My_max.
                        bool q = ExpressionCompute_single(_str, ref outtem);
                        if (q == false)
                        {
                            return false;
                        }
                        for (int n = 0; n < outtem.Length; n++)
                        {
                            if (outtem[n] >= '0' && outtem[n] <= '9')
                            {
                                continue;
                            }
                            if (outtem[n] == '.')//内部数据类型为字符串，数据必须为浮点数,并且需要能被表达式求解
                            {
                                continue;
                            }
                            if (outtem[n] == '-')//内部数据类型为字符串，数据必须为浮点数,并且需要能被表达式求解
                            {
                                continue;
                            }
                            return false/*数据类型错误*/;
                        }
                        double juzhi = double.Parse(outtem);
                        if (dataIsNull == false)
                        {
                            min = juzhi;
                            dataIsNull = true;
                        }
                        else if (min > juzhi)
                        {
                            min = juzhi;
                        }
                    }
                }
                // Unquoted number text, like My_max's result.
                output = min.ToString();
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 绝对值
        /// </summary>
        /// <param name="par">参数集合</param>
        /// <returns></returns>
        private bool My_abs(List<string> par, ref string output)
        {
            try
            {
                // Takes exactly one argument, evaluated as a full expression. ABS(a-5) with a = 2
                // evaluates a-5 to "-3" and returns "3".
                if (par.Count != 1)
                {
                    return false;
                }
                string outtem = String.Empty;
                bool q = ExpressionCompute_single(par[0],ref outtem);
                if (q == false)
                {
                    return false;
                }
                for (int i = 0; i < outtem.Length; i++)
                {
                    if (outtem[i] >= '0' && outtem[i] <= '9')
                    {
                        continue;
                    }
                    if (outtem[i] == '.')//内部数据类型为字符串，数据必须为浮点数,并且需要能被表达式求解
                    {
                        continue;
                    }
                    if (outtem[i] == '-')//内部数据类型为字符串，数据必须为浮点数,并且需要能被表达式求解
                    {
                        continue;
                    }
                    return false/*数据类型错误*/;
                }
                output = Math.Abs(double.Parse(outtem)).ToString();
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 字符串截取
        /// </summary>
        /// <param name="par">参数集合</param>
        /// <returns></returns>
        private bool My_subs(List<string> par, ref string output)
        {
            try
            {
                // SUBS(text, start, length): start counts from 1 and length is a character count,
                // both plain digit strings. SUBS("abcdef",2,3) returns the quoted text "bcd". The
                // first argument goes through JudgeData, so it must be a name or a literal, not an
                // expression.
                output = string.Empty;
                if (par.Count != 3)
                {
                    return false;
                }
                string tpar1 = par[0];
                string pp1 = par[1].Trim();
                string pp2 = par[2].Trim();
                // Signs pass int.Parse but fail the digit loops below, so "-1" and "+2" are both
                // rejected.
                int q1 = int.Parse(pp1);
                int q2 = int.Parse(pp2);
                string par1 = JudgeData(tpar1);
                if (par1 == null)
                {
                    return false;
                }
                par1 = par1.Trim();
                if (par1.StartsWith("\""))
                {
                    par1 = par1.Substring(1, par1.Length - 2);
                }
                for (int i = 0; i < pp1.Length; i++)
                {
                    if (pp1[i] < '0' || pp1[i] > '9')
                    {
                        return false;//标准化表达式
                    }
                }
                for (int i = 0; i < pp2.Length; i++)
                {
                    if (pp2[i] < '0' || pp2[i] > '9')
                    {
                        return false;//标准化表达式
                    }
                }
                if (q1 < 1)
                {
                    return false;
                }
                if (q2 < 0)
                {
                    return false;
                }
                // A start past the end of the text gives the empty quoted string.
                if (par1.Length < q1)
                {
                   output = "\"\"";
                   return true;
                }
                // A length that reaches past the end makes Substring throw, and the catch fails
                // the call; only a start beyond the end is turned into the empty quoted string. A
                // length of 0 also yields the empty quoted string.
                output = "\"" + par1.Substring(q1 - 1,q2) + "\"";
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 比较
        /// </summary>
        /// <param name="par">参数集合</param>
        /// <returns></returns>
        private bool My_compare(List<string> par, ref string output)
        {
            // COMPARE(x, y, ...) gives the quoted "0" when the first argument matches any later
            // one, and the quoted "1" otherwise. Because the result is quoted text, a rule must
            // compare it with "\"0\"" using ==, not with the number 0.
            if (par.Count < 2)
            {
                return false;
            }
            string _t = JudgeData(par[0]);
            if (_t == null)
            {
                return false;
            }
            for (int i = 1; i < par.Count; i++)
            {
                // A later argument matches either by its trimmed raw text or by its resolved
                // value, while the first argument is compared only after resolving. With parameter
                // a holding "\"x\"", COMPARE(a,"x") matches on the raw text of the second
                // argument.
                if (_t == par[i].Trim() || _t == JudgeData(par[i]))
                {
                    output = "\"0\"";
                    return true;
                }
            }
            output = "\"1\"";
            return true;
        }
        /// <summary>
        /// 判断是否为字符串
        /// </summary>
        /// <param name="par">参数集合</param>
        /// <returns></returns>
        private bool My_isletter(List<string> par, ref string output)
        {
            if (par.Count != 2)
            {
                return false;
            }
            output = par[0];
            return true;
        }
        #endregion
    }
}
