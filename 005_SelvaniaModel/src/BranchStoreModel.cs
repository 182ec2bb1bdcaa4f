using System;


namespace Selvania.Model {
    /// <summary>
    /// 分店实体类
    /// </summary>
    public class BranchStoreModel {
        /// <summary>
        /// id编号
        /// </summary>
        public int relation_id { get; set; }
        /// <summary>
        /// 子门店userid
        /// </summary>
        public string sv_subbranch_id { get; set; }
        /// <summary>
        /// 总店userid
        /// </summary>
        public string sv_headquarters_id { get; set; }
        /// <summary>
        /// 门店状态
        /// </summary>
        public int av_shopstate { get; set; }
        /// <summary>
        /// 门店状态名称
        /// </summary>
        private string _av_shopstateName = "";

        /// <summary>
        /// 门店状态名称
        /// </summary>
        public string av_shopstateName {
            // Always derived from av_shopstate. A number with no matching enum member comes back
            // as its digits.
            get {
                return ((UserIndustryRelationEnum.shopstateenum)av_shopstate).ToString();
            }
            // Writes only the private field, which the getter never reads. Change av_shopstate
            // instead.
            set {
                this._av_shopstateName = value;
            }
        }
        /// <summary>
        /// 配送方式
        /// </summary>
        public int sv_deliveryway { get; set; }
        /// <summary>
        /// 配送方式名称
        /// </summary>
        private string _sv_deliverywayName = "";
        /// <summary>
        /// 配送方式名称
        /// </summary>
        public string sv_deliverywayName {
            // Always derived from sv_deliveryway. An undefined value comes back as its number.
            get {
                return ((UserIndustryRelationEnum.deliverywayenum)sv_deliveryway).ToString();
            }
            // Writes only the private field. Reads still follow sv_deliveryway.
            set {
                this._sv_deliverywayName = value;
            }
        }
        /// <summary>
        /// 分店年费信息标识编号
        /// </summary>
        public int branchStoreYearsNumberId { get; set; }

        // --------------------------UserLogin表数据-----------------
        /// <summary>
        /// userid编号
        /// </summary>
        public string user_id { get; set; }//userid编号
        /// <summary>
        /// 商户姓名
        /// </summary>
        public string sv_ul_name { get; set; }//商户姓名
        /// <summary>
        /// 商户手机(联系电话)
        /// </summary>
        public string sv_ul_mobile { get; set; }//商户手机(联系电话)
        /// <summary>
        /// 登陆账号
        /// </summary>
        public string sv_ul_acountno { get; set; }//登陆账号
        /// <summary>
        /// 商户邮箱
        /// </summary>
        public string sv_ul_email { get; set; }//商户邮箱
        /// <summary>
        /// 登陆密码
        /// </summary>
        public string sv_ul_loginpwd { get; set; }//登陆密码
        /// <summary>
        /// 注册日期
        /// </summary>
        public DateTime sv_ul_regdate { get; set; }
        /// <summary>
        /// 注册方式
        /// </summary>
        private string _sv_ul_regtype = "注册分店";
        /// <summary>
        /// 注册方式
        /// </summary>
        public string sv_ul_regtype {
            // The field's initial text until a value is assigned.
            get {
                return this._sv_ul_regtype;
            }
            // Stores the assigned value for later reads.
            set {
                this._sv_ul_regtype = value;
            }
        }
        /// <summary>
        /// 最后登陆日期
        /// </summary>
        public DateTime sv_ul_lastlogintime { get; set; }
        /// <summary>
        /// 跟进人
        /// </summary>
        public string agent { get; set; }

        // --------------------------UserShop表数据-----------------
        /// <summary>
        /// 门店简称
        /// </summary>
        public string sv_us_shortname { get; set; }//门店简称
        /// <summary>
        /// 商家全称
        /// </summary>
        public string sv_us_name { get; set; }//商家全称
        /// <summary>
        /// 联系方式
        /// </summary>
        public string sv_us_phone { get; set; }//联系方式
        /// <summary>
        /// 认证地址
        /// </summary>
        public string sv_us_address { get; set; }//认证地址
        /// <summary>
        /// 门店坐标
        /// </summary>
        public object sv_us_coordinate { get; set; }//门店坐标
        /// <summary>
        /// 行业类型
        /// </summary>
        public int sv_us_industrytype { get; set; }//行业类型
        /// <summary>
        /// 引荐人
        /// </summary>
        public string sv_us_reference { get; set; }//引荐人
        /// <summary>
        /// 分销商标识
        /// </summary>
        /// <remarks>1为普通用户注册的，2为平台注册的</remarks>
        private int _distributor_id = 1;
        /// <summary>
        /// 分销商标识
        /// </summary>
        public int distributor_id {
            // 1 from the initializer until a value is assigned.
            get {
                return this._distributor_id;
            }
            // Stores the assigned value for later reads.
            set {
                this._distributor_id = value;
            }
        }
        /// <summary>
        /// logo图片
        /// </summary>
        public string sv_us_logo { get; set; }//logo图片
        /// <summary>
        /// 版本号
        /// </summary>
        public int package_id { get; set; } //版本号
        /// <summary>
        /// userde权限功能
        /// </summary>
        public object sv_us_authority { get; set; }//userde权限功能
        /// <summary>
        /// 省份
        /// </summary>
        public int sv_us_province { get; set; }//省份
        /// <summary>
        /// 城市
        /// </summary>
        public int sv_us_city { get; set; }//城市
        /// <summary>
        /// 县区
        /// </summary>
        public int sv_us_district { get; set; }//县区
                                               //---------------------------------------------------------

        /// <summary>
        /// 微信(开发者)openid唯一标识
        /// </summary>
        public int weixin_openid { get; set; }
        /// <summary>
        /// 淘宝openid唯一标识
        /// </summary>
        public int taobao_openid { get; set; }
        /// <summary>
        /// 门店logo图标
        /// </summary>
        public string sv_store_logo { get; set; }
        /// <summary>
        /// 是否开启微站，是为true，否为false
        /// </summary>
        public bool is_open_micromall { get; set; }
        /// <summary>
        /// 门店分店员工表的编号
        /// </summary>
        public int sv_employee_id { get; set; }

        /// <summary>
        /// 员工分店编号
        /// </summary>
        public int sv_employee_branch { get; set; }

        /// <summary>
        /// 门店分配职务表的编号
        /// </summary>
        public Nullable<int> sv_positionid { get; set; }
        /// <summary>
        /// 门店分配版本表的编号
        /// </summary>
        public int sv_versionid { get; set; }
        /// <summary>
        /// 门店版本过期时间
        /// </summary>
        public DateTime sv_versionexpiration { get; set; }
    }
}
