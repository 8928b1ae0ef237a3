/*
 * Builds the summary table for indicator z13 from one loaded source table of institution records.
 * A static dictionary lists every output block, keyed "name$code". Blocks flagged for direct build
 * are computed by filtering the source rows; the rest are combined from other listed blocks.
 * GetZBData_ex first loads the source table through GetJBDJData. It then walks the dictionary,
 * filling one DataTable per entry, and stores each in DataSave under the same key. CreateDataZ
 * fills the detail rows of a block, and CreateDataGaoXiaobylsgxdm_xxlbdm turns one filtered group
 * of source rows into a vector of column values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using IxvoLia.DataAccess;
using IxvoLia.Common;
using IxvoLia.Model;
using log4net;
using System.Windows;


namespace IxvoLia.View.Indicators
{
    /// <summary>
    /// 
    ///     //  综合13.高等学校基层教学组织情况
    /// </summary>
    public class Table13Report : ZBBase
    {
        /// <summary>
        /// Shared by every instance through the constructor, so entries must not be changed per
        /// report. Keys follow "Tablenamedetial$Lsjbdm" and match the keys later written into
        /// DataSave.
        /// </summary>
        protected static Dictionary<string,ZBInfodetial> ZbbuildinfoZlocal;
        static Table13Report()
        {
            ZbbuildinfoZlocal = new Dictionary<string, ZBInfodetial>();
            // Direct entries (last argument true) pair a block and code "1" or "2" with an Lsgxdm
            // filter. Only these reach CreateDataZ, so CreateDataGaoXiaobylsgxdm_xxlbdm only ever
            // sees lsjbdm "1" or "2".
            ZbbuildinfoZlocal.Add("z13_1_1$1", new ZBInfodetial("z13_1_1", "1", ZBBase.lsgxdm11, true));
            ZbbuildinfoZlocal.Add("z13_1_1$2", new ZBInfodetial("z13_1_1", "2", ZBBase.lsgxdm21, true));
            ZbbuildinfoZlocal.Add("z13_1_2$1", new ZBInfodetial("z13_1_2", "1", ZBBase.lsgxdm12, true));
            ZbbuildinfoZlocal.Add("z13_1_2$2", new ZBInfodetial("z13_1_2", "2", ZBBase.lsgxdm22, true));
            ZbbuildinfoZlocal.Add("z13_2$1", new ZBInfodetial("z13_2", "1", ZBBase.lsgxdm14, true));
            ZbbuildinfoZlocal.Add("z13_2$2", new ZBInfodetial("z13_2", "2", ZBBase.lsgxdm24, true));
            ZbbuildinfoZlocal.Add("z13_3$2", new ZBInfodetial("z13_3", "2", ZBBase.lsgxdm25, true));

            // Summed entries (last argument false) name the keys they are built from. The same
            // list object is cleared and refilled before each one. Every summed entry is inserted
            // after all the keys it names, e.g. z13$0 is added last, after z13$1 and z13$2.
            List<string> temtTalenamelist1 = new List<string>();
            temtTalenamelist1.Add("z13_1_1$1");
            temtTalenamelist1.Add("z13_1_1$2");
            ZbbuildinfoZlocal.Add("z13_1_1$0", new ZBInfodetial("z13_1_1", "0", temtTalenamelist1, false));
            temtTalenamelist1.Clear();
            temtTalenamelist1.Add("z13_1_2$1");
            temtTalenamelist1.Add("z13_1_2$2");
            ZbbuildinfoZlocal.Add("z13_1_2$0", new ZBInfodetial("z13_1_2", "0", temtTalenamelist1, false));
            temtTalenamelist1.Clear();
            temtTalenamelist1.Add("z13_2$1");
            temtTalenamelist1.Add("z13_2$2");
            ZbbuildinfoZlocal.Add("z13_2$0", new ZBInfodetial("z13_2", "0", temtTalenamelist1, false));
            temtTalenamelist1.Clear();
            temtTalenamelist1.Add("z13_1_1$1");
            temtTalenamelist1.Add("z13_1_2$1");
            ZbbuildinfoZlocal.Add("z13_1$1", new ZBInfodetial("z13_1", "1", temtTalenamelist1, false));
            temtTalenamelist1.Clear();
            temtTalenamelist1.Add("z13_1_1$2");
            temtTalenamelist1.Add("z13_1_2$2");
            ZbbuildinfoZlocal.Add("z13_1$2", new ZBInfodetial("z13_1", "2", temtTalenamelist1, false));
            temtTalenamelist1.Clear();
            temtTalenamelist1.Add("z13_1$1");
            temtTalenamelist1.Add("z13_1$2");
            ZbbuildinfoZlocal.Add("z13_1$0", new ZBInfodetial("z13_1", "0", temtTalenamelist1, false));
            temtTalenamelist1.Clear();
            temtTalenamelist1.Add("z13_1$1");
            temtTalenamelist1.Add("z13_2$1");
            // z13$1 has two parts, but z13$2 has three, because z13_3 exists only under code "2".
            ZbbuildinfoZlocal.Add("z13$1", new ZBInfodetial("z13", "1", temtTalenamelist1, false));
            temtTalenamelist1.Clear();
            temtTalenamelist1.Add("z13_1$2");
            temtTalenamelist1.Add("z13_2$2");
            temtTalenamelist1.Add("z13_3$2");
            ZbbuildinfoZlocal.Add("z13$2", new ZBInfodetial("z13", "2", temtTalenamelist1, false));
            temtTalenamelist1.Clear();
            temtTalenamelist1.Add("z13$1");
            temtTalenamelist1.Add("z13$2");
            ZbbuildinfoZlocal.Add("z13$0", new ZBInfodetial("z13", "0", temtTalenamelist1, false));
            temtTalenamelist1.Clear();
        }

        /// <summary>
        /// 调用的日志记录
        /// </summary>
        log4net.ILog log = log4net.LogManager.GetLogger(typeof(Table13Report));
        /// <summary>
        /// All arguments go unchanged to the base constructor, so region, level, column counts and
        /// table names are held by ZBBase.
        /// </summary>
        public Table13Report(string dqdm, string dqmc, int levelnumber, int znum, int znumf, string tablename, string tablenamef, string dwdm = null)
            : base(dqdm, dqmc, levelnumber, znum, znumf, tablename, tablenamef, dwdm)
        {
            this.IndicatorCode = "z13";
             // The instance shares the static dictionary rather than a copy.
             this.ZbbuildinfoZ=ZbbuildinfoZlocal;
        }
        /// <summary>
        /// 调用综13数据生成方法
        /// 调用了基类的统计结果而已
        /// </summary>
        /// <returns></returns>
        protected override bool GetZBData_ex()
        {
            try
            {
                // The source table has to be loaded before any entry is built, because
                // CreateDataGaoXiaobylsgxdm_xxlbdm reads it from DJDataTable.
                if (!this.GetJBDJData())
                {
                    return false;
                }

                DataSave = new Dictionary<string, DataTable>();//数据结果集
                // Each dictionary entry yields exactly one table. The first failure stops the loop
                // and returns false, which leaves DataSave partly filled.
                foreach (string item in this.ZbbuildinfoZ.Keys)
                {
                    DataTable drinputtemp = null;//创建一个存放保存结果的虚表
                    // Every table gets base.ZColumnCount value columns, and the same count sizes
                    // the value array filled for direct entries.
                    if (!this.CreateTable(ZbbuildinfoZ[item].Tablenamedetial, base.ZColumnCount, out drinputtemp))
                    {
                        return false;
                    }
                    // Buildway true means the table is computed from the source rows. Otherwise it
                    // is assembled from the entries listed in Addtablename.
                    if (ZbbuildinfoZ[item].Buildway)//构建方式
                    {
                       
                        if (!CreateDataZ(ZbbuildinfoZ[item].Tablenamedetial, ZbbuildinfoZ[item].Lsjbdm, base.ZColumnCount, ZbbuildinfoZ[item].Lsgxdm, ref drinputtemp))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (!this.CreateDataByAdd(ZbbuildinfoZ[item].Tablenamedetial, ZbbuildinfoZ[item].Lsjbdm, base.ZColumnCount, ZbbuildinfoZ[item].Addtablename, ref drinputtemp))
                        {
                            return false;
                        }
                    }
                    if (drinputtemp == null)
                    {
                        return false;
                    }

                    // The key rebuilt here equals the dictionary key, e.g. "z13_1_1$1". Callers
                    // can therefore look results up with the same names the dictionary uses.
                    DataSave.Add(ZbbuildinfoZ[item].Tablenamedetial + "$" + ZbbuildinfoZ[item].Lsjbdm, drinputtemp);
                }
                return true;
            }
            catch (Exception e)
            {
                log.Error("获取综13表数据出现错误", e);
                // Any exception, including an index beyond the value array, is logged and reported
                // as false rather than thrown.
                return false;
            }
            finally
            {
                // Runs on success and failure alike. DJDataTable holds this same DataTable object,
                // so its rows are emptied too once building ends.
                if (j1_2f1table != null)
                {
                    j1_2f1table.Clear();
                }
            }
        }
        ///得到决策的数据
        private bool GetJBDJData()
        {
            // Loads the source rows for the current region and unit at the level fixed by
            // ZBBase.GuoLulevel. The result is registered under j1_2f1djname, the key the row
            // builder looks it up by. Always returns true.
            j1_2f1table = IndicatorDal.SelectDJB(j1_2f1djname, RegionCode, ZBBase.GuoLulevel, Conn,UnitCode);
            DJDataTable = new Dictionary<string, DataTable>();
            DJDataTable.Add(j1_2f1djname, j1_2f1table);
            return true;
        }
       
        //计算综13表的数据

        private bool CreateDataZ(string name, string lsjbdm, int number, string lsgxdm, ref DataTable dt)
        {
            //h03_1 高等学校数
            this.Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(lsgxdm, lsjbdm, ZBBase.xxlbdm111, number), lsjbdm, 3);
            //h05_1+h09_1 研究生培养机构数
            this.Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(lsgxdm, lsjbdm, ZBBase.xxlbdm112 + ZBBase.orOperator + ZBBase.xxlbdm113, number), lsjbdm, 4);
            //h05_1 培养硕士类机构数
            this.Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(lsgxdm, lsjbdm, ZBBase.xxlbdm113, number), lsjbdm, 5);
            //h06高校数(3)
            this.Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(lsgxdm, lsjbdm, ZBBase.xxlbdm12, number), lsjbdm, 6);
            
            // Rows 3 to 6 are filled first, each from a different Xxlbdm filter. Row 2 is then
            // rows 3+4, and row 1 is rows 2+6, so row 2 must be built before row 1. Row 5 filters
            // on xxlbdm113 alone, which row 4 already includes through its OR filter, so row 5 is
            // kept out of both sums.
            List<int> rowtemp = new List<int>();
            rowtemp.Add(3);
            rowtemp.Add(4);
            //第三行与第四行相加得到dt的第二行
            this.AddByrow(ref dt, 2, lsjbdm , rowtemp);
            
            // The list is reused for the second sum: after Clear it holds only rows 2 and 6.
            rowtemp.Clear();
            rowtemp.Add(2);
            rowtemp.Add(6);
            //第二行与第六行相加得到dt的第一行
            this.AddByrow(ref dt, 1, lsjbdm , rowtemp);
          
            rowtemp.Clear();
            rowtemp = null;
            return true;
        }
        /// <summary>
        /// Returns an array of number+1 slots; slot 0 is never written and slot k feeds column k.
        /// Slots up to 38 are written, so number must be at least 38.
        /// </summary>
        private double[] CreateDataGaoXiaobylsgxdm_xxlbdm(string lsgxdm, string lsjbdm, string xxlbdm, int number)
        {
            // The broad filter matches the unit's Lsgxdm group and the school-type filter.
            string wheresql1 = ZBBase.leftbra + lsgxdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + xxlbdm + ZBBase.rightbra;
            string wheresql2 = String.Empty;
            // Both cases build the same narrower filter, which adds the lsgxdmlike1 condition. Any
            // other code leaves the filter empty, but only "1" and "2" reach this method.
            switch (lsjbdm)
            {
                case "1":
                    wheresql2 = ZBBase.leftbra + lsgxdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + xxlbdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + ZBBase.lsgxdmlike1 + ZBBase.rightbra;
                    break;
                case "2":
                  wheresql2 = ZBBase.leftbra + lsgxdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + xxlbdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + ZBBase.lsgxdmlike1 + ZBBase.rightbra;
                    break;
            }

            double[] dblist = new double[number + 1];
            DataRow drOwn = null;
            DataRow drOwnp = null;
            // With no loaded table both rows stay null, and the method returns the zero array
            // below.
            if (DJDataTable[j1_2f1djname] != null)
            {
                // All rows matching the broad filter are collapsed into one summed row.
                DataRow[] drOwncollect = DJDataTable[j1_2f1djname].Select(wheresql1);
                drOwn = SumDataRow(drOwncollect);
                // The narrower filter produces a second summed row, used only for slots 6 and 10.
                DataRow[] drOwnpcollect = DJDataTable[j1_2f1djname].Select(wheresql2);
                drOwnp = SumDataRow(drOwnpcollect);
            }
            // When neither filter matches anything, every slot stays 0.
            if (drOwn == null && drOwnp == null)
            {
                return dblist;
            }
            // Slots 5 to 38 are read straight from the summed rows. Slots 17, 21, 25, 29 and 1 to
            // 4 are left for the derived sums below.
            dblist[5] = GetRowData(drOwn, ZBBase.var_j1_2f1_3_1_var);
            dblist[6] = GetRowData(drOwnp, ZBBase.var_j1_2f1_3_1_var);
            dblist[7] = GetRowData(drOwn, ZBBase.var_j1_2f1_4_1_var);
            dblist[8] = GetRowData(drOwn, ZBBase.var_j1_2f1_4_2_var);
            dblist[9] = GetRowData(drOwn, ZBBase.var_j1_2f1_5_1_var);
            dblist[10] = GetRowData(drOwnp, ZBBase.var_j1_2f1_5_1_var);
            dblist[11] = GetRowData(drOwn, ZBBase.var_j1_2f1_6_1_var);
            dblist[12] = GetRowData(drOwn, ZBBase.var_j1_2f1_6_2_var);
            dblist[13] = GetRowData(drOwn, ZBBase.var_j1_2f1_7_1_var);
            dblist[14] = GetRowData(drOwn, ZBBase.var_j1_2f1_7_2_var);
            dblist[15] = GetRowData(drOwn, ZBBase.var_j1_2f1_8_1_var);
            dblist[16] = GetRowData(drOwn, ZBBase.var_j1_2f1_8_2_var);
            dblist[18] = GetRowData(drOwn, ZBBase.var_j1_2f1_10_1_var);
            dblist[19] = GetRowData(drOwn, ZBBase.var_j1_2f1_11_1_var);
            dblist[20] = GetRowData(drOwn, ZBBase.var_j1_2f1_12_1_var);
            dblist[22] = GetRowData(drOwn, ZBBase.var_j1_2f1_14_1_var);
            dblist[23] = GetRowData(drOwn, ZBBase.var_j1_2f1_14_2_var);
            dblist[24] = GetRowData(drOwn, ZBBase.var_j1_2f1_15_1_var);
            dblist[26] = GetRowData(drOwn, ZBBase.var_j1_2f1_17_1_var);
            dblist[27] = GetRowData(drOwn, ZBBase.var_j1_2f1_17_2_var);
            dblist[28] = GetRowData(drOwn, ZBBase.var_j1_2f1_18_1_var);
            dblist[30] = GetRowData(drOwn, ZBBase.var_j1_2f1_20_1_var);
            dblist[31] = GetRowData(drOwn, ZBBase.var_j1_2f1_21_1_var);
            dblist[32] = GetRowData(drOwn, ZBBase.var_j1_2f1_22_1_var);
            dblist[33] = GetRowData(drOwn, ZBBase.var_j1_2f1_23_1_var);
            dblist[34] = GetRowData(drOwn, ZBBase.var_j1_2f1_24_1_var);
            dblist[35] = GetRowData(drOwn, ZBBase.var_j1_2f1_25_1_var);
            dblist[36] = GetRowData(drOwn, ZBBase.var_j1_2f1_26_1_var);
            dblist[37] = GetRowData(drOwn, ZBBase.var_j1_2f1_27_1_var);
            dblist[38] = GetRowData(drOwn, ZBBase.var_j1_2f1_28_1_var);
            // Slot 3 sums the even slots 6 to 16, and slot 2 sums the odd slots 5 to 15. For
            // example, odd slots 10,2,3,1,0,4 give 20, and even slots 6,1,2,0,0,1 give 10.
            dblist[3] = dblist[6] + dblist[8] + dblist[10] + dblist[12] + dblist[14] + dblist[16];
            dblist[2] = dblist[5] + dblist[7] + dblist[9] + dblist[11] + dblist[13] + dblist[15];
            // Needs slots 2 and 3 first; with the example above it is 20-10=10.
            dblist[4] = dblist[2] - dblist[3];
            dblist[17] = dblist[18] + dblist[19] + dblist[20];
            // Needs slot 17 first. With slots 18,19,20 = 3,0,2, slot 17 is 5 and slot 1 is
            // 20+5=25.
            dblist[1] = dblist[2] + dblist[17];
            // Slot 23 is read but left out of slot 21, and slot 27 is left out of slot 25.
            dblist[21] = dblist[22] + dblist[24];
            dblist[25] = dblist[26] + dblist[28];
            // Slot 38 is read but not included in slot 29.
            dblist[29] = dblist[30] + dblist[31] + dblist[32] + dblist[33] + dblist[34] + dblist[35] + dblist[36]+ dblist[37];
            
            return dblist;
        }
       


    }
}
