/*
 * Lists the special sum formulas, chosen by parsing a formula's Extend text.
 */
namespace Beldevo.Model
{
    public enum CommentSpecialFormula
    {
        sum = 0,
        sum_1=1,
        sum_2=2,
    }
}
