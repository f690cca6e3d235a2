using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using jalrero.CreateVideo.Common;
using jalrero.CreateVideo.IPresenter;

namespace jalrero.CreateVideo.View
{
    /// <summary>
    /// 第一步：选择网店和商品范围（出售中/仓库中），下一步建立任务并刷新该网店的商品列表
    /// </summary>
    public class SelectShopAndItemView : XtraUserControl
    {
        private readonly Label _lblTitle = new Label();
        private readonly ListBox _lstShop = new ListBox();
        private readonly ComboBox _cmbState = new ComboBox();
        private readonly CheckBox _chkGenarateWhenHas = new CheckBox();
        private readonly SimpleButton _btnAddShop = new SimpleButton();
        private readonly SimpleButton _btnNext = new SimpleButton();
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
            _lblTitle.Text = "请选择要生成主图视频的网店：";
            _lblTitle.AutoSize = true;
            _lblTitle.Location = new System.Drawing.Point(20, 20);
            _lstShop.Location = new System.Drawing.Point(20, 45);
            _lstShop.Size = new System.Drawing.Size(360, 200);
            _cmbState.DropDownStyle = ComboBoxStyle.DropDownList;
            _cmbState.Items.AddRange(new object[] { "出售中的商品", "仓库中的商品" });
            _cmbState.SelectedIndex = 0;
            _cmbState.Location = new System.Drawing.Point(20, 255);
            _chkGenarateWhenHas.Text = "已生成过视频的商品重新生成";
            _chkGenarateWhenHas.AutoSize = true;
            _chkGenarateWhenHas.Location = new System.Drawing.Point(160, 257);
            _btnAddShop.Text = "增加网店";
            _btnAddShop.Location = new System.Drawing.Point(20, 290);
            _btnAddShop.Click += new EventHandler(btnAddShop_Click);
            _btnNext.Text = "下一步";
            _btnNext.Location = new System.Drawing.Point(305, 290);
            _btnNext.Click += new EventHandler(btnNext_Click);
            _plSelect.Dock = DockStyle.Fill;
            _plSelect.Controls.AddRange(new Control[] { _lblTitle, _lstShop, _cmbState, _chkGenarateWhenHas, _btnAddShop, _btnNext });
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
            ToolViewBase toolView = CommonData.ToolView;
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        public void InitalData(IList<BeanWithImg> listBeanWithImg)
        {
            BindShop(listBeanWithImg);
        }

        /// <summary>
        /// 绑定网店
        /// </summary>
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
            BeanWithImg bean = _lstShop.SelectedItem as BeanWithImg;
            if (bean == null)
            {
                XtraMessageBox.Show("请先选择网店！");
                return;
            }
            Sys_shop shop = ToolServer.ShopData.GetShopById(DataConvert.ToInt(bean.Value));
            //商品状态：出售中1，仓库中0(与刷新商品列表写入的state一致)
            int state = _cmbState.SelectedIndex == 0 ? 1 : 0;
            CommonData.Task = this.SelectShopAndItemPresenter.AddTask(shop, state, _chkGenarateWhenHas.Checked ? 1 : 0);
            this.SelectShopAndItemPresenter.RefreshItemList();
        }
    }
}
