// jalrero.CreateVideo.ViewEntity.ItemPicViewEntity: an item with its pictures and the picture addresses of its description, written from its callers (CreateVideoDao, EditPicAndAddAudioService, the picture presenters).
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;

namespace jalrero.CreateVideo.ViewEntity
{
    /// <summary>
    /// 商品及其图片
    /// </summary>
    public class ItemPicViewEntity
    {
        public int ItemId { get; set; }

        public string ItemName { get; set; }

        public string ItemContent { get; set; }

        public List<Sp_pictures> spPictureList { get; set; }

        public List<string> spContentPicList { get; set; }
    }
}
