/*
 * A thin service for the fourth step, where item information is filled in by hand. Both methods
 * forward to the IFourthNextSetItemInfoDao registered in the constructor. One batch-updates upload
 * task detail rows, and the other builds the view entities for a task.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.UploadTmallItemStep.IDao;
using Renrafen.Tool.ComModule.UploadTmallItemStep.IService;
using Renrafen.Tool.ComModule.UploadTmallItemStep.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.DbEntity;


namespace Renrafen.Tool.ComModule.UploadTmallItemStep.Service
{
    /// <summary>
    /// 第四步 手动填完商品信息【业务逻辑类】
    /// </summary>
    public class FourthNextSetItemInfoService : CommonBaseService, IFourthNextSetItemInfoService
    {
        private IFourthNextSetItemInfoDao _fourthNextSetItemInfoDao;
        public FourthNextSetItemInfoService(IFourthNextSetItemInfoDao FourthNextSetItemInfoDao)
        {
            _fourthNextSetItemInfoDao = FourthNextSetItemInfoDao;
            RegisterDao(_fourthNextSetItemInfoDao);
        }

        /// <summary>
        /// 批量修改上传任务明细里面的上传结果，上传时间，成功数量，失败数量
        /// </summary>
        /// <param name="uploadTaskDetailList"></param>
        /// <returns></returns>
        public void UpdateTaskDetail(IList<Sp_uploadTaskDetail> uploadTaskDetailList)
        {
            // The whole list is handed to the DAO in a single call.
            _fourthNextSetItemInfoDao.UpdateTaskDetail(uploadTaskDetailList);
        }

        public IList<SetItemInfoViewEntity> GetViewEntityList(Sp_task spTask)
        {
            // The full task entity is passed on, not only its id.
            return _fourthNextSetItemInfoDao.GetViewEntityList(spTask);
        }
    }
}
