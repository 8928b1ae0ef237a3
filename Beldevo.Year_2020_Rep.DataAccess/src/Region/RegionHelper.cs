/*
 * Reads DQDM, DQMC, LEVELNUM and CLASSIFICATION from the table the caller names, and returns a
 * "regions" element with one "region" child per row, in the order the reader returns them.
 */
using System;
using System.Xml.Linq;
using Beldevo.Year_2020_Rep.DataAccess;
using IxvoLia.DataAccess;
using System.Data.Common;

namespace Beldevo.Year_2020_Rep.DataAccess.Region
{
    public class RegionHelper
    {
        public static XElement GetElement(string tablename)
        {
            XElement xlRegions = new XElement("regions");
            // The table name is added to the SQL text exactly as given. string.Format has no
            // placeholders here, so it returns the joined string unchanged.
            string sqlRegion = string.Format("SELECT DQDM,DQMC,LEVELNUM,CLASSIFICATION FROM " + tablename);
            using (DbDataReader dataReaderRegion = SqlHelper.DataBaseHelper.ExecuteReader(System.Data.CommandType.Text, sqlRegion))
            {
                while (dataReaderRegion.Read())
                {
                    XElement xl = new XElement("region");

                    // A DBNull value becomes empty element text and any other value uses its
                    // ToString form, so a NULL and an empty string look the same in the XML.
                    xl.Add(new XElement("DQDM", dataReaderRegion[0] == DBNull.Value ? "" : dataReaderRegion[0].ToString()));
                    xl.Add(new XElement("DQMC", dataReaderRegion[1] == DBNull.Value ? "" : dataReaderRegion[1].ToString()));
                    xl.Add(new XElement("LEVELNUM", dataReaderRegion[2] == DBNull.Value ? "" : dataReaderRegion[2].ToString()));
                    xl.Add(new XElement("CLASSIFICATION", dataReaderRegion[3] == DBNull.Value ? "" : dataReaderRegion[3].ToString()));

                    xlRegions.Add(xl);
                }
            }
            return xlRegions;
        }
    }
}
