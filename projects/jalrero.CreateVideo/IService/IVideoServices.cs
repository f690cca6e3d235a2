// jalrero.CreateVideo.IService: the interfaces of the video services, written from their presenters' calls (CreateVideoDetailsPresenter, VideoDetailsPresenter, ExprotProgressPresenter).
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using jalrero.CreateVideo.DbEntity;

namespace jalrero.CreateVideo.IService
{
    /// <summary>
    /// 生成主图视频
    /// </summary>
    public interface ICreateVideoDetailsService
    {
        event CreateVideoEndHandler CreateVideoEnd;
        event CreateProgressChangedHandler CreateVideoItemInfoProgressChanged;
        string ToolCode { get; set; }
        void Start(IList<Sp_item> sp_itemList);
        void CreateMainIamgeVideo(Sp_item spitem);
    }

    /// <summary>
    /// 主图视频详情
    /// </summary>
    public interface IVideoDetailsService
    {
        IList<VideoDetails> GetVideoDetailsList();
        IList<VideoDetails> GetVideoDetails(string searchName);
        void UpdateSpitem();
        void OnDeleteItem(int itemId);
    }

    /// <summary>
    /// 导出视频
    /// </summary>
    public interface IExprotVideoService
    {
        IList<VideoDetails> GetAllVideoDetails();
        void InsertHistoryDataByTransferList(IList<VideoDetails> list);
    }
}
