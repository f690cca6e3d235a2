using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using jalrero.CreateVideo.DbEntity;
using jalrero.CreateVideo.IDao;
using jalrero.CreateVideo.IService;

namespace jalrero.CreateVideo.IService
{
    /// <summary>
    /// SetVideoPicAndAudioService的接口（由其实现类和调用处写出）
    /// </summary>
    public interface ISetVideoPicAndAudioService
    {
        Sp_item GetSpitemById(int id);
        void UpdateSpItemAndSpPictures(Sp_item item, IList<Sp_pictures> listpic);
        IList<Sp_pictures> GetMainPicList(int itemId);
        string ToolCode { get; set; }
    }
}
