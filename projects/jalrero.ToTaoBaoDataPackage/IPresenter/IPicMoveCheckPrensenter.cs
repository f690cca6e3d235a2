using Renrafen.Tool.ComModule.DbEntity;

namespace jalrero.ToTaoBaoDataPackage.IPresenter
{
    /// <summary>
    /// 审核所下载商品的图片
    /// </summary>
    public interface IPicMoveCheckPrensenter
    {
        void StartCK(Sp_task task);
    }
}
