using System.Collections.Generic;
namespace Selvania.Model {
    //会员配置
    public class sv_userconfig {
        /// <summary>
        /// Store this configuration belongs to. The level, group and tag lists below are for this
        /// store.
        /// </summary>
        public string user_id { get; set; }
        /// <summary>
        /// 管理权限限制
        /// </summary>
        public int sv_operate_card { get; set; }
        /// <summary>
        /// 会员卡号自动序列号设定
        /// </summary>
        public object sv_uc_serialnumberset { get; set; }
        /// <summary>
        /// 积分与现金比例
        /// </summary>
        public object sv_uc_pointtocashset { get; set; }
        /// <summary>
        /// 零售卖0设置
        /// </summary>
        public object sv_uc_saletozeroset { get; set; }
        /// <summary>
        /// 销售折扣预设
        /// </summary>
        public object sv_uc_saleprediscount { get; set; }
        /// <summary>
        /// 销售窗口是否载入商品图片
        /// </summary>
        public bool sv_uc_isshowimg { get; set; }
        /// <summary>
        /// 零售卖0提示设定
        /// </summary>
        public bool sv_uc_alertwhensellzero { get; set; }
        /// <summary>
        /// 自动保存新建并复制记录设定
        /// </summary>
        public bool sv_uc_autosavenew { get; set; }
        /// <summary>
        /// 库存报警量
        /// </summary>
        public object sv_uc_storagealert { get; set; }
        /// <summary>
        /// 短信提醒商家
        /// </summary>
        public int sv_uc_marketmessageno { get; set; }
        /// <summary>
        /// 系统短信
        /// </summary>
        public int sv_uc_sysmessageno { get; set; }
        /// <summary>
        /// 服务项目内容
        /// </summary>
        public object sv_uc_callname { get; set; }
        /// <summary>
        /// Parses the JSON text in sv_uc_callname again on every read and returns a fresh dynamic
        /// object each time. Read it once if it is used in a loop.
        /// </summary>
        public dynamic sv_uc_callnameList {
            // Only text is parsed; a null or an already parsed value is returned as it is.
            get { return sv_uc_callname is string ? Newtonsoft.Json.JsonConvert.DeserializeObject((string)sv_uc_callname) : sv_uc_callname; }
        }
        /// <summary>
        /// 会员等级
        /// </summary>
        public List<sv_memberlevel> GetUserLevel { get; set; }
        //会员分组list
        public List<sv_membergroup> GetMembergroup { get; set; }
        /// <summary>
        /// 会员标签
        /// </summary>
        public List<sv_membertag> GetSv_membertag { get; set; }
        /// <summary>
        /// 商品计价单位设定
        /// </summary>
        public object sv_uc_unit { get; set; }
        /// <summary>
        /// 库存报警是否生效
        /// </summary>
        public bool sv_uc_storagealertis { get; set; }
        /// <summary>
        /// 销售提现设定
        /// </summary>
        public object sv_uc_dixian { get; set; }
        //打印小票
        public object sv_uc_dayin { get; set; }
        //小票打印对象
        public global::Model.PrintModel dayin { get; set; }
        /// <summary>
        /// Raw SMS condition settings, kept as an untyped object like the other JSON-backed
        /// settings.
        /// </summary>
        public object sv_smscontion { get; set; }
        /// <summary>
        /// 销售打印小票自动跳出
        /// </summary>
        public bool sv_uc_isenablepwd { get; set; }
        /// <summary>
        /// 开启微信方式
        /// </summary>
        public bool sv_enable_wechatpay { get; set; }
        /// <summary>
        /// 开启支付宝方式
        /// </summary>
        public bool sv_enable_alipay { get; set; }
        /// <summary>
        /// 外卖起送价格
        /// </summary>
        public decimal sv_delivery_rise { get; set; }
        /// <summary>
        /// 满多少免运费
        /// </summary>
        public decimal sv_money_satisfy { get; set; }
        /// <summary>
        /// 是否开启微站
        /// </summary>
        public bool sv_enabled_mall { get; set; }
        /// <summary>
        /// 运费
        /// </summary>
        public decimal sv_move_freight { get; set; }
        /// <summary>
        /// 运费方式
        /// </summary>
        public int sv_express_id { get; set; }
        /// <summary>
        /// 销售提成
        /// </summary>
        public bool sv_isopen_commission { get; set; }
        /// <summary>
        /// PF运费
        /// </summary>
        public object sv_pfconfig { get; set; }
        /// <summary>
        /// Creation date of this configuration row.
        /// </summary>
        public System.DateTime sv_creation_date { get; set; }
        /// <summary>
        /// Store display name returned alongside the configuration.
        /// </summary>
        public string shop_name { get; set; }
    }
}
