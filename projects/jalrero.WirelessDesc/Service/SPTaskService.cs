/*
 * Thin task service: most methods pass straight through to ISPTaskDao, while GetLastOperateInfo
 * turns a saved task's Uploadstate into the resume prompt shown to the user and asks
 * ISelectDescItemDao for pending counts.
 */
using System.Collections.Generic;
using jalrero.WirelessDesc.IService;
using Renrafen.ToolBox.DbEntity;
using jalrero.WirelessDesc.DbEntity;
using jalrero.WirelessDesc.IDao;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.DbEntity;

namespace jalrero.WirelessDesc.Service
{
    public class SPTaskService : jalrero.WirelessDesc.IService.ISPTaskService, Renrafen.ToolBox.Common.IServiceBase
    {
        private ISPTaskDao _spTaskDao;
        private ISelectDescItemDao _selectDescItemDao;
        public SPTaskService(ISPTaskDao spTaskDao, ISelectDescItemDao SelectDescItemDao)
        {
            _spTaskDao = spTaskDao;
            _selectDescItemDao = SelectDescItemDao;
        }

        #region ISPTaskService 成员

        public Sp_task GetSpTask()
        {
            return _spTaskDao.GetSpTask();
        }

        /// <summary>
        /// A null task, or an Uploadstate other than 1, 2 or 3, gives an empty string. For state 2,
        /// pending downloads take priority: 3 waiting downloads and 5 waiting generations give the
        /// download prompt, 0 and 5 give the generation prompt, and 0 and 0 fall through to the
        /// same prompt as state 3. A null list counts as zero.
        /// </summary>
        public string GetLastOperateInfo(Sp_task task)
        {
            if (task == null)
            {
                return string.Empty;
            }
            if (task.Uploadstate == 1)
            {
                return "您上次选择了生成网店(" + task.Shopaccount + ")的商品详情，是否继续选择要生成手机详情的商品？";
            }
            else if (task.Uploadstate == 2)
            {
                int waitDownloadCount=0;
                // Both pending counts are fetched with state argument 0 for this task and shop
                // before either is checked.
                IList<Sp_waitDownloadItem> listSpWaitDownloadItem = _selectDescItemDao.GetAllWaitDownloadItem(task.Id,task.Shopid,0);
                if (listSpWaitDownloadItem != null)
                {
                    waitDownloadCount = listSpWaitDownloadItem.Count;
                }
                
                int waitGenerateCount = 0;
                IList<Sp_generateItem> listGenerateItem = _selectDescItemDao.GetAllGenerateItem(task.Id, task.Shopid, 0);
                if (listGenerateItem != null)
                {
                    waitGenerateCount = listGenerateItem.Count;
                }

                if (waitDownloadCount > 0)
                {
                    return "您的网店(" + task.Shopaccount + ")上次下载商品详情时还有"+waitDownloadCount+"条商品未下载，是否继续下载并生成手机详情？";
                }
                else if (waitGenerateCount > 0)
                {
                    return "您的网店(" + task.Shopaccount + ")上次生成手机商情时还有"+waitGenerateCount+"条商品未生成手机详情，是否继续生成并导出数据包？";
                }
                else 
                {
                    return "您网店(" + task.Shopaccount + ")上次生成的手机详情尚未处理，是否继续？";
                }
            }
            else if (task.Uploadstate == 3)
            {
                return "您网店(" + task.Shopaccount + ")上次生成的手机详情尚未处理，是否继续？";
            }

            return string.Empty;
        }

        public Sp_taskParms GetSpTaskParmsById(int taskId)
        {
            return _spTaskDao.GetSpTaskParmsById(taskId);
        }

        public Sp_task AddTask(Sys_shop shop,int state,int genarateWhenHas)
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
