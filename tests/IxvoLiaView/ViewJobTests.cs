using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;
using IxvoLia.View.dqdm;
using IxvoLia.View.jbdj;
using IxvoLia.View.jbjy.JTableVaildater;
using Xunit;

namespace AnnualReport.Tests.IxvoLiaView
{
    /// <summary>
    /// The jobs under the IxvoLia views (041) that run without WPF.
    /// </summary>
    public class ViewJobTests
    {
        /// <summary>
        /// Code maintenance: the school-category list exported as a dBASE table (XxlbdmViewModel_2015's DBF
        /// export): header, field descriptors and one fixed-width record per row, text in gb2312.
        /// </summary>
        [Fact]
        public void TheCodeListIsWrittenAsADbfTable()
        {
            var table = new DataTable("xxlbdm");
            table.Columns.Add("XXLBDM", typeof(short));
            table.Columns.Add("XXLBMC", typeof(string));
            table.Rows.Add((short)211, "小学");
            table.Rows.Add((short)311, "普通初中");
            string path = Path.Combine(Path.GetTempPath(), "t_ixvolia_view_" + Guid.NewGuid().ToString("N") + ".dbf");
            try
            {
                var writer = new WriteDBFfile();
                Assert.True(writer.SaveDBFfile(path, table, writer.GetDataTableColumnNames(table), table.TableName));

                byte[] file = File.ReadAllBytes(path);
                Assert.Equal(3, file[0]);
                Assert.Equal(2, BitConverter.ToInt32(file, 4));
                short headerLength = BitConverter.ToInt16(file, 8);
                short recordLength = BitConverter.ToInt16(file, 10);
                Assert.Equal(33 + 2 * 32, headerLength);
                // A flag byte and two fields of at least 13 bytes (twice the widest value).
                Assert.Equal(1 + 13 + 13, recordLength);
                Assert.Equal(headerLength + 2 * recordLength, file.Length);
                Assert.Equal((byte)'N', file[32 + 11]);
                Assert.Equal((byte)'C', file[64 + 11]);

                Encoding gb2312 = Encoding.GetEncoding("gb2312");
                string second = gb2312.GetString(file, headerLength + recordLength + 1, recordLength - 1);
                Assert.Equal("311", second.Substring(0, 13).Trim());
                Assert.Equal("普通初中", second.Substring(second.IndexOf('普')).Trim());
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// The base-table export's code lists (jbdjExporter): the typed list takes both commas and drops empty
        /// pieces; the stored list keeps them, and joining gives it back.
        /// </summary>
        [Fact]
        public void TheExportCodeListsSplitAndJoinAsTheirCallersRead()
        {
            Assert.Equal(new[] { "3201", "3202", "3203" }, jbdjExporter.Converter("3201,3202，,3203"));
            Assert.Null(jbdjExporter.Converter(""));
            string[] stored = jbdjExporter.Split("211,,311");
            Assert.Equal(new[] { "211", "", "311" }, stored);
            Assert.Equal("211,,311", jbdjExporter.Join(stored));
            Assert.Equal(string.Empty, jbdjExporter.Join(null));
        }

        /// <summary>
        /// Data checking (JTableVaildateDataManager's units): the base tables a unit is validated against:
        /// a school's by its category (1xx the j1 tables, others j2), a township region's (its code is its unit
        /// code) j3 with jb.
        /// </summary>
        [Fact]
        public void AUnitIsValidatedAgainstTheTablesOfItsKind()
        {
            var rows = new DataTable();
            foreach (string column in new[] { "cxfldm", "DQDM", "DQMC", "DWDM", "DWMC", "LSGXDM", "XXLBDM", "ZXXCFMode" })
            {
                rows.Columns.Add(column, typeof(string));
            }
            rows.Rows.Add("111", "320102003", "某乡", "3201020001", "某大学", "50", "111", "1");
            rows.Rows.Add("111", "320102003", "某乡", "3201020002", "某小学", "50", "211", "0");
            rows.Rows.Add("111", "320102003", "某乡", "320102003", "某乡", "50", "0", "0");

            var university = new JTableProcessData(rows.Rows[0]);
            Assert.Equal("j1_1", university.DataTableNames[0]);
            Assert.Equal(1, university.ZXXCFMode);
            Assert.Equal("j2_1", new JTableProcessData(rows.Rows[1]).DataTableNames[0]);
            Assert.Equal(new[] { "j3", "jb" }, new JTableProcessData(rows.Rows[2]).DataTableNames);
        }

        /// <summary>
        /// Analysis table 8-1 (AnalysisTable81.GetData): lines 3 and 4 whose 3j rows come back in the other
        /// order: each ratio (z13 + z14) / N8 takes its z13 and z14 from the 3j row of the same xuhao.
        /// </summary>
        [Fact]
        public void Table81TakesEachLinesFiguresFromTheRowOfTheSameNumber()
        {
            var dt5 = new DataTable();
            foreach (string column in new[] { "xuhao", "z16", "z20" }) dt5.Columns.Add(column, typeof(string));
            dt5.Rows.Add("3", "30", "6");
            dt5.Rows.Add("4", "12", "0");
            var dt3j = new DataTable();
            foreach (string column in new[] { "xuhao", "z13", "z14" }) dt3j.Columns.Add(column, typeof(string));
            dt3j.Rows.Add("4", "40", "0");
            dt3j.Rows.Add("3", "400", "260");
            var result = new DataTable();
            for (int i = 1; i <= 41; i++) result.Columns.Add("f" + i.ToString("00"), typeof(double));
            DataRow row = result.NewRow();

            var table = new IxvoLia.View.Analysis.AnalysisTable81("320100", "南京市", 0, 41, 41, "f8_1_lastyear", "f8_1", "", false);
            MethodInfo getData = typeof(IxvoLia.View.Analysis.AnalysisTable81).GetMethod("GetData", BindingFlags.Instance | BindingFlags.NonPublic);

            Assert.True((bool)getData.Invoke(table, new object[] { dt3j, dt5, row }));
            Assert.Equal(30.0, row["f02"]);
            Assert.Equal(5.0, row["f05"]);
        }
    }
}
