using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.DbEntity;
using jalrero.BatchEdit.Common;
using jalrero.BatchEdit.IPresenter;

namespace jalrero.BatchEdit.View
{
    /// <summary>
    /// 第一步：选择要批量修改商品的网店（或增加网店），下一步新建任务并刷新该网店的商品列表
    /// </summary>
    public class FirstStepSelectShopView : XtraUserControl
    {
        private readonly LabelControl _lblTitle = new LabelControl();
        private readonly ListBoxControl _lstShop = new ListBoxControl();
        private readonly SimpleButton _btnAddShop = new SimpleButton();
        private readonly SimpleButton _btnNext = new SimpleButton();

        /// <summary>
        /// 第一步的Presenter
        /// </summary>
        public IFirstStepSelectShopPresenter FirstStepSelectShopPresenter { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public FirstStepSelectShopView()
        {
            _lblTitle.Text = "第一步：请选择要批量修改商品的网店";
            _lblTitle.Location = new System.Drawing.Point(20, 20);
            _lstShop.Location = new System.Drawing.Point(20, 45);
            _lstShop.Size = new System.Drawing.Size(360, 200);
            _lstShop.DoubleClick += new EventHandler(btnNext_Click);
            _btnAddShop.Text = "增加网店";
            _btnAddShop.Location = new System.Drawing.Point(20, 255);
            _btnAddShop.Click += new EventHandler(btnAddShop_Click);
            _btnNext.Text = "下一步";
            _btnNext.Location = new System.Drawing.Point(305, 255);
            _btnNext.Click += new EventHandler(btnNext_Click);
            this.Controls.Add(_lblTitle);
            this.Controls.Add(_lstShop);
            this.Controls.Add(_btnAddShop);
            this.Controls.Add(_btnNext);
        }

        /// <summary>
        /// 在工具界面中显示本界面
        /// </summary>
        public void ShowView()
        {
            ToolViewBase toolView = CommonData.ToolView;
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        /// <summary>
        /// 绑定网店
        /// </summary>
        public void LoadShop(IList<BeanWithImg> shopBeanImgs)
        {
            _lstShop.DataSource = null;
            _lstShop.DisplayMember = "Name";
            _lstShop.ValueMember = "Value";
            _lstShop.DataSource = shopBeanImgs == null ? new List<BeanWithImg>() : new List<BeanWithImg>(shopBeanImgs);
        }

        private void btnAddShop_Click(object sender, EventArgs e)
        {
            this.FirstStepSelectShopPresenter.AddShop();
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
            CommonData.Task = this.FirstStepSelectShopPresenter.AddTask(shop);
            this.FirstStepSelectShopPresenter.RefreshItemList();
        }
    }
}
