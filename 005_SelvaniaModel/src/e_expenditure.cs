using System;

namespace Selvania.Model
{
  /// <summary>
  /// One expense entry. The category is stored both as an id and as a name, and parentid is null
  /// when there is no parent.
  /// </summary>
  public class e_expenditure
    {
        /// <summary>
        /// 支出ID
        /// </summary>
        public long e_expenditureid { get; set; }
        /// <summary>
        /// 支出名字
        /// </summary>
        public string e_expenditurename { get; set; }
        /// <summary>
        /// 支出日期
        /// </summary>
        public DateTime e_expendituredate { get; set; }
        /// <summary>
        /// 支出节点
        /// </summary>
        public string e_expenditure_node { get; set; }
        /// <summary>
        /// 支出类别
        /// </summary>
        public int e_expenditureclass { get; set; }
        /// <summary>
        /// 支出类别名字
        /// </summary>
        public string e_expenditureclassname { get; set; }
        public string user_id { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        public decimal e_expenditure_money { get; set; }
        /// <summary>
        /// 操作
        /// </summary>
        public string e_expenditure_operation { get; set; }
        /// <summary>
        /// 父类ID
        /// </summary>
        public int? parentid { get; set; }
        /// <summary>
        /// 父类名字
        /// </summary>
        public string parentname { get; set; }
    }
}
