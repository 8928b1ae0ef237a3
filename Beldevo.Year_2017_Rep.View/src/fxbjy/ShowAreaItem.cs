/*
 * Declares a two-value enum with quanbu as 0 and dangqian as 1.
 */
namespace Beldevo.Year_2017_Rep.View.fxbjy
{
    public enum ShowAreaItem
    {
        quanbu, dangqian
    }
}
