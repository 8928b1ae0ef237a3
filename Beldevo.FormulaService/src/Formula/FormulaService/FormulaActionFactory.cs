/*
 * Maps a RunType value to a new action instance on every call: Comment, SQL and Special each get
 * their own subclass, and any other value returns null, which callers must check before use.
 */
using Beldevo.Model;

namespace Beldevo.Formula.FormulaService
{
    public class FormulaActionFactory
    {
        public static FormulaAction CreateFormulaAction(int type)
        {
            FormulaAction action = null;

            switch (type)
            {
                case (int)RunType.Comment:
                    action = new FormulaCommenAction();
                    break;

                case (int)RunType.SQL:
                    action = new FormulaManyAction();
                    break;

                case (int)RunType.Special:
                    action = new FormulaSpecialAction();
                    break;

                default:
                    action = null;
                    break;
            }

            return action;
        }
    }
}
