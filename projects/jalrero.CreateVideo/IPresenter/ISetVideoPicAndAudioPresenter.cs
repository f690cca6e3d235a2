using jalrero.CreateVideo.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using jalrero.CreateVideo.Common;
using jalrero.CreateVideo.IPresenter;
using jalrero.CreateVideo.IService;
using jalrero.CreateVideo.IView;

namespace jalrero.CreateVideo.IPresenter
{
    /// <summary>
    /// SetVideoPicAndAudioPresenter的接口（由其实现类和调用处写出）
    /// </summary>
    public interface ISetVideoPicAndAudioPresenter
    {
        string GetAudioPathSpItemById(int id);
        void UpdateSpItemAndSpPictures(Sp_item item,IList<Sp_pictures> listpic);
        void Start(IDictionary<int, ItemPicViewEntity> dicItemPicViewEntity, int itemId);
        void ReplaceVideoPic(ItemPicViewEntity _currViewEntity, ref string iamgeLocation);
        void FromNewAllSetPic(ItemPicViewEntity currViewEntity);
    }
}
