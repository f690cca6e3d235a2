using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;

namespace jalrero.ToTaoBaoDataPackage.IPresenter
{
    /// <summary>
    /// 审核所下载商品的图片
    /// </summary>
    public interface IPicMoveCheckPrensenter
    {
        void StartCK(Sp_task task);

        Dictionary<int, Sp_item> GetDicItemIdAndSpItem(Dictionary<int, string> dicItemIdAndNeedMovePicCount);

        void MovePic(IList<int> itemIdList);

        void RefreshPicMoveItem(Sp_task task);

        void OnNext();

        void StartLastStep();
    }
}
