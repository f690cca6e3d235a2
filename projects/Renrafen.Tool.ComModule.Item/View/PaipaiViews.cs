// Renrafen.Tool.ComModule.Item.View: the Paipai item editor's pages that ItemPaipaiView and the Paipai presenters use and no part holds (BaseInfoPaipaiUCL, PropertyPaipaiView, SellPropertyPaipaiView, EditPropertyPaipaiView), written after the Taobao pages with only the members their callers use, laid out plainly.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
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
    /// 拍拍商品基本信息：标题、价格、数量、商家编码、所在地、店铺分类（其余字段与图片保持原样）
    /// </summary>
    public class BaseInfoPaipaiUCL : XtraUserControl
    {
        public event SelectShopSortEventHandle SelectShopSort;
        public event ProvinceChangedEventHandle ProvinceChanged;

        private readonly Label lblPrdName = new Label { Text = "宝贝标题", Width = 80, TextAlign = ContentAlignment.MiddleRight };
        private readonly Label lblPrice = new Label { Text = "价格", Width = 80, TextAlign = ContentAlignment.MiddleRight };
        private readonly Label lblPrdNums = new Label { Text = "数量", Width = 80, TextAlign = ContentAlignment.MiddleRight };
        private readonly Label lblPhoto = new Label { Text = "图片", Width = 80, TextAlign = ContentAlignment.MiddleRight };
        private readonly TextBox txtName = new TextBox { Width = 420 };
        private readonly TextBox txtPrice = new TextBox { Width = 120 };
        private readonly TextBox txtNums = new TextBox { Width = 120 };
        private readonly TextBox txtStockCode = new TextBox { Width = 240 };
        private readonly ComboBox cmbProvince = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 140 };
        private readonly ComboBox cmbCity = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 140 };
        private readonly TextBox txtShopSort = new TextBox { Width = 300, ReadOnly = true };
        private readonly Button btnSelectShopSort = new Button { Text = "选择", AutoSize = true };
        private readonly Label lblPhotos = new Label { AutoSize = true };
        private BaseInfoPaipaiViewEntity _viewEntity;

        public BaseInfoPaipaiUCL()
        {
            FlowLayoutPanel body = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
            body.Controls.AddRange(new Control[]
            {
                Row(lblPrdName, txtName), Row(lblPrice, txtPrice), Row(lblPrdNums, txtNums),
                Row(Caption("商家编码"), txtStockCode), Row(Caption("所在地"), cmbProvince, cmbCity),
                Row(Caption("店铺分类"), txtShopSort, btnSelectShopSort), Row(lblPhoto, lblPhotos)
            });
            Controls.Add(body);
            btnSelectShopSort.Click += (s, e) =>
            {
                if (SelectShopSort != null) SelectShopSort(btnSelectShopSort.Tag as IList<int>);
            };
        }

        private static Label Caption(string text)
        {
            return new Label { Text = text, Width = 80, TextAlign = ContentAlignment.MiddleRight };
        }

        private static Control Row(params Control[] controls)
        {
            FlowLayoutPanel row = new FlowLayoutPanel { AutoSize = true };
            row.Controls.AddRange(controls);
            return row;
        }

        public void InitializeView(ItemPaipaiInitializeInfo initializeInfo)
        {
            BindingAddress(cmbProvince, initializeInfo.ProvinceList);
            cmbProvince.SelectedIndexChanged += (s, e) =>
            {
                if (ProvinceChanged != null) ProvinceChanged(DataConvert.ToString(cmbProvince.SelectedValue));
            };
            if (cmbProvince.Items.Count > 0)
            {
                cmbProvince.SelectedIndex = 0;
            }
        }

        private static void BindingAddress(ComboBox cmbAddress, IList<Sys_sysAddress> addressList)
        {
            if (addressList == null)
            {
                return;
            }
            cmbAddress.DataSource = addressList.ToList();
            cmbAddress.DisplayMember = "Address";
            cmbAddress.ValueMember = "Addrcode";
            cmbAddress.SelectedIndex = -1;
        }

        public void BindingCity(IList<Sys_sysAddress> cityList)
        {
            BindingAddress(cmbCity, cityList);
        }

        public void SetControls(int shopId)
        {
            btnSelectShopSort.Enabled = shopId > 0;
        }

        public void LoadBaseInfo(BaseInfoPaipaiViewEntity viewEntity)
        {
            if (viewEntity == null || viewEntity.Sp_item == null)
            {
                return;
            }
            _viewEntity = viewEntity;
            Sp_item spItem = viewEntity.Sp_item;
            txtName.Text = spItem.Name;
            txtPrice.Text = spItem.Price.ToString();
            txtNums.Text = spItem.Nums.ToString();
            txtStockCode.Text = spItem.Code;
            txtShopSort.Text = spItem.Shopsortnames;
            if (!string.IsNullOrEmpty(spItem.Shopsortids))
            {
                btnSelectShopSort.Tag = spItem.Shopsortids.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries).Select(DataConvert.ToInt).ToList();
            }
            if (!string.IsNullOrEmpty(spItem.Province))
            {
                cmbProvince.SelectedValue = spItem.Province.Trim();
            }
            if (!string.IsNullOrEmpty(spItem.City))
            {
                cmbCity.SelectedValue = spItem.City.Trim();
            }
            lblPhotos.Text = string.Join(Environment.NewLine, (viewEntity.PictureInfoList ?? new List<PictureInfo>()).Select(p => p.FullPath));
        }

        /// <summary>
        /// 编辑后的基本信息：载入的商品改上编辑过的字段
        /// </summary>
        public BaseInfoPaipaiViewEntity GetBaseInfoViewEntity()
        {
            BaseInfoPaipaiViewEntity ret = new BaseInfoPaipaiViewEntity
            {
                Sp_item = _viewEntity == null ? new Sp_item() : _viewEntity.Sp_item,
                PictureInfoList = _viewEntity == null ? new List<PictureInfo>() : _viewEntity.PictureInfoList,
                NewShopSortList = txtShopSort.Tag as IList<Sys_shopSort>
            };
            Sp_item spItem = ret.Sp_item;
            spItem.Name = txtName.Text;
            spItem.Price = DataConvert.ToDecimal(txtPrice.Text);
            spItem.Nums = DataConvert.ToInt(txtNums.Text);
            spItem.Code = txtStockCode.Text;
            spItem.Shopsortnames = txtShopSort.Text;
            IList<int> ssList = btnSelectShopSort.Tag as IList<int>;
            if (ssList != null && ssList.Count > 0)
            {
                spItem.Shopsortids = "," + string.Join(",", ssList) + ",";
            }
            if (cmbProvince.SelectedIndex >= 0)
            {
                spItem.Province = DataConvert.ToString(cmbProvince.SelectedValue);
                spItem.Provincename = cmbProvince.Text;
            }
            if (cmbCity.SelectedIndex >= 0)
            {
                spItem.City = DataConvert.ToString(cmbCity.SelectedValue);
                spItem.Cityname = cmbCity.Text;
            }
            return ret;
        }

        public void SetShopSort(IList<Sys_shopSort> sysShopSortList)
        {
            if (sysShopSortList == null)
            {
                return;
            }
            txtShopSort.Text = string.Join(",", sysShopSortList.Select(s => s.Sortname));
            txtShopSort.Tag = sysShopSortList;
            btnSelectShopSort.Tag = sysShopSortList.Select(s => s.Id).ToList();
        }

        public string GetPrice()
        {
            return txtPrice.Text;
        }

        public void FillPrice(string price)
        {
            txtPrice.Text = price;
        }

        /// <summary>
        /// 价格不在销售属性的价格区间内时取最低价
        /// </summary>
        public void FillPrice(decimal minPrice, decimal maxPrice)
        {
            decimal price = DataConvert.ToDecimal(txtPrice.Text);
            if (price > maxPrice || price < minPrice)
            {
                txtPrice.Text = minPrice.ToString();
            }
        }

        public void FillNums(string nums)
        {
            txtNums.Text = nums;
            txtNums.Enabled = false;
        }

        public void SetBaseInfoForNumAndPrise()
        {
            txtNums.Enabled = true;
            txtPrice.Enabled = true;
        }

        public void ChangePriceAndNumsEnabled(bool enabled)
        {
            txtNums.Enabled = enabled;
        }

        private Control GetControl(ValidatorPaipaiEnum validatorEnum)
        {
            switch (validatorEnum)
            {
                case ValidatorPaipaiEnum.Name: return lblPrdName;
                case ValidatorPaipaiEnum.Price: return lblPrice;
                case ValidatorPaipaiEnum.Nums: return lblPrdNums;
                case ValidatorPaipaiEnum.Photo: return lblPhoto;
            }
            return null;
        }

        public void SetControlTip(Dictionary<ValidatorPaipaiEnum, string> dicEnumAndMsg)
        {
            SetControlTipClear();
            foreach (ValidatorPaipaiEnum key in dicEnumAndMsg.Keys)
            {
                Control ctl = GetControl(key);
                if (ctl != null) ctl.ForeColor = Color.Red;
            }
        }

        public void SetControlTipClear()
        {
            foreach (ValidatorPaipaiEnum validatorEnum in Enum.GetValues(typeof(ValidatorPaipaiEnum)))
            {
                GetControl(validatorEnum).ForeColor = SystemColors.ControlText;
            }
        }
    }

    /// <summary>
    /// 拍拍商品属性页：类目属性的名称与值
    /// </summary>
    public class PropertyPaipaiView : UserControl, IPropertyPaipaiView, IViewBase
    {
        private readonly DataGridView _grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        private readonly Label _page = new Label { Dock = DockStyle.Top, AutoSize = true };
        private PropertyPaipaiViewEntity _viewEntity = new PropertyPaipaiViewEntity();

        public PropertyPaipaiView()
        {
            _grid.Columns.Add("Name", "属性");
            _grid.Columns.Add("Value", "值");
            _grid.Columns[0].ReadOnly = true;
            Controls.Add(_grid);
            Controls.Add(_page);
        }

        public IPropertyPaipaiPresenter PropertyPaipaiPresenter { get; set; }

        public void Request(string url)
        {
            _page.Text = url;
        }

        /// <summary>
        /// 属性（价格、目录这两项占位不列出）
        /// </summary>
        public void LoadProperty(PropertyPaipaiViewEntity viewEntity)
        {
            _viewEntity = viewEntity ?? new PropertyPaipaiViewEntity();
            _grid.Rows.Clear();
            foreach (PropertyItem item in (_viewEntity.PropertyList ?? new List<PropertyItem>()).Where(p => p.PropertyId != 0))
            {
                _grid.Rows[_grid.Rows.Add(item.Name, item.Value)].Tag = item;
            }
        }

        public PropertyPaipaiViewEntity GetPropertyViewEntity()
        {
            foreach (DataGridViewRow row in _grid.Rows)
            {
                ((PropertyItem)row.Tag).Value = DataConvert.ToString(row.Cells[1].Value);
            }
            return new PropertyPaipaiViewEntity
            {
                SysSortId = _viewEntity.SysSortId,
                PropertyList = _grid.Rows.Cast<DataGridViewRow>().Select(r => (PropertyItem)r.Tag).ToList()
            };
        }

        public void Check()
        {
            foreach (DataGridViewRow row in _grid.Rows)
            {
                row.Cells[1].ErrorText = string.IsNullOrEmpty(DataConvert.ToString(row.Cells[1].Value)) ? "请填写属性值" : string.Empty;
            }
        }
    }

    /// <summary>
    /// 拍拍商品属性放大编辑：确定后 Tag 为编辑后的属性
    /// </summary>
    public class EditPropertyPaipaiView : Form
    {
        private readonly PropertyPaipaiView _property = new PropertyPaipaiView { Dock = DockStyle.Fill };

        public EditPropertyPaipaiView()
        {
            Text = "编辑属性";
            Width = 600;
            Height = 500;
            StartPosition = FormStartPosition.CenterParent;
            FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            Button btnCancel = new Button { Text = "取消", AutoSize = true, DialogResult = DialogResult.Cancel };
            Button btnOk = new Button { Text = "确定", AutoSize = true };
            btnOk.Click += (s, e) =>
            {
                Tag = _property.GetPropertyViewEntity();
                DialogResult = DialogResult.OK;
            };
            bar.Controls.AddRange(new Control[] { btnCancel, btnOk });
            Controls.Add(_property);
            Controls.Add(bar);
        }

        public void FillView(PropertyPaipaiViewEntity viewEntity)
        {
            _property.LoadProperty(viewEntity);
        }
    }

    /// <summary>
    /// 拍拍商品销售属性页：每个库存（销售属性组合）的价格、数量、商家编码；数量之和与价格区间交给基本信息
    /// </summary>
    public class SellPropertyPaipaiView : UserControl, ISellPropertyPaipaiView, IViewBase
    {
        private readonly DataGridView _grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = true };
        private readonly Label _page = new Label { Dock = DockStyle.Top, AutoSize = true };
        private SellPropertyPaipaiViewEntity _viewEntity = new SellPropertyPaipaiViewEntity();

        public SellPropertyPaipaiView()
        {
            _grid.Columns.Add("SellProInfos", "销售属性");
            _grid.Columns.Add("Price", "价格");
            _grid.Columns.Add("Nums", "数量");
            _grid.Columns.Add("Code", "商家编码");
            _grid.CellEndEdit += (s, e) => FillBaseInfo();
            Controls.Add(_grid);
            Controls.Add(_page);
        }

        public ISellPropertyPaipaiPresenter SellPropertyPaipaiPresenter { get; set; }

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
            SellPropertyPaipaiPresenter.OnChangePriceAndNumsEnabled(rows.Count == 0);
            if (rows.Count == 0)
            {
                return;
            }
            List<decimal> prices = rows.Select(r => DataConvert.ToDecimal(r.Cells[1].Value)).ToList();
            SellPropertyPaipaiPresenter.OnAutoFillNums(rows.Sum(r => DataConvert.ToInt(r.Cells[2].Value)).ToString());
            SellPropertyPaipaiPresenter.OnAutoFillPrice(prices.Min(), prices.Max());
        }

        public SellPropertyPaipaiViewEntity GetSellPropertyViewEntity()
        {
            return new SellPropertyPaipaiViewEntity
            {
                SysSortId = _viewEntity.SysSortId,
                SellPropertyList = _viewEntity.SellPropertyList,
                CustomPropertyValueList = _viewEntity.CustomPropertyValueList,
                CustomPropertyArray = _viewEntity.CustomPropertyArray,
                AllowPicProName = _viewEntity.AllowPicProName,
                SellPropertyValueList = Rows.Select(r => new SellPropertyItem
                {
                    SellProInfos = DataConvert.ToString(r.Cells[0].Value),
                    Price = DataConvert.ToDecimal(r.Cells[1].Value),
                    Nums = DataConvert.ToInt(r.Cells[2].Value),
                    Code = DataConvert.ToString(r.Cells[3].Value)
                }).ToList()
            };
        }

        public void LoadSellProperty(SellPropertyPaipaiViewEntity viewEntity)
        {
            _viewEntity = viewEntity ?? new SellPropertyPaipaiViewEntity();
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
}

namespace Renrafen.Tool.ComModule.Item.ViewEntity
{
    /// <summary>
    /// 拍拍商品编辑页初始化时读取：所在地的省，属性页与销售属性页
    /// </summary>
    public class ItemPaipaiInitializeInfo : ViewEntityBase
    {
        public IList<Sys_sysAddress> ProvinceList { get; set; }
        public UserControl PropertyPaipaiView { get; set; }
        public UserControl SellPropertyPaipaiView { get; set; }
    }
}
