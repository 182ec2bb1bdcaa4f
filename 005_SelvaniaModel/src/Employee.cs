/*
 * Holds one employee record as plain auto-properties under IDBModelBase, with no logic or
 * cross-field checks, so keeping the fields consistent is up to callers.
 */
using System;

namespace Selvania.Model
{
    /// <summary>
    /// 员工
    /// </summary>
    public class Employee : IDBModelBase
    {
        /// <summary>
        /// OfflineId and OnlineId are separate int keys; nothing here links them, and each reads 0
        /// until set.
        /// </summary>
        public int OfflineId { get; set; }
        public int OnlineId { get; set; }
        public string UserId { get; set; }
        public string Creator { get; set; }
        /// <summary>
        /// CreatedDate, ModifyDate and Adddate cannot be null and read as DateTime.MinValue if
        /// never set, whereas Birthday, LeaveDate and EntryDate can be null.
        /// </summary>
        public System.DateTime CreatedDate { get; set; }
        public string Modifier { get; set; }
        public System.DateTime ModifyDate { get; set; }
        public bool IsDeleted { get; set; }
        public bool IsEnabled { get; set; }
        public string Remarks { get; set; }
        public string Name { get; set; }
        public Nullable<System.DateTime> Birthday { get; set; }
        public string IdCard { get; set; }
        public string Avatar { get; set; }
        public string QQ { get; set; }
        public string Phone { get; set; }
        public string Address { get; set; }
        public string Education { get; set; }
        public double BasePay { get; set; }
        public Nullable<System.DateTime> LeaveDate { get; set; }
        public Nullable<System.DateTime> EntryDate { get; set; }
        public bool IsAtWorke { get; set; }
        public string EmployeeNo { get; set; }
        public string CardNo { get; set; }
        public System.DateTime Adddate { get; set; }
        public Nullable<int> AddPeople { get; set; }
        public Nullable<int> PositionId { get; set; }
        /// <summary>
        /// Branch is an int while BranchName and BranchID are strings; none is derived from
        /// another.
        /// </summary>
        public int Branch { get; set; }
        public string BranchName { get; set; }
        public string BranchID { get; set; }
        /// <summary>
        /// Age is stored rather than computed from Birthday, so the two can disagree.
        /// </summary>
        public int Age { get; set; }
        public Nullable<int> GroupId { get; set; }
        public string GroupName { get; set; }
        /// <summary>
        /// Held as raw text; nothing here parses or checks it.
        /// </summary>
        public string GroupPrivilegeJson { get; set; }
    }
}
