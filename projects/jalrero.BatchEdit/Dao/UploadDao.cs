/*
 * Reads and writes upload-task detail rows, shop items and history records through the inherited
 * Session. Queries are built as where-strings whose {n} placeholders are filled from a parallel
 * object array, so each placeholder index must match a position in that array. Every task-detail
 * list query goes through CheckList, so callers get an empty list rather than null. Item lookups
 * by id list go through ToIdList, and the raw item update goes through EscapeSql.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Renrafen.DataUtil;
using Renrafen.CommonUtil;
using jalrero.Tool.DbEntity;
using jalrero.BatchEdit.Common;
using jalrero.ComModule.DbEntity;
using jalrero.ComModule.Commom;
using Renrafen.Tool.ComModule.DbEntity;
using jalrero.BatchEdit.DbEntity;
using jalrero.BatchEdit.Dao;

namespace jalrero.BatchEdit.Dao
{
    /// <summary>
    /// 上传数据处理类
    /// </summary>
    public class UploadDao : CommonBaseDao, IDao.IUploadDao
    {
        /// <summary>
        /// Filters by task and, when shopId is non-zero, by shop. The array is rebuilt rather than
        /// appended so that {1} lines up with shopId.
        /// </summary>
        private IList<Sp_uploadTaskDetail> GetUploadTaskDetailsForShopIdAndName(int shopId, string searchName, int taskId)
        {
            string where = "taskId ={0} ";
            object[] os = new object[] { taskId };
            if (shopId != 0)
            {
                where += " and shopId={1} ";
                os = new object[] { taskId, shopId };
            }

            // A null or empty name adds no name filter. Otherwise the text passed through
            // DbUtil.OerateSpecialChar is placed directly into a LIKE pattern instead of a
            // placeholder.
            if (!string.IsNullOrEmpty(searchName))
            {
                where += "  and itemName like '%" + DbUtil.OerateSpecialChar(searchName) + "%'"; ;
            }
            var model = CheckList(where, os);
            return model;
        }


        /// <summary>
        /// Like GetUploadTaskDetailsForShopIdAndName, but it also filters by state. The state is
        /// stored as its int value at {0}, with the task at {1} and the optional shop at {2}.
        /// </summary>
        private IList<Sp_uploadTaskDetail> GetUploadTaskDetailsByUploadState(int shopId, Sp_uploadTaskDetail.UploadStateEnum uploadState, string searchName, int taskId)
        {
            string where = "uploadState={0} and taskId={1}";
            object[] os = new object[] { (int)uploadState, taskId };
            if (shopId != 0)
            {
                where += " and shopId={2} ";
                os = new object[] { (int)uploadState, taskId, shopId };
            }

            if (!string.IsNullOrEmpty(searchName))
            {
                where += " and itemName like '%" + DbUtil.OerateSpecialChar(searchName) + "%'";
            }
            var model = CheckList(where, os);
            return model;
        }

        /// <summary>
        /// 获取上传任务明细
        /// </summary>
        /// <param name="uploadState">上传任务状态</param>
        /// <returns></returns>
        public IList<Sp_uploadTaskDetail> GetUploadTaskDetails(int shopId, Sp_uploadTaskDetail.UploadStateEnum uploadState, string searchName, int taskId)
        {
            // 全部任务 acts as "no state filter". Any other value narrows the result to rows in
            // exactly that state.
            if (uploadState == Sp_uploadTaskDetail.UploadStateEnum.全部任务)
            {
                return GetUploadTaskDetailsForShopIdAndName(shopId, searchName, taskId);
            }
            else
            {
                return GetUploadTaskDetailsByUploadState(shopId, uploadState, searchName, taskId);
            }
        }
        /// <summary>
        /// 获取所有的任务明细
        /// </summary>
        /// <param name="uploadState">任务状态</param>
        /// <param name="searchName">商品名称</param>
        /// <param name="taskId">任务Id</param>
        /// <returns></returns>
        public IList<Sp_uploadTaskDetail> GetAllUploadTaskDetails(Sp_uploadTaskDetail.UploadStateEnum uploadState, string searchName, int taskId)
        {
            // Unlike the shop/name variant, the name filter is added here for every call, not only
            // when searchName is non-empty.
            string where = "uploadState={0} and taskId = {1} and itemName like '%" + DbUtil.OerateSpecialChar(searchName) + "%'";
            object[] os = new object[] { (int)uploadState, taskId };
            var model = CheckList(where, os);
            return model;
        }

        /// <summary>
        /// 检查model是否为null
        /// </summary>
        /// <param name="whereSql"></param>
        /// <param name="parms"></param>
        /// <returns></returns>
        private IList<Sp_uploadTaskDetail> CheckList(string whereSql, object[] parms)
        {
            var session = this.Session;
            var model = session.GetEntityListByWhere<Sp_uploadTaskDetail>(whereSql, parms);
            // A null from the session becomes an empty list, so callers can iterate without
            // checking for null.
            if (model == null)
            {
                model = new List<Sp_uploadTaskDetail>();
            }
            return model;
        }


        /// <summary>
        /// 获取上传任务明细
        /// </summary>
        /// <param name="uploadState">上传任务状态</param>
        /// <returns></returns>
        public int GetUploadTaskDeailsCount(Sp_uploadTaskDetail.UploadStateEnum uploadState, int taskId)
        {
            var session = this.Session;
            string where = "taskId = {0}";
            object[] os = new object[] { taskId };
            // 全部任务 counts every detail of the task. Any other state adds a second condition,
            // filled from {1}.
            if (uploadState != Sp_uploadTaskDetail.UploadStateEnum.全部任务)
            {
                where += "  and uploadState={1}";
                os = new object[] { taskId, (int)uploadState };
            }

            return session.GetCount<Sp_uploadTaskDetail>(where, os);
        }

        /// <summary>
        /// 更新上传任务明细
        /// </summary>
        /// <param name="uploadTaskDetail"></param>
        public void UpdateUploadTaskDetail(Sp_uploadTaskDetail uploadTaskDetail)
        {
            var session = this.Session;
            // A detail whose Id is 0 is silently skipped, because there is no key to update by.
            if (uploadTaskDetail.Id != 0)
            {
                session.UpdateByKey<Sp_uploadTaskDetail>(uploadTaskDetail, uploadTaskDetail.Id);
            }
        }

        /// <summary>
        /// 获取上传任务明细
        /// </summary>
        /// <param name="uploadState">上传任务状态</param>
        /// <returns></returns>
        public IList<Sp_uploadTaskDetail> GetUploadTaskDetails(Sp_uploadTaskDetail.UploadStateEnum uploadState, int uploadType, string searchName, int taskId)
        {
            // All three placeholders are required, so this overload always filters by state,
            // upload type and task together.
            string where = "uploadState={0} and uploadType={1} and taskId = {2}  and itemName like '%" + DbUtil.OerateSpecialChar(searchName) + "%'";
            object[] os = new object[] { (int)uploadState, uploadType, taskId };
            var model = CheckList(where, os);
            return model;
        }

        /// <summary>
        /// 重新开始任务
        /// </summary>
        public void RestartTask()
        {
            // Builds a template entity with an empty failure message and the WaitUpload state.
            // UpdateByWhere applies it to every row that is currently in the WaitUpload state,
            // across all tasks.
            Sp_uploadTaskDetail uploadTaskDetail = new Sp_uploadTaskDetail();
            uploadTaskDetail.Uploadfailmsg = string.Empty;
            uploadTaskDetail.Uploadstate = (int)Sp_uploadTaskDetail.UploadStateEnum.WaitUpload;
            var session = this.Session;
            session.UpdateByWhere<Sp_uploadTaskDetail>(uploadTaskDetail, "uploadState = {0}", new object[] { (int)Sp_uploadTaskDetail.UploadStateEnum.WaitUpload });

        }

        /// <summary>
        /// 更新上传任务状态
        /// </summary>
        /// <param name="uploadTaskId"></param>
        /// <param name="uploadMsg"></param>
        public void UpdateUploadTaskMsg(int uploadTaskId, string uploadMsg)
        {
            // Only Id and Uploadfailmsg are set on this fresh entity, and Id is the key that
            // UpdateByKey updates by.
            Sp_uploadTaskDetail uploadTaskDetail = new Sp_uploadTaskDetail();
            uploadTaskDetail.Id = uploadTaskId;
            uploadTaskDetail.Uploadfailmsg = uploadMsg;
            var session = this.Session;
            session.UpdateByKey<Sp_uploadTaskDetail>(uploadTaskDetail);
        }

        /// <summary>
        /// 获取商品
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Sp_item GetItem(int id)
        {
            var session = this.Session;
            Sp_item item = session.GetEntityByKey<Sp_item>(id);
            return item;
        }

        /// <summary>
        /// 根据Id列表获取商品列表
        /// </summary>
        /// <param name="itemIds"></param>
        /// <returns></returns>
        public IList<Sp_item> GetSpItemListByIdList(string itemIds)
        {
            // The id list is rebuilt by ToIdList before it goes into the IN clause, so the
            // condition holds only parsed numbers.
            string where = "id in(" + ToIdList(itemIds) + ")";
            var list = this.Session.GetEntityListByWhere<Sp_item>(where, null);
            return list;
        }

        /// <summary>
        /// 根据Id列表获取商品列表
        /// </summary>
        /// <param name="itemIds"></param>
        /// <param name="fileds"></param>
        /// <returns></returns>
        public IList<Sp_item> GetSpItemListByIdList(string itemIds, string[] fileds)
        {
            // A null or empty field list returns null. This differs from the task-detail queries,
            // which return an empty list.
            if (fileds == null || fileds.Length <= 0)
                return null;
            string where = "id in(" + ToIdList(itemIds) + ")";
            var list = this.Session.GetEntityListByWhere<Sp_item>(where, null, fileds);
            return list;
        }

        /// <summary>
        /// Splits on commas, trims each part and drops empty parts, then re-renders each part as an
        /// invariant-culture long. For example, "3, ,+07" becomes "3,7". Null or blank input gives
        /// an empty string. A non-numeric part such as "x" throws a FormatException, and a part
        /// outside the long range throws an OverflowException.
        /// </summary>
        private static string ToIdList(string itemIds)
        {
            var ids = new List<string>();
            foreach (string part in (itemIds ?? string.Empty).Split(','))
            {
                string trimmed = part.Trim();
                if (trimmed.Length == 0)
                    continue;
                ids.Add(long.Parse(trimmed, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture));
            }
            return string.Join(",", ids);
        }

        /// <summary>
        /// 更新商品
        /// </summary>
        /// <param name="item"></param>
        public void UpdateShopItem(Sp_item item)
        {
            // Text values are quoted in the SQL and state is written unquoted. The row is matched
            // by onlinekey rather than by id.
            string sql = "update shop_item set name='{0}',code='{1}',shopSortNames='{2}',shopSortIds='{3}',state={4} where onlinekey='{5}'";
            sql = string.Format(sql, EscapeSql(item.Name), EscapeSql(item.Code), EscapeSql(item.Shopsortnames), EscapeSql(item.Shopsortids), item.State, EscapeSql(item.Onlinekey));
            Session.ExecuteNonQuery(sql);
        }

        private static string EscapeSql(object value)
        {
            // Doubles every single quote, so O'Neil becomes O''Neil inside the quoted literal. A
            // null value stays null, which string.Format renders as empty text, giving ''.
            return value == null ? null : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// 根据任务Id获取商品列表
        /// </summary>
        /// <param name="taskId"></param>
        /// <returns></returns>
        public IList<Sp_item> GetSpItemListByTaskId(int taskId)
        {
            var session = this.Session;
            // Rows with a non-zero del flag are left out.
            var list = session.GetEntityListByWhere<Sp_item>("taskId={0} and del=0", new object[] { taskId });
            return list;
        }

        /// <summary>
        /// Inserts all the given details in one InsertList call on the session.
        /// </summary>
        public void InsertUploadTaskDetail(IList<Sp_uploadTaskDetail> uploadTaskDetails)
        {
            Session.InsertList<Sp_uploadTaskDetail>(uploadTaskDetails);
        }

        /// <summary>
        /// 写到历史商品表
        /// </summary>
        /// <param name="item"></param>
        public void InsertToHistorydata(Sp_item item)
        {
            var session = this.Session;
            var hisitem = session.GetFristEntityByWhere<Historydata>("Onlinekey= {0} ", new object[] { item.Onlinekey });

            // A history row is created only when none exists for this Onlinekey. An existing row
            // is left unchanged, so its Modifytime is not refreshed.
            if (hisitem == null)
            {
                hisitem = new Historydata();
                hisitem.Detailurl = item.Showurl;
                hisitem.Itemcode = item.Code;
                hisitem.Itemname = item.Name;
                // Records the local time of the insert.
                hisitem.Modifytime = DateTime.Now;
                hisitem.Onlinekey = item.Onlinekey;
                hisitem.Shopid = item.Shopid;
                hisitem.Sysid = item.Sysid;
                this.Session.Insert<Historydata>(hisitem);
            }
        }
    }
}
