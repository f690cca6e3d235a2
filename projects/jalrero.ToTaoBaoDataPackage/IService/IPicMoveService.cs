// jalrero.ToTaoBaoDataPackage.IService: the interfaces of this tool's picture move (PicMoveService, and the hosts' services TaobaoPicsMoveService,
// PicTransWeiboService), written from them and their callers after the PicMove module's interfaces (part 030); no part of this tool holds them.
using System.Collections.Generic;
using jalrero.ToTaoBaoDataPackage.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;

namespace jalrero.ToTaoBaoDataPackage.IService
{
    public interface IPicMoveService
    {
        int GetSysId(int itemId, out int shopId);

        IList<Bean> GetPicSpaceTypes(int sysId, int picSpace);

        IList<PicMoveItemViewEntity> GetPicMoveItems(IList<int> itemIds);

        IList<Sp_item> GetItemList(IList<int> itemIds);

        Sp_itemContent GetItemContent(int itemId);

        PicSpaceInfoViewEntity GetPicCategoryInfo(PicMoveViewEntity.PicSpaceTypeEnum picSpaceType, int shopId);

        void Start(IDictionary<int, string> itemIdToNames, PicMoveViewEntity picMoveEntity);

        void StopMove();

        bool VerifyUserNameAndToken(string weiboUsername, string weiboToken);

        string GetTokenToCode(string code);

        event PicMoveChanged PicMoveChanged;

        event PicMoveEnded PicMoveEnded;

        event CheckProgressChanged ProgressChanged;
    }

    /// <summary>
    /// 一个图片空间的搬家：每次搬一件商品描述中的图片；movedPhotos 记下已搬的图片（原地址、新地址），供后面的商品沿用。
    /// </summary>
    public interface IPicMoveBaseService
    {
        PicMoveItemViewEntity PicMove(KeyValuePair<int, string> itemIdToName, PicMoveViewEntity picMoveEntity, ref List<Bean> movedPhotos);
    }
}
