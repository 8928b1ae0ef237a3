/*
 * Writes a batch of region or school records into a caller-named table, with one transaction per
 * batch, and reports whether the batch was committed. Both methods follow the same path. Each
 * takes a connection from ConnectionManager, opens it if needed, inserts every item through the
 * resolved data-access object, then commits only if no insert returned false and otherwise rolls
 * back.
 */
using System.Collections.Generic;
using System.Data.Common;
using Beldevo.Model;
using Beldevo.Model._2015;
using Beldevo.DataAccess.Region;
using Beldevo.DataAccess;
using Beldevo.DataAccess.Code;
using Beldevo.DataAccess.School;

namespace Beldevo.Module.dmdr
{
    public class CodeImportHelper
    {
        /// <summary>
        /// Returns true only after a commit. An empty list yields no results, so it commits nothing
        /// and returns true. Exceptions from Insert are not caught here.
        /// </summary>
        public static bool InsertRegionToDatabase(List<ModelRegionInfo> items, string datatableName, string datasetName = "")
        {
            bool success = false;
            IDALRegion regionDAL = DALResolver.Instance.Resolve<IDALRegion>();
            using (ConnectionBase conn = ConnectionManager.Instance.Pop())
            {
                if (conn.State != System.Data.ConnectionState.Open)
                {
                    conn.Open();
                }
                List<bool> results = new List<bool>();
                using (DbTransaction tran = conn.BeginTransaction())
                {
                    // Every item is attempted even after an earlier insert fails; the results are
                    // judged together afterwards.
                    for (int i = 0; i < items.Count; i++)
                    {
                        results.Add(regionDAL.Insert(tran, items[i], datatableName, datasetName));
                    }
                    if (!results.Exists(itor => itor == false))
                    {
                        tran.Commit();
                        success = true;
                    }
                    else
                    {
                        tran.Rollback();
                    }
                }
            }
            return success;
        }

        /// <summary>
        /// Same steps as InsertRegionToDatabase, using the school data-access object. For example,
        /// three inserts returning true, false, true roll back and return false.
        /// </summary>
        public static bool InsertSchoolToDatabase(List<ModelSchoolInfo> items, string datatableName, string datasetName = "")
        {
            bool success = false;
            IDALSchool schoolDAL = DALResolver.Instance.Resolve<IDALSchool>();
            using (ConnectionBase conn = ConnectionManager.Instance.Pop())
            {
                if (conn.State != System.Data.ConnectionState.Open)
                {
                    conn.Open();
                }
                List<bool> results = new List<bool>();
                using (DbTransaction tran = conn.BeginTransaction())
                {
                    for (int i = 0; i < items.Count; i++)
                    {
                        results.Add(schoolDAL.Insert(tran, items[i], datatableName, datasetName));
                    }
                    if (!results.Exists(itor => itor == false))
                    {
                        tran.Commit();
                        success = true;
                    }
                    else
                    {
                        tran.Rollback();
                    }
                }
            }
            return success;
        }
    }
}
