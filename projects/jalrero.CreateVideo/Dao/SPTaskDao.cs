/*
 * Manages sync tasks: reads the first task and its parameters, creates a task with a linked
 * parameter row, updates a task by key, and clears stored data. DeleteAllTask empties the task and
 * parameter tables, then the same item-related tables in the same order as DeleteCorrelationTask.
 * None of these deletes runs in a transaction, so a failure partway leaves earlier tables already
 * emptied.
 */
using Renrafen.DataUtil;
using jalrero.CreateVideo.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;
using System;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using jalrero.CreateVideo.Common;
using jalrero.CreateVideo.Common.Enum;

namespace jalrero.CreateVideo.Dao
{
    public class SPTaskDao : CommonBaseDao, IDao.ISPTaskDao
    {
        /// <summary>
        /// With no condition, this returns whichever task row the Session yields first.
        /// </summary>
        public Sp_task GetSpTask()
        {
            return this.Session.GetFristEntityByWhere<Sp_task>(null, null);
        }

        public Sp_taskParms GetSpTaskParmsById(int taskId)
        {
            return this.Session.GetFristEntityByWhere<Sp_taskParms>("taskId={0}", new object[] { taskId });
        }

        /// <summary>
        /// Inserts the task with sys id 1 and the waiting-for-execute upload state. Only if the
        /// stored task has a positive Id is a parameter row added, linked by that Id and holding
        /// state and genarateWhenHas. The task is returned either way, so callers can check Id to
        /// tell whether the insert worked.
        /// </summary>
        public Sp_task AddTask(Renrafen.ToolBox.DbEntity.Sys_shop shop, int state, int genarateWhenHas)
        {
            Sp_task task = new Sp_task();
            task.Sysid = 1;
            task.Shopid = shop.Id;
            task.Shopaccount = shop.Name;
            task.Istmall = shop.Istmall;
            task.Uploadstate = (int)UploadStateEnum.waitForExecute;
            task.Createtime = System.DateTime.Now;
            // The entity returned by Insert replaces the local one, and its Id is what links the
            // parameter row.
            task = this.Session.Insert<Sp_task>(task);
            if (task.Id > 0)
            {
                Sp_taskParms taskParms = new Sp_taskParms();
                taskParms.Itemstate = state;
                taskParms.Taskid = task.Id;
                taskParms.Genaratewhenhas = genarateWhenHas;
                taskParms.Modifytime = System.DateTime.Now;
                taskParms.Createtime = System.DateTime.Now;
                this.Session.Insert<Sp_taskParms>(taskParms);
            }
            return task;
        }


        public void DeleteAllTask()
        {
            this.Session.DeleteByWhere<Sp_task>(null, null);
            this.Session.DeleteByWhere<Sp_taskParms>(null, null);
            this.Session.DeleteByWhere<Sp_waitDownloadItem>(null, null);
            this.Session.DeleteByWhere<Sp_generateItem>(null, null);
            this.Session.DeleteByWhere<Sp_item>(null, null);
            this.Session.DeleteByWhere<Sp_foodSecurity>(null, null);
            this.Session.DeleteByWhere<Sp_itemContent>(null, null);
            this.Session.DeleteByWhere<Sp_wirelessDesc>(null, null);
            this.Session.DeleteByWhere<Sp_shopSort>(null, null);
            this.Session.DeleteByWhere<Sp_sysSort>(null, null);
            this.Session.DeleteByWhere<Sp_property>(null, null);
            this.Session.DeleteByWhere<Sp_sellProperty>(null, null);
            this.Session.DeleteByWhere<Sp_pictures>(null, null);
            this.Session.DeleteByWhere<VideoDetails>(null, null);
        }

        public void UpdateTask(Sp_task task)
        {
            this.Session.UpdateByKey<Sp_task>(task);
        }


        /// <summary>
        /// Unlike DeleteAllTask, this leaves Sp_task and Sp_taskParms in place and clears only the
        /// item and video data tables.
        /// </summary>
        public void DeleteCorrelationTask()
        {
            this.Session.DeleteByWhere<Sp_waitDownloadItem>(null, null);
            this.Session.DeleteByWhere<Sp_generateItem>(null, null);
            this.Session.DeleteByWhere<Sp_item>(null, null);
            this.Session.DeleteByWhere<Sp_foodSecurity>(null, null);
            this.Session.DeleteByWhere<Sp_itemContent>(null, null);
            this.Session.DeleteByWhere<Sp_wirelessDesc>(null, null);
            this.Session.DeleteByWhere<Sp_shopSort>(null, null);
            this.Session.DeleteByWhere<Sp_sysSort>(null, null);
            this.Session.DeleteByWhere<Sp_property>(null, null);
            this.Session.DeleteByWhere<Sp_sellProperty>(null, null);
            this.Session.DeleteByWhere<Sp_pictures>(null, null);
            this.Session.DeleteByWhere<VideoDetails>(null, null);
        }


    }
}
