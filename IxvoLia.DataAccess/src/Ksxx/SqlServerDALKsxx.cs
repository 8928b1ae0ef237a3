namespace IxvoLia.DataAccess.Ksxx
{
    /// <summary>
    /// 快速查询(SqlServer): the same statements (as the 2015 edition runs them), names quoted in brackets.
    /// </summary>
    public class SqlServerDALKsxx : MySqlDALKsxx
    {
        protected override string QuoteIdentifier(string name)
        {
            string[] parts = name.Split('.');
            for (int i = 0; i < parts.Length; i++)
            {
                parts[i] = "[" + parts[i].Replace("]", "]]") + "]";
            }
            return string.Join(".", parts);
        }
    }
}
