/*
 * Declares a shop presenter whose edit and add return a bool and whose OnSave takes the view
 * entity.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.ViewEntity;
namespace Renrafen.ToolBox.IPresenter
{
    internal interface IShopPresenter : IPresenterBase
    {
        bool EditShop(Sys_shop shop);

        bool AddShop();

        void OnSave(ShopViewEntity viewEntity);
    }
}
