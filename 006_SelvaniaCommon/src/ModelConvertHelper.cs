/*
 * Turns JSON arrays from the server into lists of local model objects. Each object's field names
 * are renamed through the per-type table in FieldMaps. Json.NET's ToObject then binds the renamed
 * JSON to the model. Types without a table entry, and array items that are not JSON objects, are
 * bound without renaming.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Selvania.Model;

namespace Selvania.Common
{
    /// <summary>
    /// 服务器 JSON 与本地实体之间的转换
    /// </summary>
    public static class ModelConvertHelper
    {
        /// <summary>
        /// 服务器字段名 -> 本地实体属性名
        /// </summary>
        private static readonly Dictionary<Type, Dictionary<string, string>> FieldMaps = new Dictionary<Type, Dictionary<string, string>>
        {
            {
                typeof(Product), new Dictionary<string, string>
                {
                    { "product_id", "OnlineId" }, { "user_id", "UserId" }, { "sv_p_name", "Name" },
                    { "productcategory_id", "CategoryIdOfFirst" }, { "productsubcategory_id", "CategoryIdOfSecond" },
                    { "sv_product_type", "ProductType" }, { "sv_pricing_method", "PricingMethod" }, { "sv_p_barcode", "BarCode" },
                    { "sv_p_specs", "Specs" }, { "sv_p_images", "Images" }, { "sv_p_unitprice", "UnitPriceOfOriginal" },
                    { "sv_is_select", "IsMinqing" }, { "sv_select_remaining", "QuantityOfMinqing" }, { "sv_select_count", "TotalQuantityOfMinqing" },
                    { "sv_p_storage", "QuantityOfStock" }, { "sv_printer_id", "PrinterId" }, { "sv_printer_ip", "PrinterIp" }, { "sv_printer_port", "PrinterPort" }
                }
            },
            {
                typeof(ProductCategory), new Dictionary<string, string>
                {
                    { "productcategory_id", "OnlineId" }, { "sv_pc_name", "Name" }, { "sv_sort", "Sort" }, { "sv_enabled", "IsEnabled" },
                    { "productsubcategory_id", "OnlineId" }, { "sv_psc_name", "Name" }, { "sv_psc_parentid", "ParentId" }, { "user_id", "UserId" }
                }
            },
            {
                typeof(Employee), new Dictionary<string, string>
                {
                    { "sv_employee_id", "OnlineId" }, { "user_id", "UserId" }, { "sv_employee_name", "Name" }, { "sv_employee_birthday", "Birthday" },
                    { "sv_employee_idcard", "IdCard" }, { "sv_employee_photo", "Avatar" }, { "sv_employee_qq", "QQ" }, { "sv_employee_phone", "Phone" },
                    { "sv_employee_address", "Address" }, { "sv_employee_education", "Education" }, { "sv_employee_basepay", "BasePay" },
                    { "sv_employee_entrydate", "EntryDate" }, { "sv_employee_leavedate", "LeaveDate" }, { "sv_employee_state", "IsAtWorke" },
                    { "sv_employee_number", "EmployeeNo" }, { "sv_employee_cardnumber", "CardNo" }, { "sv_employee_remarks", "Remarks" },
                    { "sv_employee_adddate", "Adddate" }, { "sv_employee_addpeople", "AddPeople" }, { "sv_positionid", "PositionId" },
                    { "sv_employee_branch", "Branch" }, { "sv_employee_branchName", "BranchName" }, { "branchID", "BranchID" }, { "sv_employee_age", "Age" },
                    { "sp_grouping_id", "GroupId" }, { "sp_grouping_name", "GroupName" }, { "sp_grouping_privilege", "GroupPrivilegeJson" }
                }
            },
            {
                typeof(PrinterAssociation), new Dictionary<string, string>
                {
                    { "since_growth_id", "OnlineId" }, { "user_id", "UserId" }, { "sv_printer_id", "PrinterId" },
                    { "procut_category_id", "CategoryIdJson" }, { "is_delete", "IsDeleted" }
                }
            }
        };

        /// <summary>
        /// 把 JSON 数组的每一项转换为 T: 服务器字段名按 FieldMaps 换成实体属性名, 其余按属性名 (不区分大小写); null 返回空列表
        /// </summary>
        public static List<T> ParseJson<T>(this JToken array)
        {
            var list = new List<T>();
            // A missing token or a JSON null gives an empty list, never null.
            if (array == null || array.Type == JTokenType.Null) return list;
            Dictionary<string, string> map;
            // The lookup uses the exact type, so a subclass of Product gets no renaming. For
            // unlisted types, map stays null. Server names are matched with case, unlike the
            // binding to properties afterwards.
            FieldMaps.TryGetValue(typeof(T), out map);
            foreach (var item in array)
            {
                var obj = item as JObject;
                // An item is bound directly when there is no map, or when the item is a primitive
                // or a nested array.
                if (map == null || obj == null)
                {
                    // This calls JToken's own ToObject<T>. As an instance method, it takes
                    // precedence over the ObjectEx.ToObject<T> extension on object.
                    list.Add(item.ToObject<T>());
                    continue;
                }
                // A new object is built instead of renaming fields in place, so the caller's JSON
                // is left unchanged.
                var entity = new JObject();
                foreach (var field in obj.Properties())
                {
                    string name;
                    // Unmapped fields keep their names. When two server fields map to one
                    // property, the later field wins. In ProductCategory, both productcategory_id
                    // and productsubcategory_id map to OnlineId, so an object carrying both ends
                    // up with the subcategory id.
                    entity[map.TryGetValue(field.Name, out name) ? name : field.Name] = field.Value;
                }
                // With default settings, Json.NET ignores fields that match no property. It throws
                // when a value cannot be converted.
                list.Add(entity.ToObject<T>());
            }
            return list;
        }
    }
}
