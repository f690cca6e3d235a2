// Renrafen.Tool.ComModule.Item missing types: the view entities, view interfaces, events and enums that this module's files name and no part holds, written from their callers (only the members they call).
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Item.ViewEntity
{
    public delegate void ShowSellPropertyEventHandler(int sortId);
    public delegate void AutoFillNumsEventHandler(string nums);
    public delegate void AutoFillPriceEventHandler(string price);
    public delegate void AutoFillPriceByMinMaxPriceEventHandler(decimal minPrice, decimal maxPrice);
    public delegate void ChangePriceAndNumsEnabledEventHandler(bool enabled);
    public delegate void ChangeSysSortEventHandler(int sortId);
    public delegate void SelectShopSortCompletedEventHandle(bool isShopFoodSecurity, bool isShoeCloth);
    public delegate void SelectShopSortEventHandle(IList<int> oldShopSortList);
    public delegate void ProvinceChangedEventHandle(string addrCode);
    public delegate void PhotoModifiedEventHandle();

    /// <summary>
    /// 商品编辑窗体的页签
    /// </summary>
    public enum TabPageTypeEnum
    {
        None, BaseInfo, SellProperty, Desc, DescPreview, FoodSecurity, Item
    }

    /// <summary>
    /// 淘宝商品编辑的全部信息（基本信息、属性、销售属性、描述、食品安全）
    /// </summary>
    public class ItemTaobaoViewEntity : ViewEntityBase
    {
        public Sys_shop SysShop { get; set; }
        public BaseInfoTaobaoViewEntity BaseInfoTaobaoViewEntity { get; set; }
        public PropertyTaobaoViewEntity PropertyTaobaoViewEntity { get; set; }
        public SellPropertyTaobaoViewEntity SellPropertyTaobaoViewEntity { get; set; }
        public string Content { get; set; }
        public string WirelessDesc { get; set; }
        public Sp_foodSecurity FoodSecurity { get; set; }
    }

    /// <summary>
    /// 淘宝商品保存到工具数据库的各表数据（与天猫商品同样的表）
    /// </summary>
    public class ItemTaobaoTablesInfo : ItemTmallTablesInfo
    {
    }

    /// <summary>
    /// 天猫商品保存到工具数据库的各表数据
    /// </summary>
    public class ItemTmallTablesInfo
    {
        public Sp_item SpItem { get; set; }
        public Sp_itemContent SpItemContent { get; set; }
        public IList<Sp_pictures> SpPicturesList { get; set; }
        public IList<Sp_shopSort> SpShopSortList { get; set; }
        public Sp_sysSort SpSysSort { get; set; }
        public IList<Sp_property> SpPropertyList { get; set; }
        public IList<Sp_sellProperty> SpSellPropertyList { get; set; }
        public Sp_foodSecurity SpFoodSecurity { get; set; }
    }

    /// <summary>
    /// 淘宝商品的基本信息
    /// </summary>
    public class BaseInfoTaobaoViewEntity : ViewEntityBase
    {
        public Sp_item Sp_item { get; set; }
        public List<PictureInfo> PictureInfoList { get; set; }
        public IList<Sys_shopSort> NewShopSortList { get; set; }
    }

    /// <summary>
    /// 淘宝商品的销售属性
    /// </summary>
    public class SellPropertyTaobaoViewEntity : ViewEntityBase
    {
        public int SysSortId { get; set; }
        public List<PropertyItem> SellPropertyList { get; set; }
        public List<SellPropertyItem> SellPropertyValueList { get; set; }
    }

    /// <summary>
    /// 拍拍商品编辑的全部信息
    /// </summary>
    public class ItemPaipaiViewEntity : ViewEntityBase
    {
        public Sys_shop SysShop { get; set; }
        public BaseInfoPaipaiViewEntity BaseInfoPaipaiViewEntity { get; set; }
        public PropertyPaipaiViewEntity PropertyPaipaiViewEntity { get; set; }
        public SellPropertyPaipaiViewEntity SellPropertyPaipaiViewEntity { get; set; }
        public string Content { get; set; }
    }

    /// <summary>
    /// 拍拍商品的基本信息
    /// </summary>
    public class BaseInfoPaipaiViewEntity : ViewEntityBase
    {
        public Sp_item Sp_item { get; set; }
        public List<PictureInfo> PictureInfoList { get; set; }
        public IList<Sys_shopSort> NewShopSortList { get; set; }
    }

    /// <summary>
    /// 拍拍商品的属性
    /// </summary>
    public class PropertyPaipaiViewEntity : ViewEntityBase
    {
        public int SysSortId { get; set; }
        public List<PropertyItem> PropertyList { get; set; }
    }

    /// <summary>
    /// 拍拍商品的销售属性（含自定义属性）
    /// </summary>
    public class SellPropertyPaipaiViewEntity : ViewEntityBase
    {
        public int SysSortId { get; set; }
        public List<PropertyItem> SellPropertyList { get; set; }
        public List<SellPropertyItem> SellPropertyValueList { get; set; }
        public List<PropertyItem> CustomPropertyValueList { get; set; }
        public string[] CustomPropertyArray { get; set; }
        public string AllowPicProName { get; set; }
    }

    /// <summary>
    /// 京东商品编辑的全部信息
    /// </summary>
    public class ItemJingDongViewEntity : ViewEntityBase
    {
        public Sys_shop SysShop { get; set; }
        public BaseInfoJingDongViewEntity BaseInfoJingDongViewEntity { get; set; }
        public PropertyJingDongViewEntity PropertyJingDongViewEntity { get; set; }
        public SellPropertyJingDongViewEntity SellPropertyJingDongViewEntity { get; set; }
        public MainPicJingDongViewEntity MainPicJingDongViewEntity { get; set; }
        public string Content { get; set; }
    }

    /// <summary>
    /// 京东商品保存到工具数据库的各表数据（天猫商品的表及京东商品表、SKU图片）
    /// </summary>
    public class ItemJingDongTablesInfo : ItemTmallTablesInfo
    {
        public Sp_jdItem SpJdItem { get; set; }
        public IList<Sp_jdSkuPic> SpJdSkuPicList { get; set; }
    }

    /// <summary>
    /// 京东商品的基本信息
    /// </summary>
    public class BaseInfoJingDongViewEntity : ViewEntityBase
    {
        public Sp_jdItem Sp_jdItem { get; set; }
    }

    /// <summary>
    /// 京东商品的属性：网店、类目、店铺分类与属性值
    /// </summary>
    public class PropertyJingDongViewEntity
    {
        public int ShopId { get; set; }
        public Sp_sysSort SysSort { get; set; }
        public IList<int> SpShopSortIdList { get; set; }
        public List<PropertyJingDongItem> PropertyList { get; set; }
    }

    /// <summary>
    /// 京东商品的销售属性
    /// </summary>
    public class SellPropertyJingDongViewEntity : ViewEntityBase
    {
        public int SysSortId { get; set; }
        public IList<Sp_property> SellPropertyList { get; set; }
        public IList<Sp_sellProperty> SellPropertyValueList { get; set; }
    }

    /// <summary>
    /// 商品所属平台（sys_sysInfo 的 id）
    /// </summary>
    public enum SourceSysTypeEnum
    {
        JDG = 9
    }

    /// <summary>
    /// 天猫商品编辑的全部信息（与淘宝商品同样的表）
    /// </summary>
    public class ItemTmallViewEntity : ItemTaobaoViewEntity
    {
        internal BaseInfoTmallViewEntity BaseInfoTmallViewEntity { get; set; }
        public PropertyTmallViewEntity PropertyTmallViewEntity { get; set; }
        public SellPropertyTmallViewEntity SellPropertyTmallViewEntity { get; set; }
    }

    /// <summary>
    /// 阿里巴巴商品的基本信息
    /// </summary>
    public class BaseInfoIxvonexViewEntity : ViewEntityBase
    {
        public int SysSortId { get; set; }
        public Sp_ixvonexItem sp_IxvonexItem { get; set; }
    }

    /// <summary>
    /// 阿里巴巴商品保存到工具数据库的各表数据（天猫商品的表及阿里巴巴商品表）
    /// </summary>
    public class ItemIxvonexTablesInfo : ItemTaobaoTablesInfo
    {
        public Sp_ixvonexItem SpIxvonexItem { get; set; }
    }

    /// <summary>
    /// 商品的一张图片（完整路径或网址，及其顺序）
    /// </summary>
    public class PictureInfo
    {
        public int Id { get; set; }
        public string FullPath { get; set; }
        public long PicKey { get; set; }
        public int PicIndex { get; set; }
    }

    /// <summary>
    /// 一个销售属性组合（SKU）的价格、数量和编码
    /// </summary>
    public class SellPropertyItem
    {
        public string SellProInfos { get; set; }
        public decimal? Price { get; set; }
        public int? Nums { get; set; }
        public string Code { get; set; }
        public string BarCode { get; set; }
        public string Remark { get; set; }
        public string SaleAttr { get; set; }
        public string NewSkuInfo { get; set; }
    }
}

namespace Renrafen.Tool.ComModule.Item.IView
{
    /// <summary>
    /// 淘宝商品属性页（网页中选择类目属性）
    /// </summary>
    public interface IPropertyTaobaoView
    {
        IPropertyTaobaoPresenter PropertyTaobaoPresenter { get; set; }
        int ShopId { get; set; }
        void Request(string url);
        void ShowNewSysSysSort(Bean bean);
        PropertyTaobaoViewEntity GetPropertyViewEntity();
        void LoadProperty(PropertyTaobaoViewEntity propertyTaobaoViewEntity);
        void Check();
    }

    /// <summary>
    /// 阿里巴巴商品属性页
    /// </summary>
    public interface IPropertyIxvonexView
    {
        IPropertyIxvonexPresenter PropertyIxvonexPresenter { get; set; }
        void ShowNewSysSysSort(Bean bean);
        Dictionary<string, List<string>> GetSelectedProSpefic();
        void LoadProperty(IList<Sp_property> PropertyList);
        void LoadAliItem(Sp_ixvonexItem ixvonexItem);
        bool Check();
        void InitIxvonexInfo(BaseInfoIxvonexViewEntity viewEntity);
        void InitDgvProperty(int sortId);
        void ChangeLabelText(string labelText);
        BaseInfoIxvonexViewEntity GetBaseInfoIxvonexViewEntity();
        Sp_ixvonexItem GetSpIxvonexItem();
        string getSortId();
        IList<Sp_property> GetPropertyList();
    }

    /// <summary>
    /// 阿里巴巴商品交易信息页
    /// </summary>
    public interface ISellInfoIxvonexView
    {
        ISellInfoIxvonexPresenter SellInfoIxvonexPresenter { get; set; }
        void LoadSpecificCountInfo(Dictionary<string, List<string>> resultDic);
        void LoadSepcificSkuInfo(Dictionary<string, List<string>> resultDic);
        void SaveCurrentInfo();
        void InitIxvonexInfo(BaseInfoIxvonexViewEntity viewEntity, IList<Sp_sellProperty> spSellPropertyList, int itemId);
        Sp_ixvonexItem GetSpIxvonexItem();
        bool Check();
        IList<Sp_sellProperty> GetSellPropertyList();
    }
    public interface IPropertyJingDongView { }
    /// <summary>
    /// 京东商品销售属性页
    /// </summary>
    public interface ISellPropertyJingDongView
    {
        ISellPropertyJingDongPresenter SellPropertyJingDongPresenter { get; set; }
        IList<ProNameValue> GetColorProList();
        void ShowView(SellPropertyJingDongViewEntity viewEntity, IList<Sys_sysProperty> sys_SysProList);
        SellPropertyJingDongViewEntity GetSellPropertyJingDongViewEntity();
    }

    /// <summary>
    /// 京东商品编辑页
    /// </summary>
    public interface IItemJingDongView
    {
        IItemJingDongPresenter ItemJingDongPresenter { get; set; }
        void InitializeView();
        void FillView(ItemJingDongViewEntity viewEntity);
        ItemJingDongViewEntity GetItemViewEntity();
        void LoadDescView(UserControl descView);
        void LoadMainPicUpdateView(UserControl mainPicUpdateView);
        void LoadSellPropertyView(UserControl SellPropertyView);
        void ShowErrMsg(Dictionary<ValidatorJingDongEnum, string> dicEnumAndMsg);
        void SetControlTipClear();
        void ShowTab(TabPageTypeEnum tabPageType);
    }

    /// <summary>
    /// 商品编辑窗体（装载各平台的商品编辑页）
    /// </summary>
    public interface IItemFormView
    {
        IItemFormPresenter ItemFormPresenter { get; set; }
        void LoadView(UserControl itemView, IList<Sys_shop> shopList, int shopId, string errMsg);
        void ShowView(bool enableNext, bool enableLast);
        void CloseView();
    }

    /// <summary>
    /// 京东商品主图修改页
    /// </summary>
    public interface IMainPicUpdateView
    {
        IMainPicUpdatePresenter MainPicUpdatePresenter { get; set; }
        string ToolCode { get; set; }
        void ShowView(MainPicJingDongViewEntity mainPicJingDongViewEntity);
        MainPicJingDongViewEntity GetMainPicJingDongViewEntity();
        void LoadComBoxBox();
    }
}

namespace Renrafen.Tool.ComModule.Item.IService
{
    /// <summary>
    /// 阿里巴巴商品交易信息服务
    /// </summary>
    public interface ISellInfoIxvonexService : ICommonServiceBase { }
}

namespace Renrafen.Tool.ComModule.Item.Register
{
    /// <summary>
    /// 商品编辑呈示器的名称（按平台注册为 IItemPresenter）
    /// </summary>
    public enum ItemEnum
    {
        Item_Taobao, Item_Paipai, Item_Ixvonex, Item_Jingdong, Item_Tmall
    }
}
