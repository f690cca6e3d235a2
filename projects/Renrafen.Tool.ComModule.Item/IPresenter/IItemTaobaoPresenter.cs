/*
 * Extends the shared item presenter contract for an editor that combines description editing, shop
 * and system sort selection, a property panel, two sale-property panels and food-security data.
 * Data comes in through the Load methods and goes back out through the Get methods, and each pair
 * uses the same view entity or Sp_foodSecurity type.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Item.IPresenter
{
    public interface IItemTaobaoPresenter : IItemPresenter
    {
        void OnSelectShopSort(IList<int> oldShopSortList);
        void OnProvinceChanged(string addrCode);
        void OnChangeSysSort(int sortId);
        void OnShowSellProperty(int sortId);
        void OnEditDesc();
        string BodyHtml { get; set; }
        void OnRemoveUselessPictures();
        Sp_foodSecurity GetFoodSecurity();

        PropertyTaobaoViewEntity GetPropertyViewEntity();
        SellPropertyTaobaoViewEntity GetSellPropertyViewEntity();
        /// <summary>
        /// Returns the same entity type as GetSellPropertyViewEntity, for the CS panel that
        /// LoadSellPropertyCS fills.
        /// </summary>
        SellPropertyTaobaoViewEntity GetCSSellPropertyViewEntity();
        void LoadProperty(PropertyTaobaoViewEntity viewEntity);
        void LoadSellProperty(SellPropertyTaobaoViewEntity viewEntity);
        void LoadSellPropertyCS(SellPropertyTaobaoViewEntity viewEntity);
        void CheckPropertyAndSellProperty(string price);
        void LoadFoodSecurity(Sp_foodSecurity foodSecurity);
        void SetFoodSecurityViewState(bool isFoodSecurity);
        void OnClearATag();
    }
}
