using System;

namespace Beldevo.Model._2015
{
    /// <summary>
    /// One selected summary table (综表) of a region in the selection-summary window: the table of a
    /// ModelZBInfo for one region code. No part held it; the members are the ones the window sets
    /// and reads.
    /// </summary>
    [Serializable]
    public class ModelXZHZZBInfo
    {
        public string ZBBH { get; set; }
        public string TableName { get; set; }
        public string BIAOTI1 { get; set; }
        public string LSJBDM { get; set; }
        public string LSJBMC { get; set; }
        public string DQDM { get; set; }
        public string DQMC { get; set; }
    }
}
