// ManageSpDeliveryInfoView: the list of special senders (特殊发货人: a buyer's chat name with the sender name and phone printed for him)
// that ManageSpDeliveryInfoPresenter shows; no part of any order tool holds it, written in its plainest form from the presenter's calls
// (Presenter, BindShop, InitView) and the presenter's members it offers: 查询 (GetDeliveryNameList), 添加 (StartAddDeliveryInfoView), 删除
// (DeleteDeliveryInfo).
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Tool;

namespace jalrero.AliC2MOrderPrint.View
{
    public class ManageSpDeliveryInfoView : XtraForm
    {
        private RenrafenComboBoxWithImg cmbShop;
        private TextBox txtCode;
        private Button btnSearch;
        private Button btnAdd;
        private Button btnDelete;
        private DataGridView dgvDelivery;

        public IManageSpDeliveryInfoPresenter Presenter { get; set; }

        public ManageSpDeliveryInfoView()
        {
            InitializeComponent();
            Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>绑定网店（首项为全部网店）</summary>
        public void BindShop(IList<BeanWithImg> shopList)
        {
            List<BeanWithImg> list = new List<BeanWithImg>();
            list.Add(new BeanWithImg { Name = "全部网店", Value = "0" });
            if (shopList != null)
            {
                list.AddRange(shopList);
            }
            cmbShop.DataSource = list;
            cmbShop.SelectedIndex = 0;
        }

        /// <summary>显示发货人列表</summary>
        public void InitView(IList<Bill_deliveryAddress> deliveryList)
        {
            dgvDelivery.Rows.Clear();
            if (deliveryList == null)
            {
                return;
            }
            foreach (Bill_deliveryAddress delivery in deliveryList)
            {
                int index = dgvDelivery.Rows.Add(delivery.Contact, delivery.Deliveryname, delivery.Mobile);
                dgvDelivery.Rows[index].Tag = delivery;
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            Search();
        }

        private void Search()
        {
            InitView(Presenter.GetDeliveryNameList(DataConvert.ToInt(cmbShop.SelectedValue), txtCode.Text.Trim()));
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            Search();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            Presenter.StartAddDeliveryInfoView();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (dgvDelivery.CurrentRow == null)
            {
                XtraMessageBox.Show("请选择要删除的发货人！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            Bill_deliveryAddress delivery = (Bill_deliveryAddress)dgvDelivery.CurrentRow.Tag;
            Presenter.DeleteDeliveryInfo(delivery.Contact, delivery.SynchState, delivery.Shopid);
            Search();
        }

        private void InitializeComponent()
        {
            cmbShop = new RenrafenComboBoxWithImg();
            txtCode = new TextBox();
            btnSearch = new Button();
            btnAdd = new Button();
            btnDelete = new Button();
            dgvDelivery = new DataGridView();
            SuspendLayout();
            cmbShop.Location = new System.Drawing.Point(12, 12);
            cmbShop.Size = new System.Drawing.Size(160, 22);
            cmbShop.Name = "cmbShop";
            txtCode.Location = new System.Drawing.Point(180, 12);
            txtCode.Size = new System.Drawing.Size(130, 22);
            txtCode.Name = "txtCode";
            btnSearch.Text = "查询";
            btnSearch.Name = "btnSearch";
            btnSearch.Location = new System.Drawing.Point(318, 11);
            btnSearch.Click += btnSearch_Click;
            btnAdd.Text = "添加";
            btnAdd.Name = "btnAdd";
            btnAdd.Location = new System.Drawing.Point(398, 11);
            btnAdd.Click += btnAdd_Click;
            btnDelete.Text = "删除";
            btnDelete.Name = "btnDelete";
            btnDelete.Location = new System.Drawing.Point(478, 11);
            btnDelete.Click += btnDelete_Click;
            dgvDelivery.Location = new System.Drawing.Point(12, 44);
            dgvDelivery.Size = new System.Drawing.Size(540, 300);
            dgvDelivery.Name = "dgvDelivery";
            dgvDelivery.AllowUserToAddRows = false;
            dgvDelivery.ReadOnly = true;
            dgvDelivery.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvDelivery.Columns.Add("colContact", "旺旺名称");
            dgvDelivery.Columns.Add("colDeliveryName", "发货人姓名");
            dgvDelivery.Columns.Add("colMobile", "手机号");
            ClientSize = new System.Drawing.Size(564, 356);
            Controls.Add(cmbShop);
            Controls.Add(txtCode);
            Controls.Add(btnSearch);
            Controls.Add(btnAdd);
            Controls.Add(btnDelete);
            Controls.Add(dgvDelivery);
            Name = "ManageSpDeliveryInfoView";
            Text = "特殊发货人管理";
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }
    }
}
