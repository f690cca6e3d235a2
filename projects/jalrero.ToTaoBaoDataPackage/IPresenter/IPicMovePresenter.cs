// jalrero.ToTaoBaoDataPackage.IPresenter.IPicMovePresenter: the interface of this tool's PicMovePresenter (the picture-move dialog), written from
// it and its callers (PicMoveView, PicMoveCheckPrensenter) after the PicMove module's copy (part 030); no part of this tool holds it.
using System.Collections.Generic;
using jalrero.ToTaoBaoDataPackage.DbEntity;

namespace jalrero.ToTaoBaoDataPackage.IPresenter
{
    /// <summary>图片搬家完成</summary>
    public delegate void PhotoMoveFinished();

    public interface IPicMovePresenter
    {
        void MoveItemsPics(IList<int> itemIds, int picSpace);

        int GetItemsPics(IList<int> itemIds, PicMoveViewEntity.PicSpaceTypeEnum picSpaceType);

        Dictionary<int, string> GetDicItemIdAndCount(IList<int> itemIds, PicMoveViewEntity.PicSpaceTypeEnum picSpaceType);

        void OnRemoveItem(int itemId);

        void OnModifyItem(int itemId);

        void OnMoveItemsPics(IDictionary<int, string> itemIdToNames, PicMoveViewEntity picMoveEntity);

        void OnSelectedPicSpaceType(PicMoveViewEntity.PicSpaceTypeEnum picSpaceType);

        void OnRefreshPicCategories(PicMoveViewEntity.PicSpaceTypeEnum picSpaceType);

        void OnBuyMorePicSpace(PicMoveViewEntity.PicSpaceTypeEnum picSpaceType);

        void StopMove();

        bool VerifyUserNameAndToken(string weiboUsername, string weiboToken);

        string GetUserTokenFromCode(string code);
    }
}
