/*
 * Reads a task's items from Sp_item and rebuilds that task's Sp_uploadTaskDetail rows through the
 * inherited Session. GetItemIdForTaskId gathers the distinct ids of the task's non-deleted items.
 * GetDicItemIdAndSpItem loads a few columns for each item id given as a dictionary key.
 * InsertUploadTaskDetailList first deletes the task's detail rows and then inserts one new row per
 * non-deleted item. Each row's numeric upload type comes from the item's platform id (Sysid), its
 * Operatetypes value and whether the task's shop is flagged as Tmall.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.UploadTmallItemStep.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;


namespace Renrafen.Tool.ComModule.UploadTmallItemStep.Dao
{
    /// <summary>
    /// 第四步 上传前图片搬家检查【数据访问类】
    /// </summary>
    public class FourthPicMoveCheckDao : CommonBaseDao, IFourthPicMoveCheckDao
    {
        /// <summary>
        /// 获取所有的商品Id
        /// </summary>
        /// <param name="taskId"></param>
        /// <returns></returns>
        public IList<int> GetItemIdForTaskId(int taskId)
        {
            IList<int> resultitemId = new List<int>();

            // Only the id column is loaded, and "del=0" leaves deleted items out, so the other
            // Sp_item properties stay at their defaults.
            IList<Sp_item> spitemList = Session.GetEntityListByWhere<Sp_item>("taskId = {0} and del=0", new object[] { taskId }, new string [] { "id" });
            foreach (Sp_item spitem in spitemList)
            {
                // Contains scans the result list. An id seen twice is added once, and ids keep the
                // order in which they first appeared.
                bool isContains=resultitemId.Contains(spitem.Id);
                if (!isContains)
                {
                    resultitemId.Add(spitem.Id);
                } 
            }           
            return resultitemId;
        }

        /// <summary>
        /// 查询须要搬家的商品是否需要更换图片保存在dic中key为商品Id value为要更换的图片数量
        /// </summary>
        /// <param name="dicItemIdAndNeedMovePicCount"></param>
        /// <returns></returns>
        public Dictionary<int, Sp_item> GetDicItemIdAndSpItem(Dictionary<int , string> dicItemIdAndNeedMovePicCount)
        {
            Dictionary<int, Sp_item> dicSpitemIdAndSpItem = new Dictionary<int, Sp_item>();
            // Only the keys are used; the string values of the input dictionary are never read
            // here.
            foreach (int itemId in dicItemIdAndNeedMovePicCount.Keys)
            {
                // Only id, name and photo are requested, so callers must not rely on other fields
                // of the returned entities.
                Sp_item spitem = Session.GetEntityByKey<Sp_item>(itemId, new string[] { "id", "name", "photo" });
                // Keys come from a dictionary, so they are unique and Add cannot hit a duplicate
                // key.
                dicSpitemIdAndSpItem.Add(itemId,spitem);                
            }
            return dicSpitemIdAndSpItem;
        }
        /// <summary>
        /// 上传结果表
        /// </summary>
        /// <param name="taskId"></param>
        public void InsertUploadTaskDetailList(int taskId)
        {
            // Removing the task's old detail rows first makes the method repeatable: running it
            // twice still leaves one row per item, not two.
            Session.DeleteByWhere<Sp_uploadTaskDetail>("taskId= {0}", new object[] { taskId });

            // All columns are loaded here, unlike the id-only query above, because each row copies
            // several item fields.
            IList<Sp_item> spitemList = Session.GetEntityListByWhere<Sp_item>("taskId = {0} and del=0",new object[]{taskId});

            string shopName=string.Empty;
            Sys_shop shop=null;
            if(spitemList.Count>0)
            {
                // The shop is looked up from the first item only. Every detail row then gets that
                // shop's name and Tmall flag.
                shop =ShopData.GetShopById(spitemList[0].Shopid);
                shopName = shop.Name;
            }

            // With no items, nothing is inserted, but the delete above has already cleared the
            // task's detail rows.
            if (spitemList != null && spitemList.Count > 0)
            {
                foreach (Sp_item spitem in spitemList)
                {
                    Sp_uploadTaskDetail spuploadTaskDetail = new Sp_uploadTaskDetail();
                    spuploadTaskDetail.Sysid = spitem.Sysid;
                    spuploadTaskDetail.Shopid = spitem.Shopid;
                    spuploadTaskDetail.Itemid = spitem.Id;
                    spuploadTaskDetail.Itemname = spitem.Name;
                    spuploadTaskDetail.Taskid = taskId;
                    spuploadTaskDetail.Shopname = shopName;
                    //上传类型
                    switch (spitem.Sysid)
                    {
                        // Sysid 1 has four outcomes. Operatetypes "2" gives 18 for a Tmall shop
                        // and 12 otherwise. Any other Operatetypes gives NEW_ITEM_TMALL for a
                        // Tmall shop and 1 otherwise.
                        case 1:
                            if (spitem.Operatetypes == "2")
                            {
                                
                                if (shop!=null&& DataConvert.ToBoolean(shop.Istmall))
                                {
                                    spuploadTaskDetail.Uploadtype = 18; //"淘宝覆盖上传(天猫下架重传)";
                                }
                                else
                                {
                                    spuploadTaskDetail.Uploadtype = 12; //"淘宝覆盖上传";
                                }
                                
                            }
                            else
                            {
                                if (shop != null && DataConvert.ToBoolean(shop.Istmall))
                                {
                                    spuploadTaskDetail.Uploadtype = (int)UploadTypeEnum.NEW_ITEM_TMALL; //"天猫新增上传"
                                }
                                else
                                {
                                    spuploadTaskDetail.Uploadtype = 1; //"淘宝新增上传";
                                }
                                
                            }
                            break;
                        // Sysid 2 ignores the shop flag: Operatetypes "2" gives 13, anything else
                        // gives 6.
                        case 2:
                            if (spitem.Operatetypes == "2")
                            {
                                spuploadTaskDetail.Uploadtype = 13; //"拍拍覆盖上传";
                            }
                            else
                            {
                                spuploadTaskDetail.Uploadtype = 6; //"拍拍新增上传";
                            }
                            break;
                        // Sysid 9 also ignores the shop flag: Operatetypes "2" gives 15, anything
                        // else gives 14.
                        case 9:
                            if (spitem.Operatetypes == "2")
                            {
                                spuploadTaskDetail.Uploadtype = 15; //京东覆盖上传
                            }
                            else
                            {
                                spuploadTaskDetail.Uploadtype = 14; // 京东新增上传
                            }
                            break;
                        // Any other Sysid gets type 0. It still gets a type name below, because
                        // the name depends only on Operatetypes.
                        default:
                            spuploadTaskDetail.Uploadtype = 0; //"未知类型";
                            break;
                    }
                    //上传类型文本
                    if (spitem.Operatetypes == "2")
                    {
                        spuploadTaskDetail.Uploadtypename = "覆盖上传";
                    }
                    else
                    {
                        spuploadTaskDetail.Uploadtypename = "新增上传";
                    }
                    // These fixed starting values are the same for every item: Modifypic "0",
                    // Modifyprice "1", Uploadstate 0 and an empty failure message.
                    spuploadTaskDetail.Modifypic = "0";
                    spuploadTaskDetail.Modifyprice = "1";
                    spuploadTaskDetail.Uploadstate = 0;

                    spuploadTaskDetail.Uploadfailmsg = "";
                    spuploadTaskDetail.Createtime = DateTime.Now;
                    spuploadTaskDetail.Modifytime = DateTime.Now;
                    spuploadTaskDetail.Del = 0;

                    // Each row records the logged-in user's name as the user who created it.
                    spuploadTaskDetail.Sszgusername = CurrentLoginUser.UserName;
                    Session.Insert<Sp_uploadTaskDetail>(spuploadTaskDetail);
                }
            }
        }

    }
}
