using System;
using System.Linq;
using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLibUnity.Model;
using Beldevo.Year_2017_Rep.DataAccess.Region;
using Beldevo.Year_2017_Rep.DataAccess;
using System.Windows;
using Beldevo.Year_2017_Rep.DataAccess.School;
using Beldevo.Year_2017_Rep.DataAccess.JTableDataState;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Data;
using System.IO;
using IxvoLia.Unity;
using Beldevo.Year_2017_Rep.Model._2015;
using KV = IxvoLia.Unity.GenericKV<string, string, string, string, string, string, string, string, string>;

namespace Beldevo.Year_2017_Rep.View.jblr
{
    /// <summary>
    /// Validates a reporting unit and, on success, fills the derived name and code fields of the
    /// setting in place; the caller must use the same instance afterwards.
    /// Instance also holds the settings of the analysis-table (fxb) check, the fxb comparison, the
    /// reasons and the data comparison (sjdb), read once from named sheets of the settings workbook
    /// jtable/2016/setting.xlsx under the program folder (first row: column names; rows with an
    /// empty first column are skipped; a missing sheet gives an empty list):
    /// - "fxb": table, name (the checked analysis tables: Key1, Key2)
    /// - "fxbjy": dqdm, table, fxbname, zhibiao, xuhao, range, changetype, reason, cells
    ///   (Key1 table in lower case as the check writes it, e.g. f2_1_2_1_x_5_4, Key2 fxbname,
    ///   Key3 zhibiao, Key5 xuhao e.g. f06, Key6 range e.g. (10,50), Key7 changetype e.g. 增加,
    ///   Key8 reason, Key9 cells e.g. f2_1_f06,f2_2_f03; dqdm picks the rows of
    ///   getFxbJYInfoList, 00 the whole country)
    /// - "fxbdb" and "fxbzhibiaodb": table, fxbname, zhibiao, id, xuhao, level, isjy (Key1 to Key7;
    ///   id the indicator number e.g. 3.1, level its depth in the indicator tree, isjy 1 or 0)
    /// - "yy": table, column, row, col (Key1, Key3 data column, Key4 sheet row, Key5 sheet column)
    /// - "sjdb_gx" and "sjdb_fgx": currentTable, lastTable, currentColumns, lastColumns,
    ///   displayNames (the last three comma-separated, in the same order)
    /// </summary>
    public class JTableSettingHelper
    {
        private static JTableSettingHelper _instance;

        public static JTableSettingHelper Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new JTableSettingHelper();
                }
                return _instance;
            }
        }

        List<KV> _fxbInfoList;
        List<KV> _fxbJYInfoList;
        ILookup<string, KV> _fxbJYInfoByDqdm;
        List<KV> _yyColumnList;
        List<ModelDBInfo> _modelDBInfoList;
        List<ModelDBInfo> _modelFGAODBInfoList;

        /// <summary>校验分析表的指标</summary>
        public List<KV> SettingFXBDBList { get; private set; }
        /// <summary>分析表的全部指标</summary>
        public List<KV> SettingFXBZHIBIAODBList { get; private set; }

        public JTableSettingHelper()
        {
            _fxbInfoList = ReadSheet("fxb", "table", "name").Select(ToKV).ToList();
            List<string[]> jyRows = ReadSheet("fxbjy", "table", "fxbname", "zhibiao", null, "xuhao", "range", "changetype", "reason", "cells", "dqdm");
            _fxbJYInfoList = jyRows.Select(ToKV).ToList();
            _fxbJYInfoByDqdm = jyRows.ToLookup(v => v[9], ToKV);
            SettingFXBDBList = ReadSheet("fxbdb", "table", "fxbname", "zhibiao", "id", "xuhao", "level", "isjy").Select(ToKV).ToList();
            SettingFXBZHIBIAODBList = ReadSheet("fxbzhibiaodb", "table", "fxbname", "zhibiao", "id", "xuhao", "level", "isjy").Select(ToKV).ToList();
            _yyColumnList = ReadSheet("yy", "table", null, "column", "row", "col").Select(ToKV).ToList();
            _modelDBInfoList = ReadModelDBInfoList("sjdb_gx");
            _modelFGAODBInfoList = ReadModelDBInfoList("sjdb_fgx");
        }

        /// <summary>
        /// The values of the named columns of each row of the sheet (at least nine per row; a null
        /// name leaves its place empty).
        /// </summary>
        private static List<string[]> ReadSheet(string sheetName, params string[] columns)
        {
            List<string[]> rows = new List<string[]>();
            DataTable dt = GemBoxExcelHelper.ExportToDatatable(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "jtable/2016/setting.xlsx"), sheetName);
            if (dt == null)
            {
                return rows;
            }
            foreach (DataRow item in dt.Rows)
            {
                string[] values = new string[Math.Max(9, columns.Length)];
                for (int i = 0; i < columns.Length; i++)
                {
                    if (columns[i] != null)
                    {
                        values[i] = Convert.ToString(item[columns[i]]);
                    }
                }
                // Rows without a table are dropped, so blank spreadsheet lines never match a
                // lookup.
                if (!string.IsNullOrEmpty(values[0]))
                {
                    rows.Add(values);
                }
            }
            return rows;
        }

        private static KV ToKV(string[] v)
        {
            return new KV(v[0], v[1], v[2], v[3], v[4], v[5], v[6], v[7], v[8]);
        }

        private static List<ModelDBInfo> ReadModelDBInfoList(string sheetName)
        {
            return ReadSheet(sheetName, "currentTable", "lastTable", "currentColumns", "lastColumns", "displayNames")
                .Select(v => new ModelDBInfo
                {
                    currentTable = v[0],
                    lastTable = v[1],
                    currentColumns = v[2].Split(','),
                    lastColumns = v[3].Split(','),
                    displayNames = v[4].Split(',')
                }).ToList();
        }

        /// <summary>校验的分析表：Key1 表名，Key2 显示名称</summary>
        public List<KV> getFxbInfoList()
        {
            return _fxbInfoList;
        }

        /// <summary>校验的分析表，表名与表号为 getFxbInfoList 的两列</summary>
        public List<IxvoLia.Model.ModelFXBInfo> SelectByIsJYTable()
        {
            return _fxbInfoList.Select(kv => new IxvoLia.Model.ModelFXBInfo() { TableName = kv.Key1, FXBBH = kv.Key2 }).ToList();
        }

        /// <summary>地区（dqdm）的分析表校验设置</summary>
        public List<KV> getFxbJYInfoList(string dqdm)
        {
            return _fxbJYInfoByDqdm[dqdm].ToList();
        }

        /// <summary>表中校验的列（序号，大写）</summary>
        public List<string> getFxbJYInfoXhList(string tableName)
        {
            return fxbjy.Utils.CommonUtil.getJYXuhaoList(_fxbJYInfoList, tableName);
        }

        /// <summary>表的这一列是否校验</summary>
        public bool isJY(string fxbdm, string xuhao)
        {
            return fxbjy.Utils.CommonUtil.isJY(_fxbJYInfoList, fxbdm, xuhao);
        }

        /// <summary>表的这一列的指标名称，未设置时为 null</summary>
        public string getZhibiaoName(string tableName, string xuhao)
        {
            KV kv = _fxbJYInfoList.FirstOrDefault(i => string.Equals(i.Key1, tableName, StringComparison.OrdinalIgnoreCase) && string.Equals(i.Key5, xuhao, StringComparison.OrdinalIgnoreCase));
            return kv == null ? null : kv.Key3;
        }

        /// <summary>表中有原因说明的单元格</summary>
        public List<KV> getYYColumnList(string tableName)
        {
            return _yyColumnList.Where(i => string.Equals(i.Key1, tableName, StringComparison.OrdinalIgnoreCase)).ToList();
        }

        /// <summary>高校上年/本年数据对比的表与列</summary>
        public List<ModelDBInfo> getModelDBInfoList()
        {
            return _modelDBInfoList;
        }

        /// <summary>非高校上年/本年数据对比的表与列</summary>
        public List<ModelDBInfo> getModelFGAODBInfoList()
        {
            return _modelFGAODBInfoList;
        }

        /// <summary>
        /// 检查填报单位设置值是否合法
        /// </summary>
        public static bool CheckSetting(JTableSetting setting)
        {
            //地区代码
            if (string.IsNullOrEmpty(setting.DQDM))
            {
                // Each failure shows a message and returns false at once, so later checks and
                // field fills never run for an invalid setting.
                MessageBox.Show("地区代码为空");
                return false;
            }
            IDALRegion idalRegion = DALResolver.Instance.Resolve<IDALRegion>();
            var dqModel = idalRegion.Select(setting.DQDM, false, "regioninfo", "");
            if (dqModel == null)
            {
                MessageBox.Show("地区代码不存在");
                return false;
            }
            // The region name is copied before the unit code is checked, so a setting that fails
            // later may already have DQMC changed.
            setting.DQMC = dqModel.DQMC;
            //单位代码
            if (string.IsNullOrEmpty(setting.DWDM))
            {
                MessageBox.Show("单位代码为空");
                return false;
            }
            // A unit code equal to the region code (ignoring case) marks an education
            // administration department rather than a school.
            if (string.Compare(setting.DQDM,setting.DWDM,true)==0)
            {
                // Such a department must leave affiliation, school type and urban-rural codes at
                // zero or below; any positive value rejects the setting.
                if (setting.LSGXDM > 0 || setting.XXLBDM > 0 || setting.CXFLDM > 0)
                {
                    MessageBox.Show("当单个单位为教育行政部门时，隶属关系代码，学校类别代码，城乡分类代码不应有有效值");
                    return false;
                }
                setting.DWMC = dqModel.DQMC;
            }
            // School checks run only for non-department units and are skipped entirely on SQL
            // Server, where the setting is accepted without looking up the school.
            if (string.Compare(setting.DQDM,setting.DWDM,true)!=0 
                //sqlserver数据库，无DWDM,无需校验
                && DALResolver.Instance.DataBaseOption!=IxvoLia.Model.Enums.DataBaseOptions.SqlServer)
            {
                IDALSchool idalSchool = DALResolver.Instance.Resolve<IDALSchool>();
                var schoolModel = idalSchool.SelectDetail(setting.DWDM, false);
                if (schoolModel == null)
                {
                    MessageBox.Show("当单个单位为学校时，学校不存在");
                    return false;
                }
                // A ZXXLB of 2 marks a merged school whose data is reported under the school code
                // in ZXXXXDM.
                if (schoolModel.ZXXLB == 2)
                {
                    MessageBox.Show(string.Format("当前学校是被合并校，数据合并到{0}填报", schoolModel.ZXXXXDM));
                    return false;
                }
                if (string.Compare(setting.DQDM,schoolModel.DQDM,true)!=0)
                {
                    MessageBox.Show("学校不归属当前给定的地区");
                    return false;
                }
                //数据状态为空数据时，则不进去数据录入界面
                IDALJTableDataState dalJTableDataState = DALResolver.Instance.Resolve<IDALJTableDataState>();
                var states = dalJTableDataState.Select(schoolModel.XXDM);
                // Only the first returned state is inspected; a state of 3 means an empty-data
                // statement was filed, so entry is refused.
                if (states != null && states.Count > 0 && states[0].State == 3)//空数据说明
                {
                    MessageBox.Show("该学校已填写空数据说明，无需填写数据", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return false;
                }
                setting.DWMC = schoolModel.XXMC;
                setting.LSGXDM = schoolModel.LSGXDM;
                setting.LSGXMC = schoolModel.LSGXMC;
                setting.XXLBDM = schoolModel.XXLBDM;
                setting.XXLBMC = schoolModel.XXLBMC;
                setting.CXFLDM = schoolModel.CXFLDM;
                setting.CXFLMC = schoolModel.CXFLMC;
                // JGS is cast to int, so a fractional or out-of-range value from the school record
                // is truncated or fails here.
                setting.JGS = (int)schoolModel.JGS;
            }
            return true;
        }
    }

    /// <summary>
    /// 比较设置
    /// </summary>
    [Serializable]
    public class ModelCompareSetting
    {
        private int _CurrentAccountID;
        /// <summary>
        /// 当前账户id
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("CurrentAccountID")]
        public int CurrentAccountID
        {
            get { return _CurrentAccountID; }
            set { _CurrentAccountID = value; }
        }

        private int _LastAccountID;
        /// <summary>
        /// 上届账户id
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("LastAccountID")]
        public int LastAccountID
        {
            get { return _LastAccountID; }
            set { _LastAccountID = value; }
        }

        private string _LastDataBase;
        /// <summary>
        /// 上届数据库名
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("LastDataBase")]
        public string LastDataBase
        {
            get { return _LastDataBase; }
            set { _LastDataBase = value; }
        }
    }
}
