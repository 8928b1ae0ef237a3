/*
 * Runs one validation formula against a loaded data set and turns the outcome into a
 * ModelValidtip. A caller first hands over the data, school settings, formula item and split mode
 * through InitialDate, then calls Validate. Validate builds a fresh result with Check true, asks
 * CanRun whether the formula applies to this split, and lets the subclass's
 * ModelFormulaItemExecute clear Check on failure. Subclasses build the formula's ordered argument
 * list in CsParams, using AddRuleParserParams for system-sourced values. When a check fails and
 * the static switch is on, each intermediate item runs through its own action and the joined
 * values go into Fresult.
 */
using IxvoLia.JTableLibUnity.Model;
using Beldevo.Model;
using Beldevo.Model._2015;
using IxvoLia.Model;
using IxvoLia.Unity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace Beldevo.Formula.FormulaService
{
    /// <summary>
    /// FormulaAction - 公式执行器
    /// </summary>
    public abstract class FormulaAction
    {
        /// <summary>
        /// Per-instance logger; Validate uses it only to note a failure before rethrowing.
        /// </summary>
        private log4net.ILog Loger = log4net.LogManager.GetLogger("FormulaAction");

        /// <summary>
        /// Shared by every action; the static constructor replaces this default with
        /// CommentConfig.RunIntermediateResults once, before the type is first used.
        /// </summary>
        private static bool RunIntermediateResults = true;

        /// <summary>
        /// Ordered argument list for the formula method; the field keeps its contents between
        /// calls, so subclasses clear it before building.
        /// </summary>
        protected List<object> CsParams = new List<object>();

        protected DataSet _DataSet;

        protected JTableSetting _JTableSetting;

        protected ModelFormulaItem _ModelFormulaItem;

        protected ModelValidtip _ModelValidtip;

        protected int _Split;

        static FormulaAction()
        {
            RunIntermediateResults = CommentConfig.RunIntermediateResults;
        }

        /// <summary>
        /// Must run before Validate: InitialModelValidtip and CanRun dereference the data set,
        /// settings and formula item stored here.
        /// </summary>
        public void InitialDate(DataSet __dataSet, JTableSetting __shoolInf, ModelFormulaItem __mfItem, int __split)
        {
            _Split = __split;
            _DataSet = __dataSet;
            _JTableSetting = __shoolInf;
            _ModelFormulaItem = __mfItem;
        }

        /// <summary>
        /// 校验入口
        /// </summary>
        /// <returns></returns>
        public virtual ModelValidtip Validate()
        {
            try
            {
                // A new result on each call, so nothing from a previous Validate carries over; it
                // must exist before execution because AddRuleParserParams reads its ZXXCFXXLB.
                _ModelValidtip = InitialModelValidtip();
                // When the formula does not apply to this split, Check stays true and the formula
                // counts as passed, so no Fresult is built either.
                if (CanRun())
                {
                    ModelFormulaItemExecute();
                }
                if (_ModelValidtip.Check == false && RunIntermediateResults == true)    //存在中间项  且 校验错误
                {
                    GetFresult();
                }
            }
            catch (Exception ex)
            {
                Loger.Debug("执行校验失败");
                throw ex;
            }
            return _ModelValidtip;
        }

        /// <summary>
        /// 执行公式
        /// </summary>
        protected abstract void ModelFormulaItemExecute();

        /// <summary>
        /// 中间项执行方式
        /// </summary>
        /// <returns></returns>
        public virtual string IntermediateResultsExecute()
        {
            return string.Empty;
        }

        /// <summary>
        /// Appends exactly one value and returns true only for parameters of type XTCSLY; for any
        /// other type nothing is added and false is returned, so the caller must supply that
        /// argument itself.
        /// </summary>
        protected virtual bool AddRuleParserParams(ModelParamMapColumn mmc)
        {

            #region 添加参数

            bool Success = false;

            if (mmc.ParamType == (int)ParamType.XTCSLY)
            {
                switch (mmc.ParamName)
                {
                    case "dwdm":
                        CsParams.Add(_JTableSetting.DWDM.ToString());
                        break;

                    case "dqdm":
                        CsParams.Add(_JTableSetting.DQDM.ToString());
                        break;

                    case "lsgxdm":
                        CsParams.Add(_JTableSetting.LSGXDM.ToString());
                        break;

                    case "xxlbdm":
                        // With the XXLBDM split the school category from the settings is used;
                        // otherwise the value is the current result's ZXXCFXXLB, read earlier from
                        // the data set's first table.
                        if (_Split == (int)CommentSplit.XXLBDM)
                        {
                            CsParams.Add(_JTableSetting.XXLBDM.ToString());
                            break;
                        }
                        else
                        {
                            CsParams.Add(_ModelValidtip.ZXXCFXXLB.ToString());
                            break;
                        }

                    case "cxfldm":
                        CsParams.Add(_JTableSetting.CXFLDM.ToString());
                        break;

                    default:
                        // Any other system parameter name is read as a string from row 0 of the
                        // mapped table and column.
                        string ParamValue = _DataSet.Tables[mmc.DbTableName].Achieve<string>(0, mmc.DbColumnName);
                        CsParams.Add(ParamValue);
                        break;
                }
                Success = true;
            }

            #endregion 添加参数

            return Success;
        }

        /// <summary>
        /// Each intermediate item gets its own action from the factory by its RunType, so every
        /// item needs a RunType the factory knows, since the factory returns null for others.
        /// </summary>
        private void GetFresult()
        {
            StringBuilder sb = new StringBuilder();
            foreach (var item in _ModelFormulaItem.IntermediateResultsList)
            {
                var action = FormulaActionFactory.CreateFormulaAction(item.RunType);
                action.InitialDate(_DataSet, _JTableSetting, item, _Split);
                // The nested result must exist before IntermediateResultsExecute, because
                // parameter building reads its ZXXCFXXLB.
                action._ModelValidtip = action.InitialModelValidtip();
                var temp = action.IntermediateResultsExecute();
                sb.AppendFormat("{0}{1}", temp, FormulaCommentString.CELLFieldJionStr);
            }
            if (_ModelFormulaItem.IntermediateResultsList.Count > 0)
            {
                // Separator characters are trimmed from both ends, so values 3 and 5 become an
                // opening bracket, 3, one separator, 5 and a closing bracket.
                _ModelValidtip.Fresult = string.Format("[{0}]", sb.ToString().Trim(new char[] { FormulaCommentString.CELLFieldJionStr }));
                return;
            }
            // With no intermediate items a fixed placeholder pair is stored instead.
            _ModelValidtip.Fresult = "[0,0]";
        }

        /// <summary>
        /// Items whose SplitState equals CommentSplit.SplitState run under every split. Otherwise
        /// the CFXXLBDM split runs the item when cfxxlbdmCanRun is true, the ZXXCFXXLB split only
        /// when it is false, and any other split always runs it.
        /// </summary>
        protected bool CanRun()
        {
            if (_ModelFormulaItem.SplitState == (int)CommentSplit.SplitState)
            {
                return true;
            }

            bool canRun = true;
            if (_Split == (int)CommentSplit.CFXXLBDM)
            {
                canRun = cfxxlbdmCanRun();
            }
            else if (_Split == (int)CommentSplit.ZXXCFXXLB)
            {
                canRun = !cfxxlbdmCanRun();
            }
            return canRun;
        }

        /// <summary>
        /// Returns false only when the item's SplitState is ZXXCFXXLB, the school's XXLBDM is one
        /// of the three listed CommentCSchool categories, and it equals the record's ZXXCFXXLB;
        /// every other case returns true.
        /// </summary>
        private bool cfxxlbdmCanRun()
        {
            bool canRun = true;
            short[] Cfxxlbdms = new[] { (short)CommentCSchool.小学招生学校, (short)CommentCSchool.小学附属幼儿园, (short)CommentCSchool.旧制小学 };
            if (_ModelFormulaItem.SplitState == (int)CommentSplit.ZXXCFXXLB && Cfxxlbdms.Contains(_JTableSetting.XXLBDM))
            {
                if (_JTableSetting.XXLBDM == _ModelValidtip.ZXXCFXXLB)
                {
                    canRun = false;
                }
                else
                {
                    canRun = true;
                }
            }
            return canRun;
        }

        /// <summary>
        /// Starts as passed and copies identifying fields from the settings and the formula item;
        /// ZXXCFXXLB is taken from row 0, column zxxcfxxlb, of the data set's first table.
        /// </summary>
        private ModelValidtip InitialModelValidtip()
        {
            return new ModelValidtip
            {
                Check = true,
                DWDM = _JTableSetting.DWDM,
                ZXXCFXXLB = _DataSet.Tables[0].Achieve<short>(0, "zxxcfxxlb"),
                FormulaID = _ModelFormulaItem.FormulaID,
                Formula = _ModelFormulaItem.Formula,
                ERRORINFO = _ModelFormulaItem.ErrorInfo,
                FType = (SByte)_ModelFormulaItem.FType,
                JBDM = _ModelFormulaItem.JBDM,
                DWOption = _JTableSetting.DWOption,
                DQDM = _JTableSetting.DQDM
            };
        }
    }
}
