using System;
using System.Collections.Generic;
using System.Data.SQLite;
using Selvania.IDAL;
using Selvania.Model;
using Selvania.Common;
using System.Data.Sql;
using System.Data.SqlClient;
using Newtonsoft.Json;

namespace Selvania.DAL
{
    /// <summary>
    /// 开台区域
    /// </summary>
    public class CateringRegionDAL : ICateringRegionDAL
    {

        /// <summary>
        /// 删除区域
        /// </summary>
        /// <param name="regionId">区域Id </param>
        /// /// <param name="userId">操作者Id-经理</param>
        /// <param name="modified_by">操作人Id-员工</param>
        /// <returns></returns>
        public bool DeleteCateringRegion(int regionId, string userId, int modified_by)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 判断区域名称是否已存在
        /// </summary>
        /// <param name="name">区域名称</param>
        /// <param name="regionId">区域Id</param>
        /// <param name="userId">用户Id</param>
        /// <returns></returns>
        public bool ExistsCateringRegionByName(string name, int regionId, string userId)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// 根据区域Id获取 开台区域信息
        /// </summary>
        /// <param name="regionId">开台区域Id</param>
        /// <returns></returns>
        public CateringRegionModel GetCateringRegionModelByRegionId(int regionId, string userId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 根据用户Id和查询参数获取 分页开台区域列表
        /// </summary>
        /// <param name="pageIndex">第几页</param>
        /// <param name="pageSize">每页数量</param>
        /// <param name="seachStr">查询参数</param>
        /// <param name="userId">用户Id</param>
        /// <returns></returns>
        public List<CateringRegionModel> GetCateringRegionPageListByUserId(int pageIndex, int pageSize, string seachStr, string userId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 根据用户ID和查询参数获取开台区域数量
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="seachStr"></param>
        /// <returns></returns>
        public int GetCateringRegionTotal(string seachStr,string userId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 操作开台区域（1新增0修改）
        /// </summary>
        /// <param name="model">开台区域模型</param>
        /// <returns></returns>
        public bool OperateCateringRegion(CateringRegionModel model)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 验证开台区域
        /// </summary>
        /// <param name="userId">当前经理的Id</param>
        /// <param name="regionId">区域Id</param>
        /// <returns></returns>
        public bool VerificationCateringRegion(string userId, int regionId)
        {
            throw new NotImplementedException();
        }
    }
}
