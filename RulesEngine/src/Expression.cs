/*
 * Plain data for compiled formulas: an Expression holds the formula text, its description, its
 * tree root and its variable names. Each BinaryTree node holds its SingleExpress tokens and child
 * links.
 */
using System.Collections.Generic;

namespace RulesEngine
{
    public class Expression
    {
        public string input;
        public string expressindescribe;
        public BinaryTree tree;
        public List<string> Variables;
    }

    public class SingleExpress
    {
        public Operate Op;
        public ExpressSign Expresssign;
        public string Express = string.Empty;
        public SingleExpress()
        {

        }
        public SingleExpress(string exp, ExpressSign expsign)
        {
            Express = exp;
            Expresssign = expsign;
        }
        public SingleExpress(Operate op, ExpressSign expsign)
        {
            Op = op;
            Expresssign = expsign;
        }
    }

    public class BinaryTree
    {
        /// <summary>
        /// Child positions in breadth-first order, set while saving and used while loading; the
        /// reader treats 0 as no child, because the root always takes position 0.
        /// </summary>
        public int left;
        public int right;
        public string input;
        public string condition;
       
        public List<SingleExpress> TreeExpress;
        public BinaryTree LeftTree;
        public BinaryTree RightTree;
    }

}
