using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using jalrero.CreateVideo.IDao;
using jalrero.CreateVideo.IService;

namespace jalrero.CreateVideo.IService
{
    /// <summary>
    /// VideoSettingService的接口（由其实现类和调用处写出）
    /// </summary>
    public interface IVideoSettingService
    {
        Sp_item GetBySp_item(int itemId);
        IList<Sp_item> GetSp_ItemList();
        void DeleteAllVideoDetails();
        string ToolCode { get; set; }
    }
}
