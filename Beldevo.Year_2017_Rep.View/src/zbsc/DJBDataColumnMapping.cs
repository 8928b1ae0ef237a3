/*
 * Builds a static map from template variable names to database column names, read from every
 * mapping under the application's jtable/2017 folder. Data cells whose option is not ReadWrite get
 * keys from the mapping's Sign plus their row and column; ReadWrite items get keys from Sign plus
 * column name. VariableToDataColumnNameDic stays null until GetDJBDataColumnName runs, and each
 * call rebuilds it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLibUnity.Model;

namespace Beldevo.Year_2017_Rep.View.zbsc
{
    public class DJBDataColumnMapping
    {
        private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(DJBDataColumnMapping));

        //xml文件配置位置的变量名和数据库dt_ZYPZ_ZS字段名的映射关系
        public static Dictionary<string, string> VariableToDataColumnNameDic = null;

        /// <summary>
        /// 加载基表中xml中带绑定字段的位置，和数据库dt_ckxx_tableinfo表相应字段的映射
        /// 作用：基表显示加载数据，基表保存数据
        /// </summary>
        public static bool GetDJBDataColumnName()
        {
            try
            {
                // The map is replaced before reading, so a later failure leaves a partly filled
                // map rather than the previous one.
                VariableToDataColumnNameDic = new Dictionary<string, string>();
                string xmlDataPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "jtable/2017");
                List<ModelJTableMapping> lstMatching = ReporterConfigratrue.ReadAllMapping(xmlDataPath);
                for (int i = 0; i < lstMatching.Count; i++)
                {
                    for (int j = 0; j < lstMatching[i].Items.Count; j++)
                    {
                        if (lstMatching[i].Items[j].IsDataCell == true && lstMatching[i].Items[j].DataOption != ReadWriteOptions.ReadWrite)
                        {
                            string dbColumnName = lstMatching[i].Items[j].DataColumnName;
                            string arrPos = lstMatching[i].Items[j].OrgPos;
                            // OrgPos must hold "row,column"; without a comma the index throws and
                            // the method returns false.
                            string[] arrPosValue = arrPos.Split(',');
                            string posRow = arrPosValue[0];//该位置的行
                            string posColumn = arrPosValue[1];//该位置的列
                            //去掉非0开头的字符前面的0
                            for (int k = 0; k < posRow.Count(); k++)
                            {
                                if (posRow[k] != '0')
                                {
                                    posRow = posRow.Substring(k);
                                    break;
                                }
                            }
                            for (int k = 0; k < posColumn.Count(); k++)
                            {
                                if (posColumn[k] != '0')
                                {
                                    posColumn = posColumn.Substring(k);
                                    break;
                                }
                            }
                            // For Sign "A" and OrgPos "003,012" this gives "var_A_3_12_var".
                            string RCString = "var_" + lstMatching[i].Sign + "_" + posRow + "_" + posColumn + "_var";
                            // Add throws on a repeated key, which ends the load with false.
                            VariableToDataColumnNameDic.Add(RCString, dbColumnName);
                        }
                        else if (lstMatching[i].Items[j].DataOption == ReadWriteOptions.ReadWrite)
                        {//只写的，没有行列，保存的时候是和正文名称匹配
                            string dbColumnName = lstMatching[i].Items[j].DataColumnName;
                            // ReadWrite items get a key from the column name, such as
                            // "var_A_NAME_var", whether or not IsDataCell is set; items that match
                            // neither branch are skipped.
                            string arrPos = "var_" + lstMatching[i].Sign + "_" + dbColumnName + "_var";
                            VariableToDataColumnNameDic.Add(arrPos, dbColumnName);
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                log.Error("获取基表数据库字段和位置的匹配关系出错", ex);
                return false;
            }
        }
    }
}
