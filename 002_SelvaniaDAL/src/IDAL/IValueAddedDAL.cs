/*
 * Declares an order lookup by order code, a permission lookup by permission code and user, an
 * order write, and a permission write by order code where isfree defaults to false.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL
{
    /// <summary>
    /// 增值业务数据接入层
    /// </summary>
    public interface IValueAddedDAL
    {
        bool GetValueAdded_OrderBy(string order_code);
        int GetValueadded_Service_Permissions(string sv_permissions_code, string user_id);
        bool OperationValueAdded_Order(ValueAdded_Services_OrderModel model);
        bool OperationValueAdded_service_permissions(string order_code, bool isfree = false);
    }
}
