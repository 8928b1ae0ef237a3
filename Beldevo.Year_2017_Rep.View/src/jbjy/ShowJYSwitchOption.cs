/*
 * Declares a five-value enum numbered from All at 0 to NonCommented at 4.
 */
namespace Beldevo.Year_2017_Rep.View.jbjy
{
    public enum ShowJYSwitchOption
    {
        All,Formula,DanWei,Commented,NonCommented
    }
}
