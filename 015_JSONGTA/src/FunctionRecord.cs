/*
 * Collects usage records of GtaFunctions values in memory and uploads them to the member API from
 * a background worker. The single instance in Current starts the worker as soon as it is built. If
 * an account is set, the worker first sends and then clears records saved in a local SQLite table.
 * After that, every fifteen minutes, it drains the in-memory queue and uploads it in batches of
 * 100, and batches that fail are queued again through Record. Dispose writes whatever is still
 * queued to the SQLite table so the next start can send it, and asks the worker to stop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using JSON.GTA.Entity;
using System.Data.SQLite;
using System.Data;
using System.Threading;
using JSON.GTA.API.Contract;

namespace JSON.GTA
{
    public class FunctionRecord:IDisposable
    {
        public static FunctionRecord Current { get; private set; } = new FunctionRecord();

        private class GtaFuncationRecord
        {
            /// <summary>
            /// A missing time is stamped with local DateTime.Now at construction, that is when
            /// Record is called, not when the batch is uploaded.
            /// </summary>
            public GtaFuncationRecord(GtaFunctions function, DateTime? time = null)
            {
                Function = function;
                if (!time.HasValue)
                    RecordTime = DateTime.Now;
                else
                    RecordTime = time.Value;
            }
            public GtaFunctions Function { get; private set; }
            public DateTime RecordTime { get; private set; }
        }


        private readonly BackgroundWorker _backgroundWorker;

        /// <summary>
        /// Shared by Record, Dispose and the worker thread; every access to it is made under a lock
        /// on the queue itself.
        /// </summary>
        private readonly Queue<GtaFuncationRecord> _records = new Queue<GtaFuncationRecord>();

        private FunctionRecord()
        {
            _backgroundWorker = new BackgroundWorker();
            _backgroundWorker.WorkerSupportsCancellation = true;
            _backgroundWorker.DoWork += _functionAction_DoWork;
            _backgroundWorker.RunWorkerCompleted += _functionAction_RunWorkerCompleted;
            // The worker starts from the constructor, so the first read of Current is enough to
            // begin uploading.
            _backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs when DoWork has ended; it detaches both handlers before disposing the worker.
        /// </summary>
        private void _functionAction_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _backgroundWorker.DoWork -= _functionAction_DoWork;
            _backgroundWorker.RunWorkerCompleted -= _functionAction_RunWorkerCompleted;
            _backgroundWorker.Dispose();
        }

        private void _functionAction_DoWork(object sender, DoWorkEventArgs e)
        {
            // A single pass: records persisted by an earlier Dispose are uploaded once at
            // start-up, and only when AppContext.AccountId is positive.
            do
            {
                if (AppContext.AccountId > 0)
                {
                    var records = GetAllFuncationRecord();

                    if (records.Any())
                    {
                        pagingUpload(records);
                        // The table is cleared even when batches failed, because pagingUpload has
                        // already put those records back into the in-memory queue.
                        DeleteFunctionRecord();
                    }
                }
            } while (false);

            while (true)
            {
                // The snapshot and the clear happen under one lock, so concurrent Record calls
                // land either in this batch or the next.
                List<GtaFuncationRecord> list;
                lock (_records)
                {
                    list = _records.ToList();
                    _records.Clear();
                }
                if (list.Any())
                {
                    pagingUpload(list);
                }

                // Cancellation is checked only after a drain, so a CancelAsync that arrives during
                // the sleep takes effect once the sleep ends and one more drain has run.
                if (_backgroundWorker.CancellationPending)
                {
                    e.Cancel = true;
                    break;
                }

                // Waits 1000 × 60 × 15 = 900000 ms, fifteen minutes, between drains.
                Thread.Sleep(1000 * 60 * 15);
            }
        }

        private void pagingUpload(List<GtaFuncationRecord> list)
        {
            if (!list.Any())
                return;

            int count = list.Count();
            int limit = 100;

            if (count <= limit)
            {
                bool isSuccess = uploadFunctionRecords(list);
                if (!isSuccess)
                {
                    failureRecord(list);
                }
                return;
            }

            // Ceiling division: 250 records give 250 / 100 = 2, plus 1 for the remainder, so 3
            // pages.
            int page = (int)count / limit + (count % limit == 0 ? 0 : 1);
            int limitCount = limit;
            for (int index = 1; index <= page; index++)
            {
                if (index >= page)
                {
                    // Only the last page can be shorter: for 250 records page 3 takes 250 % 100 =
                    // 50 items from index 200, while for 300 records it keeps the full 100.
                    limitCount = (count % limit == 0 ? limit : count % limit);
                }
                var limitRecord = list.GetRange((index - 1) * limit, limitCount);
                bool isSuccess = uploadFunctionRecords(limitRecord);
                if (!isSuccess)
                {
                    failureRecord(limitRecord);
                }
            }
        }

        private bool uploadFunctionRecords(List<GtaFuncationRecord> limitRecord)
        {
            // Only an exception triggers a retry, giving at most three attempts; a false return
            // from the API ends the loop at once and is reported as a failure.
            int reTryCount = 0;
            bool result;
            do
            {
                try
                {
                    List<API.Contract.FunctionRecord> volist = new List<API.Contract.FunctionRecord>();

                    foreach (var record in limitRecord)
                    {
                        var vo = new API.Contract.FunctionRecord();
                        // Records are sent as the numeric value of the enum.
                        vo.FunctionId = (int)record.Function;
                        vo.RecordTime = record.RecordTime;
                        volist.Add(vo);
                    }
                    result = ApiClient.GetMemberClient().UploadFunctionRecords(volist.ToArray());
                    break;
                }
                catch
                {
                    if (reTryCount < 2)
                    {
                        reTryCount++;
                        continue;
                    }
                    result = false;
                    break;
                }
            } while (true);

            return result;
        }

        /// <summary>
        /// Failed records keep their original time and re-enter the queue, so the next drain
        /// retries them.
        /// </summary>
        private void failureRecord(List<GtaFuncationRecord> limitRecord)
        {
            foreach (var record in limitRecord)
            {
                Record(record.Function, record.RecordTime);
            }
        }

        #region SQLiteMethods

        /// <summary>
        /// All inserts share one transaction, so on any error none of the records is saved and
        /// false is returned.
        /// </summary>
        private bool AddFunctionRecord(GtaFuncationRecord[] function)
        {
            using (var conn = new SQLiteConnection(DatabaseInfo.FunctionRecordDB.ConnectionString))
            {
                conn.Open();

                using (var transaction = conn.BeginTransaction())
                {
                    try
                    {
                        string sqlstring = @"insert into GtaFunctionRecord(FunctionId,RecordTime) values(@FunctionId,@RecordTime)";
                        foreach (var record in function)
                        {
                            using (SQLiteCommand sqlCommand = new SQLiteCommand(sqlstring, transaction.Connection, transaction))
                            {
                                sqlCommand.CommandType = CommandType.Text;
                                sqlCommand.Parameters.AddWithValue("@FunctionId", (int)record.Function);
                                sqlCommand.Parameters.AddWithValue("@RecordTime", record.RecordTime);
                                sqlCommand.ExecuteNonQuery();
                            }
                        }
                        transaction.Commit();
                        return true;
                    }
                    catch
                    {
                        transaction.Rollback();
                        return false;
                    }
                }
            }
        }

        private bool DeleteFunctionRecord()
        {
            using (var conn = new SQLiteConnection(DatabaseInfo.FunctionRecordDB.ConnectionString))
            {
                conn.Open();
                try
                {
                    using (SQLiteCommand sqlcomm = conn.CreateCommand())
                    {
                        sqlcomm.CommandText = string.Format(@"delete from GtaFunctionRecord");
                        // Deletes every row and returns true only when at least one row was
                        // removed.
                        return (sqlcomm.ExecuteNonQuery() > 0);
                    }
                }
                catch
                {
                    return false;
                }
                finally
                {
                    conn.Close();
                }
            }
        }

        private List<GtaFuncationRecord> GetAllFuncationRecord()
        {
            using (var conn = new SQLiteConnection(DatabaseInfo.FunctionRecordDB.ConnectionString))
            {
                conn.Open();
                try
                {
                    var sql = @"select * from GtaFunctionRecord;";
                    using (var command = conn.CreateCommand())
                    {
                        List<GtaFuncationRecord> functionRecordList = new List<GtaFuncationRecord>();

                        using (DataSet dataSet = GetDataSet(sql, command, null, CommandType.Text))
                        using (DataTable dataTable = dataSet.Tables[0])
                        {
                            foreach (DataRow dataRow in dataTable.Rows)
                            {
                                GtaFunctions function = GtaFunctions.None;
                                DateTime time = DateTime.Now;
                                if (dataRow["FunctionId"].ToString() != null)
                                {
                                    // FunctionId is stored as a number, and Enum.Parse accepts its
                                    // numeric text; e.g. "5" yields the value 5 of GtaFunctions.
                                    function = (GtaFunctions)Enum.Parse(typeof(GtaFunctions), dataRow["FunctionId"].ToString());
                                }
                                if (dataRow["RecordTime"].ToString() != null)
                                {
                                    time = Convert.ToDateTime(dataRow["RecordTime"]);
                                }
                                GtaFuncationRecord record = new GtaFuncationRecord(function, time);
                                functionRecordList.Add(record);
                            }
                        }

                        return functionRecordList;
                    }
                }
                catch
                {
                    // Any error, such as a missing table or an unparsable value, gives an empty
                    // list, so the start-up pass skips both the upload and the delete.
                    return new List<GtaFuncationRecord>();
                }
            }
        }

        /// <summary>
        /// Fills a new DataSet through an adapter that uses the caller's command; existing
        /// parameters are replaced only when param is not null.
        /// </summary>
        private static DataSet GetDataSet(string sql, SQLiteCommand command, SQLiteParameter[] param, CommandType type)
        {
            command.CommandText = sql;
            command.CommandType = type;
            if (param != null)
            {
                command.Parameters.Clear();
                command.Parameters.Add(param);
            }
            DataSet dataSet = new DataSet();
            SQLiteDataAdapter adapter = new SQLiteDataAdapter() { SelectCommand = command };
            adapter.Fill(dataSet);

            return dataSet;
        }

        #endregion SQLiteMethods

        public void Record(GtaFunctions function, DateTime? time = null)
        {
            lock (_records)
            {
                // None is never queued, so it is never uploaded or persisted.
                if (function != GtaFunctions.None)
                    _records.Enqueue(new GtaFuncationRecord(function, time));
            }
        }

        #region IDisposable Support

        /// <summary>
        /// Saving happens under the lock, so no Record call can slip in between the copy and the
        /// clear; the worker is only asked to stop, and Dispose does not wait for it.
        /// </summary>
        public void Dispose()
        {
            lock (_records)
            {
                if (_records.Any())
                {
                    AddFunctionRecord(_records.ToArray());
                    _records.Clear();
                }
            }
            if (_backgroundWorker.IsBusy)
            {
                _backgroundWorker.CancelAsync();
            }
        }

        #endregion IDisposable Support
    }

}
