/*
 * Business layer for shop accounts. Most methods pass straight to UserInfoDAL, and some check
 * their input first. Accounts are created through OperateUserInfo, OperateUserInfo1 and
 * OperateUserInfo3. For type "ADD", each first takes a new id from GetUserId and stamps the
 * registration time. When the DAL then returns 1, OperateUserInfo and OperateUserInfo1 build an
 * order with InitializeVersionOrder and write it through DistributorDAL; OperateUserInfo also adds
 * a default product category through ProductBLL. The three-argument ChangePwd, ChangeSalesclerkPwd
 * and l hash passwords with EncryptHelper.MD5Encrypt before calling the DAL.
 */
using Selvania.IBLL;
using Selvania.IDAL;
using Selvania.Model;
using Selvania.DAL;
using System;
using System.Collections.Generic;
using Selvania.Common;

namespace Selvania.BLL
{
    /// <summary>
    /// 用户Bll
    /// </summary>
    public class UserInfoBLL : IUserInfoBLL
    {
        /// <summary>
        /// Each UserInfoBLL creates its own UserInfoDAL, DistributorDAL and ProductBLL when it is
        /// constructed, instead of receiving them. All methods below share these three instances.
        /// </summary>
        IUserInfoDAL dal = new UserInfoDAL();

        IDistributorDAL dbdal = new DistributorDAL();
        IProductBLL prodbll = new ProductBLL();
        /// <summary>
        /// 操作行业类别
        /// </summary>
        /// <param name="uit"></param>
        /// <returns></returns>
        public CheckResult OperateUIT(sv_userindustrytype uit)
        {
            CheckResult cr = new CheckResult();

            return cr;
        }
        /// <summary>
        /// 删除用户行业类别
        /// </summary>
        /// <param name="industrytype_id">行iɐ</param>
        /// <returns></returns>
        public bool DeleteIndustryType(int industrytype_id)
        {
            return dal.DeleteIndustryType(industrytype_id);
        }
        /// <summary>
        /// 查询用户列表信息
        /// </summary>
        /// <param name="user_id"></param>
        /// <returns></returns>
        public MemberSimpleDesc GetMemberSimpleDesc(string user_id, DateTime sv_ul_regdate)
        {
            return dal.GetMemberSimpleDesc(user_id, sv_ul_regdate);
        }
        /// <summary>
        /// 用户登录
        /// </summary>
        /// <returns></returns>
        public CheckResult UserLogin(UserLogin ul)
        {
            CheckResult result = new CheckResult();

            return result;
        }

        /// <summary>
        /// 查询用户信息列表
        /// </summary>
        /// <param name="keyword"></param>
        /// <returns></returns>
        public CheckResult RetrieveUserInfo(string user_id)
        {
            CheckResult cr = new CheckResult();

            int ret = dal.RetrieveUserInfo(user_id);
            // A DAL result of 1 sets succeed to true and 0 sets it to false. Any other value
            // leaves succeed as the new CheckResult set it. DeleteUserInfo and the OperateUserInfo
            // methods use the same mapping.
            switch (ret)
            {
                case 1: cr.succeed = true; break;
                case 0: cr.succeed = false; break;
            }

            return cr;
        }

        /// <summary>
        /// 删除指定身份的员工
        /// </summary>
        /// <param name="lv"></param>
        /// <returns></returns>
        public CheckResult DeleteUserInfo(string user_id)
        {
            CheckResult cr = new CheckResult();

            int ret = dal.DeleteUserInfo(user_id);
            switch (ret)
            {
                case 1: cr.succeed = true; break;
                case 0: cr.succeed = false; break;
            }

            return cr;
        }

        /// <summary>
        /// 操作用户信息
        /// </summary>
        /// <returns></returns>
        public CheckResult OperateUserInfo(sv_userinfo ui, string type, bool isSelf)
        {
            CheckResult cr = new CheckResult();

            // The comparison is case-sensitive, so only exactly "ADD" gets a generated user_id and
            // registration time. For any other type, the caller's user_id and date go to the DAL
            // unchanged.
            if (type == "ADD")
            {
                // GetUserId keeps drawing until the DAL reports an id as unused. That id is set on
                // ui before the insert and is reused below for the default category and the order.
                ui.user_id = GetUserId();
                ui.sv_ul_regdate = DateTime.Now;
            }

     

            int result = dal.OperateUserInfo(ui, type, isSelf);


            // The follow-up records are created only when the DAL returns exactly 1 for an ADD.
            // They are written after the user, so ui.user_id already holds the new id.
            if (result == 1 && type == "ADD")
            {

                // The default category has id 0 and type 0, is named "默认分类" (default category) and
                // belongs to the new user.
                sv_productcategory model = new sv_productcategory();
                model.productcategory_id = 0;
                model.sv_pc_name = "默认分类";
                model.producttype_id = 0;
                model.user_id = ui.user_id;
                //注册新用户时，添加默认商品分类

                CheckResult cr1 = prodbll.OperateProductCategory(model);
                //分销商订单
                sv_distributororder sd = InitializeVersionOrder(ui);
                int i = dbdal.DistributorOrderOperation(sd, "0", "1", 0);

            }

            switch (result)
            {
                case 1: cr.succeed = true; break;
                case 0: cr.succeed = false; break;
            }

            return cr;
        }

        /// <summary>
        /// 更新用户信息
        /// </summary>
        /// <param name="ui"></param>
        /// <returns></returns>
        public CheckResult OperateUserInfo3(sv_userinfo ui, string type, bool isSelf, int l)
        {
            CheckResult cr = new CheckResult();

            if (type == "ADD")
            {
                ui.user_id = GetUserId();
                ui.sv_ul_regdate = DateTime.Now;
            }

            // Assigns the id and registration time the same way as OperateUserInfo, but then only
            // calls the DAL. No default category or distributor order is created here.
            int result = dal.OperateUserInfo3(ui, type, isSelf, l);

            switch (result)
            {
                case 1: cr.succeed = true; break;
                case 0: cr.succeed = false; break;
            }

            return cr;
        }

        /// <summary>
        /// 更新用户信息，不需要放进事务就调这个方法
        /// </summary>
        /// <param name="ui"></param>
        /// <returns></returns>
        public CheckResult OperateUserInfo1(sv_userinfo ui, string type, bool isSelf, int co)
        {
            CheckResult cr = new CheckResult();

            if (type == "ADD")
            {
                ui.user_id = GetUserId();
                ui.sv_ul_regdate = DateTime.Now;
            }
            int result = dal.OperateUserInfo1(ui, type, isSelf, co);
            // i stays -1 unless an ADD returned 1 and the order operation ran. For ADD, i is
            // returned in cr.values, so -1 means the user was not added and any other value is the
            // order operation's own result. For other types, values is not set.
            int i = -1;
            if (result == 1 && type == "ADD")
            {
                //分销商订单
                sv_distributororder sd = InitializeVersionOrder(ui);
                // Calls the single-argument DistributorOrderOperation, while OperateUserInfo
                // passes three more arguments.
                i = dbdal.DistributorOrderOperation(sd);
            }
            if (type == "ADD") cr.values = i;

            switch (result)
            {
                case 1: cr.succeed = true; break;
                case 0: cr.succeed = false; break;
            }

            return cr;
        }
        /// <summary>
        /// 生成新的user_Id
        /// </summary>
        /// <returns></returns>
        public string GetUserId()
        {
            // A new Random is made on each call. Next(10000000, 99999999) excludes its upper
            // bound, so each candidate is an eight-digit string from 10000000 to 99999998.
            Random r = new Random();
            //生成User_Id
            string user_id = r.Next(10000000, 99999999).ToString();

            //判断是否被占用，如果被占用，则重新生成
            while (IsUserIdExist(user_id))
                user_id = r.Next(10000000, 99999999).ToString();

            return user_id;
        }

        /// <summary>
        /// 验证UserId是否被占用
        /// </summary>
        /// <param name="user_id"></param>
        /// <returns></returns>
        public bool IsUserIdExist(string user_id)
        {
            bool result = dal.IsUserIdExist(user_id);
            return result;
        }

        /// <summary>
        /// 查找功能包
        /// </summary>
        /// <returns></returns>
        public List<amaction> GetFunctionPackage()
        {
            return dal.GetFunctionPackage();


        }

        /// <summary>
        /// 获得行业类别
        /// </summary>
        /// <returns></returns>
        public List<sv_userindustrytype> GetIndustryTypeIndex(string name)
        {
            return dal.GetIndustryTypeIndex(name);
        }

        /// <summary>
        /// 查找行业类型
        /// </summary>
        /// <param name="industrytype_id">iɐ</param>
        /// <param name="type">类型</param>
        /// <returns></returns>
        public List<sv_userindustrytype> GetIndustryType(int industrytype_id, string type)
        {
            return dal.GetIndustryType(industrytype_id, type);
        }

        /// <summary>
        /// 检查账号是不是唯一的
        /// </summary>
        /// <param name="user_id"></param>
        /// <param name="logonname"></param>
        /// <returns></returns>
        public CheckResult IsSameEmail(string user_id, string email)
        {
            CheckResult cr = new CheckResult();

            int result = dal.IsSameEmail(user_id, email);

            // The DAL's int is read as a match count. Anything above 0 means another account
            // already uses the email and gives succeed = false, so succeed = true means the email
            // is unique.
            if (result > 0) { cr.succeed = false; }
            else { cr.succeed = true; }

            return cr;

        }

        /// <summary>
        /// 检查手机是不是唯一的
        /// </summary>
        /// <param name="user_id"></param>
        /// <param name="logonname"></param>
        /// <returns></returns>
        public CheckResult IsSameAccountNo(string user_id, string acountno)
        {
            CheckResult cr = new CheckResult();

            int result = dal.IsSameAccountNo(user_id, acountno);

            // Same rule as IsSameEmail: a positive DAL result means the account number is already
            // in use and gives succeed = false.
            if (result > 0) { cr.succeed = false; }
            else { cr.succeed = true; }

            return cr;

        }

        /// <summary>
        /// 检查法人手机是不是唯一的
        /// </summary>
        /// <param name="user_id"></param>
        /// <param name="logonname"></param>
        /// <returns></returns>
        public CheckResult IsSameMobile(string user_id, string mobile)
        {
            CheckResult cr = new CheckResult();
            // The CheckResult built above is replaced by the one the DAL returns, so the
            // uniqueness decision is made entirely in the DAL.
            cr = dal.IsSameMobile(user_id, mobile);
            return cr;

        }

        /// <summary>
        /// 获得指定用户的详细信息
        /// </summary>
        /// <param name="user_id">Id</param>
        /// <returns></returns>
        public sv_userinfo GetUserInfoDetail(string user_id, int type = 0, int distributorId = 0)
        {
            sv_userinfo ui = null;
            // type and distributorId default to 0 when left out, and reach the DAL unchanged.
            ui = dal.GetUserInfoDetail(user_id, type, distributorId);

            return ui;
        }

        /// <summary>
        /// 获得所有员工的列表
        /// </summary>
        /// <param name="lv"></param>
        /// <returns></returns>
        public sv_userinfo_total GetUserInfoList(string name, int status, int page, int count,int v)
        {
            sv_userinfo_total ui = new sv_userinfo_total();
            ui = dal.GetUserInfoList(name, status,page, count, v);
            return ui;
        }


        /// <summary>
        /// 获得所有员工的列表(为去掉试用期的限制)
        /// </summary>
        /// <param name="lv"></param>
        /// <returns></returns>
        public sv_userinfo_total GetUserInfoList1(string name, int status, int page, int count,int v)
        {
            sv_userinfo_total ui = new sv_userinfo_total();
            ui = dal.GetUserInfoList(name, status, page, count, v);
            return ui;
        }

        public sv_userinfo GetUserInfoByAccount(string account)
        {
            // A blank or whitespace account returns null without a query.
            if (!string.IsNullOrWhiteSpace(account))
            {
                return dal.GetUserInfoByAccount(account);
            }
            else
            {
                return null;
            }
        }

        public int ChangePwd(string oldPassword, string newPassword, string userId)
        {
            // If any argument is blank, the method returns 0 without calling the DAL. Otherwise
            // both passwords go through EncryptHelper.MD5Encrypt, so the DAL receives hashes
            // rather than the text the user typed.
            if (!string.IsNullOrWhiteSpace(oldPassword)
                && !string.IsNullOrWhiteSpace(newPassword)
                && !string.IsNullOrWhiteSpace(userId))
            {
                return dal.ChangePwd(EncryptHelper.MD5Encrypt(oldPassword), EncryptHelper.MD5Encrypt(newPassword), userId);
            }
            else
            {
                return 0;
            }
        }

        public int ChangeSalesclerkPwd(string oldPassword, string newPassword, string userId, int salesclerkId)
        {
            // Same rule as ChangePwd, and salesclerkId must also be positive; 0 or a negative id
            // returns 0 without calling the DAL.
            if (!string.IsNullOrWhiteSpace(oldPassword)
                && !string.IsNullOrWhiteSpace(newPassword)
                && !string.IsNullOrWhiteSpace(userId) && salesclerkId > 0)
            {
                return dal.ChangeSalesclerkPwd(EncryptHelper.MD5Encrypt(oldPassword), EncryptHelper.MD5Encrypt(newPassword), userId, salesclerkId);
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// 更新当前登陆用户Logo
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        public bool UpdateLogo(string userId, string url, int id)
        {
            // Only userId and url are checked, and blank input returns false. id goes to the DAL
            // as given.
            if (!string.IsNullOrWhiteSpace(userId) && !string.IsNullOrWhiteSpace(url))
            {
                return dal.UpdateLogo(userId, url, id);
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 操作员登录接口
        /// </summary>
        /// <param name="distributor_id">用户账号</param>
        /// <param name="sv_d_loginpwd">登录密码</param>
        /// <returns></returns>
        public int l(string distributor_id, string sv_d_loginpwd)
        {
            // The password is hashed with EncryptHelper.MD5Encrypt before the DAL call, so the DAL
            // is handed the hash.
            sv_d_loginpwd = EncryptHelper.MD5Encrypt(sv_d_loginpwd);
            return dal.l(distributor_id, sv_d_loginpwd);
        }

        public int UpdateUserInfo(string d, string xinpwd, string con, string co)
        {
            return dal.UpdateUserInfo(d, xinpwd, con, co);
        }


        public int A(amfunactiontime a)
        {
            return dal.A(a);
        }

        public int distributor_id(string app)
        {
            return dal.distributor_id(app);
        }

        /// <summary>
        /// 同步用户跑所信息数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool OperateMoveUserShopInfo(sv_usershop model)
        {
            // int.Parse throws FormatException for a non-numeric id such as "abc" and
            // OverflowException for one beyond the Int32 range. Only ids that parse to a positive
            // number reach the DAL.
            if (string.IsNullOrWhiteSpace(model.user_id) || int.Parse(model.user_id) <= 0)
            {
                return false;
            }
            else
            {
                return dal.OperateMoveUserShopInfo(model);
            }
        }
        /// <summary>
        /// 根据user_id获取跑所信息
        /// </summary>
        /// <param name="user_id"></param>
        /// <returns></returns>
        public sv_usershop GetMoveUserShopInfoByUserId(string user_id)
        {
            // Uses the same id check as OperateMoveUserShopInfo, but a blank or non-positive id
            // returns a new, empty sv_usershop instead of null. A caller therefore cannot use null
            // to detect a bad id.
            if (string.IsNullOrWhiteSpace(user_id) || int.Parse(user_id) <= 0)
            {
                return new sv_usershop();
            }
            else
            {
                return dal.GetMoveUserShopInfoByUserId(user_id);
            }
        }
        /// <summary>
        /// 并初始化订单信息
        /// </summary>
        /// <returns></returns>
        public sv_distributororder InitializeVersionOrder(sv_userinfo ui)
        {
            Random r = new Random();
            sv_distributororder model = new sv_distributororder();
            model.orderstatus_id = 0;
            // Counts and prices below zero are set to 0. Further down, a version id or distributor
            // id of 0 falls back to 1.
            model.order_count = ui.order_count <= 0 ? 0 : ui.order_count;
            // The order number is "SV", then the current time to the millisecond as 17 digits
            // (yyyyMMddHHmmssfff), then a random number from 1000 to 9998, which makes 23
            // characters in all. Two orders made in the same millisecond differ only in the random
            // part.
            model.order_id = "SV" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + r.Next(1000, 9999);//订单编号
            // Without a version name, the content is the fixed text "新店铺注册默认基础版" (new store
            // registration, default basic version) and the sales version below is "基础版" (basic
            // version). With a name, the content is name and unit joined by a slash; for example,
            // name "X" and unit "year" give "X/year".
            model.sv_do_content = string.IsNullOrWhiteSpace(ui.sv_versionname) ? "新店铺注册默认基础版" : ui.sv_versionname +"/"+ ui.sv_versionunit;
            model.sv_do_originalprice = ui.sv_do_originalprice <= 0 ? 0 : ui.sv_do_originalprice;
            model.sv_do_price = ui.sv_do_price <= 0 ? 0 : ui.sv_do_price;
            model.sv_operator = ui.user_id;//操作人
            model.sv_salesversion = string.IsNullOrWhiteSpace(ui.sv_versionname) ? "基础版" : ui.sv_versionname;
            model.sv_salesversionid = ui.sv_versionid == 0 ? 1 : ui.sv_versionid;
            model.sv_us_name = ui.sv_us_name;
            model.user_id = ui.user_id;
            model.distributor_id = ui.distributor_id == 0 ? 1 : ui.distributor_id;
            model.sv_buyshopnumber = ui.buyshopnumber <= 0 ? 0 : ui.buyshopnumber;
            model.sv_versionunit = ui.sv_versionunit;//价格单位
            return model;
        }
        /// <summary>
        /// 根据userid获取分销商参数
        /// </summary>
        /// <param name="user_id"></param>
        /// <returns></returns>
        public sv_distributorwalletModel getdistributorwalletinfo(int distributor_id)
        {
            return dbdal.getdistributorwalletinfo(distributor_id);
        }
        /// <summary>
        /// 获取折扣
        /// </summary>
        /// <param name="sv_operator"></param>
        /// <param name="Distributor"></param>
        /// <returns></returns>
        public decimal DistributorDiscount(int Distributor)
        {
            return dbdal.DistributorDiscount(Distributor);
        }
        /// <summary>
        /// 根据用户编号获取跑所信息列表
        /// </summary>
        /// <param name="userid"></param>
        /// <returns></returns>
        public List<sv_usershop> getGetMoveUserShoplist(string userid)
        {
            return dal.getGetMoveUserShoplist(userid);
        }

        public bool UpdateUserVersionid(string user_id)
        {
            return dal.UpdateUserVersionid(user_id);
        }

        /// <summary>
        ///配置配送信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool SetDeliveryInfo(sv_userconfig model)
        {
            // Delivery rise, freight and the satisfy amount must each be above 0 once converted to
            // double through their string form. If any of them is zero or negative, the whole
            // config is rejected with false and the DAL is not called.
            if (double.Parse(model.sv_delivery_rise.ToString()) > 0 && double.Parse(model.sv_move_freight.ToString()) > 0 && double.Parse(model.sv_money_satisfy.ToString()) > 0)
            {
                return dal.SetDeliveryInfo(model);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 获取用户门店次数
        /// </summary>
        /// <param name="queryTime"></param>
        /// <returns></returns>
        public int GetUserShopTotal(string queryTime)
        {
            return dal.GetUserShopTotal(queryTime);
        }
        /// <summary>
        /// 获取用户门店
        /// </summary>
        /// <param name="chooseDate"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public List<sv_usershop> GetUserShopPageList(string queryTime, int pageIndex, int pageSize)
        {
            return dal.GetUserShopPageList(queryTime, pageIndex, pageSize);
        }

        public bool UpdateLastLoginTime(string userName)
        {
            return dal.UpdateLastLoginTime(userName);
        }


        /// <summary>
        /// The username and password go to the DAL exactly as received; nothing is hashed in this
        /// layer.
        /// </summary>
        public sv_distributor DistributorLogin(string userName, string passWord)
        {
            return dal.DistributorLogin(userName, passWord);
        }

        public sv_distributor DistributorInfoById(int distributorId)
        {
            return dal.DistributorInfoById(distributorId);
        }

        /// <summary>
        /// 族谱
        /// </summary>
        /// <param name="user_id"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="seachStr"></param>
        /// <returns></returns>
        public List<SuccessionModel> GetSuccessionListByUserId(string user_id, int pageIndex, int pageSize, string seachStr, string startDate, string endDate)
        {
            return dal.GetSuccessionListByUserId(user_id, pageIndex, pageSize, seachStr, startDate, endDate);
        }

        /// <summary>
        /// 族谱统计
        /// </summary>
        /// <param name="user_id"></param>
        /// <param name="seachStr"></param>
        /// <returns></returns>
        public int GetSuccessionTotal(string user_id, string seachStr, string startDate, string endDate)
        {
            return dal.GetSuccessionTotal(user_id, seachStr, startDate, endDate);
        }

        /// <summary>
        /// Unlike the three-argument overload, this one sends the passwords to the DAL exactly as
        /// received, with no blank check and no hashing here.
        /// </summary>
        public CheckResult ChangePwd(string oldPassword, string newPassword)
        {
            return dal.ChangePwd(oldPassword, newPassword);
        }
    }
}
