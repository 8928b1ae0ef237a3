/*
 * Declares a four-value enum numbered from All at 0 to changedReason at 3.
 */
namespace Beldevo.Year_2017_Rep.View.jybdsm
{
    public enum ShowSwitch
    {
        All,DWMC,zhibiaoName,changedReason
    }
}
