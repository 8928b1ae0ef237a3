/*
 * Exposes ZBBase state as get/set properties. Some wrap private fields with no checks, others are
 * auto-properties, and two are static, so every ZBBase instance shares their values.
 */
using System.Collections.Generic;
using IxvoLia.Configuration;
using IxvoLia.DataAccess;
using IxvoLia.Model;
using IxvoLia.BusinessRelatedControl;
using GrapeCity.Windows.SpreadSheet.Data;
namespace IxvoLia.View.Indicators
{
    public partial class ZBBase
    {
        public bool GenerateLevelNum3
        {
            get { return _GenerateLevelNum3; }
            set { _GenerateLevelNum3 = value; }
        }

        public bool GenerateLevelNum4
        {
            get { return _GenerateLevelNum4; }
            set { _GenerateLevelNum4 = value; }
        }

        /// <summary>
        /// 指标编号
        /// </summary>
        public string IndicatorCode
        {
            // Reads and writes the buildingCode field, so IndicatorCode and any code using
            // buildingCode see one value.
            get { return buildingCode; }
            set { buildingCode = value; }
        }

        public string SXMZ { get; set; }

        /// <summary>
        /// 行政区划
        /// </summary>
        public string AdministrativeDivision { get; set; }

        public string GMLQ { get; set; }

        public string BJSX { get; set; }

        public string JJSX { get; set; }

        public string LPTK { get; set; }

        public string DQBS { get; set; }

        /// <summary>
        /// Has no initializer, so it stays null until a caller assigns a list.
        /// </summary>
        public List<string> LsgxdmsXzhz { get; set; }

        /// <summary>
        /// 是否乡镇汇总
        /// </summary>
        public bool IsTownshipSummary
        {
            get { return isTownshipSummary; }
            set { isTownshipSummary = value; }
        }

        /// <summary>
        /// Static, so one assignment changes the value seen by every ZBBase instance.
        /// </summary>
        public static string GuoLulevel
        {
            get { return _GuoLulevel; }
            set { _GuoLulevel = value; }
        }

        public static string SchoolOrXiangjiGuoLuLevel
        {
            get { return _SchoolOrXiangjiGuoLuLevel; }
            set { _SchoolOrXiangjiGuoLuLevel = value; }
        }

        public ConnectionBase Conn
        {
            // Returns whatever ConnectionBase was last assigned; the getter creates no connection.
            get { return _Conn; }
            set { _Conn = value; }
        }
    }
}
