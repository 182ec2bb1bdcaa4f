/*
 * Handles records of notification SMS sends by forwarding each call unchanged to the injected
 * IGiftsmsRecordDAL: add or edit, delete, single lookup, a total count and a page of records. The
 * total and page calls take the same userId and search string. A pager therefore calls
 * GetGiftsmsRecordTotal for the count and GetGiftsmsRecordPageListByUserId for each page, passing
 * matching filters to both.
 */
using System.Collections.Generic;
using Selvania.IDAL;
using Selvania.Model;
using Selvania.IBLL;

namespace Selvania.BLL
{
    public class GiftsmsRecordBLL : IGiftsmsRecordBLL
    {
        /// <summary>
        /// Set once in the constructor and never reassigned. There is no null check, so a null
        /// argument fails on first use.
        /// </summary>
        private IGiftsmsRecordDAL _iGiftsmsRecordDAL;

        public GiftsmsRecordBLL(IGiftsmsRecordDAL iGiftsmsRecordDAL)
        {
            this._iGiftsmsRecordDAL = iGiftsmsRecordDAL;
        }
        /// <summary>
        /// 新增或修改通知短信发送记录
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool OperateGiftsmsRecord(GiftsmsRecordModel model)
        {
            return _iGiftsmsRecordDAL.OperateGiftsmsRecord(model);
        }
        /// <summary>
        /// 删除通知短信发送记录
        /// </summary>
        /// <param name="recordId"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public bool DeleteGiftsmsRecord(int recordId, string userId, int modified_by)
        {
            // modified_by is passed through alongside recordId and userId. This class does not
            // read it.
            return _iGiftsmsRecordDAL.DeleteGiftsmsRecord(recordId, userId, modified_by);
        }

        /// <summary>
        /// 获取指定的信息
        /// </summary>
        /// <param name="recordId"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public GiftsmsRecordModel GetGiftsmsRecordModelById(int recordId, string userId)
        {
            // Both the record id and the user id reach the data layer, so a lookup needs the pair,
            // not the id alone.
            return _iGiftsmsRecordDAL.GetGiftsmsRecordModelById(recordId, userId);
        }
        /// <summary>
        /// 获取通知短信发送记录总数
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="seachStr"></param>
        /// <returns></returns>
        public int GetGiftsmsRecordTotal(string userId, string seachStr)
        {
            return _iGiftsmsRecordDAL.GetGiftsmsRecordTotal(userId, seachStr);
        }
        /// <summary>
        /// 获取通知短信发送记录列表
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="seachStr"></param>
        /// <returns></returns>
        public List<GiftsmsRecordModel> GetGiftsmsRecordPageListByUserId(string userId, int pageIndex, int pageSize, string seachStr)
        {
            return _iGiftsmsRecordDAL.GetGiftsmsRecordPageListByUserId(userId, pageIndex, pageSize, seachStr);
        }

    }
}
