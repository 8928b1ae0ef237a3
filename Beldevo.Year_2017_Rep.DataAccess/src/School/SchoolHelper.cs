/*
 * Reads every row of the named table through the shared database helper and returns it as a
 * "schools" XML element. Each row becomes one "school" child with the same four region-style
 * fields.
 */
using System;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using System.Data.Common;
using System.Data;
using static Beldevo.Year_2017_Rep.DataAccess.SqlHelper;

namespace Beldevo.Year_2017_Rep.DataAccess.School
{
    public class SchoolHelper
    {
        public static XElement GetElement( string tablename )
        {
            XElement regions = new XElement( "schools" );
            // A null name, or one not made of letters, digits, underscores and dots starting with
            // a letter or underscore, returns the empty root and runs no query. For example "a_b"
            // passes and "a-b" does not.
            if( tablename == null || !Regex.IsMatch( tablename, @"^[A-Za-z_][A-Za-z0-9_.]*$" ) )
                return regions;
            string sql = string.Format( @"SELECT DQDM,DQMC,LEVELNUM,CLASSIFICATION FROM "
                + tablename , new object[] {  } );
            using( DbDataReader dr = DataBaseHelper.ExecuteReader( CommandType.Text, sql, null ) )
            {
                while( dr.Read() )
                {
                    XElement region = new XElement( "school" );
                    // Columns are read by position, and a NULL becomes an empty string, so each
                    // school element always carries all four fields.
                    region.Add( new XElement( "DQDM", dr[0] == DBNull.Value ? string.Empty : dr[0].ToString() ) );
                    region.Add( new XElement( "DQMC", dr[1] == DBNull.Value ? string.Empty : dr[1].ToString() ) );
                    region.Add( new XElement( "LEVELNUM", dr[2] == DBNull.Value ? string.Empty : dr[2].ToString() ) );
                    region.Add( new XElement( "CLASSIFICATION", dr[3] == DBNull.Value ? string.Empty : dr[3].ToString() ) );
                    regions.Add( region );
                }
            }
            return regions;
        }
    }
}
