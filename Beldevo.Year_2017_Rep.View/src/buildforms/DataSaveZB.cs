/*
 * Buffers DataTables into per-table cache files and bulk-loads them into the database, following
 * the same flow as DataSaveFXB but with its own log messages. DataTableSave writes each non-empty
 * table into the writer cached for its target name. finishSave later gives every cached writer to
 * at most eight tasks, which flush, close and bulk-copy the files. Unlike DataSaveFXB, the
 * constructor empties the cache folder entry by entry and only logs a failure, so a file that
 * cannot be deleted does not stop construction.
 */
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.DataHelper;
using static Beldevo.Year_2017_Rep.DataAccess.SqlHelper;
using IxvoLia.Model.Enums;
using log4net;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Concurrent;

namespace Beldevo.Year_2017_Rep.View.buildforms
{
    public class DataSaveZB : DataSave
    {
        /// <summary>
        /// Total rows loaded across all flushes. Flush tasks add to it through Interlocked because
        /// they run concurrently.
        /// </summary>
        private long totalRecordCount;

        private Stopwatch sw;

        private string cacheFolder;

        private ConcurrentQueue<string> fullTableQueue = new ConcurrentQueue<string>();

        /// <summary>
        /// Open writer per target table name. Entries are added by DataTableSave and removed by the
        /// flush tasks.
        /// </summary>
        private Dictionary<string, FileDataWriter> syncCacheTable = new Dictionary<string, FileDataWriter>();

        public DataSaveZB()
        {
            this.totalRecordCount = 0;
            sw = new Stopwatch();

            cacheFolder =  System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Contoso");
            if (Directory.Exists(cacheFolder))
            {
                // If deletion fails part-way, the remaining entries stay in place and the folder
                // is still reused.
                try
                {
                    DirectoryInfo dir = new DirectoryInfo(cacheFolder);
                    FileSystemInfo[] fileinfo = dir.GetFileSystemInfos();  //返回目录中所有文件和子目录 
                    foreach (FileSystemInfo i in fileinfo)
                    {
                        if (i is DirectoryInfo)            //判断是否文件夹 
                        {
                            DirectoryInfo subdir = new DirectoryInfo(i.FullName);
                            subdir.Delete(true);          //删除子目录和文件 
                        }
                        else
                        {
                            File.Delete(i.FullName);      //删除指定文件 
                        }
                    }
                }
                catch (Exception ex) {
                    log.Info("清空缓存文件夹出错:" + ex.Message);
                }
            }

            // Creates the folder when it did not exist yet.
            if (!Directory.Exists(cacheFolder))
            {
                Directory.CreateDirectory(cacheFolder);
            }
        }

        public override bool finishSave()
        {
            try
            {
                lock (this.SyncObject)
                {
                    if (this.syncCacheTable.Count > 0)
                    {

                        Action tempInvokeAction = null;
                        {
                            sw.Restart();
                            int dataTableCount = this.syncCacheTable.Count;
                            long totalRecordCacheCount = this.totalRecordCount;

                            // A snapshot of the table names that the tasks drain concurrently, so
                            // no task enumerates the dictionary itself.
                            ConcurrentQueue<string> tableQueue = new ConcurrentQueue<string>(this.syncCacheTable.Keys);

                            // Task count is min(cached tables, 8). For example, 5 tables give 5
                            // tasks and 30 tables give 8.
                            var tasks = new Task[Math.Min(this.syncCacheTable.Count, 8)];
                            for (int i = 0; i < tasks.Length; i++)
                            {
                                // The lambda is created on the first pass and the same delegate is
                                // reused for every task.
                                tasks[i] = Task.Factory.StartNew(tempInvokeAction ?? (tempInvokeAction = () =>
                                {
                                    string dataTableName = string.Empty;
                                    // A task ends once the queue is empty, so no table is loaded
                                    // twice.
                                    while (tableQueue.TryDequeue(out dataTableName) && !string.IsNullOrEmpty(dataTableName))
                                    {
                                        {
                                            //保存数据
                                            this.UpdateMessage(dataTableName);
                                            FileDataWriter cachedWriter;
                                            // Tasks remove entries in parallel, so the
                                            // claim-and-remove is serialized on the dictionary
                                            // itself.
                                            lock (this.syncCacheTable) { cachedWriter = this.syncCacheTable[dataTableName]; this.syncCacheTable.Remove(dataTableName); }
                                            using (var writer = cachedWriter)
                                            {
                                                // The writer must be flushed and closed before its
                                                // file is read by path for the comma-separated bulk
                                                // copy.
                                                writer.Flush();
                                                writer.Close();
                                                Interlocked.Add(ref totalRecordCount, writer.RecordCount);
                                                DataBaseHelper.WriteDataBySqlBulkCopy(writer.FilePath, ",");
                                            }
                                        }
                                    }
                                }));
                            }
                            // SyncObject stays held until every task has finished. An exception
                            // from any task escapes here and reaches the catch below.
                            Task.WaitAll(tasks);
                            sw.Stop();
                            // Elapsed time is whole seconds by integer division, so 1999 ms logs
                            // as 1s.
                            log.Info("累计存储综表数据量为:" + totalRecordCount + " 本次存储数据表数:" + dataTableCount +" 本次存储数据数量" + (totalRecordCount-totalRecordCacheCount)+ " 本次存储耗时:" + sw.ElapsedMilliseconds / 1000 + "s");

                        }
                    }
                    this.syncCacheTable.Clear();

                    return true;
                }

            }
            catch (Exception e)
            {
                log.Error("保存综表数据出错", e);
                return false;
            }
        }

        /// <summary>
        /// 数据表存储
        /// </summary>
        /// <param name="dtdic">待保存的数据表</param>
        /// <returns></returns>
        public override bool DataTableSave(Dictionary<string, DataTable> dtdic, int znum, int znumf = 0)
        {
            try
            {

                if (dtdic == null || dtdic.Count == 0)
                {
                    return true;
                }

                lock (this.SyncObject)
                {
                    string tableEName = string.Empty;

                    DataTable dt = null;
                    foreach (var item in dtdic)
                    {
                        // The target name is the key up to its first '$', plus "_xzhz" when the
                        // flag is set. For example, "A$2" becomes "A" or "A_xzhz".
                        tableEName = item.Key.Split('$')[0];
                        dt = item.Value;
                        if (this.xzhz)
                        {
                            tableEName += "_xzhz";
                        }

                        // A table with no rows creates no writer and no file.
                        if (dt.Rows.Count == 0)
                        {
                            dt.Clear();
                            dt = null;
                            continue;
                        }
                        dt.TableName = tableEName;
                        if (this.syncCacheTable.ContainsKey(tableEName))
                        {
                            this.syncCacheTable[tableEName].WriteAuto(dt);
                        }
                        else
                        {
                            // The file name is the table name plus a new GUID, so repeated caching
                            // of one name never collides.
                            FileDataWriter tempFile = new FileDataWriter(Path.Combine(cacheFolder, string.Format("{0}-{1}", tableEName, Guid.NewGuid().ToString())));
                            tempFile.WriteAuto(dt);
                            this.syncCacheTable.Add(tableEName, tempFile);
                        }

                        // The rows now live in the cache file, so the source table is emptied.
                        dt.Clear();
                        dt = null;
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                log.Error("保存综表数据出错", e);
                return false;
            }
        }
    }
}
