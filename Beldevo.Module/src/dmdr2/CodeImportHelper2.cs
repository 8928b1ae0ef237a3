/*
 * Writes a batch of region or school records into a named table. Each batch runs inside one
 * transaction on a connection taken from ConnectionManager, so the batch is either stored in full
 * or not at all.
 */
using Beldevo.Model;
using Beldevo.Model._2015;
using System.Collections.Generic;
using System.Data;

namespace Beldevo.Module.dmdr2
{
    /// <summary>
    /// 批量导入地区、学校代码时候用的工具
    /// </summary>
    public class CodeImportHelper2
    {
        public CodeImportHelper2()
        {
        }

        /// <summary>
        /// Every item is inserted even after one fails, and the results are checked only
        /// afterwards. For example, with three items where the second Insert returns false, all
        /// three are attempted, then the transaction is rolled back and false is returned. An empty
        /// list commits an empty transaction and returns true. An exception from Insert leaves the
        /// method, and the using block disposes the uncommitted transaction.
        /// </summary>
        public static bool InsertRegionToDatabase( List<ModelRegionInfo> items, string datatableName,string datasetName="")
        {
            bool result = false;
            var dal = Beldevo.DataAccess.DALResolver.Instance.Resolve<Beldevo.DataAccess.Region.IDALRegion>();
            using (var conn = Beldevo.DataAccess.ConnectionManager.Instance.Pop())
            {
                // The pooled connection may already be open, so it is opened only when needed
                // before the transaction starts.
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                List<bool> results = new List<bool>();
                using (var tran = conn.BeginTransaction())
                {
                    for (int i = 0; i < items.Count; i++)
                    {
                        results.Add(dal.Insert(tran, items[i], datatableName,datasetName));
                    }
                    if (results.Exists(itor => !itor))
                    {
                        tran.Rollback();
                    }
                    else
                    {
                        tran.Commit();
                        result = true;
                    }
                }
                
            }
            return result;
           
        }
        /// <summary>
        /// Same all-or-nothing pattern as InsertRegionToDatabase, applied to school records through
        /// IDALSchool.
        /// </summary>
        public static bool InsertSchoolToDatabase(List<ModelSchoolInfo> items, string datatableName, string datasetName = "")
        {
            bool result = false;
            var dal = Beldevo.DataAccess.DALResolver.Instance.Resolve<Beldevo.DataAccess.School.IDALSchool>();
            using (var conn = Beldevo.DataAccess.ConnectionManager.Instance.Pop())
            {
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                List<bool> results = new List<bool>();
                using (var tran = conn.BeginTransaction())
                {
                    for (int i = 0; i < items.Count; i++)
                    {
                        results.Add(dal.Insert(tran, items[i], datatableName,datasetName));
                    }
                    if (results.Exists(itor => !itor))
                    {
                        tran.Rollback();
                    }
                    else
                    {
                        tran.Commit();
                        result = true;
                    }
                }
            }
            return result;

        }


    }
}
