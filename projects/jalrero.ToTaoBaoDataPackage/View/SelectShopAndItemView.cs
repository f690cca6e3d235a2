using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using jalrero.ToTaoBaoDataPackage.Common;
using jalrero.ToTaoBaoDataPackage.IPresenter;

namespace jalrero.ToTaoBaoDataPackage.View
{
    /// <summary>
    /// 选择网店界面：选择要制作数据包的网店（或增加网店），下一步先刷新该网店的商品列表（写在批量删除商品工具的选择网店界面之后）
    /// </summary>
    public class SelectShopAndItemView : XtraUserControl
    {
        private readonly Label _lblTitle = new Label();
        private readonly ListBox _lstShop = new ListBox();
        private readonly SimpleButton _btnAddShop = new SimpleButton();
        private readonly SimpleButton _btnNext = new SimpleButton();
        private readonly ComboBox _cmbState = new ComboBox();
        private readonly Panel _plSelect = new Panel();
        private readonly Panel _plRefresh = new Panel();

        /// <summary>
        /// 选择网店Presenter
        /// </summary>
        public ISelectShopAndItemPresenter SelectShopAndItemPresenter { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public SelectShopAndItemView()
        {
            _lblTitle.Text = "请选择要制作数据包的网店：";
            _lblTitle.AutoSize = true;
            _lblTitle.Location = new System.Drawing.Point(20, 20);
            _lstShop.Location = new System.Drawing.Point(20, 45);
            _lstShop.Size = new System.Drawing.Size(360, 200);
            _lstShop.DoubleClick += new EventHandler(btnNext_Click);
            _cmbState.DropDownStyle = ComboBoxStyle.DropDownList;
            _cmbState.Items.AddRange(new object[] { "出售中的商品", "仓库中的商品" });
            _cmbState.SelectedIndex = 0;
            _cmbState.Location = new System.Drawing.Point(20, 290);
            _btnAddShop.Text = "增加网店";
            _btnAddShop.Location = new System.Drawing.Point(20, 255);
            _btnAddShop.Click += new EventHandler(btnAddShop_Click);
            _btnNext.Text = "下一步";
            _btnNext.Location = new System.Drawing.Point(305, 255);
            _btnNext.Click += new EventHandler(btnNext_Click);
            _plSelect.Dock = DockStyle.Fill;
            _plSelect.Controls.Add(_lblTitle);
            _plSelect.Controls.Add(_lstShop);
            _plSelect.Controls.Add(_btnAddShop);
            _plSelect.Controls.Add(_btnNext);
            _plSelect.Controls.Add(_cmbState);
            _plRefresh.Dock = DockStyle.Fill;
            _plRefresh.Visible = false;
            this.Controls.Add(_plRefresh);
            this.Controls.Add(_plSelect);
        }

        /// <summary>
        /// 在工具界面中显示本界面（回到选择网店）
        /// </summary>
        public void ShowView()
        {
            _plRefresh.Visible = false;
            _plSelect.Visible = true;
            ToolViewBase toolView = CommonData.ToolView;
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        /// <param name="listBeanWithImg">网店集合</param>
        public void InitalData(IList<BeanWithImg> listBeanWithImg)
        {
            BindShop(listBeanWithImg);
        }

        /// <summary>
        /// 绑定网店
        /// </summary>
        /// <param name="listBeanWithImg">网店集合</param>
        public void BindShop(IList<BeanWithImg> listBeanWithImg)
        {
            _lstShop.DataSource = null;
            _lstShop.DisplayMember = "Name";
            _lstShop.ValueMember = "Value";
            _lstShop.DataSource = listBeanWithImg == null ? new List<BeanWithImg>() : new List<BeanWithImg>(listBeanWithImg);
        }

        /// <summary>
        /// 在本界面中显示刷新商品列表的界面
        /// </summary>
        /// <param name="view">刷新商品列表界面</param>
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
            Sys_shop sysShop = ToolServer.ShopData.GetShopById(DataConvert.ToInt(shop.Value));
            CommonData.Task = this.SelectShopAndItemPresenter.AddTask(sysShop, _cmbState.SelectedIndex == 0 ? 1 : 0, 0);
            this.SelectShopAndItemPresenter.RefreshItemList();
        }
    }
}
