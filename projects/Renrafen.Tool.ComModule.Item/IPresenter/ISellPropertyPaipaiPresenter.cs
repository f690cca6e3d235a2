/*
 * Contract for a sale-property panel exposed as a UserControl. Each On method pairs by name with
 * an event for show, price fill, number fill or enabling of the price and number fields. The
 * panel's state moves in and out as a SellPropertyPaipaiViewEntity.
 */
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.Item.IPresenter
{
    public interface ISellPropertyPaipaiPresenter : ICommonPresenterBase
    {
        UserControl SellPropertyPaipaiView { get; }
        event ShowSellPropertyEventHandler ShowSellProperty;
        event AutoFillPriceEventHandler AutoFillPrice;
        event AutoFillPriceByMinMaxPriceEventHandler AutoFillPriceByMinMaxPrice;
        event AutoFillNumsEventHandler AutoFillNums;
        event ChangePriceAndNumsEnabledEventHandler ChangePriceAndNumsEnabled;
        void OnShowSellProperty(int sortId);
        void OnAutoFillPrice(string price);
        void OnAutoFillNums(string nums);
        void OnChangePriceAndNumsEnabled(bool enabled);
        string GetChildProperty(int sortId, int parentPropertyId, string parentPropertyValue);
        void ShowSellPropertyPage(string sellPropertyUrl);

        SellPropertyPaipaiViewEntity GetSellPropertyViewEntity();
        void LoadSellProperty(SellPropertyPaipaiViewEntity viewEntity);

        void Check(string price);

        /// <summary>
        /// Overloads OnAutoFillPrice with a minimum and maximum decimal instead of a single price
        /// string.
        /// </summary>
        void OnAutoFillPrice(decimal minPrice, decimal maxPrice);
    }
}
