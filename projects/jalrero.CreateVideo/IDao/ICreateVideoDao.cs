using jalrero.CreateVideo.ViewEntity;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System;
using jalrero.CreateVideo.Common;
using jalrero.CreateVideo.DbEntity;

namespace jalrero.CreateVideo.IDao
{
    /// <summary>
    /// CreateVideoDao的接口（由其实现类和调用处写出）
    /// </summary>
    public interface ICreateVideoDao
    {
        Sp_itemContent GetItemContent(int itemid);
        Sp_item GetBySp_item(int itemId);
        void UpdateSp_itemById(Sp_item spitem);
        IList<Sp_item> GetSp_ItemList();
        void DeleteSpitemById(int id);
        void UpdateSpItemAndSpPictures(Sp_item item, IList<Sp_pictures> listpic);
        IList<Sp_item> GetSerachLikeNameSpitem(string searchName);
        void DeleteVideoDetails(string onlinekey);
        void DeleteVideoDetails(int itemId);
        void DeleteAllVideoDetails();
        IList<Sp_pictures> GetSpPictrues(int itemId);
        IList<Sp_property> GetSpPropertyPic(int itemId);
        IList<Sp_pictures> GetMainPicList(int itemId);
        IList<Sp_pictures> GetSpPicturesByPicIndexList(int itemId);
        void UpdateSppictures(Sp_pictures spPic);
        void UpdateSppictures(List<Sp_pictures> spPicList);
        VideoDetails GetVideoDetailsByOnlinkey(string onlinekey);
        IList<VideoDetails> GetVideoDetailsList();
        void InserVideoDetails(VideoDetails videoDetails);
        IList<VideoDetails> GetVideoDetails(string searchName);
        void InsertHistoryDataByTransferList(IList<VideoDetails> list);
        ItemPicViewEntity GetItemContentWithPicsByIds(int itemId);
    }
}
