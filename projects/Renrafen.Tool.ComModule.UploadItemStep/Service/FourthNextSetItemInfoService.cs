/*
 * Service front for the item-info step. It holds one IFourthNextSetItemInfoDao and forwards
 * UpdateTaskDetail and GetViewEntityList to it unchanged, adding no logic of its own.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.UploadItemStep.IDao;
using Renrafen.Tool.ComModule.UploadItemStep.ViewEntity;
using Renrafen.Tool.ComModule.UploadItemStep.IService;

namespace Renrafen.Tool.ComModule.UploadItemStep.Service
{
    public class FourthNextSetItemInfoService : CommonBaseService,IFourthNextSetItemInfoService
    {
        private IFourthNextSetItemInfoDao _fourthNextSetItemInfoDao;

        public FourthNextSetItemInfoService(IFourthNextSetItemInfoDao FourthNextSetItemInfoDao)
        {
            _fourthNextSetItemInfoDao = FourthNextSetItemInfoDao;
            RegisterDao(_fourthNextSetItemInfoDao);//强制性登记DAO,以便他们之间的Session统一.
        }

        /// <summary>
        /// 更新任务详情
        /// </summary>
        /// <param name="uploadTaskDetailList"></param>
        public void UpdateTaskDetail(IList<Sp_uploadTaskDetail> uploadTaskDetailList)
        {
             // Row matching, field copying and timestamps all happen in the DAO; see
             // FourthNextSetItemInfoDao.UpdateTaskDetail.
             _fourthNextSetItemInfoDao.UpdateTaskDetail(uploadTaskDetailList);
        }

        /// <summary>
        /// 获取视图实体
        /// </summary>
        /// <param name="spTask"></param>
        /// <returns></returns>
        public IList<SetItemInfoViewEntity> GetViewEntityList(Sp_task spTask)
        {
            // Returns the DAO's list as is. An empty list means no cover-upload detail row matched
            // a live item.
            return _fourthNextSetItemInfoDao.GetViewEntityList(spTask);
        }
    }
}
