// Renrafen.Tool.ComModule.Item.View: the item editing views that the item presenters open and no part holds (ItemFormView, ItemTaobaoView, SellPropertyTaobaoView, ProductTmallView), in their plainest working form: the controls, properties and events that their presenters' calls need.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.Item.IView;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Item.View
{
    /// <summary>
    /// 商品编辑窗体：装载平台的商品编辑页，保存、上一个、下一个、关闭
    /// </summary>
    public class ItemFormView : Form, IItemFormView, IViewBase
    {
        private readonly Panel _body = new Panel { Dock = DockStyle.Fill };
        private readonly ComboBox _shop = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 240, Enabled = false };
        private readonly Label _errMsg = new Label { AutoSize = true, ForeColor = Color.Red };
        private readonly Button _btnLast = new Button { Text = "上一个", AutoSize = true };
        private readonly Button _btnNext = new Button { Text = "下一个", AutoSize = true };
        private bool _closing;

        public ItemFormView()
        {
            Text = "商品编辑";
            Width = 1000;
            Height = 720;
            StartPosition = FormStartPosition.CenterScreen;
            FlowLayoutPanel top = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            top.Controls.AddRange(new Control[] { new Label { Text = "店铺：", AutoSize = true }, _shop, _errMsg });
            FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            Button btnClose = new Button { Text = "关闭", AutoSize = true };
            Button btnSave = new Button { Text = "保存", AutoSize = true };
            Button btnSaveNext = new Button { Text = "保存并下一个", AutoSize = true };
            btnClose.Click += (s, e) => Close();
            btnSave.Click += (s, e) => ItemFormPresenter.OnSaveItem(false);
            btnSaveNext.Click += (s, e) => ItemFormPresenter.OnSaveItem(true);
            _btnLast.Click += (s, e) => ItemFormPresenter.OnViewLast();
            _btnNext.Click += (s, e) => ItemFormPresenter.OnViewNext();
            bar.Controls.AddRange(new Control[] { btnClose, btnSave, btnSaveNext, _btnNext, _btnLast });
            Controls.Add(_body);
            Controls.Add(top);
            Controls.Add(bar);
            FormClosing += (s, e) =>
            {
                if (!_closing)
                {
                    _closing = true;
                    ItemFormPresenter.OnClose();
                }
            };
        }

        public IItemFormPresenter ItemFormPresenter { get; set; }

        public void LoadView(UserControl itemView, IList<Sys_shop> shopList, int shopId, string errMsg)
        {
            if (!_body.Controls.Contains(itemView))
            {
                _body.Controls.Clear();
                itemView.Dock = DockStyle.Fill;
                _body.Controls.Add(itemView);
            }
            _shop.DisplayMember = "Name";
            _shop.DataSource = (shopList ?? new List<Sys_shop>()).ToList();
            _shop.SelectedItem = _shop.Items.Cast<Sys_shop>().FirstOrDefault(s => s.Id == shopId);
            _errMsg.Text = errMsg;
        }

        public void ShowView(bool enableNext, bool enableLast)
        {
            _btnNext.Enabled = enableNext;
            _btnLast.Enabled = enableLast;
            if (!Visible)
            {
                _closing = false;
                ShowDialog();
            }
        }

        public void CloseView()
        {
            _closing = true;
            Close();
        }
    }

    /// <summary>
    /// 淘宝商品编辑页：基本信息、属性、销售属性、描述、食品安全
    /// </summary>
    public class ItemTaobaoView : UserControl, IItemTaobaoView, IViewBase
    {
        private readonly TabControl _tabs = new TabControl { Dock = DockStyle.Fill };
        private readonly TabPage _tabBase = new TabPage("基本信息");
        private readonly TabPage _tabProperty = new TabPage("属性");
        private readonly TabPage _tabSellProperty = new TabPage("销售属性");
        private readonly TabPage _tabDesc = new TabPage("描述");
        private readonly TabPage _tabFoodSecurity = new TabPage("食品安全");
        private readonly TextBox _name = new TextBox { Width = 480 };
        private readonly TextBox _price = new TextBox { Width = 120 };
        private readonly TextBox _nums = new TextBox { Width = 120 };
        private readonly TextBox _code = new TextBox { Width = 240 };
        private readonly ComboBox _province = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 160, DisplayMember = "Address" };
        private readonly ComboBox _city = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 160, DisplayMember = "Address" };
        private readonly CheckedListBox _shopSorts = new CheckedListBox { Width = 480, Height = 140, DisplayMember = "Sortname", CheckOnClick = true };
        private readonly Label _errMsg = new Label { AutoSize = true, ForeColor = Color.Red, MaximumSize = new Size(700, 0) };
        private ItemTaobaoViewEntity _viewEntity;

        public ItemTaobaoView()
        {
            FlowLayoutPanel baseInfo = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, AutoScroll = true, WrapContents = false };
            Button btnShopSort = new Button { Text = "选择店铺分类", AutoSize = true };
            btnShopSort.Click += (s, e) => ItemTaobaoPresenter.OnSelectShopSort(CheckedShopSorts().Select(x => x.Id).ToList());
            _province.SelectedIndexChanged += (s, e) =>
            {
                Sys_sysAddress province = _province.SelectedItem as Sys_sysAddress;
                if (province != null) ItemTaobaoPresenter.OnProvinceChanged(province.Addrcode);
            };
            baseInfo.Controls.AddRange(new Control[]
            {
                Row("宝贝标题", _name), Row("价格", _price), Row("数量", _nums), Row("商家编码", _code),
                Row("所在地", _province, _city), Row("店铺分类", _shopSorts, btnShopSort), _errMsg
            });
            _tabBase.Controls.Add(baseInfo);
            _tabs.TabPages.AddRange(new[] { _tabBase, _tabProperty, _tabSellProperty, _tabDesc, _tabFoodSecurity });
            Controls.Add(_tabs);
        }

        private static Control Row(string label, params Control[] controls)
        {
            FlowLayoutPanel row = new FlowLayoutPanel { AutoSize = true };
            row.Controls.Add(new Label { Text = label, Width = 80, TextAlign = ContentAlignment.MiddleRight });
            row.Controls.AddRange(controls);
            return row;
        }

        private static void Load(TabPage page, UserControl view)
        {
            page.Controls.Clear();
            if (view != null)
            {
                view.Dock = DockStyle.Fill;
                page.Controls.Add(view);
            }
        }

        private IList<Sys_shopSort> CheckedShopSorts()
        {
            return _shopSorts.CheckedItems.Cast<Sys_shopSort>().ToList();
        }

        public IItemTaobaoPresenter ItemTaobaoPresenter { get; set; }

        public void InitializeView(ItemTaobaoInitializeInfo initializeInfo)
        {
            _province.DataSource = (initializeInfo.ProvinceList ?? new List<Sys_sysAddress>()).ToList();
            Load(_tabProperty, initializeInfo.PropertyTaobaoView);
            Load(_tabSellProperty, initializeInfo.SellPropertyTaobaoView);
        }

        public void LoadDescView(UserControl descView)
        {
            Load(_tabDesc, descView);
        }

        public void LoadFoodSecurityView(UserControl foodSecurityView)
        {
            Load(_tabFoodSecurity, foodSecurityView);
        }

        public void FillView(ItemTaobaoViewEntity viewEntity)
        {
            _viewEntity = viewEntity;
            Sp_item item = viewEntity.BaseInfoTaobaoViewEntity == null ? null : viewEntity.BaseInfoTaobaoViewEntity.Sp_item;
            if (item == null)
            {
                return;
            }
            _name.Text = item.Name;
            _price.Text = item.Price.ToString("0.00");
            _nums.Text = item.Nums.ToString();
            _code.Text = item.Code;
        }

        /// <summary>
        /// 编辑后的基本信息（商品的其余字段和图片保持原样）
        /// </summary>
        public ItemTaobaoViewEntity GetItemViewEntity()
        {
            BaseInfoTaobaoViewEntity baseInfo = _viewEntity == null || _viewEntity.BaseInfoTaobaoViewEntity == null
                ? new BaseInfoTaobaoViewEntity { Sp_item = new Sp_item() }
                : _viewEntity.BaseInfoTaobaoViewEntity;
            baseInfo.Sp_item.Name = _name.Text;
            baseInfo.Sp_item.Price = DataConvert.ToDecimal(_price.Text);
            baseInfo.Sp_item.Nums = DataConvert.ToInt(_nums.Text);
            baseInfo.Sp_item.Code = _code.Text;
            if (_shopSorts.CheckedItems.Count > 0)
            {
                baseInfo.NewShopSortList = CheckedShopSorts();
            }
            return new ItemTaobaoViewEntity { BaseInfoTaobaoViewEntity = baseInfo, WirelessDesc = _viewEntity == null ? null : _viewEntity.WirelessDesc };
        }

        public void SetShopSort(IList<Sys_shopSort> sysShopSortList)
        {
            IList<int> checkedIds = CheckedShopSorts().Select(s => s.Id).ToList();
            _shopSorts.Items.Clear();
            foreach (Sys_shopSort sort in sysShopSortList)
            {
                _shopSorts.Items.Add(sort, checkedIds.Contains(sort.Id));
            }
        }

        public void BindingCity(IList<Sys_sysAddress> cityList)
        {
            _city.DataSource = (cityList ?? new List<Sys_sysAddress>()).ToList();
        }

        public void ShowErrMsg(Dictionary<ValidatorTaobaoEnum, string> dicEnumAndMsg)
        {
            _errMsg.Text = string.Join(Environment.NewLine, dicEnumAndMsg.Values);
            ShowTab(TabPageTypeEnum.BaseInfo);
        }

        public void SetControlTipClear()
        {
            _errMsg.Text = string.Empty;
        }

        public void FillPrice(decimal minPrice, decimal maxPrice)
        {
            _price.Text = minPrice.ToString("0.00");
        }

        public void FillNums(string nums)
        {
            _nums.Text = nums;
        }

        public void ChangePriceAndNumsEnabled(bool enabled)
        {
            _price.Enabled = enabled;
            _nums.Enabled = enabled;
        }

        public void SetFoodSecurityViewState(bool isFoodSecurity)
        {
            _tabFoodSecurity.Enabled = isFoodSecurity;
        }

        public void ShowTab(TabPageTypeEnum tabPageType)
        {
            switch (tabPageType)
            {
                case TabPageTypeEnum.SellProperty: _tabs.SelectedTab = _tabSellProperty; break;
                case TabPageTypeEnum.Desc:
                case TabPageTypeEnum.DescPreview: _tabs.SelectedTab = _tabDesc; break;
                case TabPageTypeEnum.FoodSecurity: _tabs.SelectedTab = _tabFoodSecurity; break;
                default: _tabs.SelectedTab = _tabBase; break;
            }
        }
    }

    /// <summary>
    /// 淘宝商品销售属性页：每个销售属性组合（SKU）的价格、数量、商家编码；数量之和与价格区间交给基本信息
    /// </summary>
    public class SellPropertyTaobaoView : UserControl, ISellPropertyTaobaoView, IViewBase
    {
        private readonly DataGridView _grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = true };
        private readonly Label _page = new Label { Dock = DockStyle.Top, AutoSize = true };
        private SellPropertyTaobaoViewEntity _viewEntity = new SellPropertyTaobaoViewEntity();

        public SellPropertyTaobaoView()
        {
            _grid.Columns.Add("SellProInfos", "销售属性");
            _grid.Columns.Add("Price", "价格");
            _grid.Columns.Add("Nums", "数量");
            _grid.Columns.Add("Code", "商家编码");
            _grid.CellEndEdit += (s, e) => FillBaseInfo();
            Controls.Add(_grid);
            Controls.Add(_page);
        }

        public ISellPropertyTaobaoPresenter SellPropertyTaobaoPresenter { get; set; }

        public void ShowSellPropertyPage(string sellPropertyUrl)
        {
            _page.Text = sellPropertyUrl;
        }

        private IEnumerable<DataGridViewRow> Rows
        {
            get { return _grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow && !string.IsNullOrEmpty(DataConvert.ToString(r.Cells[0].Value))); }
        }

        private void FillBaseInfo()
        {
            List<DataGridViewRow> rows = Rows.ToList();
            SellPropertyTaobaoPresenter.OnChangePriceAndNumsEnabled(rows.Count == 0);
            if (rows.Count == 0)
            {
                return;
            }
            List<decimal> prices = rows.Select(r => DataConvert.ToDecimal(r.Cells[1].Value)).ToList();
            SellPropertyTaobaoPresenter.OnAutoFillNums(rows.Sum(r => DataConvert.ToInt(r.Cells[2].Value)).ToString());
            SellPropertyTaobaoPresenter.OnAutoFillPrice(prices.Min(), prices.Max());
        }

        public SellPropertyTaobaoViewEntity GetSellPropertyViewEntity()
        {
            return new SellPropertyTaobaoViewEntity
            {
                SysSortId = _viewEntity.SysSortId,
                SellPropertyList = _viewEntity.SellPropertyList,
                SellPropertyValueList = Rows.Select(r => new SellPropertyItem
                {
                    SellProInfos = DataConvert.ToString(r.Cells[0].Value),
                    Price = DataConvert.ToDecimal(r.Cells[1].Value),
                    Nums = DataConvert.ToInt(r.Cells[2].Value),
                    Code = DataConvert.ToString(r.Cells[3].Value)
                }).ToList()
            };
        }

        public void LoadSellProperty(SellPropertyTaobaoViewEntity viewEntity)
        {
            _viewEntity = viewEntity ?? new SellPropertyTaobaoViewEntity();
            _grid.Rows.Clear();
            foreach (SellPropertyItem item in _viewEntity.SellPropertyValueList ?? new List<SellPropertyItem>())
            {
                _grid.Rows.Add(item.SellProInfos, item.Price, item.Nums, item.Code);
            }
        }

        /// <summary>
        /// 每个组合须有大于0的价格
        /// </summary>
        public void Check(string price)
        {
            foreach (DataGridViewRow row in Rows)
            {
                row.Cells[1].ErrorText = DataConvert.ToDecimal(row.Cells[1].Value) > 0 ? string.Empty : "请填写价格";
            }
        }
    }

    /// <summary>
    /// 天猫产品编辑窗体：产品的各字段，保存、上一个、下一个
    /// </summary>
    public class ProductTmallView : Form, IProductTmallView, IViewBase
    {
        private readonly PropertyGrid _grid = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false };
        private readonly Button _btnLast = new Button { Text = "上一个", AutoSize = true };
        private readonly Button _btnNext = new Button { Text = "下一个", AutoSize = true };

        public ProductTmallView()
        {
            Text = "天猫产品编辑";
            Width = 640;
            Height = 640;
            StartPosition = FormStartPosition.CenterScreen;
            FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            Button btnSave = new Button { Text = "保存", AutoSize = true };
            Button btnSaveNext = new Button { Text = "保存并下一个", AutoSize = true };
            btnSave.Click += (s, e) => ProductTmallPresenter.Save(false, (Cp_item)_grid.SelectedObject);
            btnSaveNext.Click += (s, e) => ProductTmallPresenter.Save(true, (Cp_item)_grid.SelectedObject);
            _btnLast.Click += (s, e) => ProductTmallPresenter.OnViewLast();
            _btnNext.Click += (s, e) => ProductTmallPresenter.OnViewNext();
            bar.Controls.AddRange(new Control[] { btnSave, btnSaveNext, _btnNext, _btnLast });
            Controls.Add(_grid);
            Controls.Add(bar);
        }

        public IProductTmallPresenter ProductTmallPresenter { get; set; }

        public void ShowView(Cp_item cpItem, bool enableNext, bool enableLast)
        {
            _grid.SelectedObject = cpItem;
            _btnNext.Enabled = enableNext;
            _btnLast.Enabled = enableLast;
            if (!Visible)
            {
                ShowDialog();
            }
        }

        public void CloseView()
        {
            Close();
        }
    }
}
