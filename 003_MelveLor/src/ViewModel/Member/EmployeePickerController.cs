/*
 * Employee picker. On load it reads this store's non-deleted employees from the local database on
 * a worker thread, then on the UI thread caches them and applies the current search. Searching
 * filters the cached list in memory, so the database is not read again. Closing and picking come
 * from PickerControllerBase.
 */
using Selvania.Common;
using Selvania.Model;
using Selvania.Model.Map;
using MelveLor.View.Member;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelveLor.ViewModel.Member
{
    /// <summary>
    /// 员工选择控制器: 员工读自本地数据库 (由员工同步写入)
    /// </summary>
    public sealed class EmployeePickerController : PickerControllerBase<Employee>
    {
        #region Fields

        private List<Employee> allEmployees = new List<Employee>();
        private List<Employee> employees = new List<Employee>();

        #endregion

        #region Constructors

        /// <summary>
        /// element.Picked is wrapped in a lambda so it is read at pick time, not at construction.
        /// </summary>
        public EmployeePickerController(EmployeePicker element)
            : base(element.Close, () => element.Picked)
        {
        }

        #endregion

        #region Override

        /// <summary>
        /// 窗口初始完成时执行: 读取本店员工
        /// </summary>
        protected override void LoadedExecute(object obj)
        {
            base.LoadedExecute(obj);

            ThreadHelper.CreateThread(() =>
            {
                // Stays null if the query throws, which ends as an empty list.
                List<Employee> list = null;
                try
                {
                    using (var db = new DataBase())
                    {
                        list = db.Set<Employee>().Where(q => q.UserId == Global.Setting.UserInfo.user_id && !q.IsDeleted).ToList();
                    }
                }
                catch (Exception ex)
                {
                    AppLogger.Error(ex.Message, ex);
                }
                DispatcherHelper.Invoke(() =>
                {
                    // allEmployees is replaced only on the UI thread, where the commands also call
                    // SearchExecute.
                    allEmployees = list ?? new List<Employee>();
                    SearchExecute();
                });
            });
        }

        #endregion

        #region Command Method

        /// <summary>
        /// 搜索命令执行: 按姓名、工号、手机过滤
        /// </summary>
        protected override void SearchExecute()
        {
            // With an empty search the whole cached list is copied. Otherwise the match is a
            // case-sensitive substring Contains on name, employee number or phone, with null
            // fields treated as empty.
            if (string.IsNullOrWhiteSpace(Search))
                Employees = allEmployees.ToList();
            else
                Employees = allEmployees.Where(q => (q.Name ?? "").Contains(Search) || (q.EmployeeNo ?? "").Contains(Search) || (q.Phone ?? "").Contains(Search)).ToList();
        }

        #endregion

        #region Properties

        /// <summary>
        /// 员工
        /// </summary>
        public List<Employee> Employees
        {
            get { return employees; }
            set { SetWithNotify(value, ref employees); }
        }

        #endregion
    }
}
