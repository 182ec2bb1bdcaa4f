/*
 * Keeps the product catalogue in step across three places: the server via ProductService, the
 * local database and Global.Setting.Products. Sync pages through the whole server list on a worker
 * thread, sorts it, rewrites the user's local product rows and reschedules itself every Interval
 * seconds. Begin wraps Sync so that a successful result becomes the shared list on the dispatcher.
 * GetOrSync answers from memory, or from the database once a sync is recorded, and otherwise falls
 * back to Begin. GetAndUpdate and GetMinqingAndUpdate fetch partial lists and merge them into the
 * shared list by OnlineId without touching the database.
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

    public sealed class SyncProduct : ISynchronize<List<Product>>, IDisposable
    {
        private System.Windows.Threading.DispatcherTimer timer;
        /// <summary>
        /// Set once a full list has been placed in Global.Setting.Products, either by a successful
        /// Begin or from the database in GetOrSync. It lets GetOrSync skip both the database and
        /// the server.
        /// </summary>
        private bool hasSync;
        /// <summary>
        /// 以默认方式开始或开启同步
        /// </summary>
        public void Begin(Action<ResultInfo<List<Product>>>? callback = null)
        {
            Stop();
            cts = new CancellationTokenSource();
            Sync(cts.Token, state =>
            {
                DispatcherHelper.Invoke(result =>
                {
                    if (result.IsSucc)
                    {
                        // Only a success sets the flag, so after a failed Begin, GetOrSync goes
                        // back to the database or server.
                        hasSync = true;
                        Global.Setting.Products = result.Data;
                    }
                    callback?.Invoke(result); //无论成功与失败，均执行装载
                }, state, DispatcherPriority.Normal);
            });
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
        /// 从服务器端同步数据
        /// </summary>
        public void Sync(CancellationToken token, Action<ResultInfo<List<Product>>>? callback = null)
        {
            ThreadHelper.QueueUserWorkItem(() =>
            {
                var result = new ResultInfo<List<Product>>();

                try
                {
                    if (token.IsCancellationRequested) return;

                    #region 获取全部商品信息
                    var items = new List<Product>();
                    // totalCount is only a placeholder; the first response overwrites it before
                    // the loop test reads it.
                    int pageIndex = 1; int pageSize = 1000, totalCount = 1000;//初始化默认值

                    do
                    {
                        var data = ProductService.GetProductList(Global.Setting.Token, pageIndex, pageSize, -1, -1, null, null);
                        // Cancellation, or a failed page, discards every page fetched so far. The
                        // finally block still calls back; after a failure it carries that page's
                        // message, no data, and IsSucc is not set to true.
                        if (token.IsCancellationRequested) return;
                        else if (!data.IsSucc)
                        {
                            result.Msg = data.Msg;
                            return;
                        }

                        // The loop test uses pageIndex before it is incremented. With pageSize
                        // 1000 and totalCount 2500, pages 1, 2 and 3 are fetched, then 3 * 1000 <
                        // 2500 fails and the loop ends. A totalCount of 0 stops after the first
                        // page.
                        totalCount = data.Data.Item1;
                        items.AddRange(data.Data.Item2);
                    } while (pageIndex++ * pageSize < totalCount);
                    #endregion

                    //先按照一级，二级，名称排序
                    var products = items
                        .OrderBy(q => q.CategoryIdOfFirst).ThenBy(q => q.CategoryIdOfSecond)
                        .ThenBy(q => q.Name).ToList();

                    // The sort order matches the one GetOrSync uses when reading from the
                    // database, so both sources give the same order. UpdateDataBase runs before
                    // IsSucc is set, so if it throws, the finally block calls back with an
                    // unsuccessful result.
                    UpdateDataBase(products);
                    result.Data = products;
                    result.IsSucc = true;
                }
                finally
                {
                    if (!token.IsCancellationRequested && Interval >= 0)
                    {//设置定时任务
                        timer = TimerHelper.SetTimeOut(() => { Sync(token, callback); },
                                TimeSpan.FromSeconds(Interval));
                    }
                    callback?.Invoke(result);
                }
            });
        }

        public void GetOrSync(Action<ResultInfo<List<Product>>> callback)
        {
            // A cached answer is delivered synchronously on the caller's thread. The other two
            // paths call back later, on the dispatcher.
            if (hasSync)
            {
                var result = new ResultInfo<List<Product>>()
                {
                    Data = Global.Setting.Products,
                    IsSucc = true
                };
                callback?.Invoke(result);
            }
            else ThreadHelper.CreateThread(() =>
            {
                using (var db = new DataBase())
                {
                    var lastRecord = db.Set<SyncRecord>().Where(q => q.UserId == Global.Setting.UserInfo.user_id && q.TableName == "Product").ToList();
                    // A Product SyncRecord, written by UpdateDataBase, is taken as showing that
                    // local rows hold a full list. They are loaded in the same order as Sync
                    // produces, instead of calling the server.
                    if (lastRecord.Count > 0)
                    {
                        hasSync = true;
                        var products = db.Set<Product>().Where(q => q.UserId == Global.Setting.UserInfo.user_id)
                            .OrderBy(q => q.CategoryIdOfFirst).ThenBy(q => q.CategoryIdOfSecond)
                            .ThenBy(q => q.Name).ToList();

                        DispatcherHelper.Invoke(() =>
                        {
                            Global.Setting.Products = products;
                            var result = new ResultInfo<List<Product>>()
                            {
                                Data = Global.Setting.Products,
                                IsSucc = true
                            };
                            callback?.Invoke(result);
                        }, DispatcherPriority.Normal);
                    }
                    else
                    {
                        // No sync is recorded, so a full server sync starts. Begin's Stop also
                        // cancels any chain already running on this instance.
                        Begin(callback);
                    }
                }
            }, ThreadPriority.Normal);
        }

        public ResultInfo<Tuple<int, List<Product>>> GetAndUpdate(int pageIndex = 1, int pageSize = 300, int categoryIdOfFirst = -1, int categoryIdOfSecond = -1, string? search = null)
        {
            string? minqing = null;
            // Only a search of exactly 13 characters also passes the 5 characters starting at
            // index 2, for example "ABCDEFGHIJKLM" gives "CDEFG"; any other length passes null.
            if (search != null && search.Length == 13) minqing = search.Substring(2, 5);
            var result = ProductService.GetProductList(Global.Setting.Token, pageIndex, pageSize, categoryIdOfFirst, categoryIdOfSecond, search, minqing);
            if (result.IsSucc)
            {
                DispatcherHelper.Invoke(() =>
                {
                    UpdateGlobal(result.Data.Item2);
                }, DispatcherPriority.Normal);
            }
            // The result is returned whether or not it succeeded. Only a success changes the
            // shared list, and neither this method nor GetMinqingAndUpdate writes to the database.
            return result;
        }

        public ResultInfo<List<Product>> GetMinqingAndUpdate()
        {
            var result = ProductService.GetSelectList(Global.Setting.Token);
            if (result.IsSucc)
            {
                DispatcherHelper.Invoke(() =>
                {
                    UpdateGlobal(result.Data);
                }, DispatcherPriority.Normal);
            }
            return result;
        }

        private void UpdateGlobal(List<Product> products)
        {
            if (products.Count == 0) return;
            // If any incoming product has a zero TotalQuantityOfMinqing, each incoming product
            // that arrived with zero and whose shared copy holds a positive value takes that value.
            if (products.Any(q => q.TotalQuantityOfMinqing == 0M))
            {
                var otherProducts = Global.Setting.Products.Where(q => q.TotalQuantityOfMinqing > 0M).ToList();
                if (otherProducts.Count > 0)
                {
                    foreach (var product in products)
                    {
                        var otherProduct = otherProducts.FirstOrDefault(q => q.OnlineId == product.OnlineId);
                        // Example: the shared list holds OnlineId 7 with 12, and incoming product
                        // 7 arrives with 0, so it leaves with 12. An incoming product with a
                        // non-zero value keeps its own.
                        if (otherProduct != null && product.TotalQuantityOfMinqing == 0M) product.TotalQuantityOfMinqing = otherProduct.TotalQuantityOfMinqing;
                    }
                }
            }

            foreach (var product in products)
            {
                // Matching entries are replaced in place and new ones appended. Shared products
                // absent from the incoming list stay, so merging a partial page never shrinks the
                // list.
                var index = Global.Setting.Products.FindIndex(q => q.OnlineId == product.OnlineId);
                if (index >= 0)
                {
                    Global.Setting.Products[index] = product;
                }
                else
                {
                    Global.Setting.Products.Add(product);
                }
            }
            // The property receives a new List instance holding the merged items, not just the
            // in-place edits.
            Global.Setting.Products = Global.Setting.Products.ToList();
        }

        private void UpdateDataBase(List<Product> products, bool canDelete = true)
        {
            using (var db = new DataBase())
            {
                // Only the current user's rows are reconciled. Server products matched by OnlineId
                // inherit the local OfflineId and are updated, unmatched local rows are deleted,
                // and new server products are added.
                var query = db.Set<Product>().Where(a => a.UserId == Global.Setting.UserInfo.user_id);
                var productList = query.ToList();
                //遍历本地数据库的每一个选项
                foreach (var item in productList)
                {
                    /*与从服务器端下载下来的数据列表进行OnlineId比较
                    如果相等，则赋值原有的OfflineId值，并且更新信息，
                    否则在本地数据库中删除此项*/
                    var otherIndex = products.FindIndex(q => q.OnlineId == item.OnlineId);
                    if (otherIndex >= 0)
                    {
                        var otherItem = products[otherIndex];
                        // This mutates the server objects themselves, so the list later stored in
                        // result.Data and Global.Setting.Products carries the local OfflineId and
                        // UserId.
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
                foreach (var item in products)
                {
                    /*如果在本地数据库中找不到对应的OnlineId
                    表示此项为新记录，添加之*/
                    if (productList.All(q => q.OnlineId != item.OnlineId))
                    {
                        item.UserId = Global.Setting.UserInfo.user_id;
                        if (string.IsNullOrEmpty(item.Creator)) item.Creator = Global.Setting.UserInfo.user_id;
                        if (item.CreatedDate == DateTime.MinValue) item.CreatedDate = DateTime.Now;
                        if (string.IsNullOrEmpty(item.Modifier)) item.Modifier = Global.Setting.UserInfo.user_id;
                        if (item.ModifyDate == DateTime.MinValue) item.ModifyDate = DateTime.Now;
                        db.Add(item);
                    }

                }
                // Inserting or refreshing this record is what later lets GetOrSync load products
                // from the database instead of the server.
                var lastSyncRecord = db.Set<SyncRecord>().Where(q => q.UserId == Global.Setting.UserInfo.user_id && q.TableName == "Product").ToList();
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
                        TableName = "Product"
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
