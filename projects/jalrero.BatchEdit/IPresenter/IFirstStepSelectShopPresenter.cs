using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.BatchEdit.IPresenter
{
    /// <summary>
    /// First step: pick or add a shop and create the task that the later steps work on.
    /// </summary>
    public interface IFirstStepSelectShopPresenter : IPresenterBase
    {
        /// <summary>
        /// 显示视图
        /// </summary>
        void ShowView();

        /// <summary>
        /// 添加店铺
        /// </summary>
        void AddShop();

        /// <summary>
        /// Reloads the item list of the selected shop.
        /// </summary>
        void RefreshItemList();

        /// <summary>
        /// 添加任务
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        Sp_task AddTask(Sys_shop shop);
    }
}
