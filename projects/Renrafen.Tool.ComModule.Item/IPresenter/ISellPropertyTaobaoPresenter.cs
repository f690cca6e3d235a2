/*
 * Contract for a sale-property presenter that exposes two UserControls, the normal panel and a CS
 * panel. Each panel has its own show event, show method, page method and view-entity load and get.
 * The two share the price-fill, number-fill and enabling events.
 */
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.Item.IPresenter
{
    public interface ISellPropertyTaobaoPresenter : ICommonPresenterBase
    {
        UserControl SellPropertyTaobaoView { get; }
        UserControl SellPropertyTaobaoCSView { get; }
        event ShowSellPropertyEventHandler ShowSellProperty;
        event ShowSellPropertyEventHandler ShowSellPropertyCS;
        event AutoFillPriceByMinMaxPriceEventHandler AutoFillPriceByMinMaxPrice;
        event AutoFillNumsEventHandler AutoFillNums;
        event ChangePriceAndNumsEnabledEventHandler ChangePriceAndNumsEnabled;
        void OnShowSellProperty(int sortId);
        void OnShowSellPropertyCS(int sortId);
        void OnAutoFillNums(string nums);
        void OnChangePriceAndNumsEnabled(bool enabled);
        string GetChildProperty(int sortId, int parentPropertyId, string parentPropertyValue);
        void ShowSellPropertyPage(string sellPropertyUrl);
        /// <summary>
        /// The CS page is shown by sort id, while the normal page takes a URL string.
        /// </summary>
        void ShowSellPropertyPageCS(int sortId);
        SellPropertyTaobaoViewEntity GetSellPropertyViewEntity();
        SellPropertyTaobaoViewEntity GetCSSellPropertyViewEntity();
        void LoadSellProperty(SellPropertyTaobaoViewEntity viewEntity);
        void LoadSellPropertyCS(SellPropertyTaobaoViewEntity viewEntity);

        void Check(string price);

        /// <summary>
        /// Only the min/max decimal form is declared here, while the Paipai contract also has a
        /// string overload.
        /// </summary>
        void OnAutoFillPrice(decimal minPrice, decimal maxPrice);
    }
}
