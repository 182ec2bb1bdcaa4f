/*
 * Handles suppliers, purchase orders, purchase returns, stock transfers and stock checks on top of
 * three injected data layers. Most methods forward their filter text and arguments to the supplier
 * data layer unchanged. The two order lists and the single return detail add display data. They
 * collect each order's source and target ids, load matching shops through the user data layer and
 * the requesting user's warehouses through the warehouse data layer. They then write the source
 * side's name into warehouseName, the target side's into userName, and the stock type's enum name
 * into sv_typeName.
 */
using System.Collections.Generic;
using System.Linq;
using Selvania.IBLL;
using Selvania.IDAL;
using Selvania.DAL;
using Selvania.Model;
using Selvania.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Selvania.BLL
{
    public class SupplierBLL : ISupplierBLL
    {
        private readonly ISupplierDAL dal;
        private readonly IUserInfoDAL udal;
        private IWarehouseDAL iWarehouseDAL;
        /// <summary>
        /// The three data layers come from the constructor rather than being created here, so the
        /// caller decides their lifetime. None is checked for null, so a missing one fails only
        /// when a method first uses it.
        /// </summary>
        public SupplierBLL(ISupplierDAL idal, IUserInfoDAL iudal, IWarehouseDAL _iWarehouseDAL)
        {
            dal = idal;
            udal = iudal;
            iWarehouseDAL = _iWarehouseDAL;
        }

        /// <summary>
        /// 添加供应商
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int Sv_supplierAdd(sv_supplier model) {
            return dal.Sv_supplierAdd(model);
        }
        /// <summary>
        /// 供应商列表
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public List<sv_supplier> Sv_supplierList(string where, int page)
        {
            // Sv_supplierCount accepts the same where text, so a total can be computed for the
            // same filter used for this page.
            return dal.Sv_supplierList(where, page);
        }
        /// <summary>
        /// 供应商总数量
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public int Sv_supplierCount(string where) {
            return dal.Sv_supplierCount(where);
        }
        /// <summary>
        /// 删除供应商
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public bool Sv_supplierdelete(string where)
        {
            // Deletion is driven by the filter text alone and forwarded to the data layer's
            // Sv_suppSv_supplierdelete.
            return dal.Sv_suppSv_supplierdelete(where);              
        }

        /// <summary>
        /// 进货单添加
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool Sv_procurementAdd(sv_procurement model)
        {
            return dal.Sv_procurementAdd(model);
        }
        /// <summary>
        /// 进退货单添加
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int sv_purchasereturnAdd(sv_procurement model)
        {
            return dal.sv_purchasereturnAdd(model);
        }
        /// <summary>
        /// 出入库操作
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int StockIntoOutOperation(sv_procurement model)
        {
            return dal.StockIntoOutOperation(model);
        }
        /// <summary>
        /// 进货单列表
        /// </summary>
        /// <param name="where"></param>
        /// <param name="page"></param>
        /// <returns></returns>
        public List<sv_procurement> procurement_List(string where, int page, int top = 0, string strtype = "", string user_id = "")
        {
            #region 商品调拨源仓库\目标仓库融入

            // top and strtype only shape the data layer query here. Unlike v_purchasereturn_List,
            // the enrichment below runs whenever rows come back, whatever strtype is.
            List<sv_procurement> procuList = dal.procurement_List(where, page, top, strtype);
            if (procuList != null && procuList.Count > 0)
            {
                // Joining with "','" puts quote-comma-quote between ids and nothing around the
                // ends: targets {"5","6"} and sources {"5","7"} give "5','6','5','7". Each group
                // is de-duplicated on its own, so an id used as both source and target appears
                // twice.
                string userId = string.Join("','", procuList.Select(x => x.sv_targetwarehouse_id).Distinct().ToArray());
                userId += "','" + string.Join("','", procuList.Select(x => x.sv_orgwarehouse_id).Distinct().ToArray());
                //获取用户联盟下的所有的门店
                List<sv_usershop> shoplist = udal.getGetMoveUserShoplist(userId);
                // Warehouses are loaded for the user_id argument, not for the ids on the orders.
                // With the default empty user_id, or for an order between another user's
                // warehouses, no warehouse name is found and only shop names can be filled.
                List<Sv_WarehouseModel> warehouselist = iWarehouseDAL.GetWarehouselist("", user_id, 0);
                if (procuList != null && procuList.Count > 0)
                {
                    foreach (var item in procuList)
                    {
                        //上架商品价格
                        if (item.Prlist.FirstOrDefault() != null)
                        {
                            // Price and unit come from the first product in Prlist only. Prlist
                            // must be non-null, since FirstOrDefault throws ArgumentNullException
                            // on a null source.
                            item.sv_pc_price = item.Prlist.FirstOrDefault().sv_pc_price;
                            item.sv_unit_str = ((sv_product)item.Prlist.FirstOrDefault()).sv_p_unit;
                        }
                        //获取用户名称
                        var supplier = shoplist.Where(m => m.user_id == item.sv_targetwarehouse_id || m.user_id == item.sv_orgwarehouse_id).ToList();
                        // Both lookup lists are narrowed to entries matching this order's two ids,
                        // then split into source and target matches. Warehouse ids are compared as
                        // text, so "12" matches warehouse 12 but "012" does not.
                        var wareh = warehouselist.Where(w => w.sv_warehouse_id.ToString() == item.sv_orgwarehouse_id || w.sv_warehouse_id.ToString() == item.sv_targetwarehouse_id).ToList();
                        var whereorgWarehouseresult = wareh.FirstOrDefault(x => x.sv_warehouse_id.ToString() == item.sv_orgwarehouse_id);
                        var targetwarehouseresult = wareh.FirstOrDefault(t => t.sv_warehouse_id.ToString() == item.sv_targetwarehouse_id);
                        var userorgWarehouseresult = supplier.FirstOrDefault(g => g.user_id == item.sv_orgwarehouse_id);
                        var usertargetWarehouseresult = supplier.FirstOrDefault(g => g.user_id == item.sv_targetwarehouse_id);
                        // The four if/else pairs that follow settle two names. When source and
                        // target differ, source-side matches set warehouseName and target-side
                        // matches set userName. Shop checks come after warehouse checks, so an id
                        // matching both a warehouse and a shop ends with the shop name. Example:
                        // source "12" is a warehouse and target "80012345" a shop. The second pair
                        // sets warehouseName to the warehouse name, and the third pair sets
                        // userName to the shop name.
                        if (whereorgWarehouseresult != null && item.sv_targetwarehouse_id == whereorgWarehouseresult.sv_warehouse_id.ToString())
                        {
                            item.warehouseName = whereorgWarehouseresult.sv_warehouse_name;
                        }
                        else if (targetwarehouseresult != null && item.sv_targetwarehouse_id == targetwarehouseresult.sv_warehouse_id.ToString())
                        {
                            item.userName = targetwarehouseresult.sv_warehouse_name;
                        }
                        // A warehouse found for the source id always passes this test, so the
                        // source warehouse name lands in warehouseName whenever it exists.
                        if (whereorgWarehouseresult != null && item.sv_orgwarehouse_id == whereorgWarehouseresult.sv_warehouse_id.ToString())
                        {
                            item.warehouseName = whereorgWarehouseresult.sv_warehouse_name;
                        }
                        else if (targetwarehouseresult != null && item.sv_orgwarehouse_id == targetwarehouseresult.sv_warehouse_id.ToString())
                        {
                            item.userName = targetwarehouseresult.sv_warehouse_name;
                        }
                        // This first test holds only when source and target ids are equal.
                        // Otherwise a target shop falls to the else branch and fills userName.
                        if (userorgWarehouseresult != null && item.sv_targetwarehouse_id == userorgWarehouseresult.user_id.ToString())
                        {
                            item.warehouseName = userorgWarehouseresult.sv_us_name;
                        }
                        else if (usertargetWarehouseresult != null && item.sv_targetwarehouse_id == usertargetWarehouseresult.user_id.ToString())
                        {
                            item.userName = usertargetWarehouseresult.sv_us_name;
                        }
                        // Mirrors the pair above: the first test needs equal ids, so a source shop
                        // normally reaches the else branch and overwrites warehouseName with the
                        // shop name.
                        if (usertargetWarehouseresult != null && item.sv_orgwarehouse_id == usertargetWarehouseresult.user_id.ToString())
                        {
                            item.userName = usertargetWarehouseresult.sv_us_name;
                        }
                        else if (userorgWarehouseresult != null && item.sv_orgwarehouse_id == userorgWarehouseresult.user_id.ToString())
                        {
                            item.warehouseName = userorgWarehouseresult.sv_us_name;
                        }
                        // Casting the int to OutIntoStockTypeEnum and calling ToString gives the
                        // member's name; a value with no defined member yields its digits as text.
                        item.sv_typeName = ((OutIntoStockTypeEnum)item.sv_type).ToString();
                    }
                }
                return procuList;
            }
            else
            {
                return procuList;
            }

            #endregion
        }

        /// <summary>
        /// 进货单总数量
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public int procurement_count(string where)
        {
            return dal.procurement_count(where);
        }
        /// <summary>
        /// 进退货单详细
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public sv_procurement procurement_dall(string where)
        {
            return dal.procurement_dall(where);
        }

        /// <summary>
        /// 修改进货单
        /// </summary>
        /// <param name="id"></param>
        /// <param name="sate"></param>
        /// <param name="user_id"></param>
        /// <param name="Operation_people"></param>
        /// <returns></returns>
        public bool Sv_procurementupdate(string id, int sate, string user_id, string Operation_people)
        {
            // The state value, acting user and operator name go to the data layer together; the
            // delete method below takes the same four values.
            return dal.Sv_procurementupdate(id, sate, user_id, Operation_people);
        }

        /// <summary>
        ///  删除进货单
        /// </summary>
        /// <param name="id"></param>
        /// <param name="sate"></param>
        /// <param name="user_id"></param>
        /// <param name="Operation_people"></param>
        /// <returns></returns>
        public bool detelesv_procurement(string id, int sate, string user_id, string Operation_people)
        {
            return dal.detelesv_procurement(id, sate, user_id, Operation_people);
        }

        /// <summary>
        /// 盘点
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool CheckLog(sv_cheprod model) {
            // Logs a single product check; ProductCheckLogs below passes a whole list in one data
            // layer call.
            return dal.CheckLog(model);
        }
        public bool ProductCheckLogs(List<sv_cheprod> modelList)
        {
            return dal.ProductCheckLogs(modelList);
        }
        public List<sv_cheprod> Getsv_cheprod(string where)
        {
            return dal.Getsv_cheprod(where);
        }
        /// <summary>
        /// 盘点查询
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public List<sv_pc_product> supplier_log(string where)
        {
            return dal.supplier_log(where);
        }
        /// <summary>
        /// 仓库商品库存列表
        /// </summary>
        /// <param name="warehouseId"></param>
        /// <param name="where"></param>
        /// <returns></returns>
        public List<sv_pc_product> PcProductByWarehouseId(int warehouseId, string where)
        {
            // Stock rows are limited to one warehouse by id, and the data layer applies the
            // further filter text.
            return dal.PcProductByWarehouseId(warehouseId, where);
        }

        /// <summary>
        /// 获取采购退货明细单
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public List<sv_procurement> GetPurchasereturnList(string where)
        {
            return dal.GetPurchasereturnList(where);
        }
        /// <summary>
        /// 进退货单列表
        /// </summary>
        /// <param name="where"></param>
        /// <param name="page"></param>
        /// <returns></returns>
        public List<sv_procurement> v_purchasereturn_List(string where, int page, int top = 0, string strtype = "", string user_id = "")
        {
            #region 商品调拨源仓库\目标仓库融入

            List<sv_procurement> procuList = dal.v_purchasereturn_List(where, page, top, strtype);
            // Unlike procurement_List, names and type text are filled only when strtype is not
            // blank. With a blank strtype the rows come back exactly as the data layer returned
            // them.
            if (!string.IsNullOrWhiteSpace(strtype) && procuList != null && procuList.Count > 0)
            {
                //拼接2个仓库ID
                List<string> useridlist = procuList.Select(x => x.sv_targetwarehouse_id).Distinct().ToList();
                useridlist.AddRange(procuList.Select(x => x.sv_orgwarehouse_id).Distinct().ToList());
                // Target and source ids are merged and de-duplicated as one list, so targets
                // {"5","6"} and sources {"5","7"} give "5','6','7", with each id sent once.
                string userId = string.Join("','", useridlist.Distinct().ToArray());
                //获取用户联盟下的所有的门店
                List<sv_usershop> shoplist = udal.getGetMoveUserShoplist(userId);
                //获取用户所属的仓库
                List<Sv_WarehouseModel> warehouselist = iWarehouseDAL.GetWarehouselist("", user_id, 0);
                // As in procurement_List, warehouses come from the user_id argument. Both loaded
                // lists must be non-null, since Where is called on them inside the loop without a
                // check.
                foreach (var item in procuList)
                {
                    //查出该用户门店的联盟ID
                    var supplier = shoplist.Where(m => m.user_id == item.sv_targetwarehouse_id || m.user_id == item.sv_orgwarehouse_id).ToList();
                    var wareh = warehouselist.Where(w => w.sv_warehouse_id.ToString() == item.sv_orgwarehouse_id || w.sv_warehouse_id.ToString() == item.sv_targetwarehouse_id).ToList();
                    //获取用户名称
                    var whereorgWarehouseresult = wareh.FirstOrDefault(x => x.sv_warehouse_id.ToString() == item.sv_orgwarehouse_id);
                    var targetwarehouseresult = wareh.FirstOrDefault(t => t.sv_warehouse_id.ToString() == item.sv_targetwarehouse_id);
                    // Shop matches use exact equality between user_id and the order's ids. The
                    // checks below then settle names as in procurement_List: the source side's
                    // warehouse or shop name ends in warehouseName, and the target side's ends in
                    // userName. Shop names are applied after warehouse names, so a shop wins.
                    // Equal source and target ids are the one case where the first branch of a
                    // pair fires.
                    var userorgWarehouseresult = supplier.FirstOrDefault(g => g.user_id == item.sv_orgwarehouse_id);
                    var usertargetWarehouseresult = supplier.FirstOrDefault(g => g.user_id == item.sv_targetwarehouse_id);
                    //目标仓库名称
                    if (whereorgWarehouseresult != null && item.sv_targetwarehouse_id == whereorgWarehouseresult.sv_warehouse_id.ToString())
                    {
                        item.warehouseName = whereorgWarehouseresult.sv_warehouse_name;
                    }
                    else if (targetwarehouseresult != null && item.sv_targetwarehouse_id == targetwarehouseresult.sv_warehouse_id.ToString())
                    {
                        item.userName = targetwarehouseresult.sv_warehouse_name;
                    }
                    //源仓库名称
                    if (whereorgWarehouseresult != null && item.sv_orgwarehouse_id == whereorgWarehouseresult.sv_warehouse_id.ToString())
                    {
                        item.warehouseName = whereorgWarehouseresult.sv_warehouse_name;
                    }
                    else if (targetwarehouseresult != null && item.sv_orgwarehouse_id == targetwarehouseresult.sv_warehouse_id.ToString())
                    {
                        item.userName = targetwarehouseresult.sv_warehouse_name;
                    }
                    //目标联盟用户
                    if (userorgWarehouseresult != null && item.sv_targetwarehouse_id == userorgWarehouseresult.user_id.ToString())
                    {
                        item.warehouseName = userorgWarehouseresult.sv_us_name;
                    }
                    else if (usertargetWarehouseresult != null && item.sv_targetwarehouse_id == usertargetWarehouseresult.user_id.ToString())
                    {
                        item.userName = usertargetWarehouseresult.sv_us_name;
                    }
                    //源联盟用户
                    if (usertargetWarehouseresult != null && item.sv_orgwarehouse_id == usertargetWarehouseresult.user_id.ToString())
                    {
                        item.userName = usertargetWarehouseresult.sv_us_name;
                    }
                    else if (userorgWarehouseresult != null && item.sv_orgwarehouse_id == userorgWarehouseresult.user_id.ToString())
                    {
                        item.warehouseName = userorgWarehouseresult.sv_us_name;
                    }
                    item.sv_typeName = ((OutIntoStockTypeEnum)item.sv_type).ToString();
                }
                return procuList;
            }
            else
            {
                return procuList;
            }

            #endregion
        }

        /// <summary>
        /// 进退总数量
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public int purchasereturn_count(string where, string strtype = "")
        {
            // strtype is forwarded here, while purchasereturn_dall below does not pass it to the
            // data layer.
            return dal.purchasereturn_count(where, strtype);
        }
        /// <summary>
        /// 进退单详细
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public sv_procurement purchasereturn_dall(string where, string strtype = "")
        {
            // strtype is not sent to the data layer here; it only decides whether the single
            // record is enriched with names and type text.
            sv_procurement procurementinfo = dal.purchasereturn_dall(where);
            if (procurementinfo != null && !string.IsNullOrWhiteSpace(strtype))
            {
                #region 商品调拨源仓库\目标仓库融入

                List<sv_usershop> shoplist = new List<sv_usershop>();
                // Builds the same quote-comma-quote list as the list methods, target first: target
                // "80012345" and source "12" give "80012345','12". A null id contributes an empty
                // string between the quotes.
                string endId = procurementinfo.sv_targetwarehouse_id + "'";
                endId += ",'" + procurementinfo.sv_orgwarehouse_id;
                //获取用户联盟下的所有的门店
                shoplist = udal.getGetMoveUserShoplist(endId);
                //获取用户所属的仓库
                List<Sv_WarehouseModel> warehouselist = iWarehouseDAL.GetWarehouselist("", ((sv_supplier)procurementinfo).user_id, 0);
                // Matches start as empty lists and null results. An empty or null shop or
                // warehouse list therefore leaves the matching names unset instead of throwing.
                List<sv_usershop> supplier = new List<sv_usershop>();
                List<Sv_WarehouseModel> wareh = new List<Sv_WarehouseModel>();
                Sv_WarehouseModel whereorgWarehouseresult = null;
                Sv_WarehouseModel targetwarehouseresult = null;
                sv_usershop userorgWarehouseresult = null;
                sv_usershop usertargetWarehouseresult = null;
                if (shoplist != null && shoplist.Count > 0)
                {
                    supplier = shoplist.Where(m => m.user_id == procurementinfo.sv_targetwarehouse_id || m.user_id == procurementinfo.sv_orgwarehouse_id).ToList();
                }
                if (warehouselist != null && warehouselist.Count > 0)
                {
                    wareh = warehouselist.Where(w => w.sv_warehouse_id.ToString() == procurementinfo.sv_orgwarehouse_id || w.sv_warehouse_id.ToString() == procurementinfo.sv_targetwarehouse_id).ToList();
                }
                if (wareh != null && wareh.Count > 0)
                {
                    whereorgWarehouseresult = wareh.FirstOrDefault(x => x.sv_warehouse_id.ToString() == procurementinfo.sv_orgwarehouse_id);
                    targetwarehouseresult = wareh.FirstOrDefault(t => t.sv_warehouse_id.ToString() == procurementinfo.sv_targetwarehouse_id);
                }
                if (supplier != null && supplier.Count > 0)
                {
                    userorgWarehouseresult = supplier.FirstOrDefault(g => g.user_id == procurementinfo.sv_orgwarehouse_id);
                    usertargetWarehouseresult = supplier.FirstOrDefault(g => g.user_id == procurementinfo.sv_targetwarehouse_id);
                }
                //目标仓库名称
                if (whereorgWarehouseresult != null && procurementinfo.sv_targetwarehouse_id == whereorgWarehouseresult.sv_warehouse_id.ToString())
                {
                    procurementinfo.warehouseName = whereorgWarehouseresult.sv_warehouse_name;
                }
                else if (targetwarehouseresult != null && procurementinfo.sv_targetwarehouse_id == targetwarehouseresult.sv_warehouse_id.ToString())
                {
                    procurementinfo.userName = targetwarehouseresult.sv_warehouse_name;
                }
                //源仓库名称
                if (whereorgWarehouseresult != null && procurementinfo.sv_orgwarehouse_id == whereorgWarehouseresult.sv_warehouse_id.ToString())
                {
                    procurementinfo.warehouseName = whereorgWarehouseresult.sv_warehouse_name;
                }
                else if (targetwarehouseresult != null && procurementinfo.sv_orgwarehouse_id == targetwarehouseresult.sv_warehouse_id.ToString())
                {
                    procurementinfo.userName = targetwarehouseresult.sv_warehouse_name;
                }
                //目标联盟用户
                if (userorgWarehouseresult != null && procurementinfo.sv_targetwarehouse_id == userorgWarehouseresult.user_id.ToString())
                {
                    procurementinfo.warehouseName = userorgWarehouseresult.sv_us_name;
                }
                else if (usertargetWarehouseresult != null && procurementinfo.sv_targetwarehouse_id == usertargetWarehouseresult.user_id.ToString())
                {
                    procurementinfo.userName = usertargetWarehouseresult.sv_us_name;
                }
                //源联盟用户
                if (usertargetWarehouseresult != null && procurementinfo.sv_orgwarehouse_id == usertargetWarehouseresult.user_id.ToString())
                {
                    procurementinfo.userName = usertargetWarehouseresult.sv_us_name;
                }
                else if (userorgWarehouseresult != null && procurementinfo.sv_orgwarehouse_id == userorgWarehouseresult.user_id.ToString())
                {
                    procurementinfo.warehouseName = userorgWarehouseresult.sv_us_name;
                }
                // The type text is set only on this enriched path; with a blank strtype the record
                // keeps whatever sv_typeName the data layer gave it.
                procurementinfo.sv_typeName = ((OutIntoStockTypeEnum)procurementinfo.sv_type).ToString();

                #endregion
            }
            // Returns null when the data layer found no record, since enrichment is skipped in
            // that case.
            return procurementinfo;
        }

    }
}
