/*
 * Applies one pay-type value to a batch of item rows in one transaction: either every update
 * commits, or the first failure is logged, rolled back and rethrown.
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
    public class PayTypeTaobaoDao : CommonBaseDao, IPayTypeTaobaoDao
    {
        public void Save(IList<int> itemIds, string editValue)
        {
            // No ids or an empty value returns before any transaction starts.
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
                    Sp_item item = new Sp_item();
                    item.Paytype = editValue;
                    session.UpdateByKey(item, itemId);
                }
                session.Commit();
            }
            catch(Exception ex)
            { 
                Log.WriteLog(ex);
                // Rolling back here undoes the updates already made by earlier loop passes before
                // the exception reaches the caller.
                session.Rollback();
                throw ex;
            }
        }
    }
}
