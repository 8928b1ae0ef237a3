namespace IxvoLia.Unity.DMClass
{
    /// <summary>
    /// One code table (XXDM, DQDM, LSGXDM, XXLBDM, DMPPGXB): its code, the query that reads it and the table it reads.
    /// </summary>
    public class DMDetailClass
    {
        public string Code { get; set; }
        public string SqlQuery { get; set; }
        public string TableName { get; set; }
    }
}
