/*
 * Exposes settings from the configuration file's appSettings section as static read-only
 * properties, plus one region-code test. Each boolean property reads its key again on every get,
 * so an edited setting counts from the next read; only MaxXmlCount keeps its first parsed value.
 * Matching is exact and case-sensitive. A flag that defaults to true turns off only on the string
 * "false", and one that defaults to false turns on only on "true". So "False", " true" or a
 * missing key all keep the default.
 */
using System.Configuration;


namespace Beldevo.Model
{
    /// <summary>
    /// 功能：处理程序配置配置
    /// </summary>
    public class CommentConfig
    {
        /// <summary>
        /// 检测人工和公式化表格是否修改过
        /// </summary>
        public static bool SystemFormulaCanEdite
        {
            get
            {
                bool ret = false;
                // The key asks whether formulas can NOT be edited, so only its exact value "false"
                // makes this property return true; a missing key gives false.
                if (System.Configuration.ConfigurationManager.AppSettings["SystemFormulaCanNotEdit"] == "false")
                {
                    ret = true;
                }
                return ret;
            }
        }

        /// <summary>
        /// 是否检查运行中间结果
        /// </summary>
        public static bool RunIntermediateResults
        {
            get
            {
                bool ret = true;

                if (System.Configuration.ConfigurationManager.AppSettings["RunIntermediateResults"] == "false")
                {
                    ret = false;
                }
                return ret;
            }
        }

        /// <summary>
        /// 版本检查
        /// </summary>
        public static bool CheckVer
        {
            get
            {
                bool ret = true;

                if (System.Configuration.ConfigurationManager.AppSettings["CheckVer"] == "false")
                {
                    ret = false;
                }
                return ret;
            }
        }

        /// <summary>
        /// 核验开关
        /// </summary>
        public static bool Validate
        {
            get
            {
                bool ret = true;

                if (System.Configuration.ConfigurationManager.AppSettings["Validate"] == "false")
                {
                    ret = false;
                }
                return ret;
            }
        }

        /// <summary>
        /// 分级审核中是否自动核验(只有在新单位添加是才生效)
        /// </summary>
        public static bool SplitAutoValidate
        {
            get
            {
                bool ret = false;

                // Unlike most flags here, this one defaults to false.
                if (System.Configuration.ConfigurationManager.AppSettings["SplitAutoValidate"] == "true")
                {
                    ret = true;
                }
                return ret;
            }
        }

        /// <summary>
        /// fxbLastyear
        /// </summary>
        public static string FxbLastyear
        {
            get
            {
                // Returned raw, and null when the key is absent; CommenTableName splits it on
                // commas.
                return System.Configuration.ConfigurationManager.AppSettings["fxbLastyear"];
            }
        }

        /// <summary>
        /// 最大上报xml数目
        /// </summary>
        private static int _MaxXmlCount = 0;
        public static int MaxXmlCount
        {
            get
            {
                // Zero marks "not read yet". After the first call the value is at least 100, so
                // this block runs only once and later configuration changes are not seen.
                if (_MaxXmlCount == 0)
                {
                    if (System.Configuration.ConfigurationManager.AppSettings["MaxXmlCount"] != null)
                    {
                        // A failed parse sets _MaxXmlCount to 0, which the next check turns into
                        // 5000.
                        int.TryParse(System.Configuration.ConfigurationManager.AppSettings["MaxXmlCount"], out _MaxXmlCount);
                    }

                    // Values below 100, including 0 and negatives, fall back to 5000: "50" gives
                    // 5000, "200" gives 200 and "abc" gives 5000.
                    if (_MaxXmlCount < 100)
                    {
                        _MaxXmlCount = 5000;
                    }
                }
                return _MaxXmlCount;
            }
        }

        /// <summary>
        /// 是否是直辖市(北京、上海、天津、重庆)
        /// </summary>
        /// <param name="DQDM"></param>
        /// <returns></returns>
        public static bool IsMunicipalities(string DQDM)
        {
            // Compares the whole string ignoring case, so only exact two-character codes match:
            // "31" gives true, while "310000" and null give false.
            return ((string.Compare(DQDM, "11", true) == 0) || (string.Compare(DQDM, "12", true) == 0) || (string.Compare(DQDM, "31", true) == 0) || (string.Compare(DQDM, "50", true) == 0));
        }

        /// <summary>
        /// 网络上报：the transfer screens offer sending packages to the server only when the setting is exactly
        /// "true" (off by default, the row stays closed).
        /// </summary>
        public static bool NetworkReport
        {
            get
            {
                return System.Configuration.ConfigurationManager.AppSettings["NetworkReport"] == "true";
            }
        }

        /// <summary>
        /// 是否把密码添加到账户名后面
        /// </summary>
        public static bool IsAddPasswordToAccount
        {
            get
            {
                bool isAddPasswordToAccount = false;
                // Defaults to false; only the exact value "true" turns it on.
                if (System.Configuration.ConfigurationManager.AppSettings["AddPasswordToAccount"] == "true")
                {
                    isAddPasswordToAccount = true;
                }
                return isAddPasswordToAccount;
            }
        }
    }
}
