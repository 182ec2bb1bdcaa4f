/*
 * Business layer for user functions and function packages, wrapping an IUserFunctionDAL supplied
 * through the constructor. Most methods call one DAL method inside a try block and turn its result
 * into a CheckResult whose succeed flag, errmsg from PublicEnum.UserFunction and optional values
 * the caller reads. Write operations map an integer DAL code, or a delimited string for
 * OperateUserFunction, onto success or failure. Read operations attach the DAL object as values.
 * Exceptions are logged through AppLogger and reported as an error result, unless
 * DebugHelper.debug_flag is set, in which case they are rethrown. GetAllUserFunction is the
 * exception to this pattern and returns the DAL result raw.
 */
using Selvania.Common;
using Selvania.Model;
using Selvania.IBLL;
using Selvania.IDAL;
using System;

namespace Selvania.BLL
{
    public class UserFunctionBLL : IUserFunctionBLL
    {
        /// <summary>
        /// Set only by the constructor; every method reads it through this.dal.
        /// </summary>
        private IUserFunctionDAL dal;

        /// <summary>
        /// 构造函数，依赖注入
        /// </summary>
        /// <param name="idal"></param>
        public UserFunctionBLL(IUserFunctionDAL idal)
        {
            // Stored as given with no null check, so all calls depend on the caller passing a
            // working DAL.
            this.dal = idal;
        }

        /// <summary>
        /// 恢复功能套餐
        /// </summary>
        /// <param name="package_id"></param>
        /// <returns></returns>
        public CheckResult RetrieveUFP(int package_id)
        {
            // Created before the try block so that the success, failure and exception paths all
            // fill and return the same object.
            CheckResult check = new CheckResult();

            try
            {
                int sign = this.dal.RetrieveUFP(package_id);

                // The DAL code decides the outcome: 1 means success and 0 means failure. Any other
                // value matches no case, so the result keeps whatever state the CheckResult
                // constructor gave it.
                switch (sign)
                {
                    case 1:
                        check.succeed = true;
                        check.errmsg = PublicEnum.UserFunction.操作会员功能套餐成功;
                        break;
                    case 0:
                        check.succeed = false;
                        check.errmsg = PublicEnum.UserFunction.操作会员功能套餐失败;
                        break;
                }
            }
            catch (Exception ex)
            {
                // In debug mode the exception escapes as a new Exception holding only the message,
                // so the log call below is skipped. Otherwise the caller always receives a
                // CheckResult and never an exception.
                if (DebugHelper.debug_flag)
                    throw new Exception(ex.Message);

                // The result is marked as failed with the exception message code before logging,
                // so the caller sees the error even if logging fails to record it.
                check.succeed = false;
                check.errmsg = PublicEnum.UserFunction.操作会员功能套餐异常;
                AppLogger.Error("操作会员功能套餐异常", ex);
            }

            return check;
        }

        /// <summary>
        /// 删除功能套餐
        /// </summary>
        /// <param name="package_id"></param>
        /// <returns></returns>
        public CheckResult DeleteUFP(int package_id)
        {
            CheckResult check = new CheckResult();

            try
            {
                int sign = this.dal.DeleteUFP(package_id);

                // Same code mapping as RetrieveUFP: 1 is success, 0 is failure, and other values
                // leave the result untouched.
                switch (sign)
                {
                    case 1:
                        check.succeed = true;
                        check.errmsg = PublicEnum.UserFunction.操作会员功能套餐成功;
                        break;
                    case 0:
                        check.succeed = false;
                        check.errmsg = PublicEnum.UserFunction.操作会员功能套餐失败;
                        break;
                }
            }
            catch (Exception ex)
            {
                if (DebugHelper.debug_flag)
                    throw new Exception(ex.Message);

                check.succeed = false;
                check.errmsg = PublicEnum.UserFunction.操作会员功能套餐异常;
                AppLogger.Error("操作会员功能套餐异常", ex);
            }

            return check;
        }

        /// <summary>
        /// 功能套餐新增/编辑
        /// </summary>
        /// <param name="ufp"></param>
        /// <returns></returns>
        public CheckResult OperateUFP(sv_userfunctionpackage ufp)
        {
            CheckResult check = new CheckResult();

            try
            {
                // One DAL call handles both adding and editing. The DAL decides which applies from
                // the package passed in and reports only 1 or 0 here.
                int sign = this.dal.OperateUFP(ufp);

                switch (sign)
                {
                    case 1:
                        check.succeed = true;
                        check.errmsg = PublicEnum.UserFunction.操作会员功能套餐成功;
                        break;
                    case 0:
                        check.succeed = false;
                        check.errmsg = PublicEnum.UserFunction.操作会员功能套餐失败;
                        break;
                }
            }
            catch (Exception ex)
            {
                if (DebugHelper.debug_flag)
                    throw new Exception(ex.Message);

                check.succeed = false;
                check.errmsg = PublicEnum.UserFunction.操作会员功能套餐异常;
                AppLogger.Error("操作会员功能套餐异常", ex);
            }

            return check;
        }

        /// <summary>
        /// 获取所有的功能权限
        /// </summary>
        /// <returns></returns>
        public object GetAllUserFunction()
        {
            // Plain pass-through with no try block, so any DAL exception reaches the caller
            // directly instead of being wrapped in a CheckResult.
            return this.dal.GetAllUserFunction();
        }

        /// <summary>
        /// 功能套餐详情
        /// </summary>
        /// <param name="package_id"></param>
        /// <returns></returns>
        public CheckResult GetUFPDetail(int package_id)
        {
            CheckResult check = new CheckResult();

            try
            {
                sv_userfunctionpackage ufp = this.dal.GetUFPDetail(package_id);

                // Success is reported whenever the DAL returns without throwing, even if ufp is
                // null, so callers must check values themselves.
                check.succeed = true;
                check.errmsg = PublicEnum.UserFunction.获取功能套餐详情成功;
                check.values = ufp;
            }
            catch (Exception ex)
            {
                if (DebugHelper.debug_flag)
                    throw new Exception(ex.Message);

                check.succeed = false;
                check.errmsg = PublicEnum.UserFunction.获取功能套餐详情异常;
                AppLogger.Error("获取功能套餐详情异常", ex);
            }

            return check;
        }

        /// <summary>
        /// 获取权限套餐列表
        /// </summary>
        /// <param name="name"></param>
        /// <param name="status"></param>
        /// <param name="page"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public CheckResult GetUFPList(string name, int status, int page, int count)
        {
            CheckResult check = new CheckResult();

            try
            {
                // The total object from the DAL is handed back whole as values. Paging by page and
                // count is left entirely to the DAL.
                sv_userfunctionpackage_total ufp_total = this.dal.GetUFPList(name, status, page, count);

                check.succeed = true;
                check.errmsg = PublicEnum.UserFunction.获取功能套餐列表成功;
                check.values = ufp_total;
            }
            catch (Exception ex)
            {
                if (DebugHelper.debug_flag)
                    throw new Exception(ex.Message);

                check.succeed = false;
                check.errmsg = PublicEnum.UserFunction.获取功能套餐列表异常;
                AppLogger.Error("获取功能套餐列表异常", ex);
            }

            return check;
        }

        /// <summary>
        /// 恢复功能
        /// </summary>
        /// <param name="userfunction_id"></param>
        /// <returns></returns>
        public CheckResult RetrieveUserFunction(int userfunction_id)
        {
            CheckResult check = new CheckResult();

            try
            {
                int sign = this.dal.RetrieveUserFunction(userfunction_id);

                // Same 1/0 mapping as the package methods, but with messages specific to restoring
                // a single function.
                switch (sign)
                {
                    case 1:
                        check.succeed = true;
                        check.errmsg = PublicEnum.UserFunction.恢复功能成功;
                        break;
                    case 0:
                        check.succeed = false;
                        check.errmsg = PublicEnum.UserFunction.恢复功能失败;
                        break;
                }
            }
            catch (Exception ex)
            {
                if (DebugHelper.debug_flag)
                    throw new Exception(ex.Message);

                check.succeed = false;
                check.errmsg = PublicEnum.UserFunction.恢复功能异常;
                AppLogger.Error("恢复功能异常", ex);
            }

            return check;
        }
        
        /// <summary>
        /// 删除功能
        /// </summary>
        /// <param name="userfunction_id"></param>
        /// <returns></returns>
        public CheckResult DeleteUserFunction(int userfunction_id)
        {
            CheckResult check = new CheckResult();

            try
            {
                int sign = this.dal.DeleteUserFunction(userfunction_id);

                // A return of 1 means deleted and 0 means not deleted. Other codes leave the
                // result at its constructed state.
                switch (sign)
                {
                    case 1:
                        check.succeed = true;
                        check.errmsg = PublicEnum.UserFunction.删除功能成功;
                        break;
                    case 0:
                        check.succeed = false;
                        check.errmsg = PublicEnum.UserFunction.删除功能失败;
                        break;
                }
            }
            catch (Exception ex)
            {
                if (DebugHelper.debug_flag)
                    throw new Exception(ex.Message);

                check.succeed = false;
                check.errmsg = PublicEnum.UserFunction.删除功能异常;
                AppLogger.Error("删除功能异常", ex);
            }

            return check;
        }

        /// <summary>
        /// 功能详情
        /// </summary>
        /// <param name="userfunction_id"></param>
        /// <returns></returns>
        public CheckResult GetUserFunctionDetail(int userfunction_id)
        {
            CheckResult check = new CheckResult();

            try
            {
                sv_userfunction uf = this.dal.GetUserFunctionDetail(userfunction_id);

                // As with GetUFPDetail, succeed is true whenever the DAL does not throw,
                // regardless of whether uf was found.
                check.succeed = true;
                check.errmsg = PublicEnum.UserFunction.获取功能详情成功;
                check.values = uf;
            }
            catch (Exception ex)
            {
                if (DebugHelper.debug_flag)
                    throw new Exception(ex.Message);

                check.succeed = false;
                check.errmsg = PublicEnum.UserFunction.获取功能详情异常;
                AppLogger.Error("获取功能详情异常", ex);
            }

            return check;
        }

        /// <summary>
        /// 获取功能列表
        /// </summary>
        /// <param name="name"></param>
        /// <param name="status"></param>
        /// <param name="page"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public CheckResult GetUserFunctionList(string name, int status, int page, int count)
        {
            CheckResult check = new CheckResult();

            try
            {
                // Filtering by name and status and paging by page and count all happen in the DAL.
                // This method only wraps the result.
                sv_userfunction_total uf_total = this.dal.GetUserFunctionList(name, status, page, count);

                check.succeed = true;
                check.errmsg = PublicEnum.UserFunction.获取功能列表成功;
                check.values = uf_total;
            }
            catch (Exception ex)
            {
                if (DebugHelper.debug_flag)
                    throw new Exception(ex.Message);

                check.succeed = false;
                check.errmsg = PublicEnum.UserFunction.获取功能列表异常;
                AppLogger.Error("获取功能列表异常", ex);
            }

            return check;
        }

        /// <summary>
        /// 功能新增、编辑
        /// </summary>
        /// <param name="uf"></param>
        /// <returns></returns>
        public CheckResult OperateUserFunction(sv_userfunction uf)
        {
            CheckResult check = new CheckResult();

            try
            {
                // The DAL reports its outcome as a string instead of a code: a status word and a
                // payload separated by '@'.
                string success = this.dal.OperateUserFunction(uf);
                // Defaults to one empty element, so a null or empty DAL string still gives arr[0]
                // a value. The switch then matches no case and the result stays as constructed.
                string[] arr = new string[] { "" };

                if (!string.IsNullOrEmpty(success))
                {
                    // RemoveEmptyEntries drops empty pieces: "succeed@42" gives ["succeed", "42"],
                    // and "succeed@@42" gives the same result.
                    arr = success.Split(new char[] { '@' }, StringSplitOptions.RemoveEmptyEntries);
                }

                // Only the exact words "succeed" and "fail" are recognised. Any other leading
                // piece leaves check untouched.
                switch (arr[0])
                {
                    case "succeed":
                        check.succeed = true;
                        check.errmsg = PublicEnum.UserFunction.操作会员功能成功;
                        // The text after '@' becomes values, e.g. "42" from "succeed@42". If
                        // nothing follows '@', arr[1] throws, and the catch turns it into the
                        // exception result.
                        check.values = arr[1];
                        break;
                    case "fail":
                        check.succeed = false;
                        check.errmsg = PublicEnum.UserFunction.操作会员功能失败;
                        break;
                }
            }
            catch (Exception ex)
            {
                if (DebugHelper.debug_flag)
                    throw new Exception(ex.Message);

                check.succeed = false;
                check.errmsg = PublicEnum.UserFunction.操作会员功能异常;
                AppLogger.Error("操作会员功能异常", ex);
            }

            return check;
        }
    }
}
