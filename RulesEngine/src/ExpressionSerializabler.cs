/*
 * Converts one Expression into line-based text and parses that text back into an Expression. Both
 * writers walk the tree breadth-first with a queue and store each child's position in the parent's
 * left/right fields before writing the parent, so writing changes the tree it is given. The parser
 * tracks three nesting levels: formula block, node block, and Begin/End operand group. It collects
 * nodes in the order their blocks end, then links children by those stored positions when the
 * formula closes. GetOperate and GetExpressSign turn the enum names written by ToString back into
 * values.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows;

namespace RulesEngine
{
    /// <summary>
    /// Turns a single expression to text and back using the same block format as the formula list
    /// file, so its output has exactly one Formulabegin/Formulaend block numbered 1.
    /// </summary>
    public class ExpressionSerializabler
    {
        /// <summary>
        /// Unlike the file writer, this accepts nodes that have no operand list and writes them
        /// with no treeexpress lines.
        /// </summary>
        public string ExpressionToStringByStringBuilder(Expression expression)
        {
            StringBuilder sb = new StringBuilder();
            Queue<BinaryTree> Queue = new Queue<BinaryTree>();
            int no = 0;
            int index = 0;
            index = 0;
            no++;
            sb.AppendLine("Formulabegin:" + no);
            sb.AppendLine("Formulainput:" + expression.input);
            sb.AppendLine("Formuladescribe:" + expression.expressindescribe);
            BinaryTree cur = expression.tree;
            Queue.Enqueue(cur);
            // index starts at 1 once the root is queued because position 0 belongs to the root,
            // which lets 0 mean "no child" in the text.
            index++;
            while (Queue.Count != 0)
            {
                // Because children are enqueued in the order they get their numbers, nodes are
                // written in the same order as their numbers. For example, root, root.left,
                // root.right, root.left.left get positions 0, 1, 2 and 3.
                cur = Queue.Dequeue();
                if (cur.LeftTree != null)
                {
                    // Assigns breadth-first child indexes into the tree itself. The root is index
                    // 0, so with root children the left one is 1 and the right one is 2.
                    cur.left = index++;
                    Queue.Enqueue(cur.LeftTree);
                }
                if (cur.RightTree != null)
                {
                    cur.right = index++;
                    Queue.Enqueue(cur.RightTree);
                }
                // A node without a left or right child keeps whatever value that field already
                // held, since only present children overwrite it; the parser treats any nonzero
                // value as a child position.
                sb.AppendLine("treeleft:" + cur.left);
                sb.AppendLine("treeright:" + cur.right);
                sb.AppendLine("treeinput:" + cur.input);
                if (cur.TreeExpress != null && cur.TreeExpress.Count > 0)
                {
                    string str1 = string.Empty;
                    for (int i = 0; i < cur.TreeExpress.Count; i++)
                    {
                        // Each entry becomes Op$Express$Expresssign using the enum names, the same
                        // three fields the parser splits on '$'.
                        str1 = cur.TreeExpress[i].Op.ToString() + "$" + cur.TreeExpress[i].Express + "$" + cur.TreeExpress[i].Expresssign.ToString();
                        sb.AppendLine("treeexpress:" + str1);
                    }
                }
                // treecondition must be the last line of a node block, because the parser closes
                // the node and appends it to its list when it reads this line.
                sb.AppendLine("treecondition:" + cur.condition);
            }
            // The block is closed with the same number it was opened with, matching the single
            // begin marker.
            sb.AppendLine("Formulaend:" + no);
            return sb.ToString();
        }
        /// <summary>
        /// Same output as the StringBuilder version but written through a UTF-8 stream. The
        /// StreamWriter default encoding writes no byte-order mark, so the decoded text starts
        /// directly with Formulabegin.
        /// </summary>
        public string ExpressionToString(Expression expression)
        {
            string result = string.Empty;
            // 100 is only the initial capacity; the stream grows as lines are written.
            using (MemoryStream buffer = new MemoryStream(100))
            {
                StreamWriter sw = new StreamWriter(buffer);

                Queue<BinaryTree> Queue = new Queue<BinaryTree>();
                int no = 0;
                int index = 0;
                index = 0;
                no++;
                sw.WriteLine("Formulabegin:" + no);
                sw.WriteLine("Formulainput:" + expression.input);
                sw.WriteLine("Formuladescribe:" + expression.expressindescribe);
                BinaryTree cur = expression.tree;
                Queue.Enqueue(cur);
                index++;
                while (Queue.Count != 0)
                {
                    cur = Queue.Dequeue();
                    if (cur.LeftTree != null)
                    {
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
                    if (cur.TreeExpress != null && cur.TreeExpress.Count > 0)
                    {
                        string str1 = string.Empty;
                        for (int i = 0; i < cur.TreeExpress.Count; i++)
                        {
                            str1 = cur.TreeExpress[i].Op.ToString() + "$" + cur.TreeExpress[i].Express + "$" + cur.TreeExpress[i].Expresssign.ToString();
                            sw.WriteLine("treeexpress:" + str1);
                        }
                    }
                    sw.WriteLine("treecondition:" + cur.condition);
                }
                sw.WriteLine("Formulaend:" + no);
                // The writer is flushed before the buffer is read, because without the flush
                // buffered text would be missing from the result.
                sw.Flush();
                // ToArray returns every byte written regardless of the stream's position, so the
                // buffer does not need rewinding before decoding.
                result = Encoding.UTF8.GetString(buffer.ToArray());
            }
            return result;
        }

        /// <summary>
        /// Parses text produced by the serializer methods and returns the last fully closed
        /// formula. It returns null if no formula was completed before the end of the text or a
        /// format error.
        /// </summary>
        public Expression StringToExpression(string str)
        {
            Expression failResult = null;

            // The string is re-encoded only so StreamReader can split it into lines; ReadLine
            // accepts \n, \r or \r\n endings, so either newline style from the writers parses.
            byte[] buffer = Encoding.UTF8.GetBytes(str);
            using (MemoryStream localStream = new MemoryStream(buffer))
            {
                localStream.Position = 0;
                StreamReader sr = new StreamReader(localStream);

                string strLine = string.Empty;
                // inner1Exits means a Formulabegin is open, inner2Exits means a node block is open
                // (treeleft seen, treecondition not yet), and inner3Exits means a Begin entry has
                // not yet been matched by End.
                bool inner1Exits = false;
                bool inner2Exits = false;
                bool inner3Exits = false;
                Expression tempResult = null;

                string Forinput = "Formulainput:";
                string Fordescribe = "Formuladescribe:";
                string TreeLeft = "treeleft:";
                string Tree_right = "treeright:";
                string Tree_input = "treeinput:";
                string Tree_condition = "treecondition:";
                string Tree_express = "treeexpress:";

                List<BinaryTree> list = null;
                BinaryTree bt = null;

                while ((strLine = sr.ReadLine()) != null)
                {
                    if (strLine.StartsWith("Formulabegin:"))
                    {
                        // A second Formulabegin before Formulaend would nest blocks, which the
                        // format does not allow.
                        if (inner1Exits == true)
                        {
                            // On a format error after an earlier block has closed, the earlier
                            // expression is returned rather than null.
                            return failResult;
                        }
                        inner1Exits = true;
                        tempResult = null;
                        // The tree set here is a placeholder that the first node read replaces
                        // when the block closes; input and describe default to empty if their
                        // lines are absent.
                        tempResult = new Expression();
                        tempResult.input = string.Empty;
                        tempResult.expressindescribe = string.Empty;
                        tempResult.tree = new BinaryTree();
                        // Any node list left from an unfinished block is dropped so nodes from
                        // different formulas never mix.
                        if (list != null)
                        {
                            list.Clear();
                            list = null;
                        }
                        list = new List<BinaryTree>();
                    }
                    else if (strLine.StartsWith("Formulaend:"))
                    {
                        if (inner1Exits == false)
                        {
                            return failResult;
                        }
                        inner1Exits = false;

                        // A block with no complete node has no root, so it fails instead of
                        // returning an empty tree.
                        if (list == null || list.Count < 1)
                        {
                            return failResult;
                        }
                        // Links use positions in this formula's list. For example, with four nodes
                        // a treeleft:3 links to list[3], while treeleft:4 is out of range and
                        // fails.
                        for (int i = 0; i < list.Count; i++)
                        {
                            if (list[i].left != 0)
                            {
                                int l = list[i].left;
                                if (l >= list.Count)
                                {
                                    return failResult;
                                }
                                list[i].LeftTree = list[l];
                                // Clearing the position after linking leaves only real links in
                                // the tree, so a later serialize starts from zero values for
                                // missing children.
                                list[i].left = 0;
                            }
                            if (list[i].right != 0)
                            {
                                int r = list[i].right;
                                if (r >= list.Count)
                                {
                                    return failResult;
                                }
                                list[i].RightTree = list[r];
                                list[i].right = 0;
                            }
                        }
                        // The first node completed is the root, because the writers always emit it
                        // first.
                        tempResult.tree = list[0];
                        list.Clear();
                        list = null;

                        // Unlike the file reader, Variables is not filled in here, so a parsed
                        // expression has a null variable list.
                        failResult = tempResult;
                    }
                    else
                    {
                        // Any other line outside a Formulabegin/Formulaend pair is a format error.
                        if (inner1Exits == false)
                        {
                            return failResult; ;
                        }
                        if (strLine.StartsWith(Forinput))
                        {
                            // Substring keeps everything after the prefix, including any further
                            // colons.
                            tempResult.input = strLine.Substring(Forinput.Length);
                        }
                        else if (strLine.StartsWith(Fordescribe))
                        {
                            tempResult.expressindescribe = strLine.Substring(Fordescribe.Length);
                        }

                        else if (strLine.StartsWith(TreeLeft))
                        {
                            // treeleft opens a node, so it must be the first line of every node
                            // block; seeing it while a node is still open means the previous node
                            // had no treecondition.
                            if (inner2Exits == true)
                            {
                                return failResult;
                            }
                            inner2Exits = true;
                            bt = null;
                            bt = new BinaryTree();
                            // int.Parse is not caught here, so a non-numeric index throws to the
                            // caller.
                            bt.left = int.Parse(strLine.Substring(TreeLeft.Length));
                        }
                        else if (strLine.StartsWith(Tree_right))
                        {
                            if (inner2Exits == false)
                            {
                                return failResult;
                            }
                            // The same int.Parse rule applies to treeright as to treeleft.
                            bt.right = int.Parse(strLine.Substring(Tree_right.Length));
                        }
                        else if (strLine.StartsWith(Tree_input))
                        {
                            if (inner2Exits == false)
                            {
                                return failResult;
                            }
                            bt.input = strLine.Substring(Tree_input.Length);
                        }
                        else if (strLine.StartsWith(Tree_express))
                        {
                            if (inner2Exits == false)
                            {
                                return failResult;
                            }
                            string strExp = strLine.Substring(Tree_express.Length);
                            // An entry splits into exactly three parts, e.g. "nothing$x$Variable"
                            // gives ["nothing","x","Variable"]. Text containing '$' yields more
                            // parts and fails the check below.
                            string[] strs = strExp.Split(new char[] { '$' });

                            if (strs.Length != 3)
                            {
                                return failResult;
                            }
                            // Unrecognised sign names map to Nothing, which is rejected here.
                            ExpressSign sign = GetExpressSign(strs[2]);
                            if (sign == ExpressSign.Nothing)
                            {
                                return failResult;
                            }
                            if (sign == ExpressSign.Begin)
                            {
                                if (inner3Exits == true)
                                {
                                    return failResult;
                                }
                                inner3Exits = true;
                                // An operand entry that comes before a Begin entry hits a null
                                // list and throws. A node of several statements has one Begin each;
                                // the first creates the list.
                                if (bt.TreeExpress == null) bt.TreeExpress = new List<SingleExpress>();
                                bt.TreeExpress.Add(new SingleExpress("begin", sign));
                            }
                            else if (sign == ExpressSign.Func || sign == ExpressSign.Variable)
                            {
                                // Func and Variable entries keep only the middle text; the Op
                                // field is ignored.
                                bt.TreeExpress.Add(new SingleExpress(strs[1], sign));
                            }
                            else if (sign == ExpressSign.Symbols)
                            {
                                // GetOperate never fails: an unknown operator name becomes
                                // Operate.nothing, so a misspelled symbol is accepted.
                                bt.TreeExpress.Add(new SingleExpress(GetOperate(strs[0]), sign));
                            }
                            else if (sign == ExpressSign.End)
                            {
                                // An End without an open Begin is a format error, and clearing the
                                // flag lets another Begin follow in the same node.
                                if (inner3Exits == false)
                                {
                                    return failResult;
                                }
                                inner3Exits = false;
                                bt.TreeExpress.Add(new SingleExpress("end", sign));
                            }
                        }
                        else if (strLine.StartsWith(Tree_condition))
                        {
                            if (inner2Exits == false)
                            {
                                return failResult;
                            }
                            inner2Exits = false;
                            bt.condition = strLine.Substring(Tree_condition.Length);
                            // Nodes are appended when their block closes, so list positions follow
                            // the order of node blocks in the text, which is the order the writers
                            // numbered them.
                            list.Add(bt);
                        }
                        else
                        {
                            // Every line inside a block must match one of the known prefixes.
                            return failResult;
                        }
                    }
                }
                // A trailing block that was opened but never closed is dropped here; the earlier
                // completed result is returned.
                return failResult;
            }
        }


        /// <summary>
        /// Maps the names written by Operate.ToString back to values; matching is case-sensitive,
        /// and any name not listed maps to Operate.nothing.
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
        /// Maps the names written by ExpressSign.ToString back to values. There is no case for
        /// "Nothing", so that name also maps to Nothing, which the parser rejects.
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

    }
}
