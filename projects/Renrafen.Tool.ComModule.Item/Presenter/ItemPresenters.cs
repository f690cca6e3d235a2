// Renrafen.Tool.ComModule.Item.Presenter: the platform item presenters that PresenterRegister names and no part holds (Taobao, Paipai, Tmall, Ixvonex), written after ItemJingDongPresenter: the item's pages are joined in the platform's view, the item is saved as a test copy, checked by ItemCheck and then saved over the item.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.Item.IService;
using Renrafen.Tool.ComModule.Item.IView;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.Tool.ComModule.ItemCheck.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace Renrafen.Tool.ComModule.Item.Presenter
{
    /// <summary>
    /// 商品保存：先存测试商品并检查，检查不通过时删除测试商品并显示错误
    /// </summary>
    static class ItemSaveCheck
    {
        public static bool Check<TEnum>(int testItemId, Func<int, ValidatorMessage<TEnum>> check, Action<int> deleteTestItem, Action<Dictionary<TEnum, string>> showErrMsg)
        {
            ValidatorMessage<TEnum> result = check(testItemId);
            Dictionary<TEnum, string> map = result == null ? null : result.GetResult();
            if (map != null && map.Count > 0)
            {
                deleteTestItem(testItemId);
                showErrMsg(map);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 店铺分类：店铺的全部分类，已选的在前
        /// </summary>
        public static IList<Sys_shopSort> ShopSorts(Sys_shop shop, IList<int> oldShopSortList)
        {
            IList<Sys_shopSort> sorts = shop == null ? new List<Sys_shopSort>() : (ShopData.GetShopSortsByShopId(shop.Id) ?? new List<Sys_shopSort>());
            return sorts.OrderBy(s => oldShopSortList != null && oldShopSortList.Contains(s.Id) ? 0 : 1).ToList();
        }

        public static IList<Sys_sysAddress> Cities(Sys_shop shop, string addrCode)
        {
            return BaseData.GetAddressBySysIdAndParentCode(shop == null ? 1 : shop.Sysid, addrCode) ?? new List<Sys_sysAddress>();
        }
    }

    /// <summary>
    /// 淘宝商品展示层：基本信息、属性、销售属性、描述、食品安全
    /// </summary>
    public class ItemTaobaoPresenter : CommonBasePresenter, IItemTaobaoPresenter
    {
        private readonly IItemTaobaoView _view;
        private readonly IItemTaobaoService _service;
        private Sys_shop _sysShop;
        private IPropertyTaobaoPresenter _propertyPresenter;
        private ISellPropertyTaobaoPresenter _sellPropertyPresenter;
        private IDescPresenter _descPresenter;
        private IEditFoodSecurityPresenter _foodSecurityPresenter;
        private bool _isFoodSecurity;

        public ItemTaobaoPresenter(IItemTaobaoService itemTaobaoService, IItemTaobaoView itemTaobaoView)
        {
            _service = itemTaobaoService;
            RegisterService(_service);
            _view = itemTaobaoView;
            _view.ItemTaobaoPresenter = this;
        }

        private T Get<T>(ref T presenter) where T : class
        {
            if (presenter == null)
            {
                presenter = ObjectGetter.GetPresenter<T>();
                ((ICommonPresenterBase)presenter).ToolCode = ToolCode;
            }
            return presenter;
        }

        private IPropertyTaobaoPresenter PropertyPresenter { get { return Get(ref _propertyPresenter); } }
        private ISellPropertyTaobaoPresenter SellPropertyPresenter { get { return Get(ref _sellPropertyPresenter); } }
        private IDescPresenter DescPresenter { get { return Get(ref _descPresenter); } }
        private IEditFoodSecurityPresenter FoodSecurityPresenter { get { return Get(ref _foodSecurityPresenter); } }

        public void Start(Sys_shop sys_shop, bool isMAKEPACKAGE)
        {
            Start(sys_shop, isMAKEPACKAGE, false);
        }

        public void Start(Sys_shop sys_shop, bool isMAKEPACKAGE, bool isCS)
        {
            _sysShop = sys_shop;
            PropertyPresenter.SetShopId(sys_shop.Id);
            PropertyPresenter.ChangeSysSort += OnChangeSysSort;
            PropertyPresenter.SelectShopSortCompleted += (isFoodSecurity, isShoeCloth) => SetFoodSecurityViewState(isFoodSecurity);
            SellPropertyPresenter.AutoFillPriceByMinMaxPrice += _view.FillPrice;
            SellPropertyPresenter.AutoFillNums += _view.FillNums;
            SellPropertyPresenter.ChangePriceAndNumsEnabled += _view.ChangePriceAndNumsEnabled;
            _view.InitializeView(new ItemTaobaoInitializeInfo
            {
                ProvinceList = ItemSaveCheck.Cities(sys_shop, "0"),
                PropertyTaobaoView = PropertyPresenter.PropertyTaobaoView,
                SellPropertyTaobaoView = isCS ? SellPropertyPresenter.SellPropertyTaobaoCSView : SellPropertyPresenter.SellPropertyTaobaoView
            });
            _view.LoadDescView(DescPresenter.DescView);
            FoodSecurityPresenter.LoadView();
            _view.LoadFoodSecurityView(FoodSecurityPresenter.FoodSecurityControl);
        }

        public UserControl ItemView
        {
            get { return _view as UserControl; }
        }

        public void FillView(int itemId)
        {
            ItemTaobaoViewEntity viewEntity = _service.GetItemDetail(itemId);
            _view.FillView(viewEntity);
            LoadProperty(viewEntity.PropertyTaobaoViewEntity);
            LoadSellProperty(viewEntity.SellPropertyTaobaoViewEntity);
            BodyHtml = viewEntity.Content;
            LoadFoodSecurity(viewEntity.FoodSecurity);
        }

        /// <summary>
        /// 保存商品：各页的内容存为测试商品，检查通过后存到商品上
        /// </summary>
        public bool Update(int itemId)
        {
            ItemTaobaoViewEntity viewEntity = _view.GetItemViewEntity();
            viewEntity.SysShop = _sysShop;
            viewEntity.PropertyTaobaoViewEntity = GetPropertyViewEntity();
            viewEntity.SellPropertyTaobaoViewEntity = GetSellPropertyViewEntity();
            viewEntity.Content = BodyHtml;
            viewEntity.FoodSecurity = GetFoodSecurity();
            ICheckTaobaoService check = ObjectGetter.GetService<ICheckTaobaoService>();
            ((ICommonServiceBase)check).ToolCode = ToolCode;
            int testItemId = _service.CreateTestItem(viewEntity);
            if (!ItemSaveCheck.Check<ValidatorTaobaoEnum>(testItemId, check.CheckItemTaobao, _service.DeleteTestItem, _view.ShowErrMsg))
            {
                return false;
            }
            _service.DeleteTestItem(testItemId);
            _service.UpdateItem(viewEntity, itemId);
            _view.SetControlTipClear();
            return true;
        }

        public void ShowTab(TabPageTypeEnum tabPageType)
        {
            _view.ShowTab(tabPageType);
        }

        public void OnSelectShopSort(IList<int> oldShopSortList)
        {
            _view.SetShopSort(ItemSaveCheck.ShopSorts(_sysShop, oldShopSortList));
        }

        public void OnProvinceChanged(string addrCode)
        {
            _view.BindingCity(ItemSaveCheck.Cities(_sysShop, addrCode));
        }

        public void OnChangeSysSort(int sortId)
        {
            PropertyPresenter.OnShowSysSort(sortId);
            OnShowSellProperty(sortId);
        }

        public void OnShowSellProperty(int sortId)
        {
            SellPropertyPresenter.OnShowSellProperty(sortId);
        }

        public void OnEditDesc()
        {
            IEditDescPresenter editDescPresenter = ObjectGetter.GetPresenter<IEditDescPresenter>();
            editDescPresenter.ToolCode = ToolCode;
            editDescPresenter.EditComplete += newDesc => BodyHtml = newDesc;
            editDescPresenter.ShowView(BodyHtml);
        }

        public string BodyHtml
        {
            get { return DescPresenter.BodyHtml; }
            set { DescPresenter.BodyHtml = value; }
        }

        public void OnRemoveUselessPictures()
        {
            DescPresenter.OnRemoveUselessPictures();
        }

        public void OnClearATag()
        {
            DescPresenter.OnClearATag();
        }

        /// <summary>
        /// 食品安全信息：只有类目须填写时才保存
        /// </summary>
        public Sp_foodSecurity GetFoodSecurity()
        {
            return _isFoodSecurity ? FoodSecurityPresenter.GetFoodSecurityViewEntity() : null;
        }

        public PropertyTaobaoViewEntity GetPropertyViewEntity()
        {
            return PropertyPresenter.GetPropertyViewEntity();
        }

        public SellPropertyTaobaoViewEntity GetSellPropertyViewEntity()
        {
            return SellPropertyPresenter.GetSellPropertyViewEntity();
        }

        public SellPropertyTaobaoViewEntity GetCSSellPropertyViewEntity()
        {
            return SellPropertyPresenter.GetCSSellPropertyViewEntity();
        }

        public void LoadProperty(PropertyTaobaoViewEntity viewEntity)
        {
            PropertyPresenter.LoadProperty(viewEntity);
        }

        public void LoadSellProperty(SellPropertyTaobaoViewEntity viewEntity)
        {
            SellPropertyPresenter.LoadSellProperty(viewEntity);
        }

        public void LoadSellPropertyCS(SellPropertyTaobaoViewEntity viewEntity)
        {
            SellPropertyPresenter.LoadSellPropertyCS(viewEntity);
        }

        public void CheckPropertyAndSellProperty(string price)
        {
            PropertyPresenter.Check();
            SellPropertyPresenter.Check(price);
        }

        /// <summary>
        /// 商品有食品安全信息时显示
        /// </summary>
        public void LoadFoodSecurity(Sp_foodSecurity foodSecurity)
        {
            if (foodSecurity != null)
            {
                FoodSecurityPresenter.ShowView(foodSecurity);
            }
        }

        public void SetFoodSecurityViewState(bool isFoodSecurity)
        {
            _isFoodSecurity = isFoodSecurity;
            _view.SetFoodSecurityViewState(isFoodSecurity);
        }
    }

    /// <summary>
    /// 拍拍商品展示层
    /// </summary>
    public class ItemPaipaiPresenter : CommonBasePresenter, IItemPaipaiPresenter
    {
        private readonly IItemPaipaiView _view;
        private readonly IItemPaipaiService _service;
        private Sys_shop _sysShop;
        private IPropertyPaipaiPresenter _propertyPresenter;
        private ISellPropertyPaipaiPresenter _sellPropertyPresenter;
        private IDescPresenter _descPresenter;

        public ItemPaipaiPresenter(IItemPaipaiService itemPaipaiService, IItemPaipaiView itemPaipaiView)
        {
            _service = itemPaipaiService;
            RegisterService(_service);
            _view = itemPaipaiView;
            _view.ItemPaipaiPresenter = this;
        }

        private T Get<T>(ref T presenter) where T : class
        {
            if (presenter == null)
            {
                presenter = ObjectGetter.GetPresenter<T>();
                ((ICommonPresenterBase)presenter).ToolCode = ToolCode;
            }
            return presenter;
        }

        private IPropertyPaipaiPresenter PropertyPresenter { get { return Get(ref _propertyPresenter); } }
        private ISellPropertyPaipaiPresenter SellPropertyPresenter { get { return Get(ref _sellPropertyPresenter); } }
        private IDescPresenter DescPresenter { get { return Get(ref _descPresenter); } }

        public void Start(Sys_shop sys_shop, bool isMAKEPACKAGE)
        {
            _sysShop = sys_shop;
            PropertyPresenter.ChangeSysSort += OnChangeSysSort;
            SellPropertyPresenter.AutoFillPrice += _view.FillPrice;
            SellPropertyPresenter.AutoFillPriceByMinMaxPrice += _view.FillPrice;
            SellPropertyPresenter.AutoFillNums += _view.FillNums;
            SellPropertyPresenter.ChangePriceAndNumsEnabled += _view.ChangePriceAndNumsEnabled;
            _view.InitializeView(new ItemPaipaiInitializeInfo
            {
                ProvinceList = ItemSaveCheck.Cities(sys_shop, "0"),
                PropertyPaipaiView = PropertyPresenter.PropertyPaipaiView,
                SellPropertyPaipaiView = SellPropertyPresenter.SellPropertyPaipaiView
            });
            _view.SetControls(sys_shop.Id);
            _view.LoadDescView(DescPresenter.DescView);
        }

        public void Start(Sys_shop sys_shop, bool isMAKEPACKAGE, bool isCS)
        {
            Start(sys_shop, isMAKEPACKAGE);
        }

        public UserControl ItemView
        {
            get { return _view as UserControl; }
        }

        public void FillView(int itemId)
        {
            ItemPaipaiViewEntity viewEntity = _service.GetItemDetail(itemId);
            _view.FillView(viewEntity);
            BodyHtml = viewEntity.Content;
        }

        public bool Update(int itemId)
        {
            ItemPaipaiViewEntity viewEntity = _view.GetItemViewEntity();
            viewEntity.SysShop = _sysShop;
            viewEntity.Content = BodyHtml;
            ICheckPaipaiService check = ObjectGetter.GetService<ICheckPaipaiService>();
            ((ICommonServiceBase)check).ToolCode = ToolCode;
            int testItemId = _service.CreateTestItem(viewEntity);
            if (!ItemSaveCheck.Check<ValidatorPaipaiEnum>(testItemId, check.CheckItemPaipai, _service.DeleteTestItem, _view.ShowErrMsg))
            {
                return false;
            }
            _service.DeleteTestItem(testItemId);
            _service.UpdateItem(viewEntity, itemId);
            _view.SetControlTipClear();
            return true;
        }

        public void ShowTab(TabPageTypeEnum tabPageType)
        {
            _view.ShowTab(tabPageType);
        }

        public void OnSelectShopSort(IList<int> oldShopSortList)
        {
            _view.SetShopSort(ItemSaveCheck.ShopSorts(_sysShop, oldShopSortList));
        }

        public void OnProvinceChanged(string addrCode)
        {
            _view.BindingCity(ItemSaveCheck.Cities(_sysShop, addrCode));
        }

        public void OnChangeSysSort(int sortId)
        {
            PropertyPresenter.OnShowSysSort(sortId);
            OnShowSellProperty(sortId);
        }

        public void OnShowSellProperty(int sortId)
        {
            SellPropertyPresenter.OnShowSellProperty(sortId);
        }

        public void OnEditDesc()
        {
            IEditDescPresenter editDescPresenter = ObjectGetter.GetPresenter<IEditDescPresenter>();
            editDescPresenter.ToolCode = ToolCode;
            editDescPresenter.EditComplete += newDesc => BodyHtml = newDesc;
            editDescPresenter.ShowView(BodyHtml);
        }

        public string BodyHtml
        {
            get { return DescPresenter.BodyHtml; }
            set { DescPresenter.BodyHtml = value; }
        }

        public void OnRemoveUselessPictures()
        {
            DescPresenter.OnRemoveUselessPictures();
        }

        public void OnClearATag()
        {
            DescPresenter.OnClearATag();
        }

        public PropertyPaipaiViewEntity GetPropertyViewEntity()
        {
            return PropertyPresenter.GetPropertyViewEntity();
        }

        public SellPropertyPaipaiViewEntity GetSellPropertyViewEntity()
        {
            return SellPropertyPresenter.GetSellPropertyViewEntity();
        }

        public void LoadProperty(PropertyPaipaiViewEntity viewEntity)
        {
            PropertyPresenter.LoadProperty(viewEntity);
        }

        public void LoadSellProperty(SellPropertyPaipaiViewEntity viewEntity)
        {
            SellPropertyPresenter.LoadSellProperty(viewEntity);
        }

        public void CheckPropertyAndSellProperty(string price)
        {
            PropertyPresenter.Check();
            SellPropertyPresenter.Check(price);
        }
    }

    /// <summary>
    /// 天猫商品展示层（销售属性取自天猫的商品规则）
    /// </summary>
    class ItemTmallPresenter : CommonBasePresenter, IItemTmallPresenter
    {
        private readonly IItemTmallView _view;
        private readonly IItemTmallService _service;
        private Sys_shop _sysShop;
        private ISellPropertyTmallPresenter _sellPropertyPresenter;
        private IDescPresenter _descPresenter;
        private IEditFoodSecurityPresenter _foodSecurityPresenter;
        private bool _isFoodSecurity;

        public ItemTmallPresenter(IItemTmallService itemTmallService, IItemTmallView itemTmallView)
        {
            _service = itemTmallService;
            RegisterService(_service);
            _view = itemTmallView;
            _view.ItemTmallPresenter = this;
        }

        private T Get<T>(ref T presenter) where T : class
        {
            if (presenter == null)
            {
                presenter = ObjectGetter.GetPresenter<T>();
                ((ICommonPresenterBase)presenter).ToolCode = ToolCode;
            }
            return presenter;
        }

        private ISellPropertyTmallPresenter SellPropertyPresenter { get { return Get(ref _sellPropertyPresenter); } }
        private IDescPresenter DescPresenter { get { return Get(ref _descPresenter); } }
        private IEditFoodSecurityPresenter FoodSecurityPresenter { get { return Get(ref _foodSecurityPresenter); } }

        public int getNum() { return SellPropertyPresenter.num; }
        public int getPrice() { return SellPropertyPresenter.price; }
        public Boolean getEnable() { return SellPropertyPresenter.Enable; }

        public void Start(Sys_shop sys_shop, bool isMAKEPACKAGE)
        {
            _sysShop = sys_shop;
            // the choices of the base info: the platform's enumerations (新旧程度, 出售类型, 上架时间, 运费类型), places, the shop's freight templates
            _view.InitializeView(new ItemTmallInitializeInfo
            {
                ProvinceList = ItemSaveCheck.Cities(sys_shop, "0"),
                NewOrOldList = BaseData.GetEnumItemByCode(sys_shop.Sysid, "xjcd"),
                SellTypeList = BaseData.GetEnumItemByCode(sys_shop.Sysid, "cslx"),
                OnSellList = BaseData.GetEnumItemByCode(sys_shop.Sysid, "sjsj"),
                ShipWayList = BaseData.GetEnumItemByCode(sys_shop.Sysid, "yflx"),
                SysShopShipList = ShopData.GetShopShipsByShopId(sys_shop.Id)
            });
            _view.SetControls(sys_shop.Id);
            _view.LoadDescView(DescPresenter.DescView);
            FoodSecurityPresenter.LoadView();
            _view.LoadFoodSecurityView(FoodSecurityPresenter.FoodSecurityControl);
            _view.LoadSellPropertyView(SellPropertyPresenter.SellPropertyTmallControl);
        }

        public void Start(Sys_shop sys_shop, bool isMAKEPACKAGE, bool isCS)
        {
            Start(sys_shop, isMAKEPACKAGE);
        }

        public UserControl ItemView
        {
            get { return _view as UserControl; }
        }

        public void FillView(int itemId)
        {
            ItemTmallViewEntity viewEntity = _service.GetItemDetail(itemId);
            _view.FillView(viewEntity, GetItemSchema(viewEntity));
            BodyHtml = viewEntity.Content;
            LoadFoodSecurity(viewEntity.FoodSecurity);
        }

        public bool Update(int itemId)
        {
            ItemTmallViewEntity viewEntity = _view.GetItemViewEntity(itemId);
            viewEntity.SysShop = _sysShop;
            viewEntity.Content = BodyHtml;
            viewEntity.FoodSecurity = GetFoodSecurity();
            ICheckTmallService check = ObjectGetter.GetService<ICheckTmallService>();
            ((ICommonServiceBase)check).ToolCode = ToolCode;
            int testItemId = _service.CreateTestItem(viewEntity);
            if (!ItemSaveCheck.Check<ValidatorTaobaoEnum>(testItemId, check.CheckItemTmall, _service.DeleteTestItem, _view.ShowErrMsg))
            {
                return false;
            }
            _service.DeleteTestItem(testItemId);
            _service.UpdateItem(viewEntity, itemId);
            return true;
        }

        /// <summary>
        /// 商品类目（及产品）的天猫发布规则（tmall.item.add.schema.get，同商品检测所取）：属性页和销售属性页按它显示
        /// </summary>
        private string GetItemSchema(ItemTmallViewEntity viewEntity)
        {
            Sys_sysSort sort = ProductData.GetSortById(viewEntity.PropertyTmallViewEntity.SysSortId);
            if (sort == null || _sysShop == null)
            {
                return null;
            }
            Top.Api.Request.TmallItemAddSchemaGetRequest request = new Top.Api.Request.TmallItemAddSchemaGetRequest { CategoryId = Renrafen.CommonUtil.DataConvert.ToLong(sort.Keys), IsvInit = true };
            Sp_item item = viewEntity.BaseInfoTmallViewEntity.Sp_item;
            if (item != null && item.Productid > 0)
            {
                request.ProductId = item.Productid;
            }
            Top.Api.Response.TmallItemAddSchemaGetResponse response = Taobao.Item.TmallItemAddSchemaGet(request, _sysShop.Id);
            return response == null || response.IsError ? null : response.AddItemResult;
        }

        public void ShowTab(TabPageTypeEnum tabPageType)
        {
            _view.ShowTab(tabPageType);
        }

        public void OnSelectShopSort(IList<int> oldShopSortList)
        {
            _view.SetShopSort(ItemSaveCheck.ShopSorts(_sysShop, oldShopSortList));
        }

        public void OnProvinceChanged(string addrCode)
        {
            _view.BindingCity(ItemSaveCheck.Cities(_sysShop, addrCode));
        }

        public void OnShowSellProperty(int sortId)
        {
            _view.ShowSellProperty(sortId);
        }

        public void OnEditDesc()
        {
            IEditDescPresenter editDescPresenter = ObjectGetter.GetPresenter<IEditDescPresenter>();
            editDescPresenter.ToolCode = ToolCode;
            editDescPresenter.EditComplete += newDesc => BodyHtml = newDesc;
            editDescPresenter.ShowView(BodyHtml);
        }

        public string BodyHtml
        {
            get { return DescPresenter.BodyHtml; }
            set { DescPresenter.BodyHtml = value; }
        }

        /// <summary>
        /// 食品安全信息：只有类目须填写时才保存
        /// </summary>
        public Sp_foodSecurity GetFoodSecurity()
        {
            return _isFoodSecurity ? FoodSecurityPresenter.GetFoodSecurityViewEntity() : null;
        }

        public void OnRemoveUselessPictures()
        {
            DescPresenter.OnRemoveUselessPictures();
        }

        /// <summary>
        /// 销售属性页的内容（ItemTmallView 传入的是商品的类目 id）
        /// </summary>
        public SellPropertyTmallViewEntity GetSellPropertyViewEntity(int sortId)
        {
            return SellPropertyPresenter.GetSellPropertyViewEntity(sortId);
        }

        public void LoadSellProperty(SellPropertyTmallViewEntity viewEntity, string FileXml)
        {
            SellPropertyPresenter.ShowView(FileXml, viewEntity);
        }

        /// <summary>
        /// 商品有食品安全信息时显示
        /// </summary>
        public void LoadFoodSecurity(Sp_foodSecurity foodSecurity)
        {
            if (foodSecurity != null)
            {
                FoodSecurityPresenter.ShowView(foodSecurity);
            }
        }

        public void SetFoodSecurityViewState(bool isFoodSecurity)
        {
            _isFoodSecurity = isFoodSecurity;
            _view.SetFoodSecurityViewState(isFoodSecurity);
        }

        public void OnClearATag()
        {
            DescPresenter.OnClearATag();
        }

        public void OnClearWire(int itemId)
        {
            _service.OnClearWire(itemId);
        }
    }

    /// <summary>
    /// 阿里巴巴商品展示层：属性、交易信息、描述
    /// </summary>
    public class ItemIxvonexPresenter : CommonBasePresenter, IItemIxvonexPresenter
    {
        private readonly IItemIxvonexView _view;
        private readonly IItemIxvonexService _service;
        private Sys_shop _sysShop;
        private int _itemId;
        private IPropertyIxvonexPresenter _propertyPresenter;
        private ISellInfoIxvonexPresenter _sellInfoPresenter;
        private IIxvonexDescPresenter _descPresenter;

        public ItemIxvonexPresenter(IItemIxvonexService itemIxvonexService, IItemIxvonexView itemIxvonexView)
        {
            _service = itemIxvonexService;
            RegisterService(_service);
            _view = itemIxvonexView;
            _view.ItemIxvonexPresenter = this;
        }

        private T Get<T>(ref T presenter) where T : class
        {
            if (presenter == null)
            {
                presenter = ObjectGetter.GetPresenter<T>();
                ((ICommonPresenterBase)presenter).ToolCode = ToolCode;
            }
            return presenter;
        }

        private IPropertyIxvonexPresenter PropertyPresenter { get { return Get(ref _propertyPresenter); } }
        private ISellInfoIxvonexPresenter SellInfoPresenter
        {
            get
            {
                if (_sellInfoPresenter == null)
                {
                    Get(ref _sellInfoPresenter).PropertyIxvonexPresenter = PropertyPresenter;
                }
                return _sellInfoPresenter;
            }
        }
        private IIxvonexDescPresenter DescPresenter { get { return Get(ref _descPresenter); } }

        public IPropertyIxvonexView PropertyIxvonexView
        {
            get { return PropertyPresenter.PropertyIxvonexViewPage; }
            set { PropertyPresenter.PropertyIxvonexViewPage = value; }
        }

        public void Start(Sys_shop sys_shop, bool isMAKEPACKAGE)
        {
            _sysShop = sys_shop;
            _view.InitializeView(new ItemIxvonexInitializeInfo
            {
                PropertyIxvonexView = PropertyPresenter.PropertyIxvonexView,
                SellInfoIxvonexView = SellInfoPresenter.SellInfoIxvonexView,
                IxvonexDescView = DescPresenter.IxvonexDescView
            });
            _view.LoadDescView(DescPresenter.IxvonexDescView);
        }

        public void Start(Sys_shop sys_shop, bool isMAKEPACKAGE, bool isCS)
        {
            Start(sys_shop, isMAKEPACKAGE);
        }

        public UserControl ItemView
        {
            get { return _view as UserControl; }
        }

        public void FillView(int itemId)
        {
            _itemId = itemId;
            ItemIxvonexViewEntity viewEntity = _service.GetItemDetail(itemId);
            _view.FillView(viewEntity);
            PropertyPresenter.InitIxvonexInfo(viewEntity.BaseInfoIxvonexViewEntity);
            SellInfoPresenter.InitIxvonexInfo(viewEntity.BaseInfoIxvonexViewEntity, viewEntity.SpSellPropertyList, itemId);
            DescPresenter.InitIxvonexContent(viewEntity.Content);
        }

        public bool Update(int itemId)
        {
            ItemIxvonexViewEntity viewEntity = _view.GetItemViewEntity();
            viewEntity.SysShop = _sysShop;
            ICheckIxvonexService check = ObjectGetter.GetService<ICheckIxvonexService>();
            ((ICommonServiceBase)check).ToolCode = ToolCode;
            int testItemId = _service.CreateTestItem(viewEntity);
            if (!ItemSaveCheck.Check<ValidatorIxvonexEnum>(testItemId, check.CheckItemIxvonex, _service.DeleteTestItem, _view.ShowErrMsg))
            {
                return false;
            }
            _service.DeleteTestItem(testItemId);
            _service.UpdateItem(viewEntity, itemId);
            _view.SetControlTipClear();
            return true;
        }

        public void ShowTab(TabPageTypeEnum tabPageType)
        {
            _view.ShowTab(tabPageType);
        }

        public string BodyHtml
        {
            get { return DescPresenter.GetContent(); }
            set { DescPresenter.InitIxvonexContent(value); }
        }

        public void LoadProperty(IList<Sp_property> PropertyList)
        {
            PropertyPresenter.LoadProperty(PropertyList);
        }

        public void LoadSpecificCountInfo()
        {
            SellInfoPresenter.LoadSpecificCountInfo(PropertyPresenter.GetSelectedProSpefic());
        }

        public PropertyIxvonexViewEntity GetPropertyViewEntity()
        {
            return PropertyPresenter.GetPropertyViewEntity();
        }

        public SellPropertyIxvonexViewEntity GetSellPropertyViewEntity()
        {
            List<Sp_sellProperty> list = (SellInfoPresenter.GetSellPropertyList() ?? new List<Sp_sellProperty>()).ToList();
            return new SellPropertyIxvonexViewEntity
            {
                SysSortId = GetPropertyViewEntity() == null ? 0 : GetPropertyViewEntity().SysSortId,
                SellPropertyValueList = list.Select(s => new SellPropertyItem { SellProInfos = s.Sellproinfos, Price = s.Price, Nums = s.Nums, Code = s.Code, BarCode = s.Barcode, Remark = s.Remark, SaleAttr = s.Saleattr }).ToList()
            };
        }

        public void OnShowProperty(int sortId)
        {
            PropertyPresenter.OnShowSysSort(sortId);
        }

        public void OnShowSellProperty(int sortId)
        {
            LoadSpecificCountInfo();
        }

        public void SaveCurrentInfo()
        {
            SellInfoPresenter.SaveCurrentInfo();
        }

        public void FillDetails()
        {
            DescPresenter.FillDetails();
        }
    }
}
