/*
 * Shows the mappings from merchant courier codes to courier companies in a grid, with search,
 * create, edit and delete. Lists come from the Presenter, either all of them or filtered by code,
 * and go through BindView, which fills the rows and then numbers them. Create and edit open
 * AddDeliveryMappingVIew modally with this form's Presenter; when it returns OK, the Presenter's
 * Refresh is called, and the dialog is then detached and disposed. The Presenter property must be
 * set before any button or grid click, since the handlers use it without checking for null.
 */
using DevExpress.XtraEditors;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IPresenter;
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace jalrero.OrderPrint.View
{
    public partial class DeliveryMappingView : XtraForm
    {
        private IContainer components;
        private DataGridView dgvShowInfo;
        private SimpleButton btnCreate;
        private SimpleButton btnCancle;
        private DataGridViewTextBoxColumn id;
        private DataGridViewTextBoxColumn sort;
        private DataGridViewTextBoxColumn sysId;
        private DataGridViewTextBoxColumn deliveryCps;
        private DataGridViewTextBoxColumn shipCompanyName;
        private DataGridViewTextBoxColumn shipType;
        private DataGridViewTextBoxColumn shipCompanyId;
        private DataGridViewLinkColumn edit;
        private DataGridViewLinkColumn delete;
        private DataGridViewLinkColumn setdefault;
        private Label label1;
        private TextBox txtCps;
        private SimpleButton btnSearch;

        public DeliveryMappingView()
        {
            // The icon is assigned before InitializeComponent builds the controls.
            base.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
            this.InitializeComponent();
        }

        public void BindView(IList<User_deliveryMapping> DeliveryMappingList)
        {
            // The grid is cleared first, so a search with no matches, or a null or empty list,
            // shows no rows rather than the previous ones.
            this.dgvShowInfo.Rows.Clear();
            if ((DeliveryMappingList != null) && (DeliveryMappingList.Count >= 1))
            {
                foreach (User_deliveryMapping mapping in DeliveryMappingList)
                {
                    int index = this.dgvShowInfo.Rows.Add();
                    DataGridViewRow row = this.dgvShowInfo.Rows[index];
                    // The hidden id and shipCompanyId columns hold the keys that the grid click
                    // handler reads back later; the sort cell stays empty until
                    // SortGridRowHeaderIndex numbers the rows.
                    row.Cells["id"].Value = mapping.Id;
                    row.Cells["deliveryCps"].Value = mapping.DeliveryCps;
                    row.Cells["shipCompanyId"].Value = mapping.ShipCompanyId;
                    row.Cells["shipCompanyName"].Value = mapping.ShipCompanyName;
                    row.Cells["shipType"].Value = mapping.ChildType;
                    row.Cells["edit"].Value = "编辑";
                    row.Cells["delete"].Value = "删除";
                }
                this.SortGridRowHeaderIndex(this.dgvShowInfo);
            }
        }

        private void btnCancle_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void btnCreate_Click(object sender, EventArgs e)
        {
            // Zero and empty strings stand where the edit path passes the selected row's id, code,
            // company and type.
            AddDeliveryMappingVIew view = new AddDeliveryMappingVIew(0, "", 0, "", "") {
                Presenter = this.Presenter
            };
            // Refresh runs only on OK, so a cancelled dialog leaves the grid unchanged.
            if (view.ShowDialog() == DialogResult.OK)
            {
                this.Presenter.Refresh();
            }
            this.DisposeAddAddressView(view);
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Input that is only whitespace counts as empty and loads the full list; otherwise the
            // code is trimmed and upper-cased, so " sf01 " is searched as "SF01".
            if (string.IsNullOrEmpty(this.txtCps.Text.Trim()))
            {
                IList<User_deliveryMapping> deliveryMappingList = this.Presenter.GetDeliveryMappingList();
                this.BindView(deliveryMappingList);
            }
            else
            {
                IList<User_deliveryMapping> filteredList = this.Presenter.GetDelaiveryMappingListByDeliveryCps(this.txtCps.Text.Trim().ToUpper());
                this.BindView(filteredList);
            }
        }

        private void DisposeAddAddressView(AddDeliveryMappingVIew view)
        {
            // The dialog's shared Presenter reference is cleared before the dialog is disposed.
            view.Presenter = null;
            view.Dispose();
        }

        private void dgvShowInfo_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header cells report index -1, so clicks on headers are ignored, and so are right or
            // middle clicks.
            if (((e.Button == MouseButtons.Left) && (e.RowIndex >= 0)) && (e.ColumnIndex >= 0))
            {
                int mappingId = Renrafen.CommonUtil.DataConvert.ToInt(this.dgvShowInfo.Rows[e.RowIndex].Cells["id"].Value);
                // After the user confirms, the mapping is deleted by the id read from the hidden
                // column, and the row is removed from the grid directly rather than by reloading
                // the list.
                if ((this.dgvShowInfo.Columns[e.ColumnIndex].Name == "delete") && (XtraMessageBox.Show("确定要删除当前商家编码映射吗?", "操作提示", MessageBoxButtons.OKCancel) == DialogResult.OK))
                {
                    this.Presenter.Delete(mappingId);
                    this.dgvShowInfo.Rows.Remove(this.dgvShowInfo.Rows[e.RowIndex]);
                }
                if (this.dgvShowInfo.Columns[e.ColumnIndex].Name == "edit")
                {
                    // The clicked row's cells fill the dialog, so the user edits the values shown
                    // in the grid.
                    int editId = Renrafen.CommonUtil.DataConvert.ToInt(this.dgvShowInfo.Rows[e.RowIndex].Cells["id"].Value);
                    string deliveryCpsText = this.dgvShowInfo.Rows[e.RowIndex].Cells["deliveryCps"].Value.ToString();
                    int shipCompanyId = Renrafen.CommonUtil.DataConvert.ToInt(this.dgvShowInfo.Rows[e.RowIndex].Cells["shipCompanyId"].Value);
                    string shipCompanyName = this.dgvShowInfo.Rows[e.RowIndex].Cells["shipCompanyName"].Value.ToString();
                    string childType = this.dgvShowInfo.Rows[e.RowIndex].Cells["shipType"].Value.ToString();
                    AddDeliveryMappingVIew view = new AddDeliveryMappingVIew(editId, deliveryCpsText, shipCompanyId, shipCompanyName, childType) {
                        Presenter = this.Presenter
                    };
                    if (view.ShowDialog() == DialogResult.OK)
                    {
                        this.Presenter.Refresh();
                    }
                    this.DisposeAddAddressView(view);
                }
                // Runs after any left click on a cell, so deleting row 2 of 3 renumbers the old
                // row 3 as 2.
                this.SortGridRowHeaderIndex(this.dgvShowInfo);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        public IDeliveryMappingPresenter Presenter { get; set; }

        /// <summary>
        /// Counts from 1 over visible rows only and writes each number as a string into the sort
        /// column, so hidden rows leave no gap in the numbering.
        /// </summary>
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            int rowNumber = 1;
            if (dgvGrid.Rows.Count > 0)
            {
                for (int i = 0; i < dgvGrid.Rows.Count; i++)
                {
                    if (dgvGrid.Rows[i].Visible)
                    {
                        dgvGrid.Rows[i].Cells["sort"].Value = rowNumber.ToString();
                        rowNumber++;
                    }
                }
            }
        }
    }
}
