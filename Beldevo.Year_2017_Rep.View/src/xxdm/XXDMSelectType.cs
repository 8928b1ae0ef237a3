/*
 * Declares a plain enum, not flags, so J1J2 is its own value 2.
 */
namespace Beldevo.Year_2017_Rep.View.xxdm
{
    public enum XXDMSelectType
    {
        J1, J2, J1J2
    }
}
