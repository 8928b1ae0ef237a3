/*
 * Compiles a formula into an Expression holding its parse tree and evaluates that tree with the
 * inherited ComputeExpression routines; Execute needs a tree stored by Compile.
 */
using System;
using System.Windows;

namespace RulesEngine
{
    public class RuleParser : ComputeExpression
    {
        #region Public Method

        public Expression Compile(string formula)
        {
            // Stays null when compilation fails, so callers must check it before passing it to
            // Execute.
            Expression expression = null;
            BinaryTree tree = new BinaryTree();

            bool success = CompileExpression_single(formula, ref tree);

            if (success)
            {
                expression = new Expression();
                expression.input = formula;
                expression.tree = tree;
            }

            return expression;
        }

        public object Execute(Expression expression)
        {
            string res = string.Empty;

            RunsExpression_single(ref expression.tree, ref res);

            // A trailing semicolon yields one trimmed string: "5;" gives "5". Otherwise the result
            // splits on semicolons: "1;2" gives {"1","2"}.
            if (res.EndsWith(";"))
            {
                return res.TrimEnd(new char[] { ';' });
            }
            else
            {
                return res.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            }

        }
        #endregion

    }
}
