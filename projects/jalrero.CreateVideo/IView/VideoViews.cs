// jalrero.CreateVideo.IView: the interfaces of the video steps' views, written from their presenters' calls (EditPicAndAddAudio, VideoSetting, CreateVideoDetails, VideoDetails, ExprotProgress, ExprotVideo).
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using jalrero.CreateVideo.DbEntity;
using jalrero.CreateVideo.IPresenter;

namespace jalrero.CreateVideo.IView
{
    /// <summary>
    /// 设置视频图片及添加背景音乐
    /// </summary>
    public interface IEditPicAndAddAudioView
    {
        IEditPicAndAddAudioPresenter EditPicAndAddAudioPresenter { get; set; }
        void ShowView(IList<Sp_item> listSp_item);
    }

    /// <summary>
    /// 视频设置
    /// </summary>
    public interface IVideoSettingView
    {
        void ShowView(IVideoSettingPresenter presenter);
    }

    /// <summary>
    /// 生成视频进度
    /// </summary>
    public interface ICreateVideoProgressView
    {
        void ShowView();
        void InitialProgressBar(CreateVideoEndViewEntity viewEntity);
        void SetProgressBar(CreateVideoEndViewEntity viewEntity);
    }

    /// <summary>
    /// 主图视频详情
    /// </summary>
    public interface IVideoDetailsView
    {
        void ShowView(IVideoDetailsPresenter presenter, IList<VideoDetails> videoDetailsList, CreateVideoEndViewEntity viewEntity);
        void ShowDetailsResult(IList<VideoDetails> videoDetailsList);
    }

    /// <summary>
    /// 导出视频进度
    /// </summary>
    public interface IExprotProgressView
    {
        void ShowView(IExprotProgressPresenter presenter);
        void InitialProgressBar(int maxValue);
        void SetProgressBar(int currentValue);
    }

    /// <summary>
    /// 导出结果
    /// </summary>
    public interface IExprotVideoView
    {
        void ShowView(IExprotVideoPresenter presenter, string message);
    }
}
