namespace Beldevo.Model.Enums
{
    /// <summary>
    /// How an account enters its codes (the accounttype the year database keeps): Upper (0) is the
    /// province/city level that enters everything in one summary account; its year database gets
    /// only the t0 tables, and its rootdwdm is the unit itself. Every other value is the
    /// level-by-level entry of a prefecture, with the t1 tables as well.
    /// </summary>
    public enum AccountType
    {
        Upper = 0
    }
}
