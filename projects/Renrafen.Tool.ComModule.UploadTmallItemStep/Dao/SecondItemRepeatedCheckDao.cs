/*
 * Applies a duplicate-check outcome to stored items in two passes. The first pass marks each
 * listed id as deleted. The second rewrites the online key and the operate type, and for most
 * items the show URL, of each id keyed in the online-key map. Ids with no stored record are
 * skipped in both passes. Each change is written back by key with the current time as its modified
 * date.
 */
using System;
using System.Collections.Generic;
using Autofac;
using Renrafen.ToolBox.Common;
using Renrafen.DbEntity;
using Renrafen.Tool.ComModule.UploadTmallItemStep.IDao;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.UploadTmallItemStep.Dao
{
    public class SecondItemRepeatedCheckDao : CommonBaseDao, ISecondItemRepeatedCheckDao
    {
        #region ISecondItemRepeatedCheckDao 成员
        public void DelOrUpdateSpItem(IList<int> itemDelId, Dictionary<int, string> dicItemIdAndOnlinekey, Dictionary<int, string> dicItemIdAndShowUrl)
        {
            foreach (int spItemId in itemDelId)
            {
                Sp_item spItem = Session.GetEntityByKey<Sp_item>(spItemId);
                if (spItem != null)
                {
                    // Deletion is a flag rather than a row removal: the record stays, and only Del
                    // and the modified date change.
                    spItem.Del = 1;
                    spItem.Modifydate = DateTime.Now;
                    Session.UpdateByKey<Sp_item>(spItem);
                }
            }
            foreach (int itemId in dicItemIdAndOnlinekey.Keys)
            {
                Sp_item spItem = Session.GetEntityByKey<Sp_item>(itemId);
                if (spItem != null)
                {
                    spItem.Operatetypes = "2";
                    spItem.Onlinekey = dicItemIdAndOnlinekey[itemId];
                    // The show-URL map is read only when Sysid is not 9. It must therefore hold
                    // every such id found in the online-key map, or the indexer throws
                    // KeyNotFoundException and the loop stops at that item.
                    if (spItem.Sysid != 9)
                    {
                        spItem.Showurl = dicItemIdAndShowUrl[itemId];
                    }
                    spItem.Modifydate = DateTime.Now;
                    Session.UpdateByKey<Sp_item>(spItem);
                }
            }
        }
        #endregion
    }
}
