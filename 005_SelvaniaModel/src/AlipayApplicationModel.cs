/*
 * Carries one merchant application record as plain auto-properties with no logic. It holds
 * merchant, legal-person and identity-document details, image fields, bank and account fields, and
 * approval bookkeeping such as state, remarks and modification stamps. Nothing here validates the
 * values or links them to each other, so whatever fills the object is responsible for keeping them
 * consistent.
 */
using System;

namespace Selvania.Model
{
    public class AlipayApplicationModel
    {
        public int sv_alipayinfo_id { get; set; }
        /// <summary>
        /// Typed int, unlike the other identity and document fields, which are strings. A license
        /// value that does not fit in an int cannot be held here.
        /// </summary>
        public int sv_business_license { get; set; }
        public string sv_legal_person { get; set; }
        public string sv_phone { get; set; }
        public string sv_merchant_name { get; set; }
        public string sv_business_address { get; set; }
        public string sv_owned_industry { get; set; }
        public string sv_payment_account { get; set; }
        public int sv_operating_area { get; set; }
        public string sv_shop_panorama_img { get; set; }
        public string sv_in_store_panorama_img { get; set; }
        public string sv_business_license_img { get; set; }
        public string sv_shop_brand_img { get; set; }
        public string sv_work_according_img { get; set; }
        public string sv_remarks { get; set; }
        /// <summary>
        /// DateTime is not nullable, so an unset date reads as DateTime.MinValue rather than null.
        /// </summary>
        public DateTime sv_add_date { get; set; }
        /// <summary>
        /// Status uses the EnumApplication type, so an object that was never assigned a state holds
        /// that enum's zero value.
        /// </summary>
        public EnumApplication sv_state { get; set; }
        public string user_id { get; set; }
        public string sv_operating_period { get; set; }
        public string sv_email { get; set; }
        public string sv_idcard_name { get; set; }
        public string sv_id_card { get; set; }
        public string sv_id_card_type { get; set; }
        public string sv_idcard_valid { get; set; }
        public string sv_negative_documents { get; set; }
        public string sv_positive_document_img { get; set; }
        public string sv_organization { get; set; }
        public string sv_organization_valid { get; set; }
        public string sv_organization_img { get; set; }
        public string sv_public_account { get; set; }
        public string sv_account_name { get; set; }
        public string sv_bank_account { get; set; }
        public string sv_business_abbreviation { get; set; }
        public string sv_customer_tell { get; set; }
        public string sv_business_category { get; set; }
        public string sv_describe { get; set; }
        public int sv_apply_type { get; set; }
        public string sv_wechat_data_file_url { get; set; }
        public string sv_approval_remarks { get; set; }
        public DateTime sv_modification_date { get; set; }
        public string sv_modified_by { get; set; }
    }
}
