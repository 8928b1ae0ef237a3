/*
 * Declares a two-value enum with allFXB as 0 and valiteFXB as 1.
 */
namespace Beldevo.Year_2017_Rep.View.fxbjy
{
    public enum FXBCategory
    {
        allFXB, valiteFXB
    }
}
