/*
 * Reads four boolean switches from appSettings on every get, with no caching, so an edited
 * configuration value is picked up on the next read.
 */
using System.Configuration;

namespace Beldevo.Model
{
    public class CommentConfig
    {
        public static bool SystemFormulaCanEdite
        {
            get
            {
                bool result = false;
                // The key is the inverse of the property. Only the exact text "false" under
                // SystemFormulaCanNotEdit makes editing allowed, so a missing key or "False" keeps
                // it off.
                if (ConfigurationManager.AppSettings["SystemFormulaCanNotEdit"] == "false")
                {
                    result = true;
                }
                return result;
            }
        }


        /// <summary>
        /// 运行中间结果
        /// </summary>
        public static bool RunIntermediateResults
        {
            get
            {
                // Defaults to true. Only the exact lowercase "false" turns it off, so a missing
                // key, "False" or "0" all leave it on; CheckVer and Validate follow the same rule.
                bool result = true;
                if (ConfigurationManager.AppSettings["RunIntermediateResults"] == "false")
                {
                    result = false;
                }
                return result;
            }
        }

        public static bool CheckVer
        {
            get
            {
                bool result = true;
                if (ConfigurationManager.AppSettings["CheckVer"] == "false")
                {
                    result = false;
                }
                return result;
            }
        }


        /// <summary>
        /// 验证
        /// </summary>
        public static bool Validate
        {
            get
            {
                bool result = true;
                if (ConfigurationManager.AppSettings["Validate"] == "false")
                {
                    result = false;
                }
                return result;
            }
        }
    }
}
