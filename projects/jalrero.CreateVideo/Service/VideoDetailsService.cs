// jalrero.CreateVideo.Service.VideoDetailsService: the made videos (list, search, delete) and the reset of the items for making them again, written from its caller (VideoDetailsPresenter).
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using jalrero.CreateVideo.DbEntity;
using jalrero.CreateVideo.IDao;
using jalrero.CreateVideo.IService;

namespace jalrero.CreateVideo.Service
{
    /// <summary>
    /// 主图视频详情
    /// </summary>
    public class VideoDetailsService : IVideoDetailsService, IServiceBase
    {
        private readonly ICreateVideoDao _createVideoDao;
        private readonly IEditPicAndAddAudioService _editPicAndAddAudioService;

        public VideoDetailsService(ICreateVideoDao createVideoDao, IEditPicAndAddAudioService editPicAndAddAudioService)
        {
            _createVideoDao = createVideoDao;
            _editPicAndAddAudioService = editPicAndAddAudioService;
        }

        public IList<VideoDetails> GetVideoDetailsList()
        {
            return _createVideoDao.GetVideoDetailsList();
        }

        public IList<VideoDetails> GetVideoDetails(string searchName)
        {
            return _createVideoDao.GetVideoDetails(searchName);
        }

        /// <summary>
        /// 商品可再次生成视频
        /// </summary>
        public void UpdateSpitem()
        {
            _editPicAndAddAudioService.UpdateSpItem();
        }

        public void OnDeleteItem(int itemId)
        {
            _createVideoDao.DeleteVideoDetails(itemId);
        }
    }
}
