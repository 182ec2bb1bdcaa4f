/*
 * Describes a package of products: its header, with name, code, type, price, validity, sale window
 * and pictures, and, in ProductList, the ProductPackageRelationModel rows that list each product
 * with quantity, unit price and subtotal. A relation row names its package through sv_package_id,
 * which both types carry. Neither type holds logic, and ProductList has no constructor to set it,
 * so it stays null until assigned, and totals and dates are whatever the caller writes.
 */
using System;
using System.Collections.Generic;

namespace Selvania.Model
{
    /// <summary>
    /// 祝福包／组合商品Model
    /// </summary>
    public class ProductPackageModel
    {
        public int sv_package_id { get; set; }

        public string sv_package_name { get; set; }

        public string sv_package_code { get; set; }

        public int sv_package_type { get; set; }

        public string sv_package_explain { get; set; }

        public double sv_package_price { get; set; }

        public int sv_package_valid { get; set; }

        public int sv_package_mindiscount { get; set; }

        public int sv_package_state { get; set; }

        public bool sv_package_wechatbuy { get; set; }

        public string sv_package_text { get; set; }

        public string sv_package_picture { get; set; }

        /// <summary>
        /// The sale window dates are non-nullable, so an open-ended window cannot be null and reads
        /// as DateTime.MinValue when never set.
        /// </summary>
        public DateTime sv_package_begindate { get; set; }

        public DateTime sv_package_enddate { get; set; }

        public double sv_package_purchase_num { get; set; }

        public bool sv_package_sales_ontime { get; set; }

        public int sv_package_num { get; set; }

        public string sv_package_picture1 { get; set; }

        public string sv_package_picture2 { get; set; }

        public string sv_package_picture3 { get; set; }

        public string user_id { get; set; }
        #region  基础字段
        public DateTime sv_creation_date
        { get; set; }
        public int sv_created_by
        { get; set; }
        public DateTime sv_modification_date
        { get; set; }
        public int sv_modified_by
        { get; set; }
        public bool sv_enabled
        { get; set; }
        public string sv_remark
        { get; set; }
        public bool sv_is_active
        { get; set; }
        #endregion

        /// <summary>
        /// 商品
        /// </summary>
        public List<ProductPackageRelationModel> ProductList { get; set; }

    }
    /// <summary>
    /// 祝福包与商品关系表
    /// </summary>
    public class ProductPackageRelationModel
    {
        public int sv_relation_id { get; set; }

        public double sv_original_price { get; set; }

        public string sv_p_name { get; set; }

        public int sv_package_id { get; set; }

        public int sv_product_id { get; set; }

        /// <summary>
        /// Quantity is a double, so a fractional amount such as 0.5 fits.
        /// </summary>
        public double sv_product_num { get; set; }

        public double sv_product_unitprice { get; set; }

        /// <summary>
        /// Stored, not derived: for a quantity of 2 at 15.00 this reads 30.00 only if the caller
        /// writes that value, since nothing here multiplies sv_product_num by sv_product_unitprice.
        /// </summary>
        public double sv_product_subtotal { get; set; }

        public bool sv_whether_gifts { get; set; }
        #region 基础字段
        public bool sv_is_active { get; set; }
        public DateTime sv_creation_date { get; set; }
        public int sv_created_by { get; set; }
        public DateTime sv_modification_date { get; set; }
        public int sv_modified_by { get; set; }
        public bool sv_enabled { get; set; }
        public string sv_remark { get; set; }
        public string user_id { get; set; }
        #endregion
    }
}
