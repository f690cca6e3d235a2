/*
 * Reads and updates upload-task detail rows for one task through the inherited Session.
 * GetViewEntityList loads the task's non-deleted details of the modify-picture upload type and the
 * task's non-deleted items, then joins each detail to the item whose Id equals its Itemid to build
 * view entities. UpdateTaskDetail writes the picture and price flags from such entries back onto
 * the stored rows.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.UploadTmallItemStep.IDao;
using Renrafen.Tool.ComModule.UploadTmallItemStep.ViewEntity;

namespace Renrafen.Tool.ComModule.UploadTmallItemStep.Dao
{
    /// <summary>
    /// 天猫上传宝贝第三步设置宝贝的图片方式的接口数据实现类
    /// </summary>
    public class FourthNextSetItemInfoDao : CommonBaseDao,IFourthNextSetItemInfoDao
    {
        /// <summary>
        /// 更新宝贝的修改属性
        /// </summary>
        public void UpdateTaskDetail(IList<Sp_uploadTaskDetail> uploadTaskDetailList)
        {
            foreach (Sp_uploadTaskDetail uploadTaskDetailVar in uploadTaskDetailList)
            {
                // Reload the stored row by key so the update starts from its stored values and
                // only the three fields below are changed.
                Sp_uploadTaskDetail oldUploadTaskDetail = Session.GetEntityByKey<Sp_uploadTaskDetail>(uploadTaskDetailVar.Id);

                // Ids with no stored row are skipped without error.
                if (oldUploadTaskDetail != null)
                {
                    oldUploadTaskDetail.Modifypic = uploadTaskDetailVar.Modifypic;

                    oldUploadTaskDetail.Modifyprice = uploadTaskDetailVar.Modifyprice;

                    // The time comes from the local clock at update, not from the input.
                    oldUploadTaskDetail.Modifytime = DateTime.Now;

                    Session.UpdateByKey<Sp_uploadTaskDetail>(oldUploadTaskDetail);
                }
            }
        }

        /// <summary>
        /// 获取更新任务详情的列表
        /// </summary>
        public IList<SetItemInfoViewEntity> GetViewEntityList(Sp_task spTask)
        {
            IList<SetItemInfoViewEntity> setItemInfoViewEntityList = new List<SetItemInfoViewEntity>();

            // Details are filtered by task id, the modify-picture upload type and del=0.
            IList<Sp_uploadTaskDetail> uploadTaskDetailList = Session.GetEntityListByWhere<Sp_uploadTaskDetail>("taskId={0} and uploadType={1} and del=0"
                , new object[] { spTask.Id,(int)ItemUploadTypeEnum.修改宝贝图片},
                "id","uploadType","uploadTypeName","modifyPic","modifyPrice","itemId");

            IList<Sp_item> itemList = Session.GetEntityListByWhere<Sp_item>("taskId= {0} and del=0"
                , new object[] { spTask.Id }
                , "id", "name", "sysId", "shopId", "photo", "price", "code");


            // Each detail scans the items for the first one with an equal Id. A detail with no
            // matching item gets no entry, so the result can be shorter than the detail list.
            foreach (Sp_uploadTaskDetail uploadTaskDetailVar in uploadTaskDetailList)
            {
                foreach (Sp_item itemVar in itemList)
                {
                    if (uploadTaskDetailVar.Itemid == itemVar.Id)
                    {
                        SetItemInfoViewEntity setItemInfoViewEntity = new SetItemInfoViewEntity();

                        setItemInfoViewEntity.ItemCode = itemVar.Code;

                        setItemInfoViewEntity.ItemId = itemVar.Id;

                        setItemInfoViewEntity.ItemName = itemVar.Name;

                        setItemInfoViewEntity.ModifyPic = Renrafen.CommonUtil.DataConvert.ToInt(uploadTaskDetailVar.Modifypic);

                        setItemInfoViewEntity.modifyPrice = Renrafen.CommonUtil.DataConvert.ToInt(uploadTaskDetailVar.Modifyprice);

                        setItemInfoViewEntity.Photo = itemVar.Photo;

                        setItemInfoViewEntity.ShopId = itemVar.Shopid;

                        setItemInfoViewEntity.UploadTaskDetailId = uploadTaskDetailVar.Id;

                        setItemInfoViewEntity.uploadType = uploadTaskDetailVar.Uploadtype;

                        setItemInfoViewEntity.uploadTypeName = uploadTaskDetailVar.Uploadtypename;

                        setItemInfoViewEntityList.Add(setItemInfoViewEntity);

                        // The break right after this leaves the inner loop before enumeration
                        // continues over the changed list. Removal also shortens later scans, and
                        // a second detail pointing at the same item finds no match and gets no
                        // entry.
                        itemList.Remove(itemVar);

                        break;
                    }
                }
            }

            // Entries follow the order of the detail list.
            return setItemInfoViewEntityList;
        }
    }
}
