/*
 * Loads items by id so their names can be edited, then writes the new names back and copies each
 * name onto the matching Sp_jdItem row when one exists. GetSpItemList yields the items a caller
 * edits. SaveChange then saves the edited list in one transaction on the shared Session, so a
 * failure on any item rolls back all of them.
 */
using System;
using Renrafen.CommonUtil;
using System.Collections;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.Batch.IDao;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.Dao
{
    public class NameJingDongDao : CommonBaseDao,INameJingDongDao
    {
        public IList<Sp_item> GetSpItemList(IList<int> itemIdList)
        {
            IList<Sp_item> list = new List<Sp_item>();
            // Null or empty input gives an empty list rather than null.
            if (itemIdList == null || itemIdList.Count <= 0)
                return list;

            Session session = Session;
            foreach(int itemId in itemIdList)
            {
                Sp_item item = session.GetEntityByKey<Sp_item>(itemId, "id", "name");
                // Ids with no stored row are dropped. For ids 3, 7 and 9 with no row for 7, two
                // items are returned.
                if (item == null || item.Id <= 0)
                    continue;
                list.Add(item);
            }
            return list;
        }

        public void SaveChange(IList<Sp_item> sp_itemList)
        {
            if (sp_itemList == null || sp_itemList.Count <= 0)
                return;

            Session session = Session;
            try
            {
                session.BeginTransaction();
                foreach (Sp_item sp_item in sp_itemList)
                {
                    Sp_jdItem jdItem = session.GetFristEntityByWhere<Sp_jdItem>("ItemId={0}", sp_item.Id);
                    Sp_item item = session.GetFristEntityByWhere<Sp_item>("id={0}", sp_item.Id);
                    // When a linked Sp_jdItem exists, both it and the freshly read Sp_item take
                    // the new name before their updates.
                    if (jdItem != null)
                    {
                        jdItem.Itemname = sp_item.Name;
                        item.Name = sp_item.Name;
                        session.UpdateByKey<Sp_jdItem>(jdItem);
                        session.UpdateByKey<Sp_item>(item);
                    }
                    // This runs for every item, whether or not a linked row was found.
                    session.UpdateByKey<Sp_item>(sp_item);
                }
                session.Commit();
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                session.Rollback();
                throw ex;
            }
        }
    }
}
