/*
 * Creates, reads, updates and clears the tool's task record and its parameter row. AddTask inserts
 * the task first and adds the parameter row, linked by the new task id, only when the insert gave
 * a positive id. DeleteAllTask clears the task tables together with the download, generate, item,
 * sort, property and picture tables listed in it.
 */
using System;
using jalrero.ToTaoBaoDataPackage.IDao;
using Renrafen.ToolBox.Common;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.DbEntity;
using jalrero.ToTaoBaoDataPackage.DbEntity;
using jalrero.ToTaoBaoDataPackage.Common;

namespace jalrero.ToTaoBaoDataPackage.Dao
{
    public class SPTaskDao:CommonBaseDao,ISPTaskDao
    {
        public Sp_task GetSpTask()
        {
             // With no condition, this returns the first task row the session finds in the table.
             return Session.GetFristEntityByWhere<Sp_task>();
        }
        public Sp_taskParms GetSpTaskParmsById(int taskId)
        {
            return Session.GetFristEntityByWhere<Sp_taskParms>("taskId={0}", taskId);
        }

        public Sp_task AddTask(Sys_shop shop, int state,int genarateWhenHas)
        {
            Sp_task task = new Sp_task();
            // New tasks always get system id 1 and upload state 1. The shop must not be null,
            // since its id, name and Tmall flag are read.
            task.Sysid = 1;
            task.Shopid = shop.Id;
            task.Shopaccount = shop.Name;
            task.Istmall = shop.Istmall;
            task.Uploadstate = 1;
            task.Createtime = DateTime.Now;
            // The entity returned by Insert replaces the local one, and its Id is then checked to
            // decide whether parameters are written.
            task = Session.Insert<Sp_task>(task);
            if (task.Id > 0)
            {
                Sp_taskParms parms = new Sp_taskParms();
                parms.Itemstate = state;
                parms.Taskid = task.Id;
                parms.Genaratewhenhas = genarateWhenHas;
                parms.Modifytime = DateTime.Now;
                parms.Createtime = DateTime.Now;
                Session.Insert<Sp_taskParms>(parms);
            }
            return task;
        }

        public void DeleteAllTask()
        {
            // The property is read once here so that all twelve deletes share one session instead
            // of building a new one per table.
            Session session = Session;
            session.DeleteByWhere<Sp_task>();
            session.DeleteByWhere<Sp_taskParms>();
            session.DeleteByWhere<Sp_waitDownloadItem>();
            session.DeleteByWhere<Sp_generateItem>();
            session.DeleteByWhere<Sp_item>();
            session.DeleteByWhere<Sp_foodSecurity>();
            session.DeleteByWhere<Sp_itemContent>();
            session.DeleteByWhere<Sp_shopSort>();
            session.DeleteByWhere<Sp_sysSort>();
            session.DeleteByWhere<Sp_property>();
            session.DeleteByWhere<Sp_sellProperty>();
            session.DeleteByWhere<Sp_pictures>();

        }

        public void UpdateTask(Sp_task task)
        {
            Session.UpdateByKey<Sp_task>(task);
        }
    }
}
