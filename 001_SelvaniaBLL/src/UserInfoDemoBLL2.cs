/*
 * Writes one login-log record, built from a new UserLoginLogModel with no fields set, through the
 * DAL given to the constructor, and returns the DAL's boolean result.
 */
using Selvania.DAL;
using Selvania.IDAL;
using Selvania.Model;

namespace Selvania.BLL
{
    /// <summary>
    /// 用户Bll
    /// </summary>
    public class UserInfoDemoBLL2
    {
        private IUserLoginDemoDAL _iIUserLoginDemoDAL;

        public UserInfoDemoBLL2(IUserLoginDemoDAL iIUserLoginDemoDAL)
        {
            _iIUserLoginDemoDAL = iIUserLoginDemoDAL;
        }

        public bool Test()
        {
            return _iIUserLoginDemoDAL.AddUserLoginLog(new UserLoginLogModel());
        }
    }

}
