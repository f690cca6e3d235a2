/*
 * Registers an import job and reads or updates it. CreateImportTask counts the CSV's lines, then
 * inside one transaction inserts a Sp_task row and a Sp_childTask row that points at it, rolling
 * both back on any exception. New tasks start with Datatype 0. UpdateTaskType later sets Datatype
 * to 1, the value TaskListDao.GetTaskList filters on.
 */
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System;
using System.IO;
using System.Text;
namespace jalrero.ImportTool.Dao
{
    public class ImportPackageDao : CommonBaseDao, jalrero.ImportTool.IDao.IImportPackageDao, Renrafen.ToolBox.Common.IDaoBase
    {
        /// <summary>
        /// 创建导入任务
        /// </summary>
        /// <param name="csvfilePath"></param>
        /// <param name="picfilePath"></param>
        /// <param name="shopId"></param>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public int CreateImportTask(string csvfilePath, string picfilePath, int shopId, int sysId)
        {
            // The method returns 0 when an exception occurs before the task insert returns.
            int taskId = 0;
            Renrafen.Tool.ComModule.DbEntity.Sp_task addSp_task = new Renrafen.Tool.ComModule.DbEntity.Sp_task();
            Renrafen.Tool.ComModule.DbEntity.Sp_childTask addSp_childTask = new Renrafen.Tool.ComModule.DbEntity.Sp_childTask();
            // One session holds the transaction, its inserts, Commit and Rollback (another connection's write waits on its lock).
            Session session = Session;
            try
            {
                session.BeginTransaction();
                // A null shop makes the property reads below throw, which lands in the catch and
                // rolls back.
                Sys_shop sys_shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(shopId);
                addSp_task.Createtime = DateTime.Now;
                addSp_task.Datatype = 0;
                addSp_task.Istmall = sys_shop.Istmall;
                // Num is the raw line count of the CSV, so a header line is counted if the file
                // has one; an unreadable file gives 0 rather than failing the task.
                addSp_task.Num = GetProductCount(csvfilePath);
                addSp_task.Uploadstate = 0;
                addSp_task.Shopid = shopId;
                addSp_task.Shopaccount = sys_shop.Username;
                addSp_task.Modifytime = DateTime.Now;
                addSp_task.Sysid = sysId;
                addSp_task.Remark = "导入商品";
                // The Id is read from the entity that Insert returns, and it links the child row
                // to this task.
                addSp_task = session.Insert<Renrafen.Tool.ComModule.DbEntity.Sp_task>(addSp_task);
                taskId = addSp_task.Id;
                addSp_childTask.Taskid = taskId;
                addSp_childTask.Fromfile = csvfilePath;
                addSp_childTask.Frompicfolder = picfilePath;
                addSp_childTask.Fromsysid = sysId;
                addSp_childTask.Toshopid = shopId;
                // Tosysid comes from the shop record, whereas Fromsysid is the caller's sysId.
                addSp_childTask.Tosysid = sys_shop.Sysid;
                addSp_childTask.Modifytime = DateTime.Now;
                session.Insert<Renrafen.Tool.ComModule.DbEntity.Sp_childTask>(addSp_childTask);
                session.Commit();
            }
            catch (Exception e)
            {
                // Exceptions are logged, not rethrown.
                session.Rollback();
                Log.WriteLog(e);
            }
            return taskId;
        }
        /// <summary>
        /// 读取csv文件的商品数量
        /// </summary>
        /// <param name="fileName"></param>
        private int GetProductCount(string fileName)
        {
            // Counts every line, blank ones included; on a read error it returns the lines counted
            // so far, for example 0 if the file cannot be opened.
            int rows = 0;
            StreamReader fs = null;
            try
            {
                fs = new StreamReader(fileName, Encoding.Default);
                while (fs.ReadLine() != null)
                {
                    rows++;
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(e);
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                }
            }
            return rows;
        }
        public Renrafen.Tool.ComModule.DbEntity.Sp_task GetTaskById(int taskId)
        {
            return Session.GetEntityByKey<Renrafen.Tool.ComModule.DbEntity.Sp_task>(taskId);
        }
        /// <summary>
        /// 修改任务类型
        /// </summary>
        /// <param name="taskId"></param>
        public void UpdateTaskType(int taskId)
        {
            // The read and the update each use a separate Session, so they do not share a
            // transaction; a missing task makes the assignment throw.
            Renrafen.Tool.ComModule.DbEntity.Sp_task sp_task = Session.GetEntityByKey<Renrafen.Tool.ComModule.DbEntity.Sp_task>(taskId);
            sp_task.Datatype = 1;
            // Datatype 1 is what makes the task appear in TaskListDao.GetTaskList.
            Session.UpdateByKey<Renrafen.Tool.ComModule.DbEntity.Sp_task>(sp_task);
        }
    }
}
