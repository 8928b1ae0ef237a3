/*
 * Buffers generated DataTables in per-table cache files and later bulk-loads those files into the
 * database. DataTableSave takes each incoming table and routes it, by the key part before '$'
 * (plus "_xzhz" in summary mode), to one FileDataWriter in syncCacheTable, opening a file the
 * first time a name appears and appending to it afterwards. finishSave drains that dictionary with
 * up to eight parallel workers, each of which flushes, closes and bulk-copies one file, and then
 * logs the batch. Both methods lock SyncObject, so caching and flushing never overlap. Callers
 * call DataTableSave any number of times, then finishSave to move the data into the database.
 */
using IxvoLia.Model;
using IxvoLia.DataAccess;
using System.Collections.Generic;
using System.Data;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using System.IO;
using System;
using System.Threading;
using IxvoLia.DataAccess.DataHelper;
using System.Diagnostics;
using IxvoLia.Common;
using IxvoLia.Formula;
using static IxvoLia.DataAccess.SqlHelper;

namespace IxvoLia.View.buildforms
{
    public class DataSaveFXB : DataSave
    {
        //保存时的数据模式
        //初始化一个临时文件数据集合保存数据文件路径
        ConcurrentQueue<string> fullTableQueue = new ConcurrentQueue<string>();

        //累积存取的数据量
        long totalRecordCount = 0;

        //初始化性能统计
        Stopwatch sw = new Stopwatch();

        /// <summary>
        /// Folder holding the cache files; it is a fixed subfolder of the machine-wide application
        /// data folder, and DataSaveZB builds the same path.
        /// </summary>
        string cacheFolder;

        //初始化数据集合,增加线程中的数据库模式
        Dictionary<string, FileDataWriter> syncCacheTable = new Dictionary<string, FileDataWriter>();

        /// <summary>
        /// Each new saver starts with an empty cache folder: if the folder exists it is deleted
        /// with everything in it, then recreated.
        /// </summary>
        public DataSaveFXB()
        {
            totalRecordCount = 0;
            sw = new Stopwatch();
            cacheFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Brightway");

            if (Directory.Exists(cacheFolder))
            {
                Directory.Delete(cacheFolder, true);
            }
            if (!Directory.Exists(cacheFolder))
            {
                Directory.CreateDirectory(cacheFolder);
            }
        }

        /// <summary>
        /// 最后存储数据,将缓存文件中的数据批量写入数据库。
        /// </summary>
        /// <returns>
        /// 如果成功返回true,否则返回false
        /// </returns>
        public override bool finishSave()
        {
            try
            {
                lock (SyncObject)
                {
                    // With nothing cached, no task starts, and the method only clears the
                    // dictionary and returns true.
                    if (syncCacheTable.Count > 0)
                    {
                        sw.Restart();
                        int tableCount = syncCacheTable.Count;
                        long lastRecordCount = this.totalRecordCount;
                        // The table names are copied into a queue before any worker runs, so each
                        // cached table is taken by exactly one worker while the dictionary
                        // shrinks.
                        ConcurrentQueue<string> tableQueue = new ConcurrentQueue<string>(syncCacheTable.Keys);
                        // At most eight workers run, and fewer when fewer tables are cached: 3
                        // tables start 3 tasks, while 20 tables start 8 tasks that share the queue
                        // until it is empty.
                        Task[] tasks = new Task[Math.Min(syncCacheTable.Count, 8)];
                        for (int taskIndex = 0; taskIndex < tasks.Length; taskIndex++)
                        {
                            tasks[taskIndex] = Task.Factory.StartNew(new Action(() =>
                            {
                                string tableName = string.Empty;
                                // A worker stops when the queue is empty; an empty name also ends
                                // that worker's loop and leaves the remaining names to the other
                                // workers.
                                while (tableQueue.TryDequeue(out tableName) && !string.IsNullOrEmpty(tableName))
                                {
                                    //发出消息
                                    this.UpdateMessage(tableName);
                                    FileDataWriter cachedWriter;
                                    // Workers guard the dictionary with a lock on the dictionary
                                    // itself, because SyncObject is held by the thread that is
                                    // waiting for them.
                                    lock (syncCacheTable)
                                    {
                                        cachedWriter = syncCacheTable[tableName];
                                        syncCacheTable.Remove(tableName);
                                    }
                                    // The using block disposes the writer even if the bulk copy
                                    // throws, and the file is flushed and closed before its path
                                    // is handed to the bulk copy.
                                    using (FileDataWriter fileWriter = cachedWriter)
                                    {
                                        fileWriter.Flush();
                                        fileWriter.Close();
                                        // Interlocked keeps the running total correct while
                                        // several workers add their counts at once; the total
                                        // spans every finishSave of this saver.
                                        Interlocked.Add(ref this.totalRecordCount, fileWriter.RecordCount);

                                        //需要将对应的文件中的数据存储至数据库中
                                        DataBaseHelper.WriteDataBySqlBulkCopy(fileWriter.FilePath, ",");
                                    }
                                }
                            }));
                        }
                        // A failure in any worker surfaces here as an AggregateException, which
                        // the catch below turns into false.
                        Task.WaitAll(tasks);

                        sw.Stop();
                        // The batch count is the total minus the value saved at the start; elapsed
                        // time is whole seconds through integer division, so 2500 ms logs as 2s.
                        log.Info("累计存储分析表数据量为:" + this.totalRecordCount
                          + " 本次存储数据表数:" + tableCount + " 本次存储数据数量" + (this.totalRecordCount - lastRecordCount)
                          + " 本次存储耗时:" + sw.ElapsedMilliseconds / 1000 + "s");
                    }
                    // Only reached on success. After a failure, writers not yet taken by a worker
                    // stay cached and are flushed by the next finishSave.
                    syncCacheTable.Clear();
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.Error("保存分析表数据出错", ex);
                return false;
            }

        }

        /// <summary>
        /// datatable存储方法
        /// </summary>
        /// <param name="dtdic">dt集合</param>
        /// <param name="znumf">分析表附表的zh参数值</param>
        /// <param name="znum">总表号</param>
        /// <returns>
        /// 如果成功返回true,否则返回false
        /// </returns>
        public override bool DataTableSave(Dictionary<string, DataTable> dtdic, int znum, int znumf = 0)
        {
            //对dtdic进行遍历
            try
            {
                // Null or empty input is a successful no-op and does not take the lock.
                if (dtdic == null || dtdic.Count == 0)
                {
                    return true;
                }
                lock (SyncObject)
                {
                    //表名
                    string tbname = string.Empty;
                    DataTable dt = null;
                    // The cache key is the part of the key before the first '$': "f2_1$7" gives
                    // "f2_1", or "f2_1_xzhz" in summary mode. Keys that differ only after '$'
                    // therefore go to the same file.
                    foreach (KeyValuePair<string, DataTable> kp in dtdic)
                    {
                        //将每个dt放至table表中
                        tbname = kp.Key.Split('$')[0];
                        dt = kp.Value;
                        if (IsSummary)
                        {
                            tbname = tbname + "_xzhz";
                        }
                        // Empty tables open no file. A null table throws here and the catch
                        // returns false, while tables handled earlier in this call stay cached.
                        if (dt.Rows.Count == 0)
                        {
                            dt.Clear();
                            dt = null;
                            continue;
                        }
                        // The table is renamed to its cache key, so the table given to the writer
                        // carries the name it is stored under.
                        dt.TableName = tbname;

                        //表已经存在的就合并数据，否则新建缓存文件写入
                        if (syncCacheTable.ContainsKey(tbname))
                        {
                            syncCacheTable[tbname].WriteAuto(dt);
                        }
                        else
                        {
                            // The GUID keeps file names unique in the shared folder, for example
                            // when a table name appears again after finishSave has cleared the
                            // dictionary.
                            FileDataWriter writer = new FileDataWriter(Path.Combine(cacheFolder, string.Format("{0}-{1}", tbname, Guid.NewGuid().ToString())));
                            writer.WriteAuto(dt);

                            syncCacheTable.Add(tbname, writer);
                        }
                        // The caller's DataTable is emptied once its rows are written, so its data
                        // is gone after this call.
                        dt.Clear();
                        dt = null;
                    }
                    return true;
                }

            }
            catch (Exception ex)
            {
                log.Error("保存分析表数据出错", ex);
                return false;
            }
        }

    }
}
