/*
 * Declares three constants, sum, sum_1 and sum_2, valued 0, 1 and 2.
 */
namespace Beldevo.Model
{
    public enum CommentSpecialFormula
    {
        sum,
        sum_1,
        sum_2,
    }
}
