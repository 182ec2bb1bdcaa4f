/*
 * Keeps the product category list current. Sync, on a pool thread, fetches the first-level
 * categories and then the children of each, and sorts them by Sort and then Name; it can
 * reschedule itself every Interval seconds. Begin cancels any running cycle and starts a new one
 * under a fresh token. On success, on the UI thread, it stores the list in Global.Setting and
 * mirrors it into the local database by OnlineId. GetOrSync answers from memory after a sync,
 * otherwise from the local database when a SyncRecord shows an earlier sync, otherwise by calling
 * Begin.
 */
using System;
using System.Linq;
using System.Threading;
using System.Collections.Generic;

using Selvania.Model;
using Selvania.Common;
using Selvania.DAL;
using Selvania.Model.Map;

namespace MelveLor.View.More.Synchronize
{
    /// <summary>
    /// 分类同步
    /// </summary>
    public sealed class SyncProductCategory : ISynchronize<List<ProductCategory>>
    {
        /// <summary>
        /// Seconds between repeats; the default of -1 means Sync runs once and does not reschedule.
        /// </summary>
        public int Interval { get; set; } = -1;

        /// <summary>
        /// Replaced on each Begin after Stop cancels the old token, so a pending cycle from an
        /// earlier Begin returns early at its next check.
        /// </summary>
        private CancellationTokenSource cts = new CancellationTokenSource();

        private System.Windows.Threading.DispatcherTimer timer;

        /// <summary>
        /// Set once the list in Global.Setting.ProductCategories is known to be filled, either by a
        /// successful sync or from the local database; GetOrSync then skips all loading.
        /// </summary>
        private bool hasSync = false;

        public void Begin(Action<ResultInfo<List<ProductCategory>>> callback = null)
        {
            Stop();
            cts = new CancellationTokenSource();
            // Sync calls back on the worker thread; this wrapper moves the handling onto the UI
            // thread, where Global.Setting is written.
            Sync(cts.Token, callback: state => DispatcherHelper.Invoke(result =>
            {
                if (result.IsSucc)
                {
                    hasSync = true;
                    Global.Setting.ProductCategories = result.Data;
                    // The database write runs on its own thread after the in-memory list has been
                    // replaced.
                    UpdateDataBase(result.Data);
                }
                callback?.Invoke(result);
            }, state));
        }

        public void Dispose()
        {
            Stop();
            cts?.Dispose();
        }

        public void Stop()
        {
            cts?.Cancel();
            timer?.Stop();
        }

        /// <summary>
        /// Each call queues one cycle. The result starts with IsSucc false, so a cancelled cycle or
        /// a failed request still reaches callback as a failure, and the finally block invokes
        /// callback even when an exception is thrown.
        /// </summary>
        public void Sync(CancellationToken token, Action<ResultInfo<List<ProductCategory>>> callback = null)
        {
            ThreadHelper.QueueUserWorkItem(() =>
            {
                ResultInfo<List<ProductCategory>> result = new ResultInfo<List<ProductCategory>>();
                try
                {
                    if (token.IsCancellationRequested) return;
                    ResultInfo<List<ProductCategory>> firstRet = ProductService.GetFirstCategory(Global.Setting.Token, true);

                    if (token.IsCancellationRequested) return;
                    if (!firstRet.IsSucc)
                    {
                        result.Msg = firstRet.Msg;
                        return;
                    }

                    List<ProductCategory> source = new List<ProductCategory>();
                    source.AddRange(firstRet.Data);

                    foreach (ProductCategory category in firstRet.Data)
                    {
                        // One request is made per first-level category, page 1 with size 1000. The
                        // first failing request aborts the whole cycle with its message, and no
                        // partial list is returned.
                        ResultInfo<List<ProductCategory>> secRet = ProductService.GetCategoryById(Global.Setting.Token, category.OnlineId, 1, 1000);
                        if (token.IsCancellationRequested) return;
                        if (!secRet.IsSucc)
                        {
                            result.Msg = secRet.Msg;
                            return;
                        }
                        source.AddRange(secRet.Data);
                    }

                    // Example: Sort 1 "B", Sort 1 "A" and Sort 0 "C" come out in the order C, A,
                    // B.
                    result.Data = source.OrderBy(q => q.Sort).ThenBy(q => q.Name).ToList();
                    result.IsSucc = true;
                }
                finally
                {
                    // The reschedule reuses the same token and callback, so the repeats stop once
                    // Begin or Stop cancels that token.
                    if (!token.IsCancellationRequested && Interval >= 0)
                    {
                        //只有在未执行取消并且时间间隔不小于0时, 重新计时下一次同步
                        timer = TimerHelper.SetTimeOut(() => { Sync(token, callback); }, TimeSpan.FromSeconds(Interval));
                    }
                    // The callback runs on the pool thread after the next cycle has been
                    // scheduled.
                    callback?.Invoke(result);
                }
            });
        }

        public void GetOrSync(Action<ResultInfo<List<ProductCategory>>> callback)
        {
            if (hasSync)
            {
                ResultInfo<List<ProductCategory>> result = new ResultInfo<List<ProductCategory>>() { Data = Global.Setting.ProductCategories, IsSucc = true };
                callback?.Invoke(result);
            }
            else
            {
                ThreadHelper.CreateThread(() =>
                {
                    using (DataBase db = new DataBase())
                    {
                        // A SyncRecord for this user and this table shows that categories were
                        // saved locally before.
                        List<SyncRecord> records = db.Set<SyncRecord>().Where(q => q.UserId == Global.Setting.UserInfo.user_id && q.TableName == nameof(ProductCategory)).ToList();
                        if (records.Count > 0)
                        {
                            hasSync = true;
                            List<ProductCategory> source = db.Set<ProductCategory>().Where(q => q.UserId == Global.Setting.UserInfo.user_id).OrderBy(q => q.Sort).ThenBy(q => q.Name).ToList();
                            DispatcherHelper.Invoke(() =>
                            {
                                Global.Setting.ProductCategories = source;
                                ResultInfo<List<ProductCategory>> result = new ResultInfo<List<ProductCategory>>() { Data = Global.Setting.ProductCategories, IsSucc = true };
                                callback?.Invoke(result);
                            });
                        }
                        else
                        {
                            // No record means this user has never synced categories, so a full
                            // server sync runs and its result goes to callback.
                            Begin(callback);
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Mirrors the server list into the local table for the current user, matching by OnlineId.
        /// Matching rows are updated, rows missing from the server are deleted, and new server rows
        /// are added with empty creator and modifier stamps filled in. It then creates or touches
        /// the SyncRecord that GetOrSync checks.
        /// </summary>
        private void UpdateDataBase(List<ProductCategory> categorys)
        {
            ThreadHelper.CreateThread(() =>
            {
                using (DataBase db = new DataBase())
                {
                    IQueryable<ProductCategory> source = db.Set<ProductCategory>().Where(a => a.UserId == Global.Setting.UserInfo.user_id);
                    List<ProductCategory> olds = source.ToList();

                    foreach (ProductCategory item in olds)
                    {
                        int index = categorys.FindIndex(q => q.OnlineId == item.OnlineId);
                        if (index >= 0)
                        {
                            ProductCategory pred = categorys[index];
                            // The server item takes over the local row's OfflineId before it is
                            // written back with db.Update.
                            pred.OfflineId = item.OfflineId;

                            pred.UserId = Global.Setting.UserInfo.user_id;
                            if (string.IsNullOrEmpty(pred.Modifier)) pred.Modifier = Global.Setting.UserInfo.user_id;
                            if (pred.ModifyDate == DateTime.MinValue) pred.ModifyDate = DateTime.Now;

                            db.Update(pred);
                        }
                        else
                        {
                            db.Delete(item);
                        }
                    }

                    foreach (ProductCategory item in categorys)
                    {
                        // olds is the snapshot taken before the loop above, so only server items
                        // with no local match are added here.
                        if (olds.All(q => q.OnlineId != item.OnlineId))
                        {
                            item.UserId = Global.Setting.UserInfo.user_id;
                            if (string.IsNullOrEmpty(item.Creator)) item.Creator = Global.Setting.UserInfo.user_id;
                            if (item.CreatedDate == DateTime.MinValue) item.CreatedDate = DateTime.Now;
                            if (string.IsNullOrEmpty(item.Modifier)) item.Modifier = Global.Setting.UserInfo.user_id;
                            if (item.ModifyDate == DateTime.MinValue) item.ModifyDate = DateTime.Now;
                            db.Add(item);
                        }
                    }

                    List<SyncRecord> records = db.Set<SyncRecord>().Where(q => q.UserId == Global.Setting.UserInfo.user_id && q.TableName == nameof(ProductCategory)).ToList();
                    if (records.Count == 0)
                    {
                        SyncRecord record = new SyncRecord()
                        {
                            Creator = Global.Setting.UserInfo.user_id,
                            CreatedDate = DateTime.Now,
                            Modifier = Global.Setting.UserInfo.user_id,
                            ModifyDate = DateTime.Now,
                            UserId = Global.Setting.UserInfo.user_id,
                            TableName = nameof(ProductCategory)
                        };
                        db.Add(record);
                    }
                    else
                    {
                        SyncRecord record = records[0];
                        record.Modifier = Global.Setting.UserInfo.user_id;
                        record.ModifyDate = DateTime.Now;
                        db.Update(record);
                    }
                }
            });
        }
    }
}
