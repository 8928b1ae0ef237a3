using System;
using System.IO;
using System.Text;
using Beldevo.JTableLibUnity;
using Xunit;

namespace AnnualReport.Tests.Modules
{
    /// <summary>
    /// The 2015 code importers (Beldevo.Module dmdr/dmdr2) read a package's regioninfo.xml and
    /// schoolinfo.xml with CodeXMLReader before comparing them with the codes in the database.
    /// </summary>
    public class BeldevoCodeFileTests
    {
        private static MemoryStream Xml(string text)
        {
            return new MemoryStream(Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?>" + text));
        }

        [Fact]
        public void ACodeFileIsReadIntoRecords()
        {
            var schools = CodeXMLReader.ReadSchool(Xml(@"<schools>
  <School><XXDM>32010000001</XXDM><XXMC>南京一中</XXMC><DQDM>320100</DQDM><LSGXDM>50</LSGXDM><XXLBDM>342</XXLBDM><SYQK>1</SYQK><Ver>3</Ver><Unknown>x</Unknown></School>
  <school><XXDM>32010200001</XXDM><XXMC></XXMC></school>
</schools>"));
            Assert.Equal(2, schools.Count);
            Assert.Equal("南京一中", schools[0].XXMC);
            Assert.Equal((short)50, schools[0].LSGXDM);
            Assert.Equal((short)342, schools[0].XXLBDM);
            Assert.Equal((sbyte)1, schools[0].SYQK);
            Assert.Equal(3L, schools[0].Ver);
            Assert.Equal("32010200001", schools[1].XXDM);

            var regions = CodeXMLReader.ReadRegion(Xml("<regions><region><DQDM>320100</DQDM><DQMC>南京市</DQMC><levelNum>2</levelNum></region></regions>"));
            Assert.Equal("南京市", Assert.Single(regions).DQMC);
            Assert.Equal((short)2, regions[0].levelNum);

            // A value that is no number fails the whole read.
            Assert.Throws<FormatException>(() => CodeXMLReader.ReadSchool(Xml("<schools><school><XXDM>1</XXDM><LSGXDM>五十</LSGXDM></school></schools>")));
        }
    }
}
