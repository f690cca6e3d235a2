/*
 * Declares the service behind the presenter. It looks up ids, items and picture-space data, and it
 * runs a move through Start and StopMove. It reports each item through PicMoveChanged, the totals
 * through PicMoveEnded and progress through ProgressChanged.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.PicMove.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.PicMove.IService
{
    public delegate void PicMoveChanged(PicMoveItemViewEntity picMoveItem);
    /// <summary>
    /// Carries the success and fail counts, plus a flag and text for an urgent error.
    /// </summary>
    public delegate void PicMoveEnded(int successCount, int failCount, bool urgentErrOccor, string urgentErrInfo);

    /// <summary>
    /// Has no access modifier, so it is internal to this assembly.
    /// </summary>
    interface IPicMoveService : ICommonServiceBase
    {
        int GetSysId(int itemId, out int shopId);

        IList<Bean> GetPicSpaceTypes(int sysId, int picSpace);

        IList<PicMoveItemViewEntity> GetPicMoveItems(IList<int> itemIds);

        IList<Sp_item> GetItemList(IList<int> itemIds);

        PicSpaceInfoViewEntity GetPicCategoryInfo(PicMoveViewEntity.PicSpaceTypeEnum picSpaceType, int shopId);

        void Start(IDictionary<int, string> itemIdToNames, PicMoveViewEntity picMoveEntity);

        /// <summary>
        /// The parameter is an item id, as in IPicMoveDao.GetItemContent.
        /// </summary>
        Sp_itemContent GetItemContent(int p);

        void StopMove();

        event PicMoveChanged PicMoveChanged;

        event PicMoveEnded PicMoveEnded;

        event CheckProgressChanged ProgressChanged;
    }
}
