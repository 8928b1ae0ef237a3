/*
 * Holds one process-wide set of compiled formulas, keyed "0", "1", and so on in the order they
 * were added. Callers can compile new formulas into the set, run them one at a time or all
 * together, and save or load the whole set as a line-based text file. The dictionary and the file
 * routines are static, so every instance shares the same formulas. Compiling and running go
 * through a ComputeExpression that belongs to each instance. Saving walks each tree breadth-first
 * and writes each node's child positions; loading collects the nodes in file order and relinks
 * them by those positions. Problems are reported to the user through WPF message boxes, and the
 * methods return false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;

namespace RulesEngine
{
    public class FormulaCheck
    {
        /// <summary>
        /// Appends the source text of every stored formula to the caller's list in dictionary
        /// enumeration order. Entries already in the list are kept, and the list must not be null,
        /// because Add is called on it directly.
        /// </summary>
        static public void GetFormulaDicExp(ref List<string> Input)
        {
            lock (FormulaDic)
            {
                foreach (var item in FormulaDic.Keys)
                {
                    Input.Add(FormulaDic[item].input);
                }
            }
        }
        static public int GetFormulaDicNum()
        {
            return FormulaDic.Count;
        }
        /// <summary>
        /// Saves every formula to a file with a fixed name and the .fmula extension in the given
        /// folder; the folder and the name are joined with a literal backslash. The lock is held
        /// for the whole save, because writefile reads the dictionary without taking it.
        /// </summary>
        static public bool WriteFormuladic(string path)
        {
            lock (FormulaDic)
            {
                try
                {
                    // An empty set is refused before any file is touched, so this method leaves an
                    // existing file in place in that case.
                    if (FormulaDic.Count == 0)
                    {
                        MessageBox.Show("表达式数量为空，保存失败");
                        return false;
                    }
                    string path1 = path + "\\校验公式列表.fmula";
                    // If the file exists, OK deletes it before writing. Cancel keeps it and writes
                    // to a new name that ends with the current time in yy-MM-dd-HH-mm-ss form.
                    if (File.Exists(path1))
                    {
                        MessageBoxResult reslut = MessageBox.Show("文件已经存在，是否覆盖！", "文件冲突", MessageBoxButton.OKCancel);
                        if (reslut == MessageBoxResult.OK)
                        {
                            File.Delete(path1);
                        }
                        else
                        {
                            path1 = path + "\\校验公式列表-" + System.DateTime.Now.ToString("yy-MM-dd-HH-mm-ss") + ".fmula";
                        }
                    }

                    return writefile(path1);
                }
                catch (System.Exception)
                {
                    MessageBox.Show("保存失败");
                    return false;
                }

            }
        }
        /// <summary>
        /// Writes one block per formula: Formulabegin:n with n counting from 1, then Formulainput
        /// and Formuladescribe, then one record per tree node in breadth-first order, then
        /// Formulaend:n. A node record is treeleft, treeright and treeinput, then one treeexpress
        /// line per token, then treecondition.
        /// </summary>
        static private bool writefile(string path)
        {
            try
            {
                FileStream buffer = new FileStream(path, FileMode.Create);
                StreamWriter sw = new StreamWriter(buffer);

                // The queue is reused across formulas. Each walk runs until the queue is empty, so
                // no nodes carry over from the previous formula.
                Queue<BinaryTree> Queue = new Queue<BinaryTree>();
                int no = 0;
                int index = 0;
                foreach (var item in FormulaDic.Keys)
                {
                    // Positions restart for each formula. The root takes 0, and each child gets
                    // the next number as it is enqueued. Children are numbered in the same order
                    // they are dequeued and written, so a node's number is its place among that
                    // formula's records. For example, with a root whose children are A and B, and
                    // with A having a left child C, the records are root (left 1, right 2), A
                    // (left 3), B, then C.
                    index = 0;
                    no++;
                    sw.WriteLine("Formulabegin:" + no);
                    sw.WriteLine("Formulainput:" + FormulaDic[item].input);
                    sw.WriteLine("Formuladescribe:" + FormulaDic[item].expressindescribe);
                    BinaryTree cur = FormulaDic[item].tree;
                    Queue.Enqueue(cur);
                    index++;
                    string str1 = string.Empty;
                    while (Queue.Count != 0)
                    {
                        cur = Queue.Dequeue();
                        if (cur.LeftTree != null)
                        {
                            // The numbers are stored in the nodes themselves, so the in-memory
                            // tree keeps them after saving. A node without a child writes whatever
                            // its field already holds, and the reader relies on that value being
                            // 0.
                            cur.left = index++;
                            Queue.Enqueue(cur.LeftTree);
                        }
                        if (cur.RightTree != null)
                        {
                            cur.right = index++;
                            Queue.Enqueue(cur.RightTree);
                        }
                        sw.WriteLine("treeleft:" + cur.left);
                        sw.WriteLine("treeright:" + cur.right);
                        sw.WriteLine("treeinput:" + cur.input);
                        // Every node must carry at least one token. Otherwise the partly written
                        // file is closed and deleted, and the save fails.
                        if (cur.TreeExpress != null && cur.TreeExpress.Count > 0)
                        {
                            str1 = string.Empty;
                            for (int i = 0; i < cur.TreeExpress.Count; i++)
                            {
                                // Each token is written as Op$Express$Expresssign. For example, a
                                // token built by SingleExpress(Operate.add, ExpressSign.Symbols)
                                // writes treeexpress:add$$Symbols. The reader splits on '$' and
                                // requires exactly three parts, so Express text must not contain
                                // '$'.
                                str1 = cur.TreeExpress[i].Op.ToString() + "$" + cur.TreeExpress[i].Express + "$" + cur.TreeExpress[i].Expresssign.ToString();
                                sw.WriteLine("treeexpress:" + str1);
                            }
                        }
                        else
                        {
                            sw.Close();
                            File.Delete(path);
                            MessageBox.Show("保存失败");
                            return false;
                        }
                        sw.WriteLine("treecondition:" + cur.condition);

                    }
                    sw.WriteLine("Formulaend:" + no);
                }

                sw.Close();
                buffer.Close();
                return true;
            }
            catch (System.Exception)
            {
                MessageBox.Show("保存失败");
                return false;
            }

        }
        /// <summary>
        /// Turns an operator name written by Operate.ToString back into the enum. Unknown text
        /// becomes nothing rather than an error, so the read does not fail on a bad operator name.
        /// </summary>
        static private Operate GetOperate(string arg1)
        {
            switch (arg1)
            {
                case "nothing":
                    return Operate.nothing;
                case "add":
                    return Operate.add;

                case "subtract":
                    return Operate.subtract;

                case "multiply":
                    return Operate.multiply;

                case "divide":
                    return Operate.divide;

                case "leftbracket":
                    return Operate.leftbracket;

                case "rightbracket":
                    return Operate.rightbracket;

                case "and":
                    return Operate.and;

                case "or":
                    return Operate.or;

                case "notequal":
                    return Operate.notequal;

                case "equal":
                    return Operate.equal;

                case "equalmore":
                    return Operate.equalmore;

                case "equalless":
                    return Operate.equalless;

                case "more":
                    return Operate.more;

                case "less":
                    return Operate.less;
                default:
                    return Operate.nothing;
            }

        }
        /// <summary>
        /// Turns a sign name back into the enum. Unknown text becomes Nothing, and the reader
        /// rejects Nothing as a format error.
        /// </summary>
        static private ExpressSign GetExpressSign(string arg1)
        {
            switch (arg1)
            {
                case "Begin":
                    return ExpressSign.Begin;

                case "End":
                    return ExpressSign.End;

                case "Func":
                    return ExpressSign.Func;

                case "Variable":
                    return ExpressSign.Variable;

                case "Symbols":
                    return ExpressSign.Symbols;
                default:
                    return ExpressSign.Nothing;
            }
        }

        /// <summary>
        /// Replaces the whole formula list with the file's contents. On any format error it shows a
        /// message and returns false, and the formulas read before the error stay in the
        /// dictionary.
        /// </summary>
        static public bool ReadFormuladic(string path)
        {
            lock (FormulaDic)
            {
                try
                {

                    // The file is opened before the dictionary is cleared, so a missing or
                    // unreadable file fails in the catch and leaves the current formulas
                    // untouched.
                    FileStream buffer = new FileStream(path, FileMode.Open);
                    StreamReader sr = new StreamReader(buffer);

                    FormulaDic.Clear();
                    // The dictionary is cleared in place while the lock is held, so every caller
                    // keeps locking the same object.

                    string str1 = string.Empty;
                    // inner1, inner2 and inner3 record whether the reader is inside a formula
                    // block, a node record or a token list. Each opening line requires its flag to
                    // be false and each closing line requires it to be true, so, for example, two
                    // Formulabegin lines in a row fail.
                    bool inner1 = false;
                    bool inner2 = false;
                    bool inner3 = false;
                    Expression cur = null;

                    string Forinput = "Formulainput:";
                    string Fordescribe = "Formuladescribe:";
                    string TreeLeft = "treeleft:";
                    string Tree_right = "treeright:";
                    string Tree_input = "treeinput:";
                    string Tree_condition = "treecondition:";
                    string Tree_express = "treeexpress:";

                    List<BinaryTree> list = null;
                    BinaryTree bt = null;

                    while ((str1 = sr.ReadLine()) != null)
                    {
                        // A new block starts a fresh Expression and an empty node list. The number
                        // after the colon is not read, and the placeholder tree is replaced when
                        // the block ends.
                        if (str1.StartsWith("Formulabegin:"))
                        {
                            if (inner1 == true)
                            {
                                MessageBox.Show("读取失败");
                                return false;
                            }
                            inner1 = true;
                            cur = null;
                            cur = new Expression();
                            cur.input = string.Empty;
                            cur.expressindescribe = string.Empty;
                            cur.tree = new BinaryTree();
                            if (list != null)
                            {
                                list.Clear();
                                list = null;
                            }
                            list = new List<BinaryTree>();
                        }
                        else if (str1.StartsWith("Formulaend:"))
                        {
                            if (inner1 == false)
                            {
                                MessageBox.Show("读取失败");
                                return false;
                            }
                            inner1 = false;

                            if (list == null || list.Count < 1)
                            {
                                MessageBox.Show("读取失败");
                                return false;
                            }
                            // Positions are indices into list, which holds the nodes in file
                            // order, so this relies on the writer's breadth-first numbering. For
                            // example, with four records where the root has left 1 and right 2,
                            // and record 1 has left 3, the root links to list[1] and list[2], and
                            // list[1] links to list[3]. A position at or past the count fails, and
                            // a negative one throws into the catch.
                            for (int i = 0; i < list.Count; i++)
                            {
                                if (list[i].left != 0)
                                {
                                    int l = list[i].left;
                                    if (l >= list.Count)
                                    {
                                        MessageBox.Show("读取失败");
                                        return false;
                                    }
                                    list[i].LeftTree = list[l];
                                    // The position is reset to 0 after linking, so a later save
                                    // numbers the nodes again from the links.
                                    list[i].left = 0;
                                }
                                if (list[i].right != 0)
                                {
                                    int r = list[i].right;
                                    if (r >= list.Count)
                                    {
                                        MessageBox.Show("读取失败");
                                        return false;
                                    }
                                    list[i].RightTree = list[r];
                                    list[i].right = 0;
                                }
                            }
                            // The first record in the block is taken as the root.
                            cur.tree = list[0];
                            list.Clear();
                            list = null;
                            // Variables are not stored in the file and are rebuilt from the linked
                            // tree.
                            cur.Variables = ComputeExpression.GetVariables(cur.tree);
                            // After the clear, each formula's key is its place in the file, "0",
                            // "1" and so on, whatever number its Formulabegin line carried.
                            FormulaDic.Add(FormulaDic.Count.ToString(), cur);
                        }
                        else
                        {
                            // Any other line outside a Formulabegin/Formulaend pair fails the
                            // read.
                            if (inner1 == false)
                            {
                                MessageBox.Show("读取失败");
                                return false; ;
                            }
                            if (str1.StartsWith(Forinput))
                            {
                                cur.input = str1.Substring(Forinput.Length);
                            }
                            else if (str1.StartsWith(Fordescribe))
                            {
                                cur.expressindescribe = str1.Substring(Fordescribe.Length);
                            }

                            else if (str1.StartsWith(TreeLeft))
                            {
                                if (inner2 == true)
                                {
                                    MessageBox.Show("读取失败");
                                    return false;
                                }
                                inner2 = true;
                                bt = null;
                                bt = new BinaryTree();
                                // A treeleft line opens a node record. A non-numeric value makes
                                // int.Parse throw, and the read ends in the catch.
                                bt.left = int.Parse(str1.Substring(TreeLeft.Length));
                            }
                            else if (str1.StartsWith(Tree_right))
                            {
                                if (inner2 == false)
                                {
                                    MessageBox.Show("读取失败");
                                    return false;
                                }
                                bt.right = int.Parse(str1.Substring(Tree_right.Length));
                            }
                            else if (str1.StartsWith(Tree_input))
                            {
                                if (inner2 == false)
                                {
                                    MessageBox.Show("读取失败");
                                    return false;
                                }
                                bt.input = str1.Substring(Tree_input.Length);
                            }
                            else if (str1.StartsWith(Tree_express))
                            {
                                if (inner2 == false)
                                {
                                    MessageBox.Show("读取失败");
                                    return false;
                                }
                                string str = str1.Substring(Tree_express.Length);
                                // The three parts are the operator name, the token text and the
                                // sign name, in the same order the writer uses.
                                string[] strs = str.Split(new char[] { '$' });

                                if (strs.Length != 3)
                                {
                                    MessageBox.Show("读取失败");
                                    return false;
                                }
                                ExpressSign sign = GetExpressSign(strs[2]);
                                if (sign == ExpressSign.Nothing)
                                {
                                    MessageBox.Show("读取失败");
                                    return false;
                                }
                                // A node's operand list must open with a Begin entry and close
                                // with an End entry, and the first Begin creates the list. A Func, Variable
                                // or Symbols entry that arrives before any Begin hits a null list
                                // and ends in the catch block.
                                if (sign == ExpressSign.Begin)
                                {
                                    // A second Begin before its End fails.
                                    if (inner3 == true)
                                    {
                                        MessageBox.Show("读取失败");
                                        return false;
                                    }
                                    inner3 = true;
                                    // The list is created only once per node, so the tokens of any
                                    // further Begin…End pair in the same record are appended to
                                    // the same list.
                                    if (bt.TreeExpress == null) bt.TreeExpress = new List<SingleExpress>();
                                    bt.TreeExpress.Add(new SingleExpress("begin", sign));
                                }
                                else if (sign == ExpressSign.Func || sign == ExpressSign.Variable)
                                {
                                    // Func and Variable tokens keep only the middle part. Symbols
                                    // tokens keep only the operator from the first part. Begin and
                                    // End store the literal text begin or end, whatever the file
                                    // holds.
                                    bt.TreeExpress.Add(new SingleExpress(strs[1], sign));
                                }
                                else if (sign == ExpressSign.Symbols)
                                {
                                    bt.TreeExpress.Add(new SingleExpress(GetOperate(strs[0]), sign));
                                }
                                else if (sign == ExpressSign.End)
                                {
                                    if (inner3 == false)
                                    {
                                        MessageBox.Show("读取失败");
                                        return false;
                                    }
                                    inner3 = false;
                                    bt.TreeExpress.Add(new SingleExpress("end", sign));
                                }
                            }
                            else if (str1.StartsWith(Tree_condition))
                            {
                                if (inner2 == false)
                                {
                                    MessageBox.Show("读取失败");
                                    return false;
                                }
                                // treecondition closes the node record and appends the node to
                                // list. The node's index there is the number of complete records
                                // before it in this block.
                                inner2 = false;

                                bt.condition = str1.Substring(Tree_condition.Length);

                                list.Add(bt);
                            }
                            else
                            {
                                // An unrecognised line inside a block ends the read with false and
                                // no message, and the formulas already loaded stay in the
                                // dictionary.
                                return false;
                            }
                        }
                    }

                    // True is returned only after the whole file has been read.
                    sr.Close();
                    buffer.Close();
                    return true;
                }
                catch (System.Exception)
                {
                    MessageBox.Show("读取失败");
                    return false;
                }
            }
        }
        /// <summary>
        /// This method is static, so it needs no instance and cannot reach any instance's Compute;
        /// it forwards to the static ComputeExpression.SetParameters. The overload below passes
        /// values to this instance's Compute instead.
        /// </summary>
        static public void SetParameters(Dictionary<string, string> funcdic, Dictionary<string, string> funpardic)
        {
            ComputeExpression.SetParameters(funcdic, funpardic);
        }
        public void SetParameters(Dictionary<string, string> pardic)
        {
            Compute.SetParameters(pardic);
        }
        /// <summary>
        /// Returns the error text held by this instance's Compute. Each instance has its own
        /// Compute, so one instance's errors are not visible through another.
        /// </summary>
        public string GetErrorInfor()
        {
            return Compute.GetErrorInfor();
        }
        /// <summary>
        /// Compiles one formula with this instance's Compute. ErrorInfor is filled from Compute
        /// whether or not the compile succeeds. Only a successful compile stores the formula, under
        /// the count before adding; with three formulas stored, the new key is "3". The key is not
        /// returned, so callers derive it from the count.
        /// </summary>
        public bool CompileExpression(string formulainput, string formulainputdes, ref string ErrorInfor)
        {
            lock (FormulaDic)
            {
                BinaryTree rtree = new BinaryTree();
                bool result = Compute.CompileExpression_single(formulainput, ref rtree);
                ErrorInfor = Compute.GetErrorInfor();
                if (result)
                {
                    Expression exp = new Expression();
                    exp.input = formulainput;
                    exp.expressindescribe = formulainputdes;
                    exp.tree = rtree;
                    exp.Variables = ComputeExpression.GetVariables(exp.tree);
                    FormulaDic.Add(FormulaDic.Count.ToString(), exp);
                    return true;
                }
                return false;
            }
        }

        public bool RunExpression(string inputid, ref string output)
        {
            // The id is the string form of the formula's position, for example "0" for the first
            // formula compiled or loaded.
            if (!FormulaDic.ContainsKey(inputid))
            {
                output = "输入运行ID不匹配";
                return false;
            }

            // The stored tree is passed by reference, so whatever tree the run leaves in that
            // variable becomes the stored tree. On failure, output is replaced by Compute's error
            // text.
            bool flag = Compute.RunsExpression_single(ref FormulaDic[inputid].tree, ref output);
            if (!flag)
            {
                output = Compute.GetErrorInfor();
                return false;
            }
            return true;
        }


        public bool RunExpression_suffix(string inputid, ref string output)
        {
            if (!FormulaDic.ContainsKey(inputid))
            {
                output = "输入运行ID不匹配";
                return false;
            }

            // Same flow as RunExpression, but evaluation goes through Compute's suffix runner.
            bool flag = Compute.RunsExpression_single_suffix(ref FormulaDic[inputid].tree, ref output);
            if (!flag)
            {
                output = Compute.GetErrorInfor();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs every formula in dictionary enumeration order and appends one output per formula,
        /// either the result or the error text. The method always returns true, so failures show
        /// only in the text of the matching entry.
        /// </summary>
        public bool RunAllExpression(ref List<string> output_list)
        {
            foreach (var item in FormulaDic.Keys)
            {
                string itemoutput = string.Empty;
                RunExpression(item, ref itemoutput);
                output_list.Add(itemoutput);
            }
            return true;
        }

        /// <summary>
        /// The same loop as RunAllExpression, but each formula goes through RunExpression_suffix.
        /// </summary>
        public bool RunAllExpression_suffix(ref List<string> output_list)
        {
            foreach (var item in FormulaDic.Keys)
            {
                string itemoutput = string.Empty;
                RunExpression_suffix(item, ref itemoutput);
                output_list.Add(itemoutput);
            }
            return true;
        }
        public FormulaCheck()
        {
            // Each instance gets its own ComputeExpression, so the parameters set through the
            // instance overload and the error text stay with that instance.
            Compute = new ComputeExpression();
        }

        /// <summary>
        /// Static, so formulas compiled through one instance can be run through another. Entries
        /// are removed only by the Clear in ReadFormuladic, so the count is always the key the next
        /// formula will get.
        /// </summary>
        static Dictionary<string, Expression> FormulaDic = new Dictionary<string, Expression>();
        ComputeExpression Compute;
    }
}
