using jalrero.CreateVideo.ViewEntity;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Linq;
using System;
using jalrero.CreateVideo.Common;
using jalrero.CreateVideo.DbEntity;
using jalrero.CreateVideo.IDao;
using jalrero.CreateVideo.IService;

namespace jalrero.CreateVideo.IService
{
    /// <summary>
    /// EditPicAndAddAudioService的接口（由其实现类和调用处写出）
    /// </summary>
    public interface IEditPicAndAddAudioService
    {
        IList<Sp_item> GetSpItemList();
        void DeleteSp_itemById(int id);
        IList<Sp_item> GetSerachLikeNameSpitem(string searchName);
        void UpdateSpItem();
        void BatchUpdateAudio(int itemId, string audioPath);
        IDictionary<int, ItemPicViewEntity> ReplacePic();
    }
}
