// Renrafen.Tool.ComModule.Item.IView: the view interfaces of the item presenters that PresenterRegister names and no part holds, written from the views that implement them (ItemPaipaiView, ItemTmallView, SellPropertyTmallView) and from the presenters' calls.
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Item.IView
{
    /// <summary>
    /// 淘宝商品编辑页
    /// </summary>
    public interface IItemTaobaoView
    {
        IItemTaobaoPresenter ItemTaobaoPresenter { get; set; }
        void InitializeView(ItemTaobaoInitializeInfo initializeInfo);
        void LoadDescView(UserControl descView);
        void LoadFoodSecurityView(UserControl foodSecurityView);
        void FillView(ItemTaobaoViewEntity viewEntity);
        ItemTaobaoViewEntity GetItemViewEntity();
        void SetShopSort(IList<Sys_shopSort> sysShopSortList);
        void BindingCity(IList<Sys_sysAddress> cityList);
        void ShowErrMsg(Dictionary<ValidatorTaobaoEnum, string> dicEnumAndMsg);
        void SetControlTipClear();
        void FillPrice(decimal minPrice, decimal maxPrice);
        void FillNums(string nums);
        void ChangePriceAndNumsEnabled(bool enabled);
        void SetFoodSecurityViewState(bool isFoodSecurity);
        void ShowTab(TabPageTypeEnum tabPageType);
    }

    /// <summary>
    /// 拍拍商品编辑页
    /// </summary>
    public interface IItemPaipaiView
    {
        IItemPaipaiPresenter ItemPaipaiPresenter { get; set; }
        void InitializeView(ItemPaipaiInitializeInfo initializeInfo);
        void SetControls(int shopId);
        void FillPrice(string price);
        void FillPrice(decimal minPrice, decimal maxPrice);
        void FillNums(string nums);
        void ChangePriceAndNumsEnabled(bool enabled);
        void FillView(ItemPaipaiViewEntity viewEntity);
        ItemPaipaiViewEntity GetItemViewEntity();
        void SetShopSort(IList<Sys_shopSort> sysShopSortList);
        void LoadDescView(UserControl descView);
        void BindingCity(IList<Sys_sysAddress> cityList);
        void LoadProperty(PropertyPaipaiViewEntity viewEntity);
        void LoadSellProperty(SellPropertyPaipaiViewEntity viewEntity);
        void ShowErrMsg(Dictionary<ValidatorPaipaiEnum, string> dicEnumAndMsg);
        void SetControlTipClear();
        void ShowSellProperty(int sortId);
        void ShowTab(TabPageTypeEnum tabPageType);
    }

    /// <summary>
    /// 天猫商品编辑页
    /// </summary>
    interface IItemTmallView
    {
        IItemTmallPresenter ItemTmallPresenter { set; get; }
        void InitializeView(ItemTmallInitializeInfo initializeInfo);
        void SetControls(int shopId);
        void FillView(ItemTmallViewEntity viewEntity, string FileXml);
        ItemTmallViewEntity GetItemViewEntity(int itemId);
        void SetShopSort(IList<Sys_shopSort> sysShopSortList);
        void LoadDescView(UserControl descView);
        void LoadFoodSecurityView(UserControl foodSecurityView);
        void BindingCity(IList<Sys_sysAddress> cityList);
        void LoadSellPropertyView(UserControl SellPropertyView);
        void LoadSellProperty(SellPropertyTmallViewEntity viewEntity, string FileXml);
        void ShowErrMsg(Dictionary<ValidatorTaobaoEnum, string> dicEnumAndMsg);
        void ShowSellProperty(int sortId);
        void SetFoodSecurityViewState(bool isFoodSecurity);
        void ShowTab(TabPageTypeEnum tabPageType);
    }

    /// <summary>
    /// 天猫商品销售属性页
    /// </summary>
    interface ISellPropertyTmallView
    {
        void ShowView(string FileXml, SellPropertyTmallViewEntity viewEntity);
        SellPropertyTmallViewEntity GetSellPropertyViewEntity(int sortid);
    }

    /// <summary>
    /// 淘宝商品销售属性页（及其服饰鞋类的CS页）
    /// </summary>
    public interface ISellPropertyTaobaoView
    {
        ISellPropertyTaobaoPresenter SellPropertyTaobaoPresenter { get; set; }
        void ShowSellPropertyPage(string sellPropertyUrl);
        SellPropertyTaobaoViewEntity GetSellPropertyViewEntity();
        void LoadSellProperty(SellPropertyTaobaoViewEntity viewEntity);
        void Check(string price);
    }

    /// <summary>
    /// 拍拍商品销售属性页
    /// </summary>
    public interface ISellPropertyPaipaiView
    {
        ISellPropertyPaipaiPresenter SellPropertyPaipaiPresenter { get; set; }
        void ShowSellPropertyPage(string sellPropertyUrl);
        SellPropertyPaipaiViewEntity GetSellPropertyViewEntity();
        void LoadSellProperty(SellPropertyPaipaiViewEntity viewEntity);
        void Check(string price);
    }

    /// <summary>
    /// 拍拍商品属性页
    /// </summary>
    public interface IPropertyPaipaiView
    {
        IPropertyPaipaiPresenter PropertyPaipaiPresenter { get; set; }
        void Request(string url);
        PropertyPaipaiViewEntity GetPropertyViewEntity();
        void LoadProperty(PropertyPaipaiViewEntity viewEntity);
        void Check();
    }

    /// <summary>
    /// 天猫产品编辑窗体
    /// </summary>
    public interface IProductTmallView
    {
        IProductTmallPresenter ProductTmallPresenter { get; set; }
        void ShowView(Cp_item cpItem, bool enableNext, bool enableLast);
        void CloseView();
    }
}
