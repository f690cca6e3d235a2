/*
 * Shows orders whose buyer asked to change the delivery address, and lets the user approve or
 * reject the selected ones in bulk. InitDataGridView fills the grid and tags each row with its
 * Bill_order. The approve and reject handlers change those tagged orders and pass them, with the
 * full OrderList, to the Presenter's ChangeAddress. Selecting a row copies its old and new details
 * into the read-only boxes below the grid. The close button is blocked while any row still needs
 * review, unless _IsClose is set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.DOUYINOrderPrint.IPresenter;
using jalrero.DOUYINOrderPrint.DbEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.DOUYINOrderPrint.View
{
    public partial class BacthAddressConfirm : DevExpress.XtraEditors.XtraForm
    {
        public int IsPrint { set; get; }
        /// <summary>
        /// 订单List
        /// </summary>
        public IList<Bill_order> OrderList = new List<Bill_order>();
        /// <summary>
        /// 是否关闭窗体
        /// </summary>
        public bool _IsClose = false;
        /// <summary>
        /// 重新匹配订单是否从同意的集合中移除
        /// </summary>
        public bool _IsRemoveOrder = true;

        public BacthAddressConfirm()
        {
            this.Icon = ToolServer.ToolBoxIcon;
            InitializeComponent();
        }

        /// <summary>
        /// Must be assigned before either bulk button is used, because both handlers call
        /// ChangeAddress on it whenever at least one row qualifies.
        /// </summary>
        public jalrero.DOUYINOrderPrint.IPresenter.IBacthAddressConfirmPresenter Presenter
        {
            set;
            get;
        }

        /// <summary>
        /// _orderlist is kept as OrderList and handed to ChangeAddress later, while list supplies
        /// the rows shown. The handler is detached while rows are added because the first added row
        /// can become selected and the handler would read cells that are not filled yet.
        /// </summary>
        public void InitDataGridView(ref IList<Bill_order> _orderlist, ref IList<Bill_order> list)
        {
            this.DefaultTextBox();
            this.OrderList = _orderlist;
            this.dgvSalerInfo.AddCheckBoxColumn();
            this.dgvSalerInfo.CheckBoxColumnVisible = true;
            this.dgvSalerInfo.Rows.Clear();
            this.dgvSalerInfo.SelectionChanged -= dgvSalerInfo_SelectionChanged;
            foreach (var item in list)
            {
                int index = this.dgvSalerInfo.Rows.Add();
                DataGridViewRow dr = this.dgvSalerInfo.Rows[index];
                Sys_shop shop = ToolServer.ShopData.GetShopById(item.Shopid);
                dr.Cells["Sys"].Value = ToolServer.GetSysImg(shop.Sysid);
                dr.Cells["shop"].Value = shop.Name;
                dr.Cells["orderCode"].Value = item.Ordercode;
                dr.Cells["ReName"].Value = item.Receivername;
                dr.Cells["Phone"].Value = item.Receivermobile;
                // The old and new address columns are district and street joined with no
                // separator. SelectionChanged later reads these cell strings back.
                dr.Cells["address"].Value = item.Receiverdistrict + item.Receiverstreetaddress;
                dr.Cells["NewAddress"].Value = item.NewReceiverdistrict + item.NewReceiverstreetaddress;
                // IsTrade 1 means changed automatically and 3 means already reviewed. Any other
                // value is forced to 2, which is the only value the bulk buttons act on; for
                // example, IsTrade 0 becomes 2 and shows 未审核.
                string status = "未审核";
                if (item.IsTrade == 1)
                {
                    status = "已自动变更,无需审核";
                }
                else if (item.IsTrade == 3)
                {
                    status = "已审核";
                }
                else
                {
                    item.IsTrade = 2;
                }
                dr.Cells["Approved"].Value = status;
                // Approved starts empty, so IsApproved counts the order as unreviewed until a
                // button gives it a value.
                item.Approved = "";
                dr.Tag = item;
            }
            this.dgvSalerInfo.SortRowHeaderIndex();
            this.dgvSalerInfo.SelectionChanged += dgvSalerInfo_SelectionChanged;
        }

        //判断是否全部审核,若没有审核提示--窗体关闭
        private bool IsApproved()
        {
            // When _IsClose is set, the form closes without the review check.
            if (this._IsClose)
            {
                return true;
            }
            bool flag = true;
            // A row blocks closing only when Approved is empty and IsTrade is neither 1 nor 3.
            // After InitDataGridView that means a row with IsTrade 2 that no button has acted on
            // yet.
            for (int i = 0; i < this.dgvSalerInfo.Rows.Count; i++)
            {
                Bill_order order = dgvSalerInfo.Rows[i].Tag as Bill_order;
                if (string.IsNullOrEmpty(order.Approved))
                {
                    if (order.IsTrade != 1 && order.IsTrade != 3)
                    {
                        flag = false;
                        break;
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// 同意
        /// </summary>
        private void btnconsent_Click(object sender, EventArgs e)
        {
            // The handler acts on the grid's row selection, not on a separate checkbox state.
            if (this.dgvSalerInfo.SelectedRows.Count <= 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请选择订单进行操作!");
                return;
            }
            IList<Bill_order> sourceorder = new List<Bill_order>();
            for (int i = 0; i < this.dgvSalerInfo.Rows.Count; i++)
            {
                Bill_order order = dgvSalerInfo.Rows[i].Tag as Bill_order;
                // A row qualifies only if it is selected, IsChangeAddress is false and IsTrade is
                // 2.
                if (this.dgvSalerInfo.Rows[i].Selected && !order.IsChangeAddress && order.IsTrade == 2)
                {
                    this.dgvSalerInfo.Rows[i].Cells["Approved"].Value = "同意";
                    // Approving copies the new address over the old one. The name and phone are
                    // copied only when a new value exists, and a new phone fills both the mobile
                    // and phone fields.
                    order.Receiverdistrict = order.NewReceiverdistrict;
                    order.Receiverstreetaddress = order.NewReceiverstreetaddress;
                    if (!string.IsNullOrEmpty(order.NewName))
                    {
                        order.Receivername = order.NewName;
                    }
                    if (!string.IsNullOrEmpty(order.Newtel))
                    {
                        order.Receivermobile = order.Newtel;
                        order.Receiverphone = order.Newtel;
                    }
                    // "0" marks approval. SelectionChanged reads any other non-empty value as a
                    // rejection.
                    order.Approved = "0";
                    sourceorder.Add(order);
                }
            }
            if (sourceorder.Count > 0)
            {
                // The presenter gets the full order list, the approved subset and the
                // _IsRemoveOrder flag.
                this.Presenter.ChangeAddress(ref OrderList, ref sourceorder, this._IsRemoveOrder);
                XtraMessageBox.Show("操作成功!", "提示");
            }
            else
            {
                XtraMessageBox.Show("选择的订单中,没有需要审核的数据!", "提示");
            }
        }

        /// <summary>
        /// 拒绝
        /// </summary>
        private void btnrefuse_Click(object sender, EventArgs e)
        {
            if (this.dgvSalerInfo.SelectedRows.Count <= 0)
            {
                XtraMessageBox.Show("请选择订单进行操作!");
                return;
            }

            // The dialog supplies two values: a code stored in order.Approved and a text written
            // into the status cell. Both are read however the dialog was closed.
            RefuseOptionView r = new RefuseOptionView();
            r.ShowDialog();
            string tempApproved = r.approved;
            string txtApproved = r.textapproved;
            IList<Bill_order> sourceorder = new List<Bill_order>();
            for (int i = 0; i < this.dgvSalerInfo.Rows.Count; i++)
            {
                Bill_order order = dgvSalerInfo.Rows[i].Tag as Bill_order;
                if (this.dgvSalerInfo.Rows[i].Selected && !order.IsChangeAddress && order.IsTrade == 2)
                {
                    this.dgvSalerInfo.Rows[i].Cells["Approved"].Value = txtApproved;
                    order.Approved = tempApproved;
                    sourceorder.Add(order);
                }
            }
            if (sourceorder.Count > 0)
            {
                this.Presenter.ChangeAddress(ref OrderList, ref sourceorder, this._IsRemoveOrder);
                XtraMessageBox.Show("操作成功!", "提示");
            }
            else
            {
                XtraMessageBox.Show("选择的订单中,没有需要审核的数据!", "提示");
            }
        }

        /// <summary>
        /// 关闭判断有没有未审核的数据
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Closing is refused while IsApproved finds a row that still needs review.
            if (!this.IsApproved())
            {
                XtraMessageBox.Show("还有未审核的订单,请先审核后再点击关闭按钮!", "提示");
                return;
            }
            this.Close();
        }

        private void dgvSalerInfo_SelectionChanged(object sender, EventArgs e)
        {
            // The grid can flag a selection change that should not refresh the detail boxes.
            if (this.dgvSalerInfo.NotCauseSelectionChanged)
            {
                return;
            }
            if (this.dgvSalerInfo.SelectedRows.Count > 0)
            {
                // Only the first selected row feeds the detail boxes.
                Bill_order item = (Bill_order)this.dgvSalerInfo.SelectedRows[0].Tag;
                this.txtOrderCode.Text = item.Ordercode;
                this.txtName.Text = item.Receivername;
                this.txtPhone.Text = item.Receivermobile;
                // When no new name or phone exists, the old value is shown in the new-value box as
                // well.
                this.txtNewName.Text = !string.IsNullOrEmpty(item.NewName) ? item.NewName : item.Receivername;
                this.txtNewPhone.Text = !string.IsNullOrEmpty(item.Newtel) ? item.Newtel : item.Receivermobile;
                this.txtOldAddress.Text = this.dgvSalerInfo.SelectedRows[0].Cells["address"].Value.ToString();
                this.txtNewAddress.Text = this.dgvSalerInfo.SelectedRows[0].Cells["NewAddress"].Value.ToString();
                string state = this.dgvSalerInfo.SelectedRows[0].Cells["Approved"].Value.ToString();
                if (item.IsTrade == 1)
                {
                    this.txtState.Text = "已自动变更,无需审核";
                }
                else
                {
                    // A non-empty Approved other than "0" shows 拒绝. Otherwise the cell text is
                    // shown, such as 未审核, 同意 or 已审核. After a rejection the Approved cell holds the
                    // dialog text, and that text becomes the reason shown below.
                    this.txtState.Text = (item.Approved != "0" && !string.IsNullOrEmpty(item.Approved)) ? "拒绝" : state;
                    if (this.txtState.Text == "拒绝")
                    {
                        this.labmsg.Visible = true;
                        this.labReason.Visible = true;
                        this.labReason.Text = this.dgvSalerInfo.SelectedRows[0].Cells["Approved"].Value.ToString();
                        this.labReason.ForeColor = System.Drawing.Color.Red;
                    }
                }
            }
        }

        /// <summary>
        /// Clears every detail box, resets the reason to 无 and hides both reason labels.
        /// SelectionChanged shows them again only for a rejected row.
        /// </summary>
        private void DefaultTextBox()
        {
            this.txtOrderCode.Text = string.Empty;
            this.txtName.Text = string.Empty;
            this.txtPhone.Text = string.Empty;
            this.txtNewName.Text = string.Empty;
            this.txtNewPhone.Text = string.Empty;
            this.txtState.Text = string.Empty;
            this.txtOldAddress.Text = string.Empty;
            this.txtNewAddress.Text = string.Empty;
            this.labReason.Text = "无";
            this.labReason.ForeColor = System.Drawing.Color.White;
            this.labReason.Visible = false;
            this.labmsg.Visible = false;
        }
    }
}
