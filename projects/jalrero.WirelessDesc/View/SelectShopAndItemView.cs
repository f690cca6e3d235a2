// jalrero.WirelessDesc.View.SelectShopAndItemView: the first screen (choose the shop and which items), which no part holds; written after the Batch Delete tool's shop view with the calls SelectShopAndItemPresenter makes.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using jalrero.WirelessDesc.Common;
using jalrero.WirelessDesc.IPresenter;

namespace jalrero.WirelessDesc.View
{
    /// <summary>
    /// 选择网店与商品界面：选择网店、商品状态、已有手机详情时是否重新生成，下一步先刷新该网店的商品列表
    /// </summary>
    public class SelectShopAndItemView : XtraUserControl
    {
        private readonly Label _lblTitle = new Label();
        private readonly ListBox _lstShop = new ListBox();
        private readonly ComboBox _cmbState = new ComboBox();
        private readonly ComboBox _cmbGenarateWhenHas = new ComboBox();
        private readonly SimpleButton _btnAddShop = new SimpleButton();
        private readonly SimpleButton _btnNext = new SimpleButton();
        private readonly Panel _plSelect = new Panel();
        private readonly Panel _plRefresh = new Panel();

        /// <summary>
        /// 选择网店与商品Presenter
        /// </summary>
        public ISelectShopAndItemPresenter SelectShopAndItemPresenter { get; set; }

        public SelectShopAndItemView()
        {
            _lblTitle.Text = "请选择要生成手机详情的网店：";
            _lblTitle.AutoSize = true;
            _lblTitle.Location = new System.Drawing.Point(20, 20);
            _lstShop.Location = new System.Drawing.Point(20, 45);
            _lstShop.Size = new System.Drawing.Size(360, 200);
            _cmbState.DropDownStyle = ComboBoxStyle.DropDownList;
            _cmbState.Items.AddRange(new object[] { "出售中的商品", "仓库中的商品" });
            _cmbState.SelectedIndex = 0;
            _cmbState.Location = new System.Drawing.Point(20, 255);
            _cmbState.Size = new System.Drawing.Size(170, 22);
            _cmbGenarateWhenHas.DropDownStyle = ComboBoxStyle.DropDownList;
            _cmbGenarateWhenHas.Items.AddRange(new object[] { "已有手机详情的不重新生成", "始终重新生成", "已生成过的重新生成" });
            _cmbGenarateWhenHas.SelectedIndex = 0;
            _cmbGenarateWhenHas.Location = new System.Drawing.Point(200, 255);
            _cmbGenarateWhenHas.Size = new System.Drawing.Size(180, 22);
            _btnAddShop.Text = "增加网店";
            _btnAddShop.Location = new System.Drawing.Point(20, 290);
            _btnAddShop.Click += new EventHandler(btnAddShop_Click);
            _btnNext.Text = "下一步";
            _btnNext.Location = new System.Drawing.Point(305, 290);
            _btnNext.Click += new EventHandler(btnNext_Click);
            _plSelect.Dock = DockStyle.Fill;
            _plSelect.Controls.AddRange(new Control[] { _lblTitle, _lstShop, _cmbState, _cmbGenarateWhenHas, _btnAddShop, _btnNext });
            _plRefresh.Dock = DockStyle.Fill;
            _plRefresh.Visible = false;
            this.Controls.Add(_plRefresh);
            this.Controls.Add(_plSelect);
        }

        /// <summary>
        /// 在工具界面中显示本界面
        /// </summary>
        public void ShowView()
        {
            _plRefresh.Visible = false;
            _plSelect.Visible = true;
            if (CommonData.ToolView != null)
            {
                CommonData.ToolView.DisplayView(this);
            }
        }

        public void InitalData(IList<BeanWithImg> shops)
        {
            BindShop(shops);
        }

        public void BindShop(IList<BeanWithImg> shops)
        {
            _lstShop.DataSource = null;
            _lstShop.DisplayMember = "Name";
            _lstShop.ValueMember = "Value";
            _lstShop.DataSource = shops == null ? new List<BeanWithImg>() : new List<BeanWithImg>(shops);
        }

        /// <summary>
        /// 在本界面中显示刷新商品列表的界面
        /// </summary>
        public void LoadView(UserControl view)
        {
            _plRefresh.Controls.Clear();
            if (view != null)
            {
                view.Dock = DockStyle.Fill;
                _plRefresh.Controls.Add(view);
            }
            _plSelect.Visible = false;
            _plRefresh.Visible = true;
        }

        private void btnAddShop_Click(object sender, EventArgs e)
        {
            this.SelectShopAndItemPresenter.AddShop();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            BeanWithImg shop = _lstShop.SelectedItem as BeanWithImg;
            if (shop == null)
            {
                XtraMessageBox.Show("请先选择网店！");
                return;
            }
            //商品状态：出售中1，仓库中0(与刷新商品列表写入的state一致)
            int state = _cmbState.SelectedIndex == 0 ? 1 : 0;
            CommonData.Task = this.SelectShopAndItemPresenter.AddTask(ToolServer.ShopData.GetShopById(DataConvert.ToInt(shop.Value)), state, _cmbGenarateWhenHas.SelectedIndex);
            this.SelectShopAndItemPresenter.RefreshItemList();
        }
    }
}
