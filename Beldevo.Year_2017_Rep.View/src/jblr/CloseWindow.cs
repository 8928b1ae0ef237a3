/*
 * Declares a delegate type for methods with no parameters and no return value.
 */
namespace Beldevo.Year_2017_Rep.View.jblr
{
    public delegate void CloseWindow();
}
