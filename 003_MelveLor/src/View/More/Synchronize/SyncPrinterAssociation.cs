/*
 * Downloads the user's printer associations through PrintService on a worker thread, mirrors them
 * into the local database and hands the result to a callback marshalled onto the dispatcher. Begin
 * cancels any running chain and starts a new one. Sync does one fetch and, while the token is live
 * and Interval is non-negative, schedules the next fetch with the same token and callback.
 * UpdateDataBase reconciles local rows with the server list by OnlineId, then inserts or refreshes
 * a SyncRecord for the table, all inside one DataBase scope.
 */
using System.Windows.Threading;

namespace MelveLor.View.More.Synchronize
{
    using Selvania.DAL;
    using Selvania.Model;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using Selvania.Common;
    using Selvania.Model.Map;

    public sealed class SyncPrinterAssociation : ISynchronize<List<PrinterAssociation>>, IDisposable
    {
        private System.Windows.Threading.DispatcherTimer timer;
        /// <summary>
        /// 以默认方式开始或开启同步
        /// </summary>
        public void Begin(Action<ResultInfo<List<PrinterAssociation>>>? callback = null)
        {
            Stop();
            // The previous source was just cancelled by Stop, so any old timer chain sees a
            // cancelled token and stops rescheduling while this new token drives the new chain.
            cts = new CancellationTokenSource();
            Sync(cts.Token, state =>
            {
                DispatcherHelper.Invoke(result =>
                {
                    callback?.Invoke(result); //无论成功与失败，均执行装载
                }, state, DispatcherPriority.Normal);
            });
        }
        /// <summary>
        /// 从服务器端同步数据
        /// </summary>
        public void Sync(CancellationToken token, Action<ResultInfo<List<PrinterAssociation>>>? callback = null)
        {
            ThreadHelper.QueueUserWorkItem(() =>
            {
                var result = new ResultInfo<List<PrinterAssociation>>();

                try
                {
                    if (token.IsCancellationRequested) return;

                    result = PrintService.GetPrinterAssociated(Global.Setting.Token);
                    // The database is written on the worker thread before the callback runs, so a
                    // caller seeing a successful result finds the local table already matching it.
                    // A failed fetch leaves local rows untouched.
                    if (result.IsSucc) UpdateDataBase(result.Data);
                }
                finally
                {
                    // This runs even after the cancellation return or an exception, so the
                    // callback still fires, possibly with the empty default result. Interval -1,
                    // the default, makes the sync one-shot.
                    if (!token.IsCancellationRequested && Interval >= 0)
                    {//设置定时任务
                        timer = TimerHelper.SetTimeOut(() => { Sync(token, callback); },
                                TimeSpan.FromSeconds(Interval));
                    }
                    callback?.Invoke(result);
                }
            });
        }

        public void GetOrSync(Action<ResultInfo<List<PrinterAssociation>>> callback)
        {
            throw new NotSupportedException();
        }

        public void Dispose()
        {
            Stop();
            cts?.Dispose();
        }

        public void Stop()
        {
            // Cancelling first means a fetch already running will not reschedule when it reaches
            // its finally block. Stopping the timer drops the fetch that is only waiting.
            cts?.Cancel();
            timer?.Stop();
        }

        private void UpdateDataBase(List<PrinterAssociation> printerAssociations, bool canDelete = true)
        {
            using (var db = new DataBase())
            {
                // Only the current user's rows take part, so other users' rows in the same table
                // are neither updated nor deleted.
                var query = db.Set<PrinterAssociation>().Where(a => a.UserId == Global.Setting.UserInfo.user_id);
                var printerAssociationList = query.ToList();
                //遍历本地数据库的每一个选项
                foreach (var item in printerAssociationList)
                {
                    /*与从服务器端下载下来的数据列表进行OnlineId比较
                    如果相等，则赋值原有的OfflineId值，并且更新信息，
                    否则在本地数据库中删除此项*/
                    var otherIndex = printerAssociations.FindIndex(q => q.OnlineId == item.OnlineId);
                    // Example: local OnlineIds {1, 2} and server {2, 3}. Row 1 is deleted. Server
                    // item 2 takes local row 2's OfflineId, so the update targets that row. Item 3
                    // is added in the second loop. FindIndex uses the first server item with a
                    // matching OnlineId.
                    if (otherIndex >= 0)
                    {
                        var otherItem = printerAssociations[otherIndex];
                        otherItem.OfflineId = item.OfflineId;
                        otherItem.UserId = Global.Setting.UserInfo.user_id;
                        if (string.IsNullOrEmpty(otherItem.Modifier)) otherItem.Modifier = Global.Setting.UserInfo.user_id;
                        if (otherItem.ModifyDate == DateTime.MinValue) otherItem.ModifyDate = DateTime.Now;

                        db.Update(otherItem);
                    }
                    else
                    {
                        db.Delete(item);
                    }

                }
                //遍历服务器端下载下来的每一个选项
                foreach (var item in printerAssociations)
                {
                    /*如果在本地数据库中找不到对应的OnlineId
                    表示此项为新记录，添加之*/
                    if (printerAssociationList.All(q => q.OnlineId != item.OnlineId))
                    {
                        // Creator and modifier fields default to the current user and the current
                        // time only where the server left them empty or at DateTime.MinValue.
                        item.UserId = Global.Setting.UserInfo.user_id;
                        if (string.IsNullOrEmpty(item.Creator)) item.Creator = Global.Setting.UserInfo.user_id;
                        if (item.CreatedDate == DateTime.MinValue) item.CreatedDate = DateTime.Now;
                        if (string.IsNullOrEmpty(item.Modifier)) item.Modifier = Global.Setting.UserInfo.user_id;
                        if (item.ModifyDate == DateTime.MinValue) item.ModifyDate = DateTime.Now;
                        db.Add(item);
                    }

                }
                // The SyncRecord keyed by user and table name marks that this table has been
                // synced at least once. Its ModifyDate is refreshed on every successful sync.
                var lastSyncRecord = db.Set<SyncRecord>().Where(q => q.UserId == Global.Setting.UserInfo.user_id && q.TableName == "PrinterAssociation").ToList();
                if (lastSyncRecord.Count == 0)
                {
                    //如果没有则插入记录
                    SyncRecord record = new SyncRecord
                    {
                        Creator = Global.Setting.UserInfo.user_id,
                        CreatedDate = DateTime.Now,
                        Modifier = Global.Setting.UserInfo.user_id,
                        ModifyDate = DateTime.Now,
                        UserId = Global.Setting.UserInfo.user_id,
                        TableName = "PrinterAssociation"
                    };
                    db.Add(record);
                }
                else
                {
                    //否则更新记录
                    var record = lastSyncRecord[0];
                    record.Modifier = Global.Setting.UserInfo.user_id;
                    record.ModifyDate = DateTime.Now;
                    db.Update(record);
                }
            }
        }
        /// <summary>
        /// 同步时间
        /// </summary>
        public int Interval { get; set; } = -1;
        private System.Threading.CancellationTokenSource cts = new();
    }
}
