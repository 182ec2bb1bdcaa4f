/*
 * Business-layer facade for member registration records. Each public method passes its arguments
 * unchanged to a MemberRegisterDAL created with this object and returns that result. Only delete
 * adds handling of its own.
 */
using Selvania.IDAL;
using Selvania.Model;
using Selvania.Common;
using Selvania.DAL;
using System;

namespace Selvania.BLL
{
    public class MemberRegisterBLL : Selvania.IBLL.IMemberRegisterBLL
    {
        /// <summary>
        /// Concrete DAL built with each BLL instance rather than injected; every forwarding method
        /// below calls through it.
        /// </summary>
        private readonly IMemberRegisterDAL dal = new MemberRegisterDAL();
        private readonly IUserInfoDAL udal = new UserInfoDAL();
        private readonly IBranchStoreDAL bsdal = new BranchStoreDAL();
        private readonly IMemberPointRecordDAL impdal = new MemberPointRecordDAL();
        private readonly IMemberRechargeRecordDAL imrdal = new MemberRechargeRecordDAL();
        private IValueAddedDAL _iValueAddedDAL = new ValueAddedDAL();

        public CheckResult Addmemberregister(MemberRegisterModel model)
        {
            return dal.Addmemberregister(model);
        }
        public CheckResult Updatememberregister(MemberRegisterModel model)
        {
            return dal.Updatememberregister(model);
        }
        public CheckResult Replacecardno(MemberRegisterModel model, out int msg)
        {
            return dal.Replacecardno(model, out msg);
        }

        public bool Updatememberregister( string name, object value, string Menber_id)
        {
            return dal.Updatememberregister( name, value, Menber_id);
        }

        public MemberRegisterModel GetUserModel(string member_id, string key)
        {
            return dal.GetUserModel(member_id,key);
        }

        public bool delete(string id, string User_id, string sv_mr_modifier="")
        {
            try
            {
                return this.dal.delete(id, User_id,sv_mr_modifier);
            }
            catch (Exception ex)
            {
                // With DebugHelper.debug_flag set, a new Exception carrying only the message is
                // thrown, losing the original type and stack trace; otherwise false is returned,
                // the same value as a DAL refusal.
                if (DebugHelper.debug_flag)
                    throw new Exception(ex.Message);
                return false;
            }
        }
    }
}
