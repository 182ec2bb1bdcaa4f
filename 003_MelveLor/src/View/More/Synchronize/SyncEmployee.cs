/*
 * Downloads the employee list on a worker thread and writes it into the local database for the
 * current user. On success it publishes the list to Global.Setting.Employees through the
 * dispatcher helper. Begin stops any running cycle, makes a fresh cancellation source and starts
 * Sync. Sync reschedules itself every Interval seconds through a timer until the token is
 * cancelled; with the default Interval of -1 it runs only once. Stop cancels the token and the
 * pending timer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Threading;
using Selvania.Common;
using Selvania.Model;
using Selvania.Model.Map;
using Selvania.DAL;

namespace MelveLor.View.More.Synchronize
{
    /// <summary>
    /// 同步员工数据
    /// </summary>
    public sealed class SyncEmployee : ISynchronize<List<Employee>>, IDisposable
    {
        /// <summary>
        /// 获取或设置执行同步操作的时间间隔（单位秒）
        /// </summary>
        public int Interval { get; set; } = -1;
        /// <summary>
        /// 取消标识对象
        /// </summary>
        private CancellationTokenSource cts = new CancellationTokenSource();

        /// <summary>
        /// Holds the latest timeout scheduled by Sync, so that Stop can halt the next repeat.
        /// </summary>
        private DispatcherTimer timer;

        /// <summary>
        /// 是否已经同步过了
        /// </summary>
        private bool hasSync = false;

        /// <summary>
        /// 开始执行同步操作
        /// </summary>
        /// <param name="callback"></param>
        public void Begin(Action<ResultInfo<List<Employee>>> callback = null)
        {
            // Cancels the previous chain first, so that it stops rescheduling once its current
            // pass ends.
            Stop();
            // A new source is needed because the old one stays cancelled; the new chain checks
            // this token.
            cts = new CancellationTokenSource();
            Sync(cts.Token, (state) =>
            {
                // DispatcherHelper.Invoke calls the lambda with the result. hasSync and
                // Global.Setting.Employees change only on success, while the caller's callback
                // receives every result, failed or not.
                DispatcherHelper.Invoke(result =>
                {
                    if (result.IsSucc)
                    {
                        hasSync = true;
                        Global.Setting.Employees = result.Data;
                    }
                    callback?.Invoke(result);
                }, state);
            });
        }
        /// <summary>
        /// 执行一次同步操作
        /// </summary>
        public void Sync(CancellationToken token, Action<ResultInfo<List<Employee>>> callback = null)
        {
            ThreadHelper.QueueUserWorkItem(() =>
            {
                ResultInfo<List<Employee>> result = new ResultInfo<List<Employee>>();
                try
                {
                    // Returning early still runs the finally block, which then skips rescheduling
                    // but still passes the empty result to the callback.
                    if (token.IsCancellationRequested) return;
                    //获取最新的数据
                    result = EmployeeService.GetEmployeePageList(Global.Setting.Token);
                    if (result.IsSucc) UpdateDataBase(result.Data);
                }
                finally
                {
                    // Rescheduling also happens when the fetch or the database update throws. With
                    // Interval 30 the next pass is queued 30 seconds later; with -1 the chain ends
                    // after this pass.
                    if (!token.IsCancellationRequested && Interval >= 0)
                    {
                        timer = TimerHelper.SetTimeOut(() =>
                        {
                            Sync(token, callback);
                        }, TimeSpan.FromSeconds(Interval));
                    }
                    callback?.Invoke(result);
                }
            });
        }

        /// <summary>
        /// 更新本地数据库
        /// </summary>
        /// <param name="employees"></param>
        private void UpdateDataBase(List<Employee> employees)
        {
            using (DataBase entity = new DataBase())
            {
                // Only rows of the logged-in user are touched. ToList reads them once, so both
                // loops below compare against that snapshot.
                var local_employees = entity.Set<Employee>().Where(q => q.UserId == Global.Setting.UserInfo.user_id);
                var employees_list = local_employees.ToList();
                //执行更新操作
                foreach (var item in employees_list)
                {
                    // Matching is by OnlineId. A local row found in the server list is replaced by
                    // the server copy, which takes over the local OfflineId. A local row missing
                    // from the server list is deleted.
                    var find_employee = employees.FindIndex(q => q.OnlineId == item.OnlineId);
                    if (find_employee >= 0)
                    {
                        var employ = employees[find_employee];
                        employ.OfflineId = item.OfflineId;
                        employ.UserId = Global.Setting.UserInfo.user_id;
                        if (string.IsNullOrEmpty(employ.Modifier)) employ.Modifier = Global.Setting.UserInfo.user_id;
                        // A ModifyDate equal to default(DateTime) is treated as unset and replaced
                        // with the current time.
                        if (employ.ModifyDate == new DateTime()) employ.ModifyDate = DateTime.Now;
                        entity.Update(employ);
                    }
                    else
                    {
                        entity.Delete(item);
                    }
                }

                //执行添加操作
                foreach (var item in employees)
                {
                    // Server rows whose OnlineId matches no local row are inserted with the
                    // current user as owner, and any missing creator, modifier and dates are
                    // filled in. Example: with local ids {1,2} and server ids {2,3}, row 1 is
                    // deleted, row 2 is updated and row 3 is added.
                    if (employees_list.All(q => q.OnlineId != item.OnlineId))
                    {
                        item.UserId = Global.Setting.UserInfo.user_id;
                        if (string.IsNullOrEmpty(item.Creator)) item.Creator = Global.Setting.UserInfo.user_id;
                        if (item.CreatedDate == new DateTime()) item.CreatedDate = DateTime.Now;
                        if (string.IsNullOrEmpty(item.Modifier)) item.Modifier = Global.Setting.UserInfo.user_id;
                        if (item.ModifyDate == new DateTime()) item.ModifyDate = DateTime.Now;
                        entity.Add(item);
                    }
                }
                // One SyncRecord per user with table name Employee marks the last sync. It is
                // created on the first run; after that the first match gets a fresh modifier and
                // modify date.
                var sync_record = entity.Set<SyncRecord>().Where(q => q.UserId == Global.Setting.UserInfo.user_id && q.TableName == "Employee").ToList();
                if (sync_record.Count == 0)
                {
                    var record = new SyncRecord { Creator = Global.Setting.UserInfo.user_id, CreatedDate = DateTime.Now, Modifier = Global.Setting.UserInfo.user_id, ModifyDate = DateTime.Now, UserId = Global.Setting.UserInfo.user_id, TableName = "Employee" };
                    entity.Add(record);
                }
                else
                {
                    var record = sync_record[0];
                    record.Modifier = Global.Setting.UserInfo.user_id;
                    record.ModifyDate = DateTime.Now;
                    entity.Update(record);
                }
            }
        }

        /// <summary>
        /// Stops the cycle before disposing of the token source it uses.
        /// </summary>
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
    }
}
