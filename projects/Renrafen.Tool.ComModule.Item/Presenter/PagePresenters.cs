// Renrafen.Tool.ComModule.Item.Presenter: the page presenters that PresenterRegister names and no part holds (description, description editor, Ixvonex description, sell properties of Taobao/Paipai/Tmall/JingDong, Paipai properties, Paipai colour/size transfer, Tmall product), written from their interfaces and callers: each drives its view and hands the work to its service.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.Item.IService;
using Renrafen.Tool.ComModule.Item.IView;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace Renrafen.Tool.ComModule.Item.Presenter
{
    /// <summary>
    /// 商品描述页
    /// </summary>
    public class DescPresenter : CommonBasePresenter, IDescPresenter
    {
        private readonly IDescView _view;
        private readonly IDescService _service;

        public DescPresenter(IDescView descView, IDescService descService)
        {
            _service = descService;
            RegisterService(_service);
            _view = descView;
            _view.DescPresenter = this;
        }

        public UserControl DescView
        {
            get { return _view as UserControl; }
        }

        public string BodyHtml
        {
            get { return _view.BodyHtml; }
            set { _view.BodyHtml = value; }
        }

        /// <summary>
        /// 去掉描述中无用的图片，并告知去掉的张数
        /// </summary>
        public void OnRemoveUselessPictures()
        {
            string desc = BodyHtml ?? string.Empty;
            int removeCount = 0;
            _service.RemoveUselessPictures(ref desc, ref removeCount);
            BodyHtml = desc;
            _view.ShowMessage(string.Format("共删除{0}张无用图片", removeCount));
        }

        public void OnClearATag()
        {
            string desc = BodyHtml ?? string.Empty;
            _service.ClearATag(ref desc);
            BodyHtml = desc;
        }

        public void VisibleLocalPhoto()
        {
            _view.VisibleLocalPhoto();
        }
    }

    /// <summary>
    /// 描述编辑窗体：描述页放在窗体中编辑，确定时交回新描述
    /// </summary>
    public class EditDescPresenter : CommonBasePresenter, IEditDescPresenter
    {
        private readonly IEditDescView _view;
        private IDescPresenter _descPresenter;

        public EditDescPresenter(IEditDescView editDescView)
        {
            _view = editDescView;
            _view.EditDescPresenter = this;
        }

        public event EditCompleteEventHandle EditComplete;

        private IDescPresenter DescPresenter
        {
            get
            {
                if (_descPresenter == null)
                {
                    _descPresenter = ObjectGetter.GetPresenter<IDescPresenter>();
                    _descPresenter.ToolCode = ToolCode;
                    _view.LoadView(_descPresenter.DescView);
                }
                return _descPresenter;
            }
        }

        public void ShowView(string desc)
        {
            DescPresenter.BodyHtml = desc;
            _view.ShowView();
        }

        public void OnRemovePics()
        {
            DescPresenter.OnRemoveUselessPictures();
        }

        public void OnOK()
        {
            if (EditComplete != null)
            {
                EditComplete(DescPresenter.BodyHtml);
            }
        }
    }

    /// <summary>
    /// 阿里巴巴商品描述页
    /// </summary>
    public class IxvonexDescPresenter : CommonBasePresenter, IIxvonexDescPresenter
    {
        public IxvonexDescPresenter(IIxvonexDescView ixvonexDescView, IIxvonexDescService ixvonexDescService)
        {
            RegisterService(ixvonexDescService);
            IxvonexDescViewPage = ixvonexDescView;
            IxvonexDescViewPage.IxvonexDescPresenter = this;
        }

        public UserControl IxvonexDescView
        {
            get { return IxvonexDescViewPage as UserControl; }
        }

        public IIxvonexDescView IxvonexDescViewPage { get; set; }

        public void InitIxvonexContent(string content)
        {
            IxvonexDescViewPage.InitIxvonexContent(content);
        }

        public string GetContent()
        {
            return IxvonexDescViewPage.Html;
        }

        public void FillDetails()
        {
            IxvonexDescViewPage.FillDetails();
        }
    }

    /// <summary>
    /// 淘宝商品销售属性页（及服饰鞋类的CS页）
    /// </summary>
    public class SellPropertyTaobaoPresenter : CommonBasePresenter, ISellPropertyTaobaoPresenter
    {
        private readonly ISellPropertyTaobaoView _view;
        private readonly ISellPropertyTaobaoView _csView;
        private readonly ISellPropertyTaobaoService _service;

        public SellPropertyTaobaoPresenter(ISellPropertyTaobaoView sellPropertyTaobaoView, ISellPropertyTaobaoView sellPropertyTaobaoCSView, ISellPropertyTaobaoService sellPropertyTaobaoService)
        {
            _service = sellPropertyTaobaoService;
            RegisterService(_service);
            _view = sellPropertyTaobaoView;
            _csView = sellPropertyTaobaoCSView;
            _view.SellPropertyTaobaoPresenter = this;
            _csView.SellPropertyTaobaoPresenter = this;
        }

        public UserControl SellPropertyTaobaoView { get { return _view as UserControl; } }
        public UserControl SellPropertyTaobaoCSView { get { return _csView as UserControl; } }

        public event ShowSellPropertyEventHandler ShowSellProperty;
        public event ShowSellPropertyEventHandler ShowSellPropertyCS;
        public event AutoFillPriceByMinMaxPriceEventHandler AutoFillPriceByMinMaxPrice;
        public event AutoFillNumsEventHandler AutoFillNums;
        public event ChangePriceAndNumsEnabledEventHandler ChangePriceAndNumsEnabled;

        public void OnShowSellProperty(int sortId)
        {
            ShowSellPropertyPage(ProductData.GetSortPropertyUrl(sortId, PropertyTypeEnum.SellProperty));
            if (ShowSellProperty != null) ShowSellProperty(sortId);
        }

        public void OnShowSellPropertyCS(int sortId)
        {
            ShowSellPropertyPageCS(sortId);
            if (ShowSellPropertyCS != null) ShowSellPropertyCS(sortId);
        }

        public void OnAutoFillNums(string nums)
        {
            if (AutoFillNums != null) AutoFillNums(nums);
        }

        public void OnChangePriceAndNumsEnabled(bool enabled)
        {
            if (ChangePriceAndNumsEnabled != null) ChangePriceAndNumsEnabled(enabled);
        }

        public void OnAutoFillPrice(decimal minPrice, decimal maxPrice)
        {
            if (AutoFillPriceByMinMaxPrice != null) AutoFillPriceByMinMaxPrice(minPrice, maxPrice);
        }

        public string GetChildProperty(int sortId, int parentPropertyId, string parentPropertyValue)
        {
            return _service.GetChildProperty(sortId, parentPropertyId, parentPropertyValue);
        }

        public void ShowSellPropertyPage(string sellPropertyUrl)
        {
            _view.ShowSellPropertyPage(sellPropertyUrl);
        }

        public void ShowSellPropertyPageCS(int sortId)
        {
            _csView.ShowSellPropertyPage(ProductData.GetSortPropertyUrl(sortId, PropertyTypeEnum.SellProperty));
        }

        public SellPropertyTaobaoViewEntity GetSellPropertyViewEntity() { return _view.GetSellPropertyViewEntity(); }
        public SellPropertyTaobaoViewEntity GetCSSellPropertyViewEntity() { return _csView.GetSellPropertyViewEntity(); }
        public void LoadSellProperty(SellPropertyTaobaoViewEntity viewEntity) { _view.LoadSellProperty(viewEntity); }
        public void LoadSellPropertyCS(SellPropertyTaobaoViewEntity viewEntity) { _csView.LoadSellProperty(viewEntity); }

        public void Check(string price)
        {
            _view.Check(price);
        }
    }

    /// <summary>
    /// 拍拍商品销售属性页
    /// </summary>
    public class SellPropertyPaipaiPresenter : CommonBasePresenter, ISellPropertyPaipaiPresenter
    {
        private readonly ISellPropertyPaipaiView _view;
        private readonly ISellPropertyPaipaiService _service;

        public SellPropertyPaipaiPresenter(ISellPropertyPaipaiView sellPropertyPaipaiView, ISellPropertyPaipaiService sellPropertyPaipaiService)
        {
            _service = sellPropertyPaipaiService;
            RegisterService(_service);
            _view = sellPropertyPaipaiView;
            _view.SellPropertyPaipaiPresenter = this;
        }

        public UserControl SellPropertyPaipaiView { get { return _view as UserControl; } }

        public event ShowSellPropertyEventHandler ShowSellProperty;
        public event AutoFillPriceEventHandler AutoFillPrice;
        public event AutoFillPriceByMinMaxPriceEventHandler AutoFillPriceByMinMaxPrice;
        public event AutoFillNumsEventHandler AutoFillNums;
        public event ChangePriceAndNumsEnabledEventHandler ChangePriceAndNumsEnabled;

        public void OnShowSellProperty(int sortId)
        {
            ShowSellPropertyPage(ProductData.GetSortPropertyUrl(sortId, PropertyTypeEnum.SellProperty));
            if (ShowSellProperty != null) ShowSellProperty(sortId);
        }

        public void OnAutoFillPrice(string price)
        {
            if (AutoFillPrice != null) AutoFillPrice(price);
        }

        public void OnAutoFillPrice(decimal minPrice, decimal maxPrice)
        {
            if (AutoFillPriceByMinMaxPrice != null) AutoFillPriceByMinMaxPrice(minPrice, maxPrice);
        }

        public void OnAutoFillNums(string nums)
        {
            if (AutoFillNums != null) AutoFillNums(nums);
        }

        public void OnChangePriceAndNumsEnabled(bool enabled)
        {
            if (ChangePriceAndNumsEnabled != null) ChangePriceAndNumsEnabled(enabled);
        }

        public string GetChildProperty(int sortId, int parentPropertyId, string parentPropertyValue)
        {
            return _service.GetChildProperty(sortId, parentPropertyId, parentPropertyValue);
        }

        public void ShowSellPropertyPage(string sellPropertyUrl) { _view.ShowSellPropertyPage(sellPropertyUrl); }
        public SellPropertyPaipaiViewEntity GetSellPropertyViewEntity() { return _view.GetSellPropertyViewEntity(); }
        public void LoadSellProperty(SellPropertyPaipaiViewEntity viewEntity) { _view.LoadSellProperty(viewEntity); }
        public void Check(string price) { _view.Check(price); }
    }

    /// <summary>
    /// 拍拍商品属性页
    /// </summary>
    public class PropertyPaipaiPresenter : CommonBasePresenter, IPropertyPaipaiPresenter
    {
        private readonly IPropertyPaipaiView _view;
        private readonly IPropertyPaipaiService _service;

        public PropertyPaipaiPresenter(IPropertyPaipaiView propertyPaipaiView, IPropertyPaipaiService propertyPaipaiService)
        {
            _service = propertyPaipaiService;
            RegisterService(_service);
            _view = propertyPaipaiView;
            _view.PropertyPaipaiPresenter = this;
        }

        public UserControl PropertyPaipaiView { get { return _view as UserControl; } }

        public event ChangeSysSortEventHandler ChangeSysSort;
        public event SelectShopSortCompletedEventHandle SelectShopSortCompleted;

        public void OnChangeSysSort(int sortId)
        {
            if (ChangeSysSort != null) ChangeSysSort(sortId);
        }

        /// <summary>
        /// 选择类目后，食品安全与服装鞋靴类目的状态交给商品页
        /// </summary>
        public void OnSelectSort()
        {
            if (SelectShopSortCompleted != null) SelectShopSortCompleted(false, false);
        }

        public void OnShowSysSort(int sortId)
        {
            _view.Request(ProductData.GetSortPropertyUrl(sortId, PropertyTypeEnum.BaseProperty));
        }

        public string GetChildProperty(int sortId, int parentPropertyId, string parentPropertyValue)
        {
            return _service.GetChildProperty(sortId, parentPropertyId, parentPropertyValue);
        }

        public string GetDefaultValue(int sortId, string propertyId, string value)
        {
            return _service.GetDefaultValue(sortId, propertyId, value);
        }

        public PropertyPaipaiViewEntity GetPropertyViewEntity() { return _view.GetPropertyViewEntity(); }
        public void LoadProperty(PropertyPaipaiViewEntity viewEntity) { _view.LoadProperty(viewEntity); }
        public void Check() { _view.Check(); }
    }

    /// <summary>
    /// 天猫商品销售属性页（按天猫的商品规则XML）
    /// </summary>
    class SellPropertyTmallPresenter : CommonBasePresenter, ISellPropertyTmallPresenter
    {
        private readonly ISellPropertyTmallView _view;

        public SellPropertyTmallPresenter(ISellPropertyTmallView sellPropertyTmallView)
        {
            _view = sellPropertyTmallView;
        }

        public UserControl SellPropertyTmallControl { get { return _view as UserControl; } }

        public string FileXml { get; private set; }
        public SellPropertyTmallViewEntity ViewEntity { get; private set; }

        public void ShowView(string FileXml, SellPropertyTmallViewEntity viewEntity)
        {
            this.FileXml = FileXml;
            ViewEntity = viewEntity;
            _view.ShowView(FileXml, viewEntity);
        }

        public int num { get; set; }
        public int price { get; set; }
        public Boolean Enable { get; set; }

        public SellPropertyTmallViewEntity GetSellPropertyViewEntity(int sortid)
        {
            return _view.GetSellPropertyViewEntity(sortid);
        }
    }

    /// <summary>
    /// 京东商品销售属性页（类目的销售属性取自产品数据）
    /// </summary>
    public class SellPropertyJingDongPresenter : CommonBasePresenter, ISellPropertyJingDongPresenter
    {
        private readonly ISellPropertyJingDongView _view;

        public SellPropertyJingDongPresenter(ISellPropertyJingDongView sellPropertyJingDongView)
        {
            _view = sellPropertyJingDongView;
            _view.SellPropertyJingDongPresenter = this;
        }

        public UserControl SellPropertyJingDongControl { get { return _view as UserControl; } }

        public void ShowView(SellPropertyJingDongViewEntity viewEntity)
        {
            _view.ShowView(viewEntity, ProductData.GetSellPropertyBySortId(viewEntity.SysSortId));
        }

        public IList<ProNameValue> GetColorProList() { return _view.GetColorProList(); }
        public SellPropertyJingDongViewEntity GetSellPropertyJingDongViewEntity() { return _view.GetSellPropertyJingDongViewEntity(); }
    }

    /// <summary>
    /// 拍拍商品颜色、尺码的转换（交给服务）
    /// </summary>
    public class TranPaipaiSellPropPresenter : CommonBasePresenter, ITranPaipaiSellPropPresenter
    {
        private readonly IItemTransPaipaiPropertyService _service;

        public TranPaipaiSellPropPresenter(IItemTransPaipaiPropertyService itemTransPaipaiPropertyService)
        {
            _service = itemTransPaipaiPropertyService;
            RegisterService(_service);
        }

        public Sp_item GetSpItemById(int itemId) { return _service.GetSpItemById(itemId); }
        public IList<Sp_customPropertyValue> GetOldProductColor(int itemId) { return _service.GetOldProductColor(itemId); }
        public string GetColorValueId(int itemId, string propertyValueName) { return _service.GetColorValueId(itemId, propertyValueName); }
        public IList<Sp_customPropertyValue> GetOldSizePropList(int spItemId) { return _service.GetOldSizePropList(spItemId); }

        public void SaveChangeProductSellProperty(IList<Sp_customPropertyValue> newColorEntityList, IList<Sp_customPropertyValue> newSizeEntityList, int spItemId)
        {
            _service.SaveChangeProductSellProperty(newColorEntityList, newSizeEntityList, spItemId);
        }
    }

    /// <summary>
    /// 天猫产品编辑：逐个编辑所选产品，保存后可到下一个，全部编辑后告知已编辑的产品
    /// </summary>
    public class ProductTmallPresenter : CommonBasePresenter, IProductTmallPresenter
    {
        private readonly IProductTmallView _view;
        private readonly IProductTmallService _service;
        private IList<int> _itemIdList = new List<int>();
        private readonly List<int> _modifyItemIdList = new List<int>();
        private int _index;

        public ProductTmallPresenter(IProductTmallView productTmallView, IProductTmallService productTmallService)
        {
            _service = productTmallService;
            RegisterService(_service);
            _view = productTmallView;
            _view.ProductTmallPresenter = this;
        }

        public event TmallProductEditCompleteEventHandle ItemEditComplete;

        public void InitializeProductProperty(IList<int> itemIdList, int selectItemId, bool moveNext)
        {
            _itemIdList = itemIdList ?? new List<int>();
            _modifyItemIdList.Clear();
            _index = Math.Max(0, _itemIdList.IndexOf(selectItemId));
            ShowCurrent();
        }

        private void ShowCurrent()
        {
            if (_index < 0 || _index >= _itemIdList.Count)
            {
                return;
            }
            _view.ShowView(_service.GetCpItemById(_itemIdList[_index]), _index < _itemIdList.Count - 1, _index > 0);
        }

        public void OnSelectSort()
        {
        }

        public void Save(bool moveNext, Cp_item cpItem)
        {
            _service.UpdateCpItem(new List<Cp_item> { cpItem });
            if (!_modifyItemIdList.Contains(cpItem.Id))
            {
                _modifyItemIdList.Add(cpItem.Id);
            }
            if (moveNext && _index < _itemIdList.Count - 1)
            {
                OnViewNext();
                return;
            }
            _view.CloseView();
            if (ItemEditComplete != null)
            {
                ItemEditComplete(_modifyItemIdList);
            }
        }

        public void OnViewNext()
        {
            if (_index < _itemIdList.Count - 1)
            {
                _index++;
                ShowCurrent();
            }
        }

        public void OnViewLast()
        {
            if (_index > 0)
            {
                _index--;
                ShowCurrent();
            }
        }

        public IList<Cp_Spec> getCpSpecListByCpId(int cpItemId) { return _service.getCpSpecListByCpId(cpItemId); }
        public IList<Cp_sellpro> getCpSellProListByCpId(int cpItemId) { return _service.getCpSellProListByCpId(cpItemId); }

        public void saveSpecListAndCpSellPro(IList<Cp_Spec> specList, IList<Cp_sellpro> cpSellProList, int cpItemId)
        {
            _service.saveSpecListAndCpSellPro(specList, cpSellProList, cpItemId);
        }
    }
}
