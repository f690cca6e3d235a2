// jalrero.CreateVideo.Service.ExprotVideoService: the videos to export and the history of exported items, written from its caller (ExprotProgressPresenter).
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using jalrero.CreateVideo.DbEntity;
using jalrero.CreateVideo.IDao;
using jalrero.CreateVideo.IService;

namespace jalrero.CreateVideo.Service
{
    /// <summary>
    /// 导出视频
    /// </summary>
    public class ExprotVideoService : IExprotVideoService, IServiceBase
    {
        private readonly ICreateVideoDao _createVideoDao;

        public ExprotVideoService(ICreateVideoDao createVideoDao)
        {
            _createVideoDao = createVideoDao;
        }

        public IList<VideoDetails> GetAllVideoDetails()
        {
            return _createVideoDao.GetVideoDetailsList();
        }

        public void InsertHistoryDataByTransferList(IList<VideoDetails> list)
        {
            _createVideoDao.InsertHistoryDataByTransferList(list);
        }
    }
}
