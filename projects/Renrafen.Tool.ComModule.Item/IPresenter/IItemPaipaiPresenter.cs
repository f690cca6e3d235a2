/*
 * Adds to the shared item presenter contract the actions an item editor triggers: shop-sort
 * selection, province and sort changes, and description editing. It also loads property and
 * sale-property view entities and reads them back.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Item.ViewEntity;

namespace Renrafen.Tool.ComModule.Item.IPresenter
{
    public interface IItemPaipaiPresenter : IItemPresenter
    {
        void OnSelectShopSort(IList<int> oldShopSortList);
        void OnProvinceChanged(string addrCode);
        void OnChangeSysSort(int sortId);
        void OnShowSellProperty(int sortId);
        void OnEditDesc();
        string BodyHtml { get; set; }
        void OnRemoveUselessPictures();

        PropertyPaipaiViewEntity GetPropertyViewEntity();
        SellPropertyPaipaiViewEntity GetSellPropertyViewEntity();
        void LoadProperty(PropertyPaipaiViewEntity viewEntity);
        void LoadSellProperty(SellPropertyPaipaiViewEntity viewEntity);
        /// <summary>
        /// The price arrives as a string, not a number.
        /// </summary>
        void CheckPropertyAndSellProperty(string price);
        void OnClearATag();
    }
}
