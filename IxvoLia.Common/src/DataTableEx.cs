using System.Data;

namespace IxvoLia.Common
{
    /// <summary>
    /// The data of one indicator of a transcription (过录) table with its titles, as the views hand it to the
    /// table generators: Indicator is the indicator (zhibiao), TableIndex the table number (ZBBH), Theme1/Theme2
    /// the table's titles; SecondDataTable holds the compared (last year's) data where the table is compared.
    /// </summary>
    public class DataTableEx
    {
        public string Indicator { get; set; }

        public string TableIndex { get; set; }

        public string Theme1 { get; set; }

        public string Theme2 { get; set; }

        public DataTable DataTable { get; set; }

        public DataTable SecondDataTable { get; set; }
    }

    /// <summary>
    /// The data of one summary table (综表) for the comparison table: MoneyChange is the factor money values are
    /// multiplied by (e.g. 0.0001 for ten thousand yuan), TianBaoDanWei the reporting unit's name.
    /// </summary>
    public class ZBDataTableEx : DataTableEx
    {
        public double MoneyChange { get; set; }

        public string TianBaoDanWei { get; set; }
    }
}
