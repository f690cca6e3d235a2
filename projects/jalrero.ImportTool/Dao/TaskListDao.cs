/*
 * Lists import tasks and removes them together with their data. DeleteTask reads the task's Remark
 * first. In one transaction it then deletes the task, its child tasks and its items, plus rows in
 * the per-item tables keyed by the gathered item ids. After Commit it deletes the task's picture
 * folder and the matching content-picture folders. The other methods are single-statement reads
 * and writes for child tasks, items and item properties, each on a fresh Session.
 */
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
namespace jalrero.ImportTool.Dao
{
    public class TaskListDao : CommonBaseDao, jalrero.ImportTool.IDao.ITaskListDao, Renrafen.ToolBox.Common.IDaoBase
    {
        public IList<Sp_task> GetTaskList()
        {
            // Only tasks with dataType 1 are returned, most recently modified first.
            return Session.GetEntityListByWhere<Sp_task>("dataType={0} order by modifyTime desc", (int)1);
        }
        /// <summary>
        /// 删除任务
        /// </summary>
        /// <param name="taskId"></param>
        public void DeleteTask(int taskId)
        {
            // The session is captured once so BeginTransaction, the deletes, Commit and Rollback act
            // on the same connection (another connection's write waits on this transaction's lock).
            Session session = Session;
            try
            {
                string itemIds = string.Empty;
                string remark = string.Empty;
                // This read happens before BeginTransaction; the Remark names the task's picture
                // folder under pic\ImportTool and stays empty when the task is missing.
                Sp_task sp_task = session.GetEntityByKey<Sp_task>(taskId);
                if (sp_task != null)
                {
                    remark = sp_task.Remark;
                }
                session.BeginTransaction();
                //先删除任务、子任务
                session.DeleteByKey<Sp_task>(taskId);
                session.DeleteByWhere<Sp_childTask>("taskId={0}", taskId);
                //查询任务中的商品
                IList<int> itemIdList = session.GetIdListByWhere<Sp_item>("taskId={0}", taskId);
                for (int i = 0; i < itemIdList.Count; i++)
                {
                    itemIds += itemIdList[i] + ",";
                }
                // For ids 5 and 7 the loop builds "5,7," and trimming yields "5,7", the list
                // spliced into the IN clauses.
                itemIds = itemIds.TrimEnd(',');
                // When the task has no items, every item-related delete is skipped; an empty IN ()
                // list would not be valid MySQL.
                if (!string.IsNullOrEmpty(itemIds))
                {
                    //删除任务中的商品
                    session.ExecuteNonQuery("delete from sp_item where taskId={0}", taskId);
                    session.ExecuteNonQuery("delete from Sp_waitDownloadItem where taskId ={0}", taskId);
                    //删除商品自定义属性
                    session.ExecuteNonQuery("delete from Sp_customProperty where itemId in (" + itemIds + ")");
                    session.ExecuteNonQuery("delete from Sp_customPropertyValue where itemId in  (" + itemIds + ")");
                    session.ExecuteNonQuery("delete from Sp_foodSecurity where itemId in  (" + itemIds + ")");
                    session.ExecuteNonQuery("delete from Sp_itemContent where itemId in  (" + itemIds + ")");
                    session.ExecuteNonQuery("delete from Sp_pictures where itemId in  (" + itemIds + ")");
                    session.ExecuteNonQuery("delete from Sp_sellProperty where itemId in  (" + itemIds + ")");
                    session.ExecuteNonQuery("delete from Sp_shopSort where itemId in  (" + itemIds + ")");
                    session.ExecuteNonQuery("delete from Sp_sysSort where itemId in  (" + itemIds + ")");
                    //删除阿里巴巴商品数据
                    session.ExecuteNonQuery("delete from Sp_ixvonexItem where itemId in  (" + itemIds + ")");
                }
                // Folders are touched only after Commit, so a database failure leaves the files in
                // place.
                session.Commit();
                //删除图片文件夹
                string picPath = AppConfig.CurrentDomainDirectory + "pic\\ImportTool\\" + remark + "\\";
                if (Directory.Exists(picPath))
                {
                    Directory.Delete(picPath, true);
                }
                string contentPicPath = AppConfig.CurrentDomainDirectory + "pic\\contentPic\\";
                if (Directory.Exists(contentPicPath))
                {
                    DirectoryInfo contentPicFloder = new DirectoryInfo(contentPicPath);
                    int charDirectName = 0;
                    // 从后往前删除        
                    for (int i = contentPicFloder.GetDirectories().Length - 1; i > 0; i--)
                    {
                        // A name longer than 10 characters has its part after character 10
                        // converted to an item id; for example, a 12-character name ending in "42"
                        // gives 42. Such a folder is kept unless that id belongs to this task.
                        // Names of 10 characters or fewer skip this check and are deleted.
                        if (contentPicFloder.GetDirectories()[i].Name.Length > 10)
                        {
                            charDirectName = DataConvert.ToInt(contentPicFloder.GetDirectories()[i].Name.Substring(10));
                            if (!itemIdList.Contains(charDirectName))
                            {
                                continue;
                            }
                        }
                        Directory.Delete(AppConfig.CurrentDomainDirectory + "pic\\contentPic\\" + contentPicFloder.GetDirectories()[i].Name, true);
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are logged and not rethrown, so the caller gets no sign of failure.
                session.Rollback();
                Log.WriteLog(e);
            }
        }
        /// <summary>
        /// 获取子任务列表
        /// </summary>
        /// <param name="taskIds"></param>
        /// <returns></returns>
        public IList<Sp_childTask> GetChildTasksList(string taskIds)
        {
            // Keeps only entries that parse as integers, so " 3, x,5" becomes "3,5" and only
            // numbers reach the IN clause; a null taskIds is treated as empty.
            IList<string> safeIds = new List<string>();
            foreach (string id in (taskIds ?? string.Empty).Split(','))
            {
                int value;
                if (int.TryParse(id.Trim(), out value))
                {
                    safeIds.Add(value.ToString());
                }
            }
            return Session.GetEntityListByWhere<Sp_childTask>("taskId in (" + string.Join(",", safeIds) + ")");
        }
        /// <summary>
        /// 根据taskId取Sp_task
        /// </summary>
        /// <param name="taskId"></param>
        /// <returns></returns>
        public Sp_task GetTaskById(int taskId)
        {
            Session session = this.Session;
            return session.GetEntityByKey<Sp_task>(taskId);
        }

        /// <summary>
        /// 删除商品销售属性
        /// </summary>
        /// <param name="itemId"></param>
        public void DeleteIsSellProperty(int itemId)
        {
            Session session = this.Session;
            // Removes only the item's sale-property rows (isSellPro = 1) and leaves its other
            // Sp_property rows.
            session.DeleteByWhere<Sp_property>("itemId = {0} and isSellPro = 1", itemId);
        }
        /// <summary>
        /// 批量插入商品属性
        /// </summary>
        /// <param name="proList"></param>
        public void InsertSpPro(IList<Sp_property> proList)
        {
            Session session = this.Session;
            // The whole list goes to InsertList on one Session.
            session.InsertList<Sp_property>(proList);
        }
        /// <summary>
        /// 查询商品属性列表
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<Sp_property> GetSpPropertyList(int itemId)
        {
            Session session = this.Session;
            return session.GetEntityListByWhere<Sp_property>("itemId={0}", itemId);
        }
        /// <summary>
        /// 查询商品 列表
        /// </summary>
        /// <param name="taskId"></param>
        /// <returns></returns>
        public IList<Sp_item> getItemidsByTaskId(int taskId)
        {
            Session session = this.Session;
            // Returns whole Sp_item entities for the task, not just their ids.
            return session.GetEntityListByWhere<Sp_item>("taskId = {0}", taskId);
        }
    }
}
