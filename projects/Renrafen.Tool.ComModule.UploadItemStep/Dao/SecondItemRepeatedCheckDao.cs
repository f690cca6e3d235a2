/*
 * Applies the outcome of the repeated-item check to stored items. Ids listed for deletion are
 * soft-deleted by setting Del to 1. Items with an online key are switched to Operatetypes "2", the
 * value the upload-detail builder maps to cover upload, and get their online key and show URL
 * stored.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.UploadItemStep.IDao;

namespace Renrafen.Tool.ComModule.UploadItemStep.Dao
{
    public class SecondItemRepeatedCheckDao : CommonBaseDao, ISecondItemRepeatedCheckDao
    {
        #region 统一标记重复的物品

        /// <summary>
        /// 统一标记重复的物品
        /// </summary>
        /// <param name="itemDelId"></param>
        /// <param name="dicItemIdAndOnlinekey"></param>
        /// <param name="dicItemIdAndShowUrl"></param>
        public void DelOrUpdateSpItem(IList<int> itemDelId, Dictionary<int, string> dicItemIdAndOnlinekey, Dictionary<int, string> dicItemIdAndShowUrl)
        {
            foreach (var itemId in itemDelId)
            {
                var spitem = Session.GetEntityByKey<Sp_item>(itemId);
                if (spitem != null)
                {
                    spitem.Del = 1;
                    spitem.Modifydate = DateTime.Now;
                    Session.UpdateByKey<Sp_item>(spitem);
                }
            }


            // For every key here, dicItemIdAndShowUrl must hold the same key unless the item's
            // system is 亿起发, because its indexer is read without a presence check. Ids missing
            // from the database are skipped.
            foreach (var itemId in dicItemIdAndOnlinekey.Keys)
            {
                var spitem = Session.GetEntityByKey<Sp_item>(itemId);
                if (spitem != null)
                {
                    spitem.Operatetypes = "2";
                    spitem.Onlinekey = dicItemIdAndOnlinekey[itemId];
                    if (spitem.Sysid!=(int)CommonEnum.SystemType.亿起发)
                    {
                        spitem.Showurl = dicItemIdAndShowUrl[itemId];
                    }
                    spitem.Modifydate = DateTime.Now;
                    Session.UpdateByKey<Sp_item>(spitem);
                }
            }
        }

        #endregion
    }
}
