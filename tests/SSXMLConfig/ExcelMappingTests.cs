/*
 * Writes one fixed mapping document to a temporary file and deserializes it with XmlSerializer
 * into the two ExcelMapping types aliased A and I, checking that both read the same table name,
 * mappings, ranges, labels and attributes. Each test calls Read<T> on its own, so the tests share
 * nothing but the constant text.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Xunit;
using A = AnnualReport.SSXML.Config;
using I = IxvoLia.SSXML.Config;

namespace AnnualReport.Tests.SSXMLConfig
{
    /// <summary>
    /// The report views read a mapping file with XmlSerializer into ExcelMapping
    /// (XmlSerializerHelper.XmlToObject&lt;ExcelMapping&gt;).
    /// </summary>
    public class ExcelMappingTests
    {
        /// <summary>
        /// The xxdm mapping has nested excel and org lists but no type attributes, while the xsrs
        /// mapping has only attributes. Together they cover both halves of the element's schema.
        /// </summary>
        private const string MappingXml =
            "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n" +
            "<map>\n" +
            "  <createsql>create table jb01 (xxdm varchar(20), xsrs bigint)</createsql>\n" +
            "  <tablename>jb01</tablename>\n" +
            "  <mappings>\n" +
            "    <mapping dbname=\"xxdm\" name=\"学校代码：\">\n" +
            "      <excel><i>0</i><i>1</i><i>2</i><i>3</i><i>4</i><i>5</i></excel>\n" +
            "      <org><i>overlap</i></org>\n" +
            "    </mapping>\n" +
            "    <mapping dbname=\"xsrs\" name=\"学生人数:\" dbtype=\"bigint\" dblen=\"8\" />\n" +
            "  </mappings>\n" +
            "</map>\n";

        private static T Read<T>()
        {
            // A folder named from a new GUID on each call keeps tests that run at once from
            // overwriting each other's jb01.xml.
            string dir = Path.Combine(Path.GetTempPath(), "h-tests2-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string path = Path.Combine(dir, "jb01.xml");
                // File.WriteAllText writes UTF-8 without a byte order mark, which agrees with the
                // encoding the declaration names.
                File.WriteAllText(path, MappingXml);
                using (var stream = File.OpenRead(path))
                {
                    return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
                }
            }
            finally
            {
                // The stream's using block has ended before this runs, so the file is closed and
                // the folder can be removed even when Deserialize throws.
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void AnnualReportMappingFileRead()
        {
            var map = Read<A.ExcelMapping>();

            Assert.Equal("jb01", map.TableName);
            Assert.StartsWith("create table jb01", map.CreateSqlContent);
            Assert.Equal(2, map.Mappings.Count);
            Assert.Equal("xxdm", map.Mappings[0].DBName);
            // The six i items come back as strings in document order.
            Assert.Equal(new[] { "0", "1", "2", "3", "4", "5" }, map.Mappings[0].ExcelRange);
            Assert.Equal(new[] { "overlap" }, map.Mappings[0].OrgRange);
            // Full-width and ASCII colons are dropped from the label.
            Assert.Equal("学校代码", map.Mappings[0].Name);
            Assert.Equal("学生人数", map.Mappings[1].Name);
        }

        /// <summary>
        /// A mapping element's dbtype and dblen attributes are read into DBType and DBLength.
        /// </summary>
        [Fact]
        public void AnnualReportMappingTypeAndLengthRead()
        {
            var map = Read<A.ExcelMapping>();

            Assert.Equal("bigint", map.Mappings[1].DBType);
            // dblen="8" is read as a number, so it compares equal to the integer 8.
            Assert.Equal(8, map.Mappings[1].DBLength);
        }

        [Fact]
        public void IxvoLiaMappingFileRead()
        {
            var map = Read<I.ExcelMapping>();

            Assert.Equal("jb01", map.TableName);
            Assert.Equal(2, map.Mappings.Count);
            Assert.Equal("xsrs", map.Mappings[1].DBName);
            // Index 5 is the last of the six excel items, so this also shows that none were
            // dropped.
            Assert.Equal("5", map.Mappings[0].ExcelRange[5]);
            Assert.Equal("学校代码", map.Mappings[0].Name);
            Assert.Equal("学生人数", map.Mappings[1].Name);
        }

        [Fact]
        public void IxvoLiaMappingTypeAndLengthRead()
        {
            var map = Read<I.ExcelMapping>();

            Assert.Equal("bigint", map.Mappings[1].DBType);
            Assert.Equal(8, map.Mappings[1].DBLength);
        }
    }
}
