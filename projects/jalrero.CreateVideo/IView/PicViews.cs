// jalrero.CreateVideo.IView: the interfaces of the picture-choosing dialogs, written from their presenter's calls (SetVideoPicAndAudioPresenter).
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using jalrero.CreateVideo.IPresenter;
using jalrero.CreateVideo.ViewEntity;

namespace jalrero.CreateVideo.IView
{
    /// <summary>
    /// 设置一个商品的视频图片与背景音乐
    /// </summary>
    public interface ISetVideoPicAndAudioView
    {
        ISetVideoPicAndAudioPresenter SetVideoPicAndAudioPresenter { get; set; }
        void ShowView(IDictionary<int, ItemPicViewEntity> dicItemPicViewEntity, int itemId);
    }

    /// <summary>
    /// 选一张图片（替换视频中的一张图片）
    /// </summary>
    public interface ISetSingleVideoPicView
    {
        void ShowView(ItemPicViewEntity viewEntity, IList<Sp_pictures> listpic);
        string GetPicLocation();
    }

    /// <summary>
    /// 重新选择视频的全部图片
    /// </summary>
    public interface ISetMultipleVideoPicView
    {
        void ShowView(ItemPicViewEntity viewEntity, IList<Sp_pictures> listpic);
        IList<string> GetIamgeLocationList();
    }
}
