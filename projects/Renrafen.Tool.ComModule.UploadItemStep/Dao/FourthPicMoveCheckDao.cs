/*
 * Prepares data for the picture-move check step and builds the upload-task detail rows for a task.
 * GetItemIdForTaskId lists the distinct ids of the task's live items. GetDicItemIdAndSpItem loads
 * a slim item record for each id key of a given dictionary. InsertUploadTaskDetailList rebuilds
 * the task's detail rows from its live items, choosing an upload type for each item from its
 * system and its Operatetypes value. All database access goes through the Session inherited from
 * CommonBaseDao.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.UploadItemStep.IDao;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.UploadItemStep.Dao
{
    public class FourthPicMoveCheckDao : CommonBaseDao, IFourthPicMoveCheckDao
    {
        #region 根据taskId获取ItemId

        /// <summary>
        /// 根据taskId获取ItemId
        /// </summary>
        /// <param name="taskId"></param>
        /// <returns></returns>
        public IList<int> GetItemIdForTaskId(int taskId)
        {
            IList<int> itemIds=new List<int>();
            IList<Sp_item> items = Session.GetEntityListByWhere<Sp_item>("taskId = {0} and del=0", new object[] {taskId},
                                                                         new[] {"id"});
            foreach (var item in items)
            {
                // Duplicates are skipped and first-seen order is kept. List.Contains makes this a
                // linear scan for every item.
                if (!itemIds.Contains(item.Id))
                {
                    itemIds.Add(item.Id);
                }
            }
            return itemIds;
        }

        #endregion

        #region 根据itemId获取物品对象

        /// <summary>
        /// 根据itemId获取物品对象
        /// </summary>
        /// <param name="dicItemIdAndNeedMovePicCount"></param>
        /// <returns></returns>
        public Dictionary<int, Sp_item> GetDicItemIdAndSpItem(Dictionary<int, string> dicItemIdAndNeedMovePicCount)
        {
            Dictionary<int, Sp_item> dic=new Dictionary<int, Sp_item>();
            // Only the keys are read; the string values play no part here. Each key costs one
            // database call.
            foreach (var itemId in dicItemIdAndNeedMovePicCount.Keys)
            {
                // Only the id, name and photo columns are requested for each item.
                var item = Session.GetEntityByKey<Sp_item>(itemId, new[] {"id", "name", "photo"});
                dic.Add(itemId, item);
            }
            return dic;
        }

        #endregion

        #region 插入任务详细表

        /// <summary>
        /// 插入任务详细表
        /// </summary>
        /// <param name="taskId"></param>
        public void InsertUploadTaskDetailList(int taskId)
        {
            // All existing detail rows of the task are deleted first, with no del filter. Calling
            // this again therefore rebuilds the set instead of adding a second copy.
            Session.DeleteByWhere<Sp_uploadTaskDetail>("taskId= {0}",new object[]{taskId});
            IList<Sp_item> itemList = Session.GetEntityListByWhere<Sp_item>("taskId = {0} and del=0", new object[] { taskId });
            string shopName=string.Empty;
            // The shop name is looked up once from the first item's shop and written to every
            // detail row, so all rows of the task carry that one shop name.
            if (itemList.Count>0)
            {
                Sys_shop shop = ToolServer.ShopData.GetShopById(itemList[0].Shopid);
                shopName = shop.Name;
            }
            if (itemList != null && itemList.Count > 0)
            {
                foreach (Sp_item spItem in itemList)
                {
                    Sp_uploadTaskDetail uploadTaskDetail=new Sp_uploadTaskDetail();
                    uploadTaskDetail.Sysid = spItem.Sysid;
                    uploadTaskDetail.Shopid = spItem.Shopid;
                    uploadTaskDetail.Itemid = spItem.Id;
                    uploadTaskDetail.Itemname = spItem.Name;
                    uploadTaskDetail.Taskid = taskId;
                    uploadTaskDetail.Shopname = shopName;
                    // The upload type comes from the item's system plus Operatetypes. For example,
                    // a 京东 item with Operatetypes "2" gets JingdongCover, and with any other value
                    // it gets Jingdong. A system outside the four listed cases gets NO regardless
                    // of Operatetypes.
                    switch (spItem.Sysid)
                    {
                        case (int) CommonEnum.SystemType.淘宝:
                            if (spItem.Operatetypes == "2")
                            {
                                uploadTaskDetail.Uploadtype = (int) CommonEnum.UploadType.TaobaoCover;
                            }
                            else
                            {
                                uploadTaskDetail.Uploadtype = (int) CommonEnum.UploadType.Taobao;
                            }
                            break;
                        case (int) CommonEnum.SystemType.拍拍:
                            if (spItem.Operatetypes=="2")
                            {
                                uploadTaskDetail.Uploadtype = (int)CommonEnum.UploadType.PaipaiCover;
                            }
                            else
                            {
                                uploadTaskDetail.Uploadtype = (int)CommonEnum.UploadType.Paipai;
                            }
                            break;
                        case (int) CommonEnum.SystemType.亿起发:
                            if (spItem.Operatetypes == "2")
                            {
                                uploadTaskDetail.Uploadtype = (int)CommonEnum.UploadType.Jb51Cover;
                            }
                            else
                            {
                                uploadTaskDetail.Uploadtype = (int)CommonEnum.UploadType.Jb51;
                            }
                            break;
                        case (int) CommonEnum.SystemType.京东:
                            if (spItem.Operatetypes == "2")
                            {
                                uploadTaskDetail.Uploadtype = (int)CommonEnum.UploadType.JingdongCover;
                            }
                            else
                            {
                                uploadTaskDetail.Uploadtype = (int)CommonEnum.UploadType.Jingdong;
                            }
                            break;
                        default:
                            uploadTaskDetail.Uploadtype = (int)CommonEnum.UploadType.NO;
                            break;

                    }
                    // The type name follows Operatetypes alone, so even an item whose upload type
                    // is NO gets 覆盖上传 or 新增上传.
                    if (spItem.Operatetypes == "2")
                    {
                        uploadTaskDetail.Uploadtypename = "覆盖上传";
                    }
                    else
                    {
                        uploadTaskDetail.Uploadtypename = "新增上传";
                    }
                    // These are starting flag values. FourthNextSetItemInfoDao.UpdateTaskDetail
                    // later overwrites Modifypic and Modifyprice from the rows passed to it.
                    uploadTaskDetail.Modifypic = "0";
                    uploadTaskDetail.Modifyprice = "1";
                    // Each new row starts with upload state 0, an empty failure message and both
                    // timestamps set to the current local time.
                    uploadTaskDetail.Uploadstate = 0;
                    uploadTaskDetail.Uploadfailmsg = "";
                    uploadTaskDetail.Createtime=System.DateTime.Now;
                    uploadTaskDetail.Modifytime=System.DateTime.Now;
                    uploadTaskDetail.Del = 0;
                    uploadTaskDetail.Sszgusername = CurrentLoginUser.UserName;
                    Session.Insert<Sp_uploadTaskDetail>(uploadTaskDetail);
                }
            }
        }

        #endregion
    }
}
