using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.ToTaoBaoDataPackage.IPresenter
{
    /// <summary>
    /// 选择网店、建任务并刷新该网店的商品列表
    /// </summary>
    public interface ISelectShopAndItemPresenter
    {
        void ShowView();
        void AddShop();
        Sp_task AddTask(Sys_shop shop, int state, int genarateWhenHas);
        void RefreshItemList();
    }
}
