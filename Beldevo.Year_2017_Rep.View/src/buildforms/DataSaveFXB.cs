/*
 * Buffers incoming DataTables into one cache file per target table, then bulk-loads those files
 * into the database in parallel. DataTableSave appends rows to the writer kept for each table
 * name. finishSave hands the cached writers to at most eight tasks, which flush, close and
 * bulk-copy each file and add its row count to a running total. Both methods hold SyncObject, so a
 * flush never overlaps buffering. The cache folder is deleted and recreated at construction, so
 * each instance starts empty.
 */
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.DataHelper;
using static Beldevo.Year_2017_Rep.DataAccess.SqlHelper;
using IxvoLia.Model.Enums;
using log4net;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;


namespace Beldevo.Year_2017_Rep.View.buildforms
{
    public class DataSaveFXB : DataSave
    {
        /// <summary>
        /// Row count accumulated over every finishSave call. Several flush tasks add to it at once,
        /// so it is updated with Interlocked.
        /// </summary>
        private long totalRecordCount;

        private Stopwatch sw;

        private string cacheFolder;

        private ConcurrentQueue<string> fullTableQueue = new ConcurrentQueue<string>();

        /// <summary>
        /// Maps a table name to its open cache writer. An entry lives from its first buffered table
        /// until a flush task removes it.
        /// </summary>
        private Dictionary<string, FileDataWriter> syncCacheTable = new Dictionary<string, FileDataWriter>();

        public DataSaveFXB()
        {
            this.totalRecordCount = 0;
            sw = new Stopwatch();

            cacheFolder = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Contoso");
            if (Directory.Exists(cacheFolder))
            {
                //还是从新生成文件减少产生表的唯一性
                Directory.Delete(cacheFolder, true);
            }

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

                            // The keys are snapshotted into a queue so tasks can claim tables
                            // without enumerating the dictionary they remove from.
                            ConcurrentQueue<string> tableQueue = new ConcurrentQueue<string>(this.syncCacheTable.Keys);

                            // One task per table, capped at eight. For example, 3 cached tables
                            // start 3 tasks, while 20 tables start 8 tasks that share the queue.
                            var tasks = new Task[Math.Min(this.syncCacheTable.Count, 8)];
                            for (int i = 0; i < tasks.Length; i++)
                            {
                                tasks[i] = Task.Factory.StartNew(tempInvokeAction ?? (tempInvokeAction = () =>
                                {
                                    string dataTableName = string.Empty;
                                    // Each task keeps dequeuing until the queue is empty, so every
                                    // table is saved by exactly one task.
                                    while (tableQueue.TryDequeue(out dataTableName) && !string.IsNullOrEmpty(dataTableName))
                                    {
                                        {
                                            //保存数据
                                            this.UpdateMessage(dataTableName);
                                            FileDataWriter cachedWriter;
                                            // Several tasks remove entries concurrently and
                                            // Dictionary is not thread-safe, so each
                                            // lookup-and-remove happens under this lock.
                                            lock (this.syncCacheTable)
                                            {
                                                cachedWriter = this.syncCacheTable[dataTableName];
                                                this.syncCacheTable.Remove(dataTableName);
                                            }
                                            using (var writer = cachedWriter)
                                            {
                                                // The file is flushed and closed before the bulk
                                                // copy reads it by path, using comma as the field
                                                // separator.
                                                writer.Flush();
                                                writer.Close();
                                                Interlocked.Add(ref totalRecordCount, writer.RecordCount);
                                                DataBaseHelper.WriteDataBySqlBulkCopy(writer.FilePath, ",");
                                            }
                                        }
                                    }
                                }));
                            }
                            // Waiting here keeps SyncObject held until every file has been loaded.
                            // A failing task rethrows from WaitAll, which makes finishSave return
                            // false.
                            Task.WaitAll(tasks);
                            sw.Stop();
                            // Seconds are computed by integer division, so 2500 ms logs as 2s. The
                            // per-call row count is the total minus the value captured before the
                            // tasks started.
                            log.Info("累计存储分析表数据量为:" + totalRecordCount + " 本次存储数据表数:" + dataTableCount + " 本次存储数据数量" + (totalRecordCount - totalRecordCacheCount) + " 本次存储耗时:" + sw.ElapsedMilliseconds / 1000 + "s");

                        }
                    }
                    // Only reached on success. After a failure, writers not yet taken by a task
                    // stay cached and are flushed by the next finishSave.
                    this.syncCacheTable.Clear();

                    return true;
                }

            }
            catch (Exception e)
            {
                log.Error("保存分析表数据出错", e);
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
                        // The text before the first '$' names the target table. For example, key
                        // "T1$3" goes to "T1", or to "T1_xzhz" after Setxzhz. Keys with the same
                        // prefix share one cache file.
                        tableEName = item.Key.Split('$')[0];
                        dt = item.Value;
                        if (this.xzhz)
                        {
                            tableEName += "_xzhz";
                        }

                        // Empty tables are skipped, so no writer or file is created for them.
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
                            // The GUID suffix keeps file names distinct when a table name is
                            // cached again after a flush.
                            FileDataWriter tempFile = new FileDataWriter(Path.Combine(cacheFolder, string.Format("{0}-{1}", tableEName, Guid.NewGuid().ToString())));
                            tempFile.WriteAuto(dt);
                            this.syncCacheTable.Add(tableEName, tempFile);
                        }

                        // The rows are already in the cache file, so the caller's table is emptied
                        // to free its memory.
                        dt.Clear();
                        dt = null;

                    }
                }
                return true;
            }
            catch (Exception e)
            {
                log.Error("保存分析表数据出错", e);
                return false;
            }
        }
    }
}
