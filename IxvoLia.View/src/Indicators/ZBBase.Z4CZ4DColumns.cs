/*
 * Two protected ZBBase steps adjust one summary row in each of eight in-memory tables held in
 * DataSave: four z4c tables and four z4d tables. They act only when LevelNumber is -1. In each
 * table the code finds the first row whose xuhao is 32 (the 1_2 tables) or 26 (the 1_2f tables)
 * and adds to its z69 the difference of two IndicatorDal.SelectJB lookups for the region. It then
 * rebuilds Z33 from z69 and twenty-five sibling columns, Z02 from Z33 and four others, and Z01
 * from Z02 and Z85. The $1 tables query SelectJB with "12" and the $2 tables with "22". Each table
 * and the matched row's lsjbdm then go to AddZ3Rows for 1_2 or AddZ3FRows for 1_2f.
 */
using System.Data;
using IxvoLia.DataAccess.Zbinfor;
using IxvoLia.Configuration;
using IxvoLia.Model;


using IxvoLia.DataAccess;

namespace IxvoLia.View.Indicators
{
    /// <summary>
    /// 把所有要计算的指标所在表的数据取出来放到内存里便于计算。因计算表与表之间的互相调用，所以要把所有的表一起取到内存里。
    /// 包含所有计算指标的处理过程
    /// </summary>
    public partial class ZBBase
    {
        /// <summary>
        ///  这个表的Z4C表取的数据，把基本表的数据计入z69，并重新计算Z33、Z02、Z01
        /// </summary>
        protected void AddZ4CDataZColumns()
        {
            // All table work in this method sits behind this check, so at any other LevelNumber
            // the method returns without reading DataSave, calling the database or changing a row.
            // Inside, the four regions run one after another and share the lsjbdm variable
            // declared below.
            if (this.LevelNumber == -1)
            {

                // The first region works on the $1 variant of the z4c 1_2 table. Rows are edited
                // in place on the DataTable that DataSave returns, so anything later reading that
                // table through the same reference sees the new z69, Z33, Z02 and Z01 values.
                DataTable dtz4c = DataSave["z4c_1_2$1"];

                // lsjbdm carries the matched row's code into AddZ3Rows and AddZ3FRows. It is set
                // only when a row matches and is not cleared between regions. If a later table has
                // no matching row, the code from the previous table is what gets passed on; in
                // this first region that value is the empty string.
                string lsjbdm = string.Empty;

                #region 今年年报合计

                // Linear scan in row order. The break after the update means only the first row
                // with the wanted xuhao is changed, even if several rows carry it. An empty table
                // skips straight to AddZ3Rows.
                for (int i = 0; i < dtz4c.Rows.Count; i++)
                {

                    // xuhao is compared as text, so a stored value such as "32.0" or one with
                    // spaces does not match. The 1_2 tables look for 32, while the 1_2f tables
                    // further down look for 26.
                    if (dtz4c.Rows[i]["xuhao"].ToString() == "32")
                    {
                        lsjbdm = dtz4c.Rows[i]["lsjbdm"].ToString();

                        string z69 = string.Empty;
                        // z69 is read as a string first so the adjustment below starts from the
                        // value currently in the row. A DBNull cell becomes an empty string, and
                        // double.Parse then throws a FormatException.
                        z69 = dtz4c.Rows[i]["z69"].ToString();
                        // Adds the SelectJB result for the column mapped from var_jb1_3_1_var and
                        // subtracts the one for var_jb1_4_1_var, both for RegionCode with "12"
                        // over Conn, which makes two database calls per matched row. Example: z69
                        // 100 with lookups 30 and 10 stores 120. The cell is both input and
                        // output, so running this method again on the same in-memory table adds
                        // the difference a second time.
                        dtz4c.Rows[i]["z69"] = double.Parse(z69) + IndicatorDal.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_3_1_var), "12", Conn) - IndicatorDal.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_4_1_var), "12", Conn);

                        // Z69 is read back from the row after the write above, so the Z33 sum uses
                        // the adjusted value; reading it before the write would leave the SelectJB
                        // difference out of every total. The lowercase "z69" and the uppercase
                        // names below both resolve through the DataRow name indexer, which ignores
                        // case when only one column fits.
                        double Z69 = double.Parse(dtz4c.Rows[i]["z69"].ToString());
                        // Each input is converted by double.Parse under the current culture, so
                        // these cells must hold plain numbers. Any null, empty or non-numeric cell
                        // in the matched row throws here and stops the whole method, with the z69
                        // write above already applied.
                        double Z03 = double.Parse(dtz4c.Rows[i]["Z03"].ToString());
                        double Z12 = double.Parse(dtz4c.Rows[i]["Z12"].ToString());
                        double Z34 = double.Parse(dtz4c.Rows[i]["Z34"].ToString());
                        double Z35 = double.Parse(dtz4c.Rows[i]["Z35"].ToString());
                        double Z36 = double.Parse(dtz4c.Rows[i]["Z36"].ToString());
                        double Z37 = double.Parse(dtz4c.Rows[i]["Z37"].ToString());
                        double Z38 = double.Parse(dtz4c.Rows[i]["Z38"].ToString());
                        double Z39 = double.Parse(dtz4c.Rows[i]["Z39"].ToString());
                        double Z40 = double.Parse(dtz4c.Rows[i]["Z40"].ToString());
                        double Z41 = double.Parse(dtz4c.Rows[i]["Z41"].ToString());
                        double Z43 = double.Parse(dtz4c.Rows[i]["Z43"].ToString());
                        double Z47 = double.Parse(dtz4c.Rows[i]["Z47"].ToString());
                        double Z48 = double.Parse(dtz4c.Rows[i]["Z48"].ToString());
                        double Z50 = double.Parse(dtz4c.Rows[i]["Z50"].ToString());
                        double Z51 = double.Parse(dtz4c.Rows[i]["Z51"].ToString());
                        double Z52 = double.Parse(dtz4c.Rows[i]["Z52"].ToString());
                        double Z53 = double.Parse(dtz4c.Rows[i]["Z53"].ToString());
                        double Z54 = double.Parse(dtz4c.Rows[i]["Z54"].ToString());
                        double Z56 = double.Parse(dtz4c.Rows[i]["Z56"].ToString());
                        double Z57 = double.Parse(dtz4c.Rows[i]["Z57"].ToString());
                        double Z60 = double.Parse(dtz4c.Rows[i]["Z60"].ToString());
                        double Z61 = double.Parse(dtz4c.Rows[i]["Z61"].ToString());
                        double Z62 = double.Parse(dtz4c.Rows[i]["Z62"].ToString());
                        double Z63 = double.Parse(dtz4c.Rows[i]["Z63"].ToString());
                        double Z64 = double.Parse(dtz4c.Rows[i]["Z64"].ToString());
                        double Z65 = double.Parse(dtz4c.Rows[i]["Z65"].ToString());
                        double Z66 = double.Parse(dtz4c.Rows[i]["Z66"].ToString());
                        double Z68 = double.Parse(dtz4c.Rows[i]["Z68"].ToString());
                        double Z72 = double.Parse(dtz4c.Rows[i]["Z72"].ToString());
                        double Z84 = double.Parse(dtz4c.Rows[i]["Z84"].ToString());
                        double Z85 = double.Parse(dtz4c.Rows[i]["Z85"].ToString());


                        // Z33 sums twenty-six values: the adjusted Z69 and twenty-five other
                        // columns numbered between Z34 and Z68. Example: if those twenty-five add
                        // to 380 and Z69 is 120, Z33 is 500. The same formula is repeated in the
                        // other three regions here and the four in AddZ4DDataZColumns, so an edit
                        // must be made in all eight.
                        double Z33 = Z34 + Z35 + Z36 + Z37 + Z38 + Z39 + Z40 + Z41 + Z43 + Z47
                            + Z48 + Z51 + Z52 + Z53 + Z54 + Z56 + Z57 + Z60 + Z61 + Z62 + Z63 + Z64 + Z65 + Z66 + Z68 + Z69;

                        dtz4c.Rows[i]["Z33"] = Z33;

                        // Z02 is built from the freshly computed Z33 rather than the stored one,
                        // so the order Z33, Z02, Z01 matters. Continuing the example with Z03 50,
                        // Z12 20, Z72 10 and Z84 20, Z02 is 600.
                        double Z02 = Z03 + Z12 + Z33 + Z72 + Z84;


                        dtz4c.Rows[i]["Z02"] = Z02;

                        // Z01 adds Z85 to the new Z02; with Z85 at 40 the example ends with Z01 at
                        // 640. All three totals are overwritten, so whatever they held before is
                        // discarded.
                        double Z01 = Z02 + Z85;
                        dtz4c.Rows[i]["Z01"] = Z01;

                        // Stops after the first match, so the SelectJB adjustment lands on a
                        // single row per table.
                        break;

                    }
                }

                // Called after the scan whether or not a row matched, with the table by reference
                // and lsjbdm from the matched row, or the carried value described above. The local
                // dtz4c is reassigned right after, so a table that AddZ3Rows might assign through
                // the ref is not read again by this method.
                AddZ3Rows(ref dtz4c, lsjbdm);

                #endregion

                #region 含上年年报合计 

                // Second region: the same steps on the $2 variant of the z4c 1_2 table. It differs
                // only in the "22" code passed to SelectJB.
                dtz4c = DataSave["z4c_1_2$2"];

                for (int i = 0; i < dtz4c.Rows.Count; i++)
                {

                    if (dtz4c.Rows[i]["xuhao"].ToString() == "32")
                    {
                        // Overwritten only on a match. Otherwise it still holds the code found in
                        // the $1 table, and that is what AddZ3Rows receives below.
                        lsjbdm = dtz4c.Rows[i]["lsjbdm"].ToString();


                        string z69 = string.Empty;
                        z69 = dtz4c.Rows[i]["z69"].ToString();
                        // The same adjustment as in the first region, but both SelectJB lookups
                        // use "22" instead of "12". The two mapped columns and RegionCode are
                        // unchanged.
                        dtz4c.Rows[i]["z69"] = double.Parse(z69) + IndicatorDal.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_3_1_var), "22", Conn) - IndicatorDal.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_4_1_var), "22", Conn);

                        // Read back after the write so the adjusted z69 enters Z33. The reads that
                        // follow obey the same parsing rules as in the first region.
                        double Z69 = double.Parse(dtz4c.Rows[i]["z69"].ToString());
                        double Z03 = double.Parse(dtz4c.Rows[i]["Z03"].ToString());
                        double Z12 = double.Parse(dtz4c.Rows[i]["Z12"].ToString());
                        double Z34 = double.Parse(dtz4c.Rows[i]["Z34"].ToString());
                        double Z35 = double.Parse(dtz4c.Rows[i]["Z35"].ToString());
                        double Z36 = double.Parse(dtz4c.Rows[i]["Z36"].ToString());
                        double Z37 = double.Parse(dtz4c.Rows[i]["Z37"].ToString());
                        double Z38 = double.Parse(dtz4c.Rows[i]["Z38"].ToString());
                        double Z39 = double.Parse(dtz4c.Rows[i]["Z39"].ToString());
                        double Z40 = double.Parse(dtz4c.Rows[i]["Z40"].ToString());
                        double Z41 = double.Parse(dtz4c.Rows[i]["Z41"].ToString());
                        double Z43 = double.Parse(dtz4c.Rows[i]["Z43"].ToString());
                        double Z47 = double.Parse(dtz4c.Rows[i]["Z47"].ToString());
                        double Z48 = double.Parse(dtz4c.Rows[i]["Z48"].ToString());
                        double Z50 = double.Parse(dtz4c.Rows[i]["Z50"].ToString());
                        double Z51 = double.Parse(dtz4c.Rows[i]["Z51"].ToString());
                        double Z52 = double.Parse(dtz4c.Rows[i]["Z52"].ToString());
                        double Z53 = double.Parse(dtz4c.Rows[i]["Z53"].ToString());
                        double Z54 = double.Parse(dtz4c.Rows[i]["Z54"].ToString());
                        double Z56 = double.Parse(dtz4c.Rows[i]["Z56"].ToString());
                        double Z57 = double.Parse(dtz4c.Rows[i]["Z57"].ToString());
                        double Z60 = double.Parse(dtz4c.Rows[i]["Z60"].ToString());
                        double Z61 = double.Parse(dtz4c.Rows[i]["Z61"].ToString());
                        double Z62 = double.Parse(dtz4c.Rows[i]["Z62"].ToString());
                        double Z63 = double.Parse(dtz4c.Rows[i]["Z63"].ToString());
                        double Z64 = double.Parse(dtz4c.Rows[i]["Z64"].ToString());
                        double Z65 = double.Parse(dtz4c.Rows[i]["Z65"].ToString());
                        double Z66 = double.Parse(dtz4c.Rows[i]["Z66"].ToString());
                        double Z68 = double.Parse(dtz4c.Rows[i]["Z68"].ToString());
                        double Z72 = double.Parse(dtz4c.Rows[i]["Z72"].ToString());
                        double Z84 = double.Parse(dtz4c.Rows[i]["Z84"].ToString());
                        double Z85 = double.Parse(dtz4c.Rows[i]["Z85"].ToString());


                        // The same Z33, Z02 and Z01 chain as the first region, computed only from
                        // this table's matched row.
                        double Z33 = Z34 + Z35 + Z36 + Z37 + Z38 + Z39 + Z40 + Z41 + Z43 + Z47
                            + Z48 + Z51 + Z52 + Z53 + Z54 + Z56 + Z57 + Z60 + Z61 + Z62 + Z63 + Z64 + Z65 + Z66 + Z68 + Z69;

                        dtz4c.Rows[i]["Z33"] = Z33;

                        double Z02 = Z03 + Z12 + Z33 + Z72 + Z84;

                        dtz4c.Rows[i]["Z02"] = Z02;

                        double Z01 = Z02 + Z85;
                        dtz4c.Rows[i]["Z01"] = Z01;

                        break;

                    }
                }

                // Second AddZ3Rows call, now for the $2 table.
                AddZ3Rows(ref dtz4c, lsjbdm);

                #endregion

                #region 与上年号同行

                // The third region switches to the $1 variant of the z4c 1_2f table. The row
                // searched for has xuhao 26, SelectJB uses "12", and the follow-up call is
                // AddZ3FRows rather than AddZ3Rows.
                dtz4c = DataSave["z4c_1_2f$1"];

                for (int i = 0; i < dtz4c.Rows.Count; i++)
                {

                    // 26, not 32, is the matching xuhao in both 1_2f tables. A 1_2f table with no
                    // 26 row leaves lsjbdm at the value taken from the $2 1_2 table.
                    if (dtz4c.Rows[i]["xuhao"].ToString() == "26")
                    {
                        lsjbdm = dtz4c.Rows[i]["lsjbdm"].ToString();


                        string z69 = string.Empty;
                        z69 = dtz4c.Rows[i]["z69"].ToString();
                        // The same z69 adjustment with "12" as in the first region; the example
                        // there (100 + 30 - 10 = 120) applies unchanged.
                        dtz4c.Rows[i]["z69"] = double.Parse(z69) + IndicatorDal.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_3_1_var), "12", Conn) - IndicatorDal.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_4_1_var), "12", Conn);

                        double Z69 = double.Parse(dtz4c.Rows[i]["z69"].ToString());
                        double Z03 = double.Parse(dtz4c.Rows[i]["Z03"].ToString());
                        double Z12 = double.Parse(dtz4c.Rows[i]["Z12"].ToString());
                        double Z34 = double.Parse(dtz4c.Rows[i]["Z34"].ToString());
                        double Z35 = double.Parse(dtz4c.Rows[i]["Z35"].ToString());
                        double Z36 = double.Parse(dtz4c.Rows[i]["Z36"].ToString());
                        double Z37 = double.Parse(dtz4c.Rows[i]["Z37"].ToString());
                        double Z38 = double.Parse(dtz4c.Rows[i]["Z38"].ToString());
                        double Z39 = double.Parse(dtz4c.Rows[i]["Z39"].ToString());
                        double Z40 = double.Parse(dtz4c.Rows[i]["Z40"].ToString());
                        double Z41 = double.Parse(dtz4c.Rows[i]["Z41"].ToString());
                        double Z43 = double.Parse(dtz4c.Rows[i]["Z43"].ToString());
                        double Z47 = double.Parse(dtz4c.Rows[i]["Z47"].ToString());
                        double Z48 = double.Parse(dtz4c.Rows[i]["Z48"].ToString());
                        double Z50 = double.Parse(dtz4c.Rows[i]["Z50"].ToString());
                        double Z51 = double.Parse(dtz4c.Rows[i]["Z51"].ToString());
                        double Z52 = double.Parse(dtz4c.Rows[i]["Z52"].ToString());
                        double Z53 = double.Parse(dtz4c.Rows[i]["Z53"].ToString());
                        double Z54 = double.Parse(dtz4c.Rows[i]["Z54"].ToString());
                        double Z56 = double.Parse(dtz4c.Rows[i]["Z56"].ToString());
                        double Z57 = double.Parse(dtz4c.Rows[i]["Z57"].ToString());
                        double Z60 = double.Parse(dtz4c.Rows[i]["Z60"].ToString());
                        double Z61 = double.Parse(dtz4c.Rows[i]["Z61"].ToString());
                        double Z62 = double.Parse(dtz4c.Rows[i]["Z62"].ToString());
                        double Z63 = double.Parse(dtz4c.Rows[i]["Z63"].ToString());
                        double Z64 = double.Parse(dtz4c.Rows[i]["Z64"].ToString());
                        double Z65 = double.Parse(dtz4c.Rows[i]["Z65"].ToString());
                        double Z66 = double.Parse(dtz4c.Rows[i]["Z66"].ToString());
                        double Z68 = double.Parse(dtz4c.Rows[i]["Z68"].ToString());
                        double Z72 = double.Parse(dtz4c.Rows[i]["Z72"].ToString());
                        double Z84 = double.Parse(dtz4c.Rows[i]["Z84"].ToString());
                        double Z85 = double.Parse(dtz4c.Rows[i]["Z85"].ToString());


                        // The same twenty-six-term Z33 sum, then Z02 and Z01 in that order.
                        double Z33 = Z34 + Z35 + Z36 + Z37 + Z38 + Z39 + Z40 + Z41 + Z43 + Z47
                            + Z48 + Z51 + Z52 + Z53 + Z54 + Z56 + Z57 + Z60 + Z61 + Z62 + Z63 + Z64 + Z65 + Z66 + Z68 + Z69;

                        dtz4c.Rows[i]["Z33"] = Z33;

                        double Z02 = Z03 + Z12 + Z33 + Z72 + Z84;

                        dtz4c.Rows[i]["Z02"] = Z02;

                        double Z01 = Z02 + Z85;
                        dtz4c.Rows[i]["Z01"] = Z01;

                        break;

                    }
                }

                // The 1_2f tables go to AddZ3FRows. lsjbdm here is the code from the xuhao 26 row,
                // or the carried-over value when none matched.
                AddZ3FRows(ref dtz4c, lsjbdm);

                #endregion

                #region  2行 与上年号同行

                // Fourth region: the $2 variant of the z4c 1_2f table, matched on xuhao 26 and
                // queried with "22".
                dtz4c = DataSave["z4c_1_2f$2"];

                for (int i = 0; i < dtz4c.Rows.Count; i++)
                {

                    if (dtz4c.Rows[i]["xuhao"].ToString() == "26")
                    {
                        lsjbdm = dtz4c.Rows[i]["lsjbdm"].ToString();


                        string z69 = string.Empty;
                        z69 = dtz4c.Rows[i]["z69"].ToString();
                        // Uses "22" like the second region. With lookups of 30 and 10, z69 still
                        // rises by 20.
                        dtz4c.Rows[i]["z69"] = double.Parse(z69) + IndicatorDal.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_3_1_var), "22", Conn) - IndicatorDal.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_4_1_var), "22", Conn); 

                        double Z69 = double.Parse(dtz4c.Rows[i]["z69"].ToString());
                        double Z03 = double.Parse(dtz4c.Rows[i]["Z03"].ToString());
                        double Z12 = double.Parse(dtz4c.Rows[i]["Z12"].ToString());
                        double Z34 = double.Parse(dtz4c.Rows[i]["Z34"].ToString());
                        double Z35 = double.Parse(dtz4c.Rows[i]["Z35"].ToString());
                        double Z36 = double.Parse(dtz4c.Rows[i]["Z36"].ToString());
                        double Z37 = double.Parse(dtz4c.Rows[i]["Z37"].ToString());
                        double Z38 = double.Parse(dtz4c.Rows[i]["Z38"].ToString());
                        double Z39 = double.Parse(dtz4c.Rows[i]["Z39"].ToString());
                        double Z40 = double.Parse(dtz4c.Rows[i]["Z40"].ToString());
                        double Z41 = double.Parse(dtz4c.Rows[i]["Z41"].ToString());
                        double Z43 = double.Parse(dtz4c.Rows[i]["Z43"].ToString());
                        double Z47 = double.Parse(dtz4c.Rows[i]["Z47"].ToString());
                        double Z48 = double.Parse(dtz4c.Rows[i]["Z48"].ToString());
                        double Z50 = double.Parse(dtz4c.Rows[i]["Z50"].ToString());
                        double Z51 = double.Parse(dtz4c.Rows[i]["Z51"].ToString());
                        double Z52 = double.Parse(dtz4c.Rows[i]["Z52"].ToString());
                        double Z53 = double.Parse(dtz4c.Rows[i]["Z53"].ToString());
                        double Z54 = double.Parse(dtz4c.Rows[i]["Z54"].ToString());
                        double Z56 = double.Parse(dtz4c.Rows[i]["Z56"].ToString());
                        double Z57 = double.Parse(dtz4c.Rows[i]["Z57"].ToString());
                        double Z60 = double.Parse(dtz4c.Rows[i]["Z60"].ToString());
                        double Z61 = double.Parse(dtz4c.Rows[i]["Z61"].ToString());
                        double Z62 = double.Parse(dtz4c.Rows[i]["Z62"].ToString());
                        double Z63 = double.Parse(dtz4c.Rows[i]["Z63"].ToString());
                        double Z64 = double.Parse(dtz4c.Rows[i]["Z64"].ToString());
                        double Z65 = double.Parse(dtz4c.Rows[i]["Z65"].ToString());
                        double Z66 = double.Parse(dtz4c.Rows[i]["Z66"].ToString());
                        double Z68 = double.Parse(dtz4c.Rows[i]["Z68"].ToString());
                        double Z72 = double.Parse(dtz4c.Rows[i]["Z72"].ToString());
                        double Z84 = double.Parse(dtz4c.Rows[i]["Z84"].ToString());
                        double Z85 = double.Parse(dtz4c.Rows[i]["Z85"].ToString());


                        // The same totals chain as the other regions.
                        double Z33 = Z34 + Z35 + Z36 + Z37 + Z38 + Z39 + Z40 + Z41 + Z43 + Z47
                            + Z48 + Z51 + Z52 + Z53 + Z54 + Z56 + Z57 + Z60 + Z61 + Z62 + Z63 + Z64 + Z65 + Z66 + Z68 + Z69;

                        dtz4c.Rows[i]["Z33"] = Z33;

                        double Z02 = Z03 + Z12 + Z33 + Z72 + Z84;

                        dtz4c.Rows[i]["Z02"] = Z02;

                        double Z01 = Z02 + Z85;
                        dtz4c.Rows[i]["Z01"] = Z01;

                        break;

                    }
                }

                // Last call for the z4c tables. After it the method ends with up to four tables
                // changed in place, one row each.
                AddZ3FRows(ref dtz4c, lsjbdm);

                #endregion
            }
        }


        /// <summary>
        /// 这个表的Z4D表取的数据 
        /// </summary>
        protected void AddZ4DDataZColumns()
        {
            // Mirrors AddZ4CDataZColumns step for step on the z4d tables: the same LevelNumber
            // guard, xuhao values, SelectJB codes and Z33, Z02, Z01 formulas. A change to one
            // method's formulas needs the same change in the other.
            if (this.LevelNumber == -1)
            {


                // The first region reads the $1 variant of the z4d 1_2 table from DataSave and
                // edits it in place.
                DataTable dtz4d = DataSave["z4d_1_2$1"];


                // Shared across the four regions as in the z4c method. It is set only on a match
                // and never reset, so a table without a matching row passes on the previous
                // table's code, or the empty string in this first region.
                string lsjbdm = string.Empty;

                #region 今年年报合计

                // Only the first row with xuhao 32 is changed; the break below ends the scan, and
                // an empty table goes straight to AddZ3Rows.
                for (int i = 0; i < dtz4d.Rows.Count; i++)
                {

                    if (dtz4d.Rows[i]["xuhao"].ToString() == "32")
                    {
                        lsjbdm = dtz4d.Rows[i]["lsjbdm"].ToString();


                        string z69 = string.Empty;
                        z69 = dtz4d.Rows[i]["z69"].ToString();
                        // Adds the var_jb1_3_1_var lookup and subtracts the var_jb1_4_1_var lookup
                        // for RegionCode with "12". A repeat run on the same table repeats the
                        // addition, since the cell is its own input.
                        dtz4d.Rows[i]["z69"] = double.Parse(z69) + IndicatorDal.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_3_1_var), "12", Conn) - IndicatorDal.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_4_1_var), "12", Conn);

                        // Read after the write so Z33 includes the adjustment. A null or
                        // non-numeric cell in any of these columns makes double.Parse throw after
                        // z69 has already been changed.
                        double Z69 = double.Parse(dtz4d.Rows[i]["z69"].ToString());
                        double Z03 = double.Parse(dtz4d.Rows[i]["Z03"].ToString());
                        double Z12 = double.Parse(dtz4d.Rows[i]["Z12"].ToString());
                        double Z34 = double.Parse(dtz4d.Rows[i]["Z34"].ToString());
                        double Z35 = double.Parse(dtz4d.Rows[i]["Z35"].ToString());
                        double Z36 = double.Parse(dtz4d.Rows[i]["Z36"].ToString());
                        double Z37 = double.Parse(dtz4d.Rows[i]["Z37"].ToString());
                        double Z38 = double.Parse(dtz4d.Rows[i]["Z38"].ToString());
                        double Z39 = double.Parse(dtz4d.Rows[i]["Z39"].ToString());
                        double Z40 = double.Parse(dtz4d.Rows[i]["Z40"].ToString());
                        double Z41 = double.Parse(dtz4d.Rows[i]["Z41"].ToString());
                        double Z43 = double.Parse(dtz4d.Rows[i]["Z43"].ToString());
                        double Z47 = double.Parse(dtz4d.Rows[i]["Z47"].ToString());
                        double Z48 = double.Parse(dtz4d.Rows[i]["Z48"].ToString());
                        double Z50 = double.Parse(dtz4d.Rows[i]["Z50"].ToString());
                        double Z51 = double.Parse(dtz4d.Rows[i]["Z51"].ToString());
                        double Z52 = double.Parse(dtz4d.Rows[i]["Z52"].ToString());
                        double Z53 = double.Parse(dtz4d.Rows[i]["Z53"].ToString());
                        double Z54 = double.Parse(dtz4d.Rows[i]["Z54"].ToString());
                        double Z56 = double.Parse(dtz4d.Rows[i]["Z56"].ToString());
                        double Z57 = double.Parse(dtz4d.Rows[i]["Z57"].ToString());
                        double Z60 = double.Parse(dtz4d.Rows[i]["Z60"].ToString());
                        double Z61 = double.Parse(dtz4d.Rows[i]["Z61"].ToString());
                        double Z62 = double.Parse(dtz4d.Rows[i]["Z62"].ToString());
                        double Z63 = double.Parse(dtz4d.Rows[i]["Z63"].ToString());
                        double Z64 = double.Parse(dtz4d.Rows[i]["Z64"].ToString());
                        double Z65 = double.Parse(dtz4d.Rows[i]["Z65"].ToString());
                        double Z66 = double.Parse(dtz4d.Rows[i]["Z66"].ToString());
                        double Z68 = double.Parse(dtz4d.Rows[i]["Z68"].ToString());
                        double Z72 = double.Parse(dtz4d.Rows[i]["Z72"].ToString());
                        double Z84 = double.Parse(dtz4d.Rows[i]["Z84"].ToString());
                        double Z85 = double.Parse(dtz4d.Rows[i]["Z85"].ToString());


                        // The same twenty-six-term sum as in the z4c method. Example: twenty-five
                        // columns totalling 380 with Z69 at 120 give Z33 500.
                        double Z33 = Z34 + Z35 + Z36 + Z37 + Z38 + Z39 + Z40 + Z41 + Z43 + Z47
                            + Z48 + Z51 + Z52 + Z53 + Z54 + Z56 + Z57 + Z60 + Z61 + Z62 + Z63 + Z64 + Z65 + Z66 + Z68 + Z69;

                        dtz4d.Rows[i]["Z33"] = Z33;

                        // Z02 and then Z01 follow from the new Z33, exactly as for z4c: Z03 50,
                        // Z12 20, Z72 10, Z84 20 and Z85 40 give 600 and 640.
                        double Z02 = Z03 + Z12 + Z33 + Z72 + Z84;

                        dtz4d.Rows[i]["Z02"] = Z02;

                        double Z01 = Z02 + Z85;
                        dtz4d.Rows[i]["Z01"] = Z01;

                        break;

                    }
                }

                // Runs whether or not a row matched, receiving the table by reference and this
                // region's lsjbdm.
                AddZ3Rows(ref dtz4d, lsjbdm);

                #endregion

                #region 含上年年报合计

                // Second region: the $2 variant of the z4d 1_2 table, using "22" in the SelectJB
                // lookups.
                dtz4d = DataSave["z4d_1_2$2"];

                for (int i = 0; i < dtz4d.Rows.Count; i++)
                {

                    if (dtz4d.Rows[i]["xuhao"].ToString() == "32")
                    {
                        lsjbdm = dtz4d.Rows[i]["lsjbdm"].ToString();


                        string z69 = string.Empty;
                        z69 = dtz4d.Rows[i]["z69"].ToString();
                        // The same adjustment with "22"; lookups of 30 and 10 still move z69 by
                        // +20.
                        dtz4d.Rows[i]["z69"] = double.Parse(z69) + IndicatorDal.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_3_1_var), "22", Conn) - IndicatorDal.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_4_1_var), "22", Conn);


                        double Z69 = double.Parse(dtz4d.Rows[i]["z69"].ToString());
                        double Z03 = double.Parse(dtz4d.Rows[i]["Z03"].ToString());
                        double Z12 = double.Parse(dtz4d.Rows[i]["Z12"].ToString());
                        double Z34 = double.Parse(dtz4d.Rows[i]["Z34"].ToString());
                        double Z35 = double.Parse(dtz4d.Rows[i]["Z35"].ToString());
                        double Z36 = double.Parse(dtz4d.Rows[i]["Z36"].ToString());
                        double Z37 = double.Parse(dtz4d.Rows[i]["Z37"].ToString());
                        double Z38 = double.Parse(dtz4d.Rows[i]["Z38"].ToString());
                        double Z39 = double.Parse(dtz4d.Rows[i]["Z39"].ToString());
                        double Z40 = double.Parse(dtz4d.Rows[i]["Z40"].ToString());
                        double Z41 = double.Parse(dtz4d.Rows[i]["Z41"].ToString());
                        double Z43 = double.Parse(dtz4d.Rows[i]["Z43"].ToString());
                        double Z47 = double.Parse(dtz4d.Rows[i]["Z47"].ToString());
                        double Z48 = double.Parse(dtz4d.Rows[i]["Z48"].ToString());
                        double Z50 = double.Parse(dtz4d.Rows[i]["Z50"].ToString());
                        double Z51 = double.Parse(dtz4d.Rows[i]["Z51"].ToString());
                        double Z52 = double.Parse(dtz4d.Rows[i]["Z52"].ToString());
                        double Z53 = double.Parse(dtz4d.Rows[i]["Z53"].ToString());
                        double Z54 = double.Parse(dtz4d.Rows[i]["Z54"].ToString());
                        double Z56 = double.Parse(dtz4d.Rows[i]["Z56"].ToString());
                        double Z57 = double.Parse(dtz4d.Rows[i]["Z57"].ToString());
                        double Z60 = double.Parse(dtz4d.Rows[i]["Z60"].ToString());
                        double Z61 = double.Parse(dtz4d.Rows[i]["Z61"].ToString());
                        double Z62 = double.Parse(dtz4d.Rows[i]["Z62"].ToString());
                        double Z63 = double.Parse(dtz4d.Rows[i]["Z63"].ToString());
                        double Z64 = double.Parse(dtz4d.Rows[i]["Z64"].ToString());
                        double Z65 = double.Parse(dtz4d.Rows[i]["Z65"].ToString());
                        double Z66 = double.Parse(dtz4d.Rows[i]["Z66"].ToString());
                        double Z68 = double.Parse(dtz4d.Rows[i]["Z68"].ToString());
                        double Z72 = double.Parse(dtz4d.Rows[i]["Z72"].ToString());
                        double Z84 = double.Parse(dtz4d.Rows[i]["Z84"].ToString());
                        double Z85 = double.Parse(dtz4d.Rows[i]["Z85"].ToString());


                        // The same totals chain on this table's matched row.
                        double Z33 = Z34 + Z35 + Z36 + Z37 + Z38 + Z39 + Z40 + Z41 + Z43 + Z47
                            + Z48 + Z51 + Z52 + Z53 + Z54 + Z56 + Z57 + Z60 + Z61 + Z62 + Z63 + Z64 + Z65 + Z66 + Z68 + Z69;

                        dtz4d.Rows[i]["Z33"] = Z33;

                        double Z02 = Z03 + Z12 + Z33 + Z72 + Z84;

                        dtz4d.Rows[i]["Z02"] = Z02;

                        double Z01 = Z02 + Z85;
                        dtz4d.Rows[i]["Z01"] = Z01;

                        break;

                    }
                }

                // AddZ3Rows for the $2 table. lsjbdm may still be the $1 table's code if no xuhao
                // 32 row was found here.
                AddZ3Rows(ref dtz4d, lsjbdm);

                #endregion

                #region 与上年号同行

                // Third region: the $1 variant of the z4d 1_2f table, matched on xuhao 26, queried
                // with "12" and finished by AddZ3FRows.
                dtz4d = DataSave["z4d_1_2f$1"];

                for (int i = 0; i < dtz4d.Rows.Count; i++)
                {

                    if (dtz4d.Rows[i]["xuhao"].ToString() == "26")
                    {
                        lsjbdm = dtz4d.Rows[i]["lsjbdm"].ToString();


                        string z69 = string.Empty;
                        z69 = dtz4d.Rows[i]["z69"].ToString();
                        // The same "12" adjustment as the first z4d region.
                        dtz4d.Rows[i]["z69"] = double.Parse(z69) + IndicatorDal.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_3_1_var), "12", Conn) - IndicatorDal.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_4_1_var), "12", Conn);


                        double Z69 = double.Parse(dtz4d.Rows[i]["z69"].ToString());
                        double Z03 = double.Parse(dtz4d.Rows[i]["Z03"].ToString());
                        double Z12 = double.Parse(dtz4d.Rows[i]["Z12"].ToString());
                        double Z34 = double.Parse(dtz4d.Rows[i]["Z34"].ToString());
                        double Z35 = double.Parse(dtz4d.Rows[i]["Z35"].ToString());
                        double Z36 = double.Parse(dtz4d.Rows[i]["Z36"].ToString());
                        double Z37 = double.Parse(dtz4d.Rows[i]["Z37"].ToString());
                        double Z38 = double.Parse(dtz4d.Rows[i]["Z38"].ToString());
                        double Z39 = double.Parse(dtz4d.Rows[i]["Z39"].ToString());
                        double Z40 = double.Parse(dtz4d.Rows[i]["Z40"].ToString());
                        double Z41 = double.Parse(dtz4d.Rows[i]["Z41"].ToString());
                        double Z43 = double.Parse(dtz4d.Rows[i]["Z43"].ToString());
                        double Z47 = double.Parse(dtz4d.Rows[i]["Z47"].ToString());
                        double Z48 = double.Parse(dtz4d.Rows[i]["Z48"].ToString());
                        double Z50 = double.Parse(dtz4d.Rows[i]["Z50"].ToString());
                        double Z51 = double.Parse(dtz4d.Rows[i]["Z51"].ToString());
                        double Z52 = double.Parse(dtz4d.Rows[i]["Z52"].ToString());
                        double Z53 = double.Parse(dtz4d.Rows[i]["Z53"].ToString());
                        double Z54 = double.Parse(dtz4d.Rows[i]["Z54"].ToString());
                        double Z56 = double.Parse(dtz4d.Rows[i]["Z56"].ToString());
                        double Z57 = double.Parse(dtz4d.Rows[i]["Z57"].ToString());
                        double Z60 = double.Parse(dtz4d.Rows[i]["Z60"].ToString());
                        double Z61 = double.Parse(dtz4d.Rows[i]["Z61"].ToString());
                        double Z62 = double.Parse(dtz4d.Rows[i]["Z62"].ToString());
                        double Z63 = double.Parse(dtz4d.Rows[i]["Z63"].ToString());
                        double Z64 = double.Parse(dtz4d.Rows[i]["Z64"].ToString());
                        double Z65 = double.Parse(dtz4d.Rows[i]["Z65"].ToString());
                        double Z66 = double.Parse(dtz4d.Rows[i]["Z66"].ToString());
                        double Z68 = double.Parse(dtz4d.Rows[i]["Z68"].ToString());
                        double Z72 = double.Parse(dtz4d.Rows[i]["Z72"].ToString());
                        double Z84 = double.Parse(dtz4d.Rows[i]["Z84"].ToString());
                        double Z85 = double.Parse(dtz4d.Rows[i]["Z85"].ToString());


                        // The same Z33 sum, followed by Z02 and Z01.
                        double Z33 = Z34 + Z35 + Z36 + Z37 + Z38 + Z39 + Z40 + Z41 + Z43 + Z47
                            + Z48 + Z51 + Z52 + Z53 + Z54 + Z56 + Z57 + Z60 + Z61 + Z62 + Z63 + Z64 + Z65 + Z66 + Z68 + Z69;

                        dtz4d.Rows[i]["Z33"] = Z33;

                        double Z02 = Z03 + Z12 + Z33 + Z72 + Z84;

                        dtz4d.Rows[i]["Z02"] = Z02;

                        double Z01 = Z02 + Z85;
                        dtz4d.Rows[i]["Z01"] = Z01;
                        break;

                    }
                }

                // The 1_2f tables go to AddZ3FRows, not AddZ3Rows.
                AddZ3FRows(ref dtz4d, lsjbdm);


                #endregion
                #region  2行  与上年号同行
                // Last region: the $2 variant of the z4d 1_2f table, matched on xuhao 26 and
                // queried with "22".
                dtz4d = DataSave["z4d_1_2f$2"];

                for (int i = 0; i < dtz4d.Rows.Count; i++)
                {

                    if (dtz4d.Rows[i]["xuhao"].ToString() == "26")
                    {

                        lsjbdm = dtz4d.Rows[i]["lsjbdm"].ToString();


                        string z69 = string.Empty;
                        z69 = dtz4d.Rows[i]["z69"].ToString();
                        // Uses "22", matching the other $2 regions.
                        dtz4d.Rows[i]["z69"] = double.Parse(z69) + IndicatorDal.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_3_1_var), "22", Conn) - IndicatorDal.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_4_1_var), "22", Conn);


                        double Z69 = double.Parse(dtz4d.Rows[i]["z69"].ToString());

                        double Z03 = double.Parse(dtz4d.Rows[i]["Z03"].ToString());
                        double Z12 = double.Parse(dtz4d.Rows[i]["Z12"].ToString());
                        double Z34 = double.Parse(dtz4d.Rows[i]["Z34"].ToString());
                        double Z35 = double.Parse(dtz4d.Rows[i]["Z35"].ToString());
                        double Z36 = double.Parse(dtz4d.Rows[i]["Z36"].ToString());
                        double Z37 = double.Parse(dtz4d.Rows[i]["Z37"].ToString());
                        double Z38 = double.Parse(dtz4d.Rows[i]["Z38"].ToString());
                        double Z39 = double.Parse(dtz4d.Rows[i]["Z39"].ToString());
                        double Z40 = double.Parse(dtz4d.Rows[i]["Z40"].ToString());
                        double Z41 = double.Parse(dtz4d.Rows[i]["Z41"].ToString());
                        double Z43 = double.Parse(dtz4d.Rows[i]["Z43"].ToString());
                        double Z47 = double.Parse(dtz4d.Rows[i]["Z47"].ToString());
                        double Z48 = double.Parse(dtz4d.Rows[i]["Z48"].ToString());
                        double Z50 = double.Parse(dtz4d.Rows[i]["Z50"].ToString());
                        double Z51 = double.Parse(dtz4d.Rows[i]["Z51"].ToString());
                        double Z52 = double.Parse(dtz4d.Rows[i]["Z52"].ToString());
                        double Z53 = double.Parse(dtz4d.Rows[i]["Z53"].ToString());
                        double Z54 = double.Parse(dtz4d.Rows[i]["Z54"].ToString());
                        double Z56 = double.Parse(dtz4d.Rows[i]["Z56"].ToString());
                        double Z57 = double.Parse(dtz4d.Rows[i]["Z57"].ToString());
                        double Z60 = double.Parse(dtz4d.Rows[i]["Z60"].ToString());
                        double Z61 = double.Parse(dtz4d.Rows[i]["Z61"].ToString());
                        double Z62 = double.Parse(dtz4d.Rows[i]["Z62"].ToString());
                        double Z63 = double.Parse(dtz4d.Rows[i]["Z63"].ToString());
                        double Z64 = double.Parse(dtz4d.Rows[i]["Z64"].ToString());
                        double Z65 = double.Parse(dtz4d.Rows[i]["Z65"].ToString());
                        double Z66 = double.Parse(dtz4d.Rows[i]["Z66"].ToString());
                        double Z68 = double.Parse(dtz4d.Rows[i]["Z68"].ToString());
                        double Z72 = double.Parse(dtz4d.Rows[i]["Z72"].ToString());
                        double Z84 = double.Parse(dtz4d.Rows[i]["Z84"].ToString());
                        double Z85 = double.Parse(dtz4d.Rows[i]["Z85"].ToString());


                        // The same twenty-six terms as every other region, only wrapped across
                        // several lines; keep this list identical to the others when editing.
                        double Z33 = Z34 + Z35 + Z36 + Z37 + Z38
                           + Z39 + Z40 + Z41 + Z43
                           + Z47 + Z48 + Z51 + Z52 + Z53 + Z54
                           + Z56 + Z57 + Z60 + Z61 + Z62
                           + Z63 + Z64 + Z65 + Z66 + Z68 + Z69;

                        dtz4d.Rows[i]["Z33"] = Z33;

                        double Z02 = Z03 + Z12 + Z33 + Z72 + Z84;

                        dtz4d.Rows[i]["Z02"] = Z02;

                        double Z01 = Z02 + Z85;
                        dtz4d.Rows[i]["Z01"] = Z01;

                        break;

                    }
                }

                // Final AddZ3FRows call. After it, each z4d table that had a matching row carries
                // the adjusted z69 and rebuilt totals on that row.
                AddZ3FRows(ref dtz4d, lsjbdm);


                #endregion

            }
        }
    }

}
