/*
 * Declares get-and-update pairs for the picture-bearing records of one int item id: Sp_pictures,
 * Sp_item, Sp_jdItem and Sp_jdSkuPic. Each update takes a whole entity of the type that the
 * matching getter returns.
 */
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.ShowItemList.IService
{
    public interface IPictureWaterMarkService : ICommonServiceBase
    {
        IList<Sp_pictures> GetSpPictureList (int itemId);
        void UpdateSpPicture(Sp_pictures ent);

        Sp_item GetSpItemById(int itemId);
        void UpdateSpItem(Sp_item spItem);

        Sp_jdItem GetSpJdItemByItemId(int itemId);
        void UpdateSpJdItem(Sp_jdItem spjdItem);

        IList<Sp_jdSkuPic> GetSpjdSkuPicListByItemId(int itemId);
        void UpdateSpJdSkuPic(Sp_jdSkuPic spJdSkuPic);
    }
}
