/*
 * Writes one pay-type value to every listed item row in a single transaction: all updates commit
 * together, or any failure is logged, rolled back as a batch and rethrown.
 */
using System;
using System.Collections.Generic;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.Common;

namespace Renrafen.Tool.ComModule.Batch.Dao
{
    public class PayTypePaipaiDao : CommonBaseDao, IPayTypePaipaiDao
    {
        public void Save(IList<int> itemIds, string editValue)
        {
            // A null or empty list, or an empty value, returns without opening a transaction.
            if (itemIds == null || itemIds.Count == 0 || string.IsNullOrEmpty(editValue))
            {
                return;
            }
            Session session = Session;
            try
            {
                session.BeginTransaction();
                foreach (int itemId in itemIds)
                {
                    // Each id gets a fresh Sp_item holding only Paytype, which is applied to the
                    // row whose key is itemId.
                    Sp_item item = new Sp_item();
                    item.Paytype = editValue;
                    session.UpdateByKey(item, itemId);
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
