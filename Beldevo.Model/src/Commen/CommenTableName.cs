/*
 * Holds the import table names in static arrays and, when the class is first used, joins the
 * groups into allTable in a fixed order: J1, J2, j3j4j5, jb, then otherTable.
 */
using System.Collections.Generic;
using System.Linq;

namespace Beldevo.Model.Commen
{
   public class CommenTableName
    {
        public static string TempDb = "importdatatemp";
        public static string TempDbWithPoint = "importdatatemp.";
        public static string[] J1 = { "j1_1", "j1_2", "j1_2f1", "j1_2f2", "j1_3", "j1_3f1", "j1_3f2", "j1_4" };
        public static string[] J2 = { "j2_1", "j2_2", "j2_2f", "j2_3", "j2_3f", "j2_4" };
        public static string[] j3j4j5 = { "j3", "j4", "j5" };
        public static string[] jb = { "jb" };
        public static string[] otherTable = { "jtable_data_state", "validtip" };
        public static string[] allTable;
        /// <summary>
        /// allTable is a new array built once from the group arrays, so a later change to one of
        /// them is not reflected here.
        /// </summary>
        static CommenTableName()
        {
            List<string> tem = new List<string>();
            tem.AddRange(J1);
            tem.AddRange(J2);
            tem.AddRange(j3j4j5);
            tem.AddRange(jb);
            tem.AddRange(otherTable);
            allTable = tem.ToArray();
        }
    }
}
