/*
 * Data access for upload-task detail rows and the items they refer to, all through the inherited
 * session. The public GetUploadTaskDetails overload picks between two private query builders,
 * which extend a where clause with numbered placeholders and an optional name filter. Every
 * task-detail list query goes through CheckList, which turns a null result into an empty list.
 * Other methods count rows, update a row or its failure message, reset failed rows, delete a row,
 * and read items by an id list that SafeIdList first reduces to integers. InsertToShopItem copies
 * an item into the shop-item table when no matching row exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Upload.IDao;
using Renrafen.DataUtil;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.Upload.Dao
{
    class UploadDao : CommonBaseDao, IUploadDao
    {
        /// <summary>
        /// 获取 任务账号的任务详细信息
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="searchName"></param>
        /// <param name="taskId"></param>
        /// <returns></returns>
        private IList<Sp_uploadTaskDetail> GetUploadTaskDetailsForShopIdAndName(int shopId, string searchName, int taskId)
        {
            // The where clause uses numbered placeholders that index into parms. Whenever a
            // condition is added, the parms array is rebuilt with the new value at that index.
            string whereSql = "taskId ={0} ";
            object[] parms;
            parms = new object[] { taskId };
            if (shopId != 0)
            {
                // A shopId of 0 means every account, so the shop filter is added only for a
                // non-zero id. For example, shopId 5 gives "taskId ={0}  and shopId={1}" with
                // parms {taskId, 5}.
                whereSql += " and shopId={1} ";
                parms = new object[] { taskId, shopId };

            }
            if (!string.IsNullOrEmpty(searchName))
            {
                // The search text is written into the LIKE pattern after DbUtil.OerateSpecialChar
                // rather than passed as a parameter. An empty or null searchName adds no name
                // filter.
                whereSql += "  and itemName like '%" + DbUtil.OerateSpecialChar(searchName) + "%'";
            }
            return CheckList(whereSql, parms);

        }

        private IList<Sp_uploadTaskDetail> GetUploadTaskDetailsByUploadState(int shopId, Sp_uploadTaskDetail.UploadStateEnum uploadState, string searchName, int taskId)
        {
            // Built the same way as the method above, with the state at {0} and the task at {1},
            // so the optional shop id takes index {2}.
            string whereSql = "uploadState={0} and taskId={1}";
            object[] parms;
            parms = new object[] { (int)uploadState, taskId };
            if (shopId != 0)
            {
                whereSql += " and shopId={2} ";
                parms = new object[] { (int)uploadState, taskId, shopId };
            }
            if (!string.IsNullOrEmpty(searchName))
            {
                whereSql += " and itemName like '%" + DbUtil.OerateSpecialChar(searchName) + "%'";
            }
            return CheckList(whereSql, parms);

        }
        /// <summary>
        /// 根据 shopId uploadState 获取上传任务详细列表 
        /// </summary>
        /// <param name="shopId">如果shopId=0 表示全部账号</param>
        /// <param name="uploadState"></param>
        public IList<Sp_uploadTaskDetail> GetUploadTaskDetails(int shopId, Sp_uploadTaskDetail.UploadStateEnum uploadState, string searchName,int taskId)
        {
            // 全部任务 means no state filter, so this case goes to the builder that filters only by
            // task, shop and name. Any other state adds uploadState to the query.
            if (uploadState == Sp_uploadTaskDetail.UploadStateEnum.全部任务)
            {
                return GetUploadTaskDetailsForShopIdAndName(shopId, searchName,taskId);
            }
            else
            {
                return GetUploadTaskDetailsByUploadState(shopId, uploadState, searchName, taskId);
            }

        }


        public IList<Sp_uploadTaskDetail> GetAllUploadTaskDetails(Sp_uploadTaskDetail.UploadStateEnum uploadState, string searchName, int taskId)
        {
            // Unlike GetUploadTaskDetails, there is no shop filter here, and the name condition is
            // always added, even for an empty searchName.
            string whereSql = "uploadState={0} and taskId = {1} and itemName like '%" + DbUtil.OerateSpecialChar(searchName) + "%'";
            object[] parms = { (int)uploadState, taskId };
            return CheckList(whereSql, parms);
        }

        public IList<Sp_uploadTaskDetail> GetSelectUploadTaskDetails(string ids)
        {
            // ids is a comma-separated list. SafeIdList keeps only its integer tokens before they
            // are written into the IN clause.
            IList<Sp_uploadTaskDetail> list = Session.GetEntityListByWhere<Sp_uploadTaskDetail>(" id in (" + SafeIdList(ids) + ")");
            if (list == null)
                list = new List<Sp_uploadTaskDetail>();
            return list;
        }

        private static string SafeIdList(string ids)
        {
            // A null or empty input is returned as is. Otherwise each comma-separated token that
            // int.TryParse accepts is re-emitted from its parsed value and the others are dropped,
            // so "3, 7,x,9" becomes "3,7,9".
            if (string.IsNullOrEmpty(ids))
                return ids;
            List<string> safeIds = new List<string>();
            foreach (string id in ids.Split(','))
            {
                int value;
                if (int.TryParse(id, out value))
                    safeIds.Add(value.ToString());
            }
            return string.Join(",", safeIds);
        }

        private IList<Sp_uploadTaskDetail> CheckList(string whereSql, object[] parms)
        {
            // Every task-detail list query here goes through this method, so callers get an empty
            // list in place of a null result.
            Session session = Session;
            IList<Sp_uploadTaskDetail> list = session.GetEntityListByWhere<Sp_uploadTaskDetail>(whereSql, parms);
            if (list == null)
            {
                list = new List<Sp_uploadTaskDetail>();
            }

            return list;
        }


        /// <summary>
        /// 获取上传任务总数
        /// </summary>
        /// <param name="uploadState"></param>
        /// <returns></returns>
        public int GetUploadTaskDeailsCount(Sp_uploadTaskDetail.UploadStateEnum uploadState,int taskId)
        {
            string whereSql = "taskId = {0}";
            object[] parms;
            parms = new object[] { taskId };

            // For 全部任务 only the task filter applies. Any other state is appended as placeholder
            // {1}; for example, taskId 8 with a concrete state gives parms {8, (int)state}.
            if (uploadState != Sp_uploadTaskDetail.UploadStateEnum.全部任务)
            {
                whereSql += "  and uploadState={1}";
                parms = new object[] { taskId, (int)uploadState };
            }

            return Session.GetCount<Sp_uploadTaskDetail>(whereSql, parms);
        }

        /// <summary>
        /// 将上传任务记录更新到数据库
        /// </summary>
        /// <param name="uploadTaskDetail"></param>
        public void UpdateUploadTaskDetail(Sp_uploadTaskDetail uploadTaskDetail)
        {
            Session session = Session;

            // A detail whose Id is 0 is skipped without error, so only rows that already have a
            // key are updated.
            if (uploadTaskDetail.Id != 0)
            {
                session.UpdateByKey<Sp_uploadTaskDetail>(uploadTaskDetail, uploadTaskDetail.Id);
            }
            
        }


        /// <summary>
        /// 获取该账户 该类型的任务
        /// </summary>
        /// <param name="uploadState"></param>
        /// <param name="uploadType"></param>
        /// <param name="searchName"></param>
        /// <param name="taskId"></param>
        /// <returns></returns>
        public IList<Sp_uploadTaskDetail> GetUploadTaskDetails(Sp_uploadTaskDetail.UploadStateEnum uploadState, int uploadType, string searchName, int taskId)
        {
            // Filters by state, upload type and task, and always adds the name LIKE condition.
            // Unlike the other overload, there is no shop filter.
            string whereSql = "uploadState={0} and uploadType={1} and taskId = {2}  and itemName like '%" + DbUtil.OerateSpecialChar(searchName) + "%'";
            object[] parms = { (int)uploadState, uploadType, taskId };
            return CheckList(whereSql, parms);
        }


        public void RestartTask()
        {
            // The update entity carries an empty failure message and state 0. It is applied to
            // every row in the UploadFail state, whatever its task or shop.
            Sp_uploadTaskDetail update = new Sp_uploadTaskDetail();
            update.Uploadfailmsg = string.Empty;
            update.Uploadstate = 0;
            this.Session.UpdateByWhere<Sp_uploadTaskDetail>(update, "uploadState = {0}", new object[]{(int)Sp_uploadTaskDetail.UploadStateEnum.UploadFail});
        }

        public void UpdateUploadTaskMsg(int uploadTaskId, string uploadMsg)
        {
            // The entity is built with only Id and the failure message set, then written by that
            // key.
            Sp_uploadTaskDetail uploadTaskDetailUpdateModel = new Sp_uploadTaskDetail();
            uploadTaskDetailUpdateModel.Id = uploadTaskId;
            uploadTaskDetailUpdateModel.Uploadfailmsg = uploadMsg;

            Session session = Session;
            session.UpdateByKey<Sp_uploadTaskDetail>(uploadTaskDetailUpdateModel);
        }

        public void DeleteSelectItem(int id)
        {
            // Only a row with this id whose uploadState is 2 is deleted. A row in any other state
            // is left in place.
            string strWhere = " id={0} and uploadState={1}";
            object[] parms = { id, 2};

            this.Session.DeleteByWhere<Sp_uploadTaskDetail>(strWhere, parms);
        }




        public Sp_item GetItem(int id)
        {
            return this.Session.GetEntityByKey<Sp_item>(id);
        }


        public IList<Sp_item> GetSpItemListByIdList(string itemIds)
        {
            // Uses the same id filtering as GetSelectUploadTaskDetails. The session's result is
            // returned directly, without replacing null with an empty list.
            string strWhere = "id in(" + SafeIdList(itemIds) +")";
            return this.Session.GetEntityListByWhere<Sp_item>(strWhere, null);
        }
        public IList<Sp_item> GetSpItemListByIdList(string itemIds, string[] fileds)
        {
            // With no field names, the method returns null instead of querying. Otherwise the
            // names are passed to the session along with the id filter.
            if (fileds == null || fileds.Length <= 0)
                return null;
            string strWhere = "id in(" + SafeIdList(itemIds) + ")";
            return this.Session.GetEntityListByWhere<Sp_item>(strWhere,null,fileds);
        }
        public void InsertToShopItem(Sp_item item)
        {
            // A shop item counts as existing when shopId, name and code all match. If one is
            // found, nothing is inserted or changed.
            Shop_item shopItem = Session.GetFristEntityByWhere<Shop_item>("shopId= {0} and name= {1} and code= {2}"
                , new object[] { item.Shopid, item.Name, item.Code });

            if (shopItem == null)
            {
                // Fields are copied from the item. Modifydate is set to the current time and Del
                // to 0.
                shopItem = new Shop_item();
                shopItem.Shopid = item.Shopid;
                shopItem.Name = item.Name;
                shopItem.Code = item.Code;
                shopItem.Onlinekey = item.Onlinekey;
                shopItem.Sysid = item.Sysid;
                shopItem.Photo = item.Photo;
                shopItem.Shopsortids = item.Shopsortids;
                shopItem.Shopsortnames = item.Shopsortnames;
                shopItem.Showurl = item.Showurl;
                shopItem.Modifydate = DateTime.Now;
                shopItem.Del = 0;
                Session.Insert<Shop_item>(shopItem);
            }
        }


        public Sp_jdItem GetSpJdItemByItemId(int itemId)
        {
            // Returns the first row for the item id, with no null replacement.
            return Session.GetFristEntityByWhere<Sp_jdItem>("itemId={0}", new object[] { itemId });
        }

        public IList<Sp_jdSkuPic> GetSpJdSkuPicByItemId(int itemId)
        {
            // Rows are ordered by isMainPic descending, so rows with the higher flag value come
            // first.
            return Session.GetEntityListByWhere<Sp_jdSkuPic>("itemId={0} order by isMainPic desc", new object[] { itemId });
        }

    }
}
