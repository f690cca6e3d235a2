/*
 * Reads, clears and creates task rows through the inherited Session, with repeat records linked to
 * a task by its Id. Both lookup methods treat the first row of all tasks ordered by modifyTime
 * descending as the latest task, and return null when there are none. A new task takes its system
 * id, tmall flag and account from the shop data lookup, and gets the current modify time, so it
 * becomes the latest task.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using jalrero.RepeatItem.IDao;
using jalrero.RepeatItem.DbEntity;
using Renrafen.DataUtil;

namespace jalrero.RepeatItem.Dao
{
    public class ChooseShopDao : CommonBaseDao, IChooseShopDao
    {
         public Sp_task GetLatestTaskAndRepeatCount(ref int count)
         {

             // count is reset first, so a null result or a task without records leaves it at 0.
             count = 0;
             IList<Sp_task> ltask = Session.GetEntityListByWhere<Sp_task>("1=1 order by modifyTime desc");
             if (ltask.Count == 0)
             {
                 return null;
             }
             Sp_task task = ltask[0];
             string Modifytime = task.Modifytime.ToString();

             IList<Sp_repeatRecord> lRecord = Session.GetEntityListByWhere<Sp_repeatRecord>("taskId={0}",task.Id);
             if (lRecord.Count == 0)
             {
                 count = 0;
             }
             else
             { 
                 // Sums Repeatnum over all records of the task; for example, records with 2 and 3
                 // give count 5.
                 foreach(Sp_repeatRecord record in lRecord)
                 {
                     count += record.Repeatnum;
                 }
             }
             return task;
         }

         public void DeleteSpTask()
         {
             try
             {
                 // Deletes all rows of the three tables in this order; an exception skips the
                 // remaining deletes and is only logged.
                 Session.DeleteByWhere<Sp_task>("1=1");
                 Session.DeleteByWhere<Sp_repeatRecord>("1=1");
                 Session.DeleteByWhere<Sp_repeatItem>("1=1");
             }
             catch (Exception ex)
             {
                 Renrafen.CommonUtil.Log.WriteLog(ex.Message);
             }
         }

         public Sp_task GetLatestTask()
         {

             IList<Sp_task> ltask = Session.GetEntityListByWhere<Sp_task>("1=1 order by modifyTime desc");
             if (ltask.Count == 0)
             {
                 return null;
             }
             Sp_task task = ltask[0];

             return task;
         }

         public Sp_task CreateNewTask(int shopId)
         {
             Sp_task task = new Sp_task();
             task.Shopid = shopId;
             task.Createtime = DateTime.Now;
             task.Remark = string.Empty;
             task.Uploadstate = 0;
             var shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(shopId);
             task.Sysid = shop.Sysid;
             task.Istmall = shop.Istmall;
             task.Shopaccount = shop.Username;
             task.Modifytime = DateTime.Now;

             try
             {
                 // An insert failure is only logged; the task object is still returned to the
                 // caller.
                 Session.Insert<Sp_task>(task);
             }
             catch (Exception ex)
             {                 
                 Renrafen.CommonUtil.Log.WriteLog(ex.Message);
             }
             return task;
         }
    }
}
