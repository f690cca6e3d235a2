/*
 * Manages the batch-edit task record and tells the user where the last run stopped. Adding,
 * fetching, updating and deleting tasks go straight to ISpTaskDao. GetLastOperateInfo turns the
 * task's upload state into a message. The item count and the pending-row count behind that message
 * come through IUploadDao for CommonData.Task, not for the task passed in, so CommonData.Task must
 * be set before the call.
 */
using System.Collections.Generic;
using jalrero.BatchEdit.DbEntity;
using jalrero.BatchEdit.DbEntity.Enum;
using jalrero.BatchEdit.IDao;
using jalrero.BatchEdit.IService;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.DbEntity;
using jalrero.BatchEdit.Common;

namespace jalrero.BatchEdit.Service
{
    public class SpTaskService : ISpTaskService
    {
        private ISpTaskDao _spTaskDao;
        private IUploadDao _uploadDao;

        public SpTaskService(ISpTaskDao spTaskDao, IUploadDao uploadDao) 
        {
            _spTaskDao = spTaskDao;
            _uploadDao = uploadDao;
        }

        public void  DeleteAllTask()
        {
            _spTaskDao.DeleteAllTask();
        }

        public Sp_task AddTask(Sys_shop shop)
        {
            return _spTaskDao.AddTask(shop);
        }

        public Sp_task GetSpTask()
        {
            return _spTaskDao.GetSpTask();
        }

        public void UpdateTask(Sp_task task)
        {
            _spTaskDao.UpdateTask(task);
        }

        /// <summary>
        /// Returns an empty string for a null task.
        /// </summary>
        public string GetLastOperateInfo(Sp_task task)
        {
            if (task == null)
            {
                return string.Empty;
            }
            // GetAllSpItem runs before any state check, so CommonData.Task is needed even when the
            // chosen message does not show the count.
            int allItemCount = GetAllSpItem();
            if (task.Uploadstate == (int)Sp_task.UploadStateEnum.eSelectShop)
            {
                return "您上次选择的网店(" + task.Shopaccount + ")还没选择商品";
            }
            if (task.Uploadstate == (int)Sp_task.UploadStateEnum.eSelectItem)
            {
                return "您上次正在选择网店(" + task.Shopaccount + ")要修改的商品";
            }
            if (task.Uploadstate == (int)Sp_task.UploadStateEnum.eSelectEditData)
            {
                return "您上次修改的" + task.Shopaccount + "网店的" + allItemCount + "商品暂未提交上传";
            }
            // In the upload state the message is shown only while failed or waiting rows remain;
            // with none left, and for any state not matched above, the generic restart message is
            // returned.
            if (task.Uploadstate == (int)Sp_task.UploadStateEnum.eUploadData && GetNeedUploadItemCount() > 0)
            {
                return "您上次修改的" + task.Shopaccount + "网店的" + allItemCount + "条商品有部分待上传或上传失败";
            }

            return "上传过程出现异常，请重新开始";
        }

        /// <summary>
        /// 获取需要上传的条数
        /// </summary>
        /// <returns></returns>
        private int GetNeedUploadItemCount()
        { 
            // Failed and waiting rows are counted separately for the current task's shop, with an
            // empty search name, and then summed.
            int failCount = _uploadDao.GetUploadTaskDetails(CommonData.Task.Shopid, Sp_uploadTaskDetail.UploadStateEnum.UploadFail, string.Empty, CommonData.Task.Id).Count;
            int waitCount = _uploadDao.GetUploadTaskDetails(CommonData.Task.Shopid, Sp_uploadTaskDetail.UploadStateEnum.WaitUpload, string.Empty, CommonData.Task.Id).Count;
            return failCount + waitCount;
        }

        /// <summary>
        /// 获得任务中备批量修改网店的所有商品
        /// </summary>
        /// <returns></returns>
        private int GetAllSpItem() 
        {
            IList<Sp_item> itemWaitUploadList= _uploadDao.GetSpItemListByTaskId(CommonData.Task.Id);
            // A null list from the DAO counts as zero items.
            if (itemWaitUploadList == null)
            {
                return 0;
            }
            return itemWaitUploadList.Count;
        }
    }
}
