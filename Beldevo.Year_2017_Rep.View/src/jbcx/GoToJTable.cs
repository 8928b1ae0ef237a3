/*
 * Declares a void delegate type taking two ints, row first, then column.
 */
namespace Beldevo.Year_2017_Rep.View.jbcx
{
    public delegate void GoToJTable(int row, int column);
}
