/*
 * Maps a formula's run type to the action that checks it: 常规判断 to FormulaCommenAction, 多行判断 to
 * FormulaManyAction and 特殊判断 to FormulaSpecialAction; any other value gives null, so a caller gets
 * no action for it.
 */
namespace IxvoLia.Formula.FormulaService
{
    public class FormulaActionFactory
    {
        public static FormulaAction CreateFormulaAction(int type)
        {
            FormulaAction re = null;
            switch (type)
            {
                case (int)TJState.常规判断:
                    re = new FormulaCommenAction();
                    break;
                case (int)TJState.多行判断:
                    re = new FormulaManyAction();
                    break;
                case (int)TJState.特殊判断:
                    re = new FormulaSpecialAction();
                    break;
                default:
                    re = null;
                    break;
            }
            return re;
        }
    }
}
