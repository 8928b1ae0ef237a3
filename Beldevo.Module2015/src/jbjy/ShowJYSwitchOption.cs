/*
 * Declares a three-choice enum that is not marked as flags.
 */
namespace Beldevo.Module2015.jbjy
{
    public enum ShowJYSwitchOption
    {
        /// <summary>
        /// All is 0, so it is the default value.
        /// </summary>
        All,
        Formula,
        Unit,
    }
}
