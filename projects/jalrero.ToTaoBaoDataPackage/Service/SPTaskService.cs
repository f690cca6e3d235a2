/*
 * Task service that forwards task reads and writes to ISPTaskDao and builds a one-line summary of
 * the last task. GetLastOperateInfo is the only method with logic, and it also reads pending
 * download items through ISelectDescItemDao.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using jalrero.ToTaoBaoDataPackage.IDao;

namespace jalrero.ToTaoBaoDataPackage.Service
{
    public class SPTaskService:IService.ISPTaskService, Renrafen.ToolBox.Common.IServiceBase
    {
        private ISPTaskDao _spTaskDao;
        private ISelectDescItemDao _selectDescItemDao;
        public SPTaskService(ISPTaskDao spTaskDao, ISelectDescItemDao SelectDescItemDao)
        {
            this._spTaskDao = spTaskDao;
            this._selectDescItemDao = SelectDescItemDao;
        }

        #region ISPTaskService 成员

        public Sp_task GetSpTask()
        {
            return _spTaskDao.GetSpTask();
        }

        /// <summary>
        /// Returns an empty string for no task and the unfinished notice when Uploadstate is 1.
        /// Otherwise it returns a message with Modifytime, which includes the number of
        /// wait-download items when that number is above zero.
        /// </summary>
        public string GetLastOperateInfo(Sp_task task)
        {
            if (task==null)
            {
                return string.Empty;
            }

            if (task.Uploadstate == 1)
            {
                //上次生成代销包意外终止（数据库断开连接）
                return "上次商品代销数据包尚未制作完毕。"; 
            }

            //读取上次任务生成情况
            int count = 0;
            // Items are looked up by task id and shop id, with 0 as the last argument. A null list
            // counts as zero items.
            IList<Sp_waitDownloadItem> listSpWaitDownloadItem = this._selectDescItemDao.GetAllWaitDownloadItem(task.Id, task.Shopid, 0);
            if (listSpWaitDownloadItem!=null)
            {
                count = listSpWaitDownloadItem.Count;
            }
            if (count>0)
            {
                return "上次制作代销数据包(" + task.Modifytime + ")，选择了" + count + "条商品";
            }

            return "上次制作代销数据包(" + task.Modifytime + ")，尚未制作完毕";
        }

        public jalrero.ToTaoBaoDataPackage.DbEntity.Sp_taskParms GetSpTaskParmsById(int taskId)
        {
            return _spTaskDao.GetSpTaskParmsById(taskId);
        }

        public Sp_task AddTask(Renrafen.ToolBox.DbEntity.Sys_shop shop, int state, int genarateWhenHas)
        {
            return _spTaskDao.AddTask(shop, state, genarateWhenHas);
        }

        public void DeleteAllTask()
        {
            _spTaskDao.DeleteAllTask();
        }

        public void UpdateTask(Sp_task task)
        {
            _spTaskDao.UpdateTask(task);
        }

        #endregion
    }
}
