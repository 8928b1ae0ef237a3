/*
 * Declares a three-value enum: All is 0, Commented 1, NoCommented 2.
 */
namespace Beldevo.Year_2017_Rep.View.jybdsm
{
    public enum CommentType
    {
        All,Commented,NoCommented
    }
}
