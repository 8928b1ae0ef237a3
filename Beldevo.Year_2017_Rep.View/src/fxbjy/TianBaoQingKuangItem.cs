/*
 * Declares a three-value enum: quanbu is 0, yitianbao 1, weitianbao 2.
 */
namespace Beldevo.Year_2017_Rep.View.fxbjy
{
    public enum TianBaoQingKuangItem
    {
        quanbu,yitianbao,weitianbao
    }
}
