using System.Collections.Generic;
using IxvoLia.Model;

namespace Beldevo.Year_2017_Rep.FormulaService.FormulaService
{
    /// <summary>
    /// The tips of the last check run over the temporary tables (JTableVaildateProcesser, 004,
    /// clears it before a run; the check list and its Excel export read it).
    /// </summary>
    public class ValidateTempCheckDatas
    {
        private static readonly ValidateTempCheckDatas _instance = new ValidateTempCheckDatas();

        public static ValidateTempCheckDatas Instance
        {
            get { return _instance; }
        }

        private readonly List<ModelValidtip> _ModelModelValidtipList = new List<ModelValidtip>();

        public List<ModelValidtip> ModelModelValidtipList
        {
            get { return _ModelModelValidtipList; }
        }
    }
}
