/*
 * Reads and updates the upload-task detail rows used by the item-info step. GetViewEntityList
 * joins a task's live cover-upload detail rows with the task's live items in memory, producing
 * view entities that carry each row's picture and price flags. UpdateTaskDetail writes edited
 * flags from such rows back to the stored records by key. Both use the Session inherited from
 * CommonBaseDao.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.UploadItemStep.IDao;
using Renrafen.Tool.ComModule.UploadItemStep.ViewEntity;

namespace Renrafen.Tool.ComModule.UploadItemStep.Dao
{
    public class FourthNextSetItemInfoDao : CommonBaseDao, IFourthNextSetItemInfoDao
    {
        /// <summary>
        /// 更新任务详情
        /// </summary>
        /// <param name="uploadTaskDetailList"></param>
        public void UpdateTaskDetail(IList<Sp_uploadTaskDetail> uploadTaskDetailList)
        {
            foreach (var uploadTaskDetail in uploadTaskDetailList)
            {
                // Only Id, Modifypic and Modifyprice of each incoming row are read. The stored
                // record is reloaded, so all its other columns are written back with their
                // database values. Rows whose Id finds no record are skipped.
                var spUploadTaskDetail = Session.GetEntityByKey<Sp_uploadTaskDetail>(uploadTaskDetail.Id);
                if (spUploadTaskDetail != null)
                {
                    spUploadTaskDetail.Modifypic = uploadTaskDetail.Modifypic;
                    spUploadTaskDetail.Modifyprice = uploadTaskDetail.Modifyprice;
                    spUploadTaskDetail.Modifytime=DateTime.Now;
                    Session.UpdateByKey<Sp_uploadTaskDetail>(spUploadTaskDetail);
                }
            }
        }

        #region 获取视图实体

        /// <summary>
        /// 获取视图实体
        /// </summary>
        /// <param name="spTask"></param>
        /// <returns></returns>
        public IList<SetItemInfoViewEntity> GetViewEntityList(Sp_task spTask)
        {
            IList<SetItemInfoViewEntity> setItemInfoViewEntities=new List<SetItemInfoViewEntity>();
            // Only rows with uploadType TaobaoCover and del=0 are fetched, so other upload types
            // never appear in the result.
            IList<Sp_uploadTaskDetail> uploadTaskDetailList =
                Session.GetEntityListByWhere<Sp_uploadTaskDetail>(
                    "taskId={0} and uploadType={1} and del=0",
                    new object[]
                        {spTask.Id, (int) CommonEnum.UploadType.TaobaoCover},
                    new[]
                        {
                            "id", "uploadType", "uploadTypeName", "modifyPic", "modifyPrice", "itemId"
                        });
            IList<Sp_item> spItemList =
                Session.GetEntityListByWhere<Sp_item>("taskId= {0} and del=0", new object[] {spTask.Id},
                                                      new[] {"id", "name", "sysId", "shopId","photo","price","code"});
            foreach (Sp_uploadTaskDetail uploadTaskDetail in uploadTaskDetailList)
            {
                foreach (Sp_item spItem in spItemList)
                {
                    // A detail row with no matching live item produces no view entity.
                    if (uploadTaskDetail.Itemid == spItem.Id)
                    {
                        SetItemInfoViewEntity setItemInfoViewEntity=new SetItemInfoViewEntity();
                        setItemInfoViewEntity.ItemCode = spItem.Code;
                        setItemInfoViewEntity.ItemId = spItem.Id;
                        setItemInfoViewEntity.ItemName = spItem.Name;
                        setItemInfoViewEntity.ModifyPic=uploadTaskDetail.Modifypic;
                        setItemInfoViewEntity.modifyPrice=uploadTaskDetail.Modifyprice;
                        setItemInfoViewEntity.Photo = spItem.Photo;
                        setItemInfoViewEntity.ShopId = spItem.Shopid;
                        setItemInfoViewEntity.UploadTaskDetailId = uploadTaskDetail.Id;
                        setItemInfoViewEntity.uploadType = uploadTaskDetail.Uploadtype;
                        setItemInfoViewEntity.uploadTypeName = uploadTaskDetail.Uploadtypename;
                        setItemInfoViewEntities.Add(setItemInfoViewEntity);
                        // Removing the matched item means each item pairs with at most one detail
                        // row. The break right after ends the inner foreach before the changed
                        // list is enumerated again.
                        spItemList.Remove(spItem);
                        break;
                    }
                }
            }
            // The result follows the order of the detail rows returned by the first query.
            return setItemInfoViewEntities;
        }

        #endregion

    }
}
