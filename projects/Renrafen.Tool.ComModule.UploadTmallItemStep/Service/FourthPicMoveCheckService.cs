// Renrafen.Tool.ComModule.UploadTmallItemStep.Service.FourthPicMoveCheckService: the Tmall picture step's service, which no part holds; it
// hands its calls to the Tmall FourthPicMoveCheckDao, as the Taobao steps' copy (UploadItemStep) does.
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.UploadTmallItemStep.IDao;
using Renrafen.Tool.ComModule.UploadTmallItemStep.IService;

namespace Renrafen.Tool.ComModule.UploadTmallItemStep.Service
{
    /// <summary>
    /// 图片搬家检测服务
    /// </summary>
    public class FourthPicMoveCheckService : CommonBaseService, IFourthPicMoveCheckService
    {
        private IFourthPicMoveCheckDao _fourthPicMoveCheckDao = null;

        public FourthPicMoveCheckService(IFourthPicMoveCheckDao FourthPicMoveCheckDao)
        {
            _fourthPicMoveCheckDao = FourthPicMoveCheckDao;
            RegisterDao(_fourthPicMoveCheckDao);
        }

        public IList<int> GetItemIdForTaskId(Sp_task spTask)
        {
            return _fourthPicMoveCheckDao.GetItemIdForTaskId(spTask.Id);
        }

        public Dictionary<int, Sp_item> GetDicItemIdAndSpItem(Dictionary<int, string> dicItemIdAndNeedMovePicCount)
        {
            return _fourthPicMoveCheckDao.GetDicItemIdAndSpItem(dicItemIdAndNeedMovePicCount);
        }

        public void InsertUploadTaskDetailList(int taskId)
        {
            _fourthPicMoveCheckDao.InsertUploadTaskDetailList(taskId);
        }
    }
}
