/*
 * Exposes the settings of a ZBBase as public properties: auto-properties for code strings and for
 * lists of codes, and pass-through properties that read and write underscore-prefixed fields such
 * as _ZBBH, _IsXZHZ and _Conn. GuoLulevel and SchoolOrXiangjiGuoLuLevel are static, so all ZBBase
 * instances share one value of each.
 */
using IxvoLia.Configuration;
using Beldevo.Year_2017_Rep.DataAccess;

using System.Collections.Generic;
using IxvoLia.BusinessRelatedControl;
using System.Windows.Controls;

namespace Beldevo.Year_2017_Rep.View.zbsc
{
    /// <summary>
    /// 报告书指标类---地级市
    /// </summary>
    public partial class ZBBase
    {
        /// <summary>
        /// 指标编号
        /// </summary>
        public string ZBBH
        {
            // The getter and setter pass the value straight to and from _ZBBH without checks, so a
            // null or empty number is stored as given.
            get { return _ZBBH; }
            set { _ZBBH = value; }
        }
        public string SXMZ { get; set; }
        /// <summary>
        /// 行政区划
        /// </summary>
        public string XZQH { get; set; }
        public string GMLQ { get; set; }
        /// <summary>
        /// 必监属性
        /// </summary>
        public string BJSX { get; set; }
        /// <summary>
        /// 季监属性
        /// </summary>
        public string JJSX { get; set; }
        public string LPTK { get; set; }
        /// <summary>
        /// 地区标识
        /// </summary>
        public string DQBS { get; set; }

        /// <summary>
        /// The nine lists ending in Xzhz have no initializer, so each stays null until a caller
        /// assigns it.
        /// </summary>
        public List<string> LsgxdmsXzhz { get; set; }
        public List<string> XxdmsXzhz { get; set; }
        public List<string> XxlbdmsXzhz { get; set; }
        public List<string> GxsxdmXzhz { get; set; }
        public List<string> XxbsXzhz { get; set; }
        public List<string> MzxxXzhz { get; set; }
        public List<string> PhxXzhz { get; set; }
        public List<string> ZHLGXzhz { get; set; }
        public List<string> CxfldmsXzhz { get; set; }
        /// <summary>
        /// 是否行政汇总
        /// </summary>
        public bool IsXZHZ {
            get { return _IsXZHZ; }
            set { _IsXZHZ = value; }
        }
        /// <summary>
        /// GenerateLevelNum3 and GenerateLevelNum4 are separate flags, and setting one leaves the
        /// other unchanged.
        /// </summary>
        public bool GenerateLevelNum3 {
            get { return _GenerateLevelNum3; }
            set { _GenerateLevelNum3 = value; }
        }
        public bool GenerateLevelNum4 {
            get { return _GenerateLevelNum4; }
            set { _GenerateLevelNum4 = value; }
        }
        
        /// <summary>
        /// Assigning this through any instance's code changes the level that every other ZBBase
        /// reads.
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

        /// <summary>
        /// The setter has no null check, so Conn stays unset until a caller supplies a
        /// ConnectionBase.
        /// </summary>
        public Beldevo.Year_2017_Rep.DataAccess.ConnectionBase Conn
        {
            get { return _Conn; }
            set { _Conn = value; }
        }

    }

}
