/*
 * Adapts the MySqlDALsjcs data access for SQLite. Clearing temp data runs a DELETE on every named
 * table, sent as one batch. The temp-to-main copy and the Fxbvalidtiporiginal fill do nothing, and
 * the database name is empty. The .sql files in a folder are run one statement at a time, with
 * every database call going through SqlHelper.DataBaseHelper.
 */
using Beldevo.Year_2020_Rep.DataAccess;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using IxvoLia.DataAccess;

namespace Beldevo.Year_2020_Rep.DataAccess.sjcs
{

    public class SqliteDALsjcs : MySqlDALsjcs
    {
         

        /// <summary>
        /// Rows are deleted rather than tables created. For tables a and b this sends "DELETE FROM
        /// a;DELETE FROM  b;" in a single call, and an empty list sends an empty string.
        /// </summary>
        public override void CreateTempDatabaseOrClearData(int userType)
        {
            List<string> sheetN = GetCreateTableNames(userType);
            StringBuilder sqlCreate = new StringBuilder();
            string sql = null;
            foreach (var item in sheetN)
            {
                 sql= String.Format("DELETE FROM  {0};", item);
                sqlCreate.Append(sql);
            }
            sql = sqlCreate.ToString();
            SqlHelper.DataBaseHelper.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// Does nothing here; none of the arguments are used.
        /// </summary>
        public override void InsertDbFromTempDb(bool clearData, int userType, bool IsSchoolUser, string DWDM, string DQDM, bool onlyZiChan)
        {
        }

        protected override string RunSqlDbName()
        {
            // An empty name is returned rather than a database name.
            return "";
        }

        /// <summary>
        /// Runs every *.sql file directly in the folder filePath, in the order GetFiles returns
        /// them. Each statement must end with ");" at a line end. Any trailing lines without that
        /// ending are sent together when the file ends.
        /// </summary>
        public virtual void ExecuteSqlFile(string filePath)
        {
            System.IO.DirectoryInfo TheFolder = new System.IO.DirectoryInfo(filePath);

            System.IO.FileInfo[] TheFileInfo = TheFolder.GetFiles("*.sql");
            string sqlCmdText = "";
            foreach (System.IO.FileInfo NextFile in TheFileInfo)
            {
                try
                {
                    using (System.IO.StreamReader sr = new System.IO.StreamReader(NextFile.OpenRead()))
                    {
                        sqlCmdText = sr.ReadLine();
                        while (sqlCmdText != null)
                        {
                            // Keeps appending the following lines until the text ends with ");" or
                            // the file runs out.
                            while (!sqlCmdText.EndsWith(");"))
                            {
                                string nextLine = sr.ReadLine();
                                if (nextLine == null)
                                {
                                    break;
                                }
                                sqlCmdText += nextLine;
                            }

                            if (sqlCmdText.Trim() != "")
                            {
                                // Every "{0}." placeholder is removed, e.g. "{0}.tbl" becomes
                                // "tbl".
                                sqlCmdText = sqlCmdText.Replace("{0}.", "");
                                SqlHelper.DataBaseHelper.ExecuteNonQuery(sqlCmdText);
                            }
                            sqlCmdText = sr.ReadLine();

                        }
                         
                    }
                }
                catch (Exception e)
                {
                    // Logs and rethrows, so the first failing statement stops the remaining
                    // statements and files.
                    Loger.Debug(e);
                    throw e;
                }
            }
        }

        /// <summary>
        /// Does nothing; dqdm is not used.
        /// </summary>
        public override void FillFxbvalidtiporiginal(string dqdm)
        {
        }

     

    }
}
