using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using IxvoLia.DataAccess.Fxbinfor;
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
        /// The code-list DBF export: a number longer than the 13-byte minimum (a 14-digit version) is
        /// written whole, its field widened.
        /// </summary>
        [Fact]
        public void ALongNumberIsWrittenWholeInTheDbfTable()
        {
            var table = new DataTable("regioninfo");
            table.Columns.Add("Ver", typeof(long));
            table.Rows.Add(20170712153011L);
            string path = Path.Combine(Path.GetTempPath(), "t_ixvolia_view_" + Guid.NewGuid().ToString("N") + ".dbf");
            try
            {
                var writer = new WriteDBFfile();
                Assert.True(writer.SaveDBFfile(path, table, writer.GetDataTableColumnNames(table), table.TableName));
                byte[] file = File.ReadAllBytes(path);
                short headerLength = BitConverter.ToInt16(file, 8);
                short recordLength = BitConverter.ToInt16(file, 10);
                Assert.Equal("20170712153011", Encoding.ASCII.GetString(file, headerLength + 1, recordLength - 1).Trim());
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

        /// <summary>
        /// The analysis data layer for the last-year builder: each query answers with a copy of the table
        /// named after the schema.
        /// </summary>
        public class FxbTables : DispatchProxy
        {
            public Dictionary<string, DataTable> Tables = new Dictionary<string, DataTable>();
            public List<object> Read = new List<object>();
            public List<object[]> Updates = new List<object[]>();

            protected override object Invoke(MethodInfo method, object[] args)
            {
                if (method.Name == "UpdateLastyear")
                {
                    Updates.Add(args);
                    return true;
                }
                if (method.Name != "SelectDataMulLine") throw new NotSupportedException(method.Name);
                Read.Add(args[2]);
                string name = ((string)args[0]).Substring(((string)args[0]).IndexOf('.') + 1);
                return Tables.TryGetValue(name, out DataTable table) ? table.Copy() : null;
            }
        }

        private static IxvoLia.View.FxbReport.scsnfxbViewModel LastYearBuilder(Action<FxbTables> fill)
        {
            var builder = (IxvoLia.View.FxbReport.scsnfxbViewModel)RuntimeHelpers.GetUninitializedObject(typeof(IxvoLia.View.FxbReport.scsnfxbViewModel));
            IDALFxb data = DispatchProxy.Create<IDALFxb, FxbTables>();
            fill((FxbTables)(object)data);
            typeof(IxvoLia.View.FxbReport.scsnfxbViewModel).GetField("fxbData", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(builder, data);
            typeof(IxvoLia.View.FxbReport.scsnfxbViewModel).GetField("schemaName", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(builder, "t");
            return builder;
        }

        private static DataTable Figures(string columns, params object[] values)
        {
            var table = new DataTable();
            foreach (string column in columns.Split(',')) table.Columns.Add(column, typeof(string));
            table.Rows.Add(values);
            return table;
        }

        /// <summary>
        /// Last year's analysis table 7, line 7_5 (scsnfxbViewModel.Getdata7_5): the national sums are taken
        /// from the same type-2 tables as a region's figures, so equal data give equal ratios.
        /// </summary>
        [Fact]
        public void TheNationalTable7FiguresComeFromTheType2Tables()
        {
            var builder = LastYearBuilder(data =>
            {
                data.Tables["z5_2"] = Figures("xuhao,z19,z20", "8", "10", "0");
                data.Tables["z4j_1"] = Figures("xuhao,z02,z05,z06,z09", "8", "1000", "0", "0", "0");
                data.Tables["z4j_2"] = Figures("xuhao,z02,z05,z06,z09", "8", "300", "0", "0", "0");
            });
            MethodInfo getData = typeof(IxvoLia.View.FxbReport.scsnfxbViewModel).GetMethod("Getdata7_5", BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (string dqdm in new[] { "00", "32" })
            {
                var sums = new List<double>();
                getData.Invoke(builder, new object[] { sums, new List<double>(), 8, dqdm, 0 });
                Assert.Equal(new[] { 0.0, 300.0, 0.0 }, sums);
            }
        }

        /// <summary>
        /// Last year's analysis table 2-1 for a region whose code changed (scsnfxbViewModel.AginPublicMethod):
        /// the figures are read under last year's code and written to the row re-keyed to this year's code.
        /// </summary>
        [Fact]
        public void AChangedRegionsRecalculatedFiguresGoToItsNewCodesRow()
        {
            FxbTables data = null;
            var builder = LastYearBuilder(d =>
            {
                data = d;
                d.Tables["z1"] = Figures("xuhao,z03", "5", "1200");
            });
            MethodInfo recalculate = typeof(IxvoLia.View.FxbReport.scsnfxbViewModel).GetMethod("AginPublicMethod", BindingFlags.Instance | BindingFlags.NonPublic);

            recalculate.Invoke(builder, new object[] { "f2_1_lastyear", "320102", 3, "320199" });
            Assert.Equal(new object[] { "320102" }, data.Read);
            Assert.Equal(new object[] { "f2_1_lastyear", "f05=1.2", "320199", null, "3" }, Assert.Single(data.Updates));
        }

        /// <summary>
        /// Last year's analysis table 3-2 (scsnfxbViewModel.GetDataJYBandLevel3_2) for a region whose figures
        /// are all 0: the shares of a zero base are given the missing marker, never NaN or Infinity.
        /// </summary>
        [Fact]
        public void AZeroBaseGivesTheMissingMarkerInTable32()
        {
            var builder = LastYearBuilder(data =>
            {
                foreach (string name in new[] { "z3", "z4", "z4a", "z4b", "z4c" })
                    data.Tables[name] = Figures("xuhao,z02,z03,z12,z20,z31,z79,z82,z71", "1", "0", "0", "0", "5", "0", "0", "0", "0");
            });
            var table = new DataTable();
            for (int i = 1; i <= 36; i++) table.Columns.Add("f" + i.ToString("00"), typeof(double));
            DataRow row = table.NewRow();
            MethodInfo getData = typeof(IxvoLia.View.FxbReport.scsnfxbViewModel).GetMethod("GetDataJYBandLevel3_2", BindingFlags.Instance | BindingFlags.NonPublic);

            Assert.True((bool)getData.Invoke(builder, new object[] { row, false, 3, "320102" }));
            Assert.Equal(-999999.0, row["f01"]);
            Assert.Equal(-999999.0, row["f06"]);
        }

        /// <summary>
        /// The analysis table's ranks (041 SortDT): a row with no data (-1) after a tie ranks after the whole
        /// tie, whatever the row order.
        /// </summary>
        [Fact]
        public void ANoDataRowRanksAfterTheWholeTie()
        {
            foreach (var values in new[] { new[] { 5.0, 5.0, -1.0 }, new[] { -1.0, 5.0, 5.0 } })
            {
                var dt = new DataTable();
                dt.Columns.Add("dqdm", typeof(string));
                dt.Columns.Add("levelnum", typeof(int));
                dt.Columns.Add("f01", typeof(double));
                for (int i = 0; i < values.Length; i++)
                    dt.Rows.Add("32010" + (i + 1), 3, values[i]);
                var sort = new IxvoLia.View.SortDT(dt, 1, 0, 3);
                sort.Sort();
                DataTable ranked = sort.GetDT();
                for (int i = 0; i < values.Length; i++)
                    Assert.Equal(values[i] == 5.0 ? 1 : 3, (int)ranked.Rows[i]["f01sortpos"]);
            }
        }

        /// <summary>
        /// The carry-over sheet (GuoLuTableGenerateHelper.DataTableAllZero): a table whose z column holds a
        /// database null beside a positive figure is not empty.
        /// </summary>
        [Fact]
        public void ANullFigureDoesNotStopTheEmptyCheck()
        {
            var table = new DataTable();
            table.Columns.Add("z01", typeof(double));
            table.Columns.Add("z02", typeof(double));
            table.Rows.Add(DBNull.Value, 5.0);
            MethodInfo allZero = typeof(IxvoLia.View.GuoLuTables.GuoLuTableGenerateHelper).GetMethod("DataTableAllZero", BindingFlags.Static | BindingFlags.NonPublic);

            Assert.False((bool)allZero.Invoke(null, new object[] { table }));
        }

        /// <summary>
        /// Upload records (PacketDownloadViewModel's IIS-style listing): a file whose name has no '_' is
        /// listed without a region name, and a packet name gives its region code and name.
        /// </summary>
        [Fact]
        public void AListedFileWithoutUnderscoreHasNoRegionName()
        {
            var model = (IxvoLia.View.csjl.PacketDownloadViewModel)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(typeof(IxvoLia.View.csjl.PacketDownloadViewModel));
            MethodInfo parse = typeof(IxvoLia.View.csjl.PacketDownloadViewModel).GetMethod("ParseFileStructFromWindowsStyleRecord", BindingFlags.Instance | BindingFlags.NonPublic);

            var file = (IxvoLia.View.csjl.model.PacketModel)parse.Invoke(model, new object[] { "02-03-16  07:46PM                 1536 readme.txt" });
            Assert.Equal("readme.txt", file.PacketName);
            Assert.Null(file.DQMC);
            var packet = (IxvoLia.View.csjl.model.PacketModel)parse.Invoke(model, new object[] { "02-03-16  07:46PM                 2048 320102_玄武区_2016.zip" });
            Assert.Equal("320102", packet.DQDM);
            Assert.Equal("玄武区", packet.DQMC);
        }
    }

    /// <summary>
    /// The indicator and analysis savers (buildforms DataSaveZB, DataSaveFXB) with a bulk loader that fails once, as a
    /// database that drops the connection does: the table saved again afterwards is loaded by the next flush.
    /// </summary>
    [Collection("IxvoLia data layer")]
    public class ViewSaverTests
    {
        [Theory]
        [InlineData(typeof(IxvoLia.View.buildforms.DataSaveZB))]
        [InlineData(typeof(IxvoLia.View.buildforms.DataSaveFXB))]
        public void ATableWhoseLoadFailedIsLoadedByTheNextFlush(Type saverType)
        {
            var loader = DispatchProxy.Create<IxvoLia.DataAccess.DataHelper.IDataBaseHelper, FailingOnceLoader>();
            IxvoLia.DataAccess.SqlHelper.DataBaseHelper = loader;
            try
            {
                var saver = (IxvoLia.View.buildforms.DataSave)Activator.CreateInstance(saverType);
                Assert.True(saver.DataTableSave(Rows("1"), 1));
                Assert.False(saver.finishSave());
                Assert.True(saver.DataTableSave(Rows("2"), 1));
                Assert.True(saver.finishSave());
                Assert.Equal(new[] { "2" }, ((FailingOnceLoader)(object)loader).Loaded);
            }
            finally
            {
                IxvoLia.DataAccess.SqlHelper.DataBaseHelper = null;
            }
        }

        /// <summary>
        /// A value holding the separator or a line break reaches the loader whole, read back from the
        /// cache file by the reader the SQL Server helper hands to its bulk copy.
        /// </summary>
        [Fact]
        public void AValueHoldingTheSeparatorOrALineBreakIsLoadedWhole()
        {
            var loader = DispatchProxy.Create<IxvoLia.DataAccess.DataHelper.IDataBaseHelper, FileReadingLoader>();
            IxvoLia.DataAccess.SqlHelper.DataBaseHelper = loader;
            try
            {
                var table = new DataTable();
                table.Columns.Add("z01");
                table.Columns.Add("z02");
                table.Rows.Add("3,5", "第一行\r\n第二行");
                var saver = new IxvoLia.View.buildforms.DataSaveZB();
                Assert.True(saver.DataTableSave(new Dictionary<string, DataTable> { { "z1", table } }, 1));
                Assert.True(saver.finishSave());
                Assert.Equal(new object[] { "3,5", "第一行\r\n第二行" }, Assert.Single(((FileReadingLoader)(object)loader).Rows));
            }
            finally
            {
                IxvoLia.DataAccess.SqlHelper.DataBaseHelper = null;
            }
        }

        private static Dictionary<string, DataTable> Rows(string value)
        {
            var table = new DataTable();
            table.Columns.Add("z01");
            table.Rows.Add(value);
            return new Dictionary<string, DataTable> { { "z1", table } };
        }

        public class FailingOnceLoader : DispatchProxy
        {
            private bool failed;
            public List<string> Loaded = new List<string>();

            protected override object Invoke(MethodInfo method, object[] args)
            {
                Assert.Equal("WriteDataBySqlBulkCopy", method.Name);
                if (!failed)
                {
                    failed = true;
                    throw new InvalidOperationException("connection lost");
                }
                Loaded.AddRange(File.ReadAllLines((string)args[0]).Skip(2));
                return true;
            }
        }

        public class FileReadingLoader : DispatchProxy
        {
            public List<object[]> Rows = new List<object[]>();

            protected override object Invoke(MethodInfo method, object[] args)
            {
                Type readerType = typeof(IxvoLia.DataAccess.SqlHelper).Assembly.GetType("IxvoLia.DataAccess.DataHelper.SqlServerFileDataReader");
                using (var reader = (IDataReader)Activator.CreateInstance(readerType, args[0], args[1]))
                {
                    while (reader.Read())
                    {
                        var values = new object[reader.FieldCount];
                        reader.GetValues(values);
                        Rows.Add(values);
                    }
                }
                return true;
            }
        }
    }
}
