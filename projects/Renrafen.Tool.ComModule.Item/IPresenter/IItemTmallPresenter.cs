/*
 * Extends the shared item presenter contract with number, price and enabled-state accessors, sort
 * and province handlers, description editing, and food-security and sale-property data exchange.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;


namespace Renrafen.Tool.ComModule.Item.IPresenter
{
    /// <summary>
    /// Declared without an access modifier, so it is internal to this assembly.
    /// </summary>
    interface IItemTmallPresenter : IItemPresenter
    {
        int getNum();
        int getPrice();
        Boolean getEnable();
        void OnSelectShopSort(IList<int> oldShopSortList);
        void OnProvinceChanged(string addrCode);
        void OnShowSellProperty(int sortId);
        void OnEditDesc();
        string BodyHtml { get; set; }

        Sp_foodSecurity GetFoodSecurity();
        void OnRemoveUselessPictures();
        SellPropertyTmallViewEntity GetSellPropertyViewEntity(int itemId);
        /// <summary>
        /// Takes a string FileXml besides the view entity, as ISellPropertyTmallPresenter.ShowView
        /// does.
        /// </summary>
        void LoadSellProperty(SellPropertyTmallViewEntity viewEntity, string FileXml);
        void LoadFoodSecurity(Sp_foodSecurity foodSecurity);
        void SetFoodSecurityViewState(bool isFoodSecurity);
        void OnClearATag();
        void OnClearWire(int itemId);
    }
}
