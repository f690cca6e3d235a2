/*
 * Manages the task rows. Adding a shop creates an old-data task and a new-data task, and lookups
 * fetch the first task with dataType 1 or 0. Clearing removes the task table along with every
 * item-related table, and updates insert or update a task by key.
 */
using System;
using jalrero.BatchEdit.IDao;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.Tool.ToolExtend;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using jalrero.BatchEdit.Common;

namespace jalrero.BatchEdit.Dao
{
    public class SpTaskDao : CommonBaseDao, ISpTaskDao, IDaoBase
    {
        /// <summary>
        /// 增加下载任务时调用
        /// </summary>
        /// <param name="shop"></param>
        public Sp_task AddTask(Sys_shop shop)
        {
            // The old-data task is inserted first. SaveItemDetail relies on the task one id below
            // an item's task when it stores its second copy.
            Sp_task sp_Task = new Sp_task();
            
            //新增老任务
            sp_Task.Sysid = shop.Sysid;
            sp_Task.Shopid = shop.Id;
            sp_Task.Shopaccount = shop.Name;
            sp_Task.Istmall = shop.Istmall;
            sp_Task.Uploadstate = (int)SpUploadTaskState.Ready;
            sp_Task.Createtime = DateTime.Now;
            sp_Task.Datatype = (int)TaskDataType.Old;
            Session.Insert(sp_Task);

            //新增新任务
            sp_Task = new Sp_task();
            sp_Task.Sysid = shop.Sysid;
            sp_Task.Shopid = shop.Id;
            sp_Task.Shopaccount = shop.Name;
            sp_Task.Istmall = shop.Istmall;
            sp_Task.Uploadstate = (int)SpUploadTaskState.Ready;
            sp_Task.Createtime = DateTime.Now;
            sp_Task.Datatype = (int)TaskDataType.New;
            Session.Insert(sp_Task);

            return sp_Task;
        }

        /// <summary>
        /// 删除所有任务
        /// </summary>
        public void DeleteAllTask()
        {
            Session.DeleteByWhere<Sp_task>();
            // Each table is cleared by a call with no condition, one after another, without a
            // transaction. A failure partway leaves earlier tables already empty.
            Session session = Session;
            session.DeleteByWhere<Sp_task>();
            session.DeleteByWhere<Sp_waitDownloadItem>();
            session.DeleteByWhere<Sp_item>();
            session.DeleteByWhere<Sp_foodSecurity>();
            session.DeleteByWhere<Sp_itemContent>();
            session.DeleteByWhere<Sp_shopSort>();
            session.DeleteByWhere<Sp_sysSort>();
            session.DeleteByWhere<Sp_property>();
            session.DeleteByWhere<Sp_sellProperty>();
            session.DeleteByWhere<Sp_pictures>();
            session.DeleteByWhere<Sp_transferRecord>();
            session.DeleteByWhere<Sp_uploadTaskDetail>();
            session.DeleteByWhere<Sp_customProperty>();
            session.DeleteByWhere<Sp_customPropertyValue>();
        }
        
        /// <summary>
        /// 获取新任务
        /// </summary>
        /// <returns></returns>
        public Sp_task GetSpTask()
        {
            // This returns the first task row with dataType 1, with no filter by shop.
            return Session.GetFristEntityByWhere<Sp_task>("dataType=1");
        }

        /// <summary>
        /// 获取老任务
        /// </summary>
        /// <returns></returns>
        public Sp_task GetOldSpTask()
        {
            // This returns the first task row with dataType 0, with no filter by shop.
            return Session.GetFristEntityByWhere<Sp_task>("dataType=0");
        }

        #region   ======更新任务相关信息======
        
        /// <summary>
        /// 更新任务
        /// </summary>
        /// <param name="task"></param>
        public void UpdateTask(Sp_task task)
        {
            // The call inserts the task when no row has its key and updates that row otherwise.
            Session.InsertOrUpdateByKey<Sp_task>(task);
        }
        #endregion
    

    }
}
