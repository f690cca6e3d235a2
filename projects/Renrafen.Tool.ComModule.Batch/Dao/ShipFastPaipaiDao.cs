/*
 * Reads items with their shipFast value and writes changed items back. GetItemList returns the
 * stored items for the given ids. UpdateItemList saves a list by key in one transaction on the
 * shared Session, and if any update fails it logs, rolls back and rethrows.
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
    public class ShipFastPaipaiDao : CommonBaseDao, IShipFastPaipaiDao
    {
        public IList<Sp_item> GetItemList(IList<int> itemIds)
        {
            IList<Sp_item> list = new List<Sp_item>();
            // Null or empty ids give an empty list, not null.
            if (itemIds == null || itemIds.Count <= 0)
                return list;

            Session session = Session;
            foreach(int itemId in itemIds)
            {
                Sp_item item = session.GetEntityByKey<Sp_item>(itemId, "id", "name", "shipFast");
                // Missing ids are skipped. For ids 1, 2 and 5 where 2 has no row, two items come
                // back.
                if (item == null || item.Id <= 0)
                    continue;

                list.Add(item);
            }
            return list;
        }

        public void UpdateItemList(IList<Sp_item> list)
        {
            if (list == null || list.Count <= 0)
                return;

            Session session = Session;
            try
            {
                // If the third of five updates fails, none of the five are kept.
                session.BeginTransaction();
                foreach (Sp_item item in list)
                {
                    session.UpdateByKey<Sp_item>(item);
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
