namespace IxvoLia.JTableLibUnity
{
    /// <summary>
    /// Whether the base-table data changed since the analysis tables were last built (the 2017 views): a data
    /// import marks it (jbEdit), building the base-year analysis tables clears it (fxbProduce), and the
    /// analysis-table check screens open only while it is clear (isFxbjyEnabled). Kept for the running
    /// program only.
    /// </summary>
    public class DataState
    {
        private static readonly DataState instance = new DataState();
        private bool jbChanged;

        public static DataState Instance
        {
            get { return instance; }
        }

        public void jbEdit()
        {
            jbChanged = true;
        }

        public void fxbProduce()
        {
            jbChanged = false;
        }

        public bool isFxbjyEnabled()
        {
            return !jbChanged;
        }
    }
}
