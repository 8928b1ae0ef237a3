/*
 * Builds the data tables for indicator z13 from one source table, keyed by sub-indicator and
 * level. The constructor fills ZbbuildinfoZ: leaf entries such as "z13_1_1$1" are computed from a
 * relation code, and composite entries such as "z13_1$0" list the keys they are built from.
 * GetZBData_ex first loads the source table through GetJBDJData, then creates and fills a table
 * for each entry with CreateDataZ or CreateDataByAdd, storing it in DataSave under the same
 * "name$level" key. CreateDataZ takes its rows from CreateDataGaoXiaobylsgxdm_xxlbdm, which
 * filters the source rows and fills a fixed column layout with derived totals.
 */
using Beldevo.Model._2015;
using System;
using System.Data;
using System.Collections.Generic;

namespace Beldevo.Module2015.Indicators
{
    public class ComprehensiveTable13 : ZBBase
    {
        private log4net.ILog log = log4net.LogManager.GetLogger(typeof(ComprehensiveTable13));
        public ComprehensiveTable13(string dqdm, string dqmc, int levelnumber, int znum, int znumf, string tablename, string tablenamef)
            : base(dqdm, dqmc, levelnumber, znum, znumf, tablename, tablenamef)
        {
            this.IndicatorCode = "z13";
            // Keys are the table name and level code joined by '$', the same form GetZBData_ex
            // uses for DataSave; Dictionary.Add throws on a repeated key, so each name and level
            // pair can appear only once.
            ZbbuildinfoZ = new Dictionary<string, ZBInfodetial>();
            ZbbuildinfoZ.Add("z13_1_1$1", new ZBInfodetial("z13_1_1", "1", ZBBase.lsgxdm11, true));
            ZbbuildinfoZ.Add("z13_1_1$2", new ZBInfodetial("z13_1_1", "2", ZBBase.lsgxdm21, true));
            ZbbuildinfoZ.Add("z13_1_2$1", new ZBInfodetial("z13_1_2", "1", ZBBase.lsgxdm12, true));
            ZbbuildinfoZ.Add("z13_1_2$2", new ZBInfodetial("z13_1_2", "2", ZBBase.lsgxdm22, true));
            ZbbuildinfoZ.Add("z13_2$1", new ZBInfodetial("z13_2", "1", ZBBase.lsgxdm14, true));
            ZbbuildinfoZ.Add("z13_2$2", new ZBInfodetial("z13_2", "2", ZBBase.lsgxdm24, true));
            // z13_3 exists only at level 2, so it appears in the z13$2 entry but has no level 1 or
            // level 0 entry of its own.
            ZbbuildinfoZ.Add("z13_3$2", new ZBInfodetial("z13_3", "2", ZBBase.lsgxdm25, true));//高校

            // Composite entries (last argument false) name the keys they combine: level 0 joins
            // levels 1 and 2 of the same name, z13_1 joins z13_1_1 and z13_1_2, and z13 joins
            // z13_1 and z13_2, plus z13_3 at level 2.
            List<string> tablelist = new List<string>();
            tablelist.Add("z13_1_1$1");
            tablelist.Add("z13_1_1$2");
            ZbbuildinfoZ.Add("z13_1_1$0", new ZBInfodetial("z13_1_1", "0", tablelist, false));

            tablelist.Clear();
            tablelist.Add("z13_1_2$1");
            tablelist.Add("z13_1_2$2");
            ZbbuildinfoZ.Add("z13_1_2$0", new ZBInfodetial("z13_1_2", "0", tablelist, false));

            tablelist.Clear();
            tablelist.Add("z13_2$1");
            tablelist.Add("z13_2$2");
            ZbbuildinfoZ.Add("z13_2$0", new ZBInfodetial("z13_2", "0", tablelist, false));

            tablelist.Clear();
            tablelist.Add("z13_1_1$1");
            tablelist.Add("z13_1_2$1");
            ZbbuildinfoZ.Add("z13_1$1", new ZBInfodetial("z13_1", "1", tablelist, false));

            tablelist.Clear();
            tablelist.Add("z13_1_1$2");
            tablelist.Add("z13_1_2$2");
            ZbbuildinfoZ.Add("z13_1$2", new ZBInfodetial("z13_1", "2", tablelist, false));

            tablelist.Clear();
            tablelist.Add("z13_1$1");
            tablelist.Add("z13_1$2");
            ZbbuildinfoZ.Add("z13_1$0", new ZBInfodetial("z13_1", "0", tablelist, false));

            tablelist.Clear();
            tablelist.Add("z13_1$1");
            tablelist.Add("z13_2$1");
            ZbbuildinfoZ.Add("z13$1", new ZBInfodetial("z13", "1", tablelist, false));

            tablelist.Clear();
            tablelist.Add("z13_1$2");
            tablelist.Add("z13_2$2");
            tablelist.Add("z13_3$2");//高校
            ZbbuildinfoZ.Add("z13$2", new ZBInfodetial("z13", "2", tablelist, false));

            tablelist.Clear();
            tablelist.Add("z13$1");
            tablelist.Add("z13$2");
            ZbbuildinfoZ.Add("z13$0", new ZBInfodetial("z13", "0", tablelist, false));

            tablelist.Clear();
        }


        /// <summary>
        /// A failing step, a null table or an exception (which is logged) makes the whole build
        /// return false; DataSave is replaced before the loop, so a failed run leaves it only
        /// partly filled.
        /// </summary>
        protected override bool GetZBData_ex()
        {
            try
            {
                if (!this.GetJBDJData())
                {
                    return false;
                }
                DataSave = new Dictionary<string, DataTable>();
                foreach (string item in ZbbuildinfoZ.Keys)
                {
                    DataTable dt = null;
                    if (!CreateTable(ZbbuildinfoZ[item].Tablenamedetial, IndicatorCount, out dt))
                    {
                        return false;
                    }
                    // Buildway true marks a leaf entry computed from its RelationCode; false marks
                    // a composite built from the keys in Addtablename.
                    if (ZbbuildinfoZ[item].Buildway)
                    {
                        if (!CreateDataZ(ZbbuildinfoZ[item].Tablenamedetial, ZbbuildinfoZ[item].LevelCode, IndicatorCount, ZbbuildinfoZ[item].RelationCode, ref dt))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (!CreateDataByAdd(ZbbuildinfoZ[item].Tablenamedetial, ZbbuildinfoZ[item].LevelCode, IndicatorCount, ZbbuildinfoZ[item].Addtablename, ref dt))
                        {
                            return false;
                        }
                    }
                    if (dt == null)
                    {
                        return false;
                    }
                    // The stored key rebuilds "name$level": Tablenamedetial "z13_1" with LevelCode
                    // "2" gives "z13_1$2", matching the constructor key.
                    DataSave.Add(ZbbuildinfoZ[item].Tablenamedetial + '$' + ZbbuildinfoZ[item].LevelCode, dt);
                }
                return true;
            }
            catch (Exception ex)
            {
                log.Error("获取综13表数据出现错误", ex);
                return false;
            }
        }


        /// <summary>
        /// Reloads the source table for RegionCode on every call and puts it into a fresh
        /// DJDataTable under j1_2f1djname, the one key the builders read; it returns true whatever
        /// the query yields, and a null table is handled later in CreateDataGaoXiaobylsgxdm_xxlbdm.
        /// </summary>
        private bool GetJBDJData()
        {
            j1_2f1table = ZbDataAccess.SelectDJB(j1_2f1djname, RegionCode, Conn);

            DJDataTable = new Dictionary<string, DataTable>();
            DJDataTable.Add(j1_2f1djname, j1_2f1table);

            return true;
        }

        #region 各表构建函数
        /// <summary>
        /// Fills rows 3 to 6 from four school-category filters, one per row (row 4 joins two codes
        /// with OrOperator, and row 5 uses one of them alone), then has AddByrow form row 2 from
        /// rows 3 and 4 and row 1 from rows 2 and 6. Row 2 must exist before it feeds row 1, which
        /// sets the order. Always returns true.
        /// </summary>
        private bool CreateDataZ(string name, string lsjbdm, int number, string lsgxdm, ref DataTable dt)
        {
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(lsgxdm, lsjbdm, ZBBase.xxlbdm111, number), lsjbdm, 3);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(lsgxdm, lsjbdm, ZBBase.xxlbdm112 + ZBBase.OrOperator + ZBBase.xxlbdm113, number), lsjbdm, 4);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(lsgxdm, lsjbdm, ZBBase.xxlbdm113, number), lsjbdm, 5);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(lsgxdm, lsjbdm, ZBBase.xxlbdm12, number), lsjbdm, 6);
            List<int> addnumlist = new List<int>();

            addnumlist.Add(3);
            addnumlist.Add(4);
            AddByrow(ref dt, 2, lsjbdm, addnumlist);

            addnumlist.Clear();
            addnumlist.Add(2);
            addnumlist.Add(6);

            AddByrow(ref dt, 1, lsjbdm, addnumlist);

            addnumlist.Clear();
            addnumlist = null;

            return true;
        }
        #endregion

        #region 构建数据函数



        /// <summary>
        /// Returns a column array of length number + 1 for one relation code, level and category
        /// filter. Index 0 is never written and the highest index written is 38, so number must be
        /// at least 38, or an assignment throws and GetZBData_ex logs the error and returns false.
        /// </summary>
        private double[] CreateDataGaoXiaobylsgxdm_xxlbdm(string lsgxdm, string lsjbdm, string xxlbdm, int number)
        {
            // filterstr joins the relation and category conditions with and; filterXBstr adds the
            // lsgxdmlike1 condition, built the same way for level "1" and "2", and any other level
            // leaves it empty.
            string filterstr = ZBBase.leftbra + lsgxdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + xxlbdm + ZBBase.rightbra;
            string filterXBstr = string.Empty;

            switch (lsjbdm)
            {
                case "1":
                    filterXBstr = ZBBase.leftbra + lsgxdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + xxlbdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + ZBBase.lsgxdmlike1 + ZBBase.rightbra;
                    break;
                case "2":
                    filterXBstr = ZBBase.leftbra + lsgxdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + xxlbdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + ZBBase.lsgxdmlike1 + ZBBase.rightbra;
                    break;
            }


            double[] newdata = new double[number + 1];
            for (int i = 0; i < number + 1; i++)
            {
                newdata[i] = 0;
            }


            DataRow dr_j1_2f1 = null;
            DataRow dr_j1_2f1_2 = null;

            // SumDataRow collapses each filter's matching rows into one row: the first gives
            // overall figures, and the second covers the rows that also meet lsgxdmlike1, which
            // feed the columns commented as western.
            if (DJDataTable[j1_2f1djname] != null)
            {
                DataRow[] drarr_j1_2f1 = DJDataTable[j1_2f1djname].Select(filterstr);
                dr_j1_2f1 = SumDataRow(drarr_j1_2f1);

                DataRow[] drarr_j1_2f1_2 = DJDataTable[j1_2f1djname].Select(filterXBstr);
                dr_j1_2f1_2 = SumDataRow(drarr_j1_2f1_2);
            }



            // When both summed rows are null, for example when the source table is null, the
            // all-zero array is returned and the derived totals stay zero.
            if (dr_j1_2f1 == null && dr_j1_2f1_2 == null)
            {
                return newdata;
            }


            #region 按统计报表-高等学校和学校类别代码分组汇总(1_213)获取数据
            //6普通本科总计
            newdata[5] = GetRowData(dr_j1_2f1, var_j1_2f1_3_1_var);//总数
            newdata[6] = GetRowData(dr_j1_2f1_2, var_j1_2f1_3_1_var);//西部总数

            //7其中，民族本科
            newdata[7] = GetRowData(dr_j1_2f1, var_j1_2f1_4_1_var);//总数
            newdata[8] = GetRowData(dr_j1_2f1, var_j1_2f1_4_2_var);//女生数

            //8回、满、朝、壮、苗、彝、藏、维
            newdata[9] = GetRowData(dr_j1_2f1, var_j1_2f1_5_1_var);//总数
            newdata[10] = GetRowData(dr_j1_2f1_2, var_j1_2f1_5_1_var);//西部总数
            newdata[11] = GetRowData(dr_j1_2f1, var_j1_2f1_6_1_var);//总数
            newdata[12] = GetRowData(dr_j1_2f1, var_j1_2f1_6_2_var);//女生数
            newdata[13] = GetRowData(dr_j1_2f1, var_j1_2f1_7_1_var);//总数
            newdata[14] = GetRowData(dr_j1_2f1, var_j1_2f1_7_2_var);//女生数
            newdata[15] = GetRowData(dr_j1_2f1, var_j1_2f1_8_1_var);//总数
            newdata[16] = GetRowData(dr_j1_2f1, var_j1_2f1_8_2_var);//女生数

            //9留学生本科
            newdata[18] = GetRowData(dr_j1_2f1, var_j1_2f1_10_1_var);//面向外国留学生总数
            newdata[19] = GetRowData(dr_j1_2f1, var_j1_2f1_11_1_var);//面向港澳台学生总数
            newdata[20] = GetRowData(dr_j1_2f1, var_j1_2f1_12_1_var);//中外合作办学
            #endregion

            #region 按统计报表-高等教育和学校类别代码分组汇总(2_213a)获取数据
            //12 博士研究生
            newdata[22] = GetRowData(dr_j1_2f1, var_j1_2f1_14_1_var);//总数
            newdata[23] = GetRowData(dr_j1_2f1, var_j1_2f1_14_2_var);//女生数
            newdata[24] = GetRowData(dr_j1_2f1, var_j1_2f1_15_1_var);//留学生总数
            //13 硕士研究生
            newdata[26] = GetRowData(dr_j1_2f1, var_j1_2f1_17_1_var);//总数
            newdata[27] = GetRowData(dr_j1_2f1, var_j1_2f1_17_2_var);//女生数
            newdata[28] = GetRowData(dr_j1_2f1, var_j1_2f1_18_1_var);//留学生总数

            //15留学生研究生
            newdata[30] = GetRowData(dr_j1_2f1, var_j1_2f1_20_1_var);//国（境）外一流大学学科在华为中国政府奖学金学生数之和
            newdata[31] = GetRowData(dr_j1_2f1, var_j1_2f1_21_1_var);//博士研究生在华为中国政府奖学金学生数
            newdata[32] = GetRowData(dr_j1_2f1, var_j1_2f1_22_1_var);//硕士研究生在华为中国政府奖学金总数
            newdata[33] = GetRowData(dr_j1_2f1, var_j1_2f1_23_1_var);//博士研究生其他国家政府奖学金学生数
            newdata[34] = GetRowData(dr_j1_2f1, var_j1_2f1_24_1_var);//硕士研究生其他国家政府奖学金学生数
            newdata[35] = GetRowData(dr_j1_2f1, var_j1_2f1_25_1_var);//博士研究生自费生
            newdata[36] = GetRowData(dr_j1_2f1, var_j1_2f1_26_1_var);//硕士研究生自费生
            newdata[37] = GetRowData(dr_j1_2f1, var_j1_2f1_27_1_var);//留学博士后
            newdata[38] = GetRowData(dr_j1_2f1, var_j1_2f1_28_1_var);//招收自费生（含培训生）
            #endregion

            #region 汇总数据

            // Derived totals come only after every source column is read, in dependency order: 3
            // sums the western and female columns, 2 sums the matching total columns, 4 is 2 minus
            // 3, and 1 is 2 plus 17. With 2 = 100 and 3 = 30, 4 = 70; with 17 = 5, 1 = 105.
            newdata[3] = newdata[6] + newdata[8] + newdata[10] + newdata[12] + newdata[14] + newdata[16];
            newdata[2] = newdata[5] + newdata[7] + newdata[9] + newdata[11] + newdata[13] + newdata[15];
            newdata[4] = newdata[2] - newdata[3];
            newdata[17] = newdata[18] + newdata[19] + newdata[20];
            newdata[1] = newdata[2] + newdata[17];
            // 21 and 25 add each degree level's total to its international-student count and leave
            // out the female column; 29 sums columns 30 to 37, so 38 is not part of it.
            newdata[21] = newdata[22] + newdata[24];
            newdata[25] = newdata[26] + newdata[28];
            newdata[29] = newdata[30] + newdata[31] + newdata[32] + newdata[33] + newdata[34] + newdata[35] + newdata[36] + newdata[37];
            #endregion
            return newdata;
        }
        #endregion
    }
}
