/*
 * Declares a four-value enum numbered from all at 0 to bianhua at 3.
 */
namespace Beldevo.Year_2017_Rep.View.fxbjy
{
    public enum ShowSortItem
    {
        all, diqu, zhibiao, bianhua
    }
}
