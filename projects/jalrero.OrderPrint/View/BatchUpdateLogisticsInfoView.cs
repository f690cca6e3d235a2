/*
 * A dialog that lets the user re-send a batch of orders with corrected logistics company and
 * tracking number. InitView fills one grid row per order, using the batch-send presenter to look
 * up each shop and its platform image, and binds each row's company combo to a shipping company
 * table that has a blank entry at the top. On the update click, rows are read back into new
 * Bill_order objects, and every order with a tracking number is passed to
 * Presenter.UpdateLogisticsInfo. InitialView, SetProgress and ReflashDatagridView report progress
 * and per-order errors. The IsUpdate flag, set on submit and cleared by ReflashDatagridView,
 * decides whether cancel and closing close the form or offer Presenter.Stop.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

using jalrero.OrderPrint.Common;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IPresenter;

using Renrafen.ToolBox.Common;


using DevExpress.XtraEditors;
namespace jalrero.OrderPrint.View
{
    public partial class BatchUpdateLogisticsInfoView : DevExpress.XtraEditors.XtraForm
    {
        

        /// <summary>
        /// Must be assigned before the update button is clicked or a running update is cancelled,
        /// because it is used without a null check.
        /// </summary>
        public IBatchUpdateLogisticsInfoPresenter Presenter { get; set; }

        /// <summary>
        /// True from the moment orders are submitted until ReflashDatagridView runs.
        /// </summary>
        private Boolean IsUpdate = false;
        IBatchSendItemPresenter _batchSendItemPresenter;
        /// <summary>
        /// Obtained on first use and then reused for the life of the form.
        /// </summary>
        private IBatchSendItemPresenter BatchSendItemPresenter
        {
            get 
            {
                if (_batchSendItemPresenter == null)
                {
                    _batchSendItemPresenter = ObjectGetter.GetPresenter<IBatchSendItemPresenter>();
                }
                return _batchSendItemPresenter;
            }
        }


        public BatchUpdateLogisticsInfoView()
        {
            InitializeComponent();

            this.Icon = ToolServer.ToolBoxIcon;
        }


        /// <summary>
        /// 根据订单的物流跟踪号和物流公司id,切换物流公司列的单元格为对应物流公司名的下拉框
        /// </summary>
        public void InitView(IList<Bill_order> orderList)
        {
            // Reset the progress bar, message label and update button, so a reused form starts
            // idle.
            this.renrafenProgressBar.Visible = false;
            this.lblMes1.Visible = false;
            this.lblMes1.Text = "";
            this.btUpdate.Enabled = true;

            DataTable dtShipCompany = BatchSendItemPresenter.GetShowShipCompnay();

            //添加一个空的行
            DataRow drNull = dtShipCompany.NewRow();
            // Id 0 matches orders whose Logisticscompanyid is not positive (see BindShipTemplate),
            // and inserting at index 0 makes the blank entry the first option.
            drNull["Shipcompanyid"] = 0;
            drNull["Shipcompanyname"] = string.Empty;
            dtShipCompany.Rows.InsertAt(drNull, 0);

            // A null or empty list leaves the existing rows untouched, and only a non-empty list
            // clears and refills the grid.
            if (orderList != null && orderList.Count > 0)
            {
                dgvOrderlist.Rows.Clear();
                int i = 0;
                foreach (Bill_order order in orderList)
                {
                    // Rows.Add returns the new row's index, so the first order gets index 0 and
                    // shows 1 in the index column.
                    i = dgvOrderlist.Rows.Add();
                    DataGridViewRow rowSelect = dgvOrderlist.Rows[i];

                    rowSelect.Cells["index"].Value = i + 1;
                    rowSelect.Cells["orderid"].Value = order.Id;
                    rowSelect.Cells["shopid"].Value = order.Shopid;

                    ((DataGridViewImageCell)rowSelect.Cells["sysName"]).Value = GetSysImg(order.Shopid);
                    // GetSysImg has just cached the shop if it exists, so this lookup finds any
                    // shop the presenter returned.
                    if (dicShopIdAndShop.ContainsKey(order.Shopid))
                    {
                        rowSelect.Cells["shopName"].Value = dicShopIdAndShop[order.Shopid].Name;
                    }
                    rowSelect.Cells["orderCode"].Value = order.Ordercode;

                    // Only this column and the company combo are editable, and btUpdate_Click
                    // reads both back.
                    rowSelect.Cells["logisticsNo"].Value = order.Logisticsno;
                    rowSelect.Cells["errMessage"].Value = "";

                    BindShipTemplate(order, rowSelect, dtShipCompany);
                }

            }
        }

        /// <summary>
        /// maxValue and minValue set the progress bar's range.
        /// </summary>
        public void InitialView(string taskInfo, int maxValue, int minValue)
        {
            this.renrafenProgressBar.Visible = true;
            this.lblMes1.Visible = true;
            this.btCancel.Enabled = true;
            this.renrafenProgressBar.Show();
            this.renrafenProgressBar.Initial(taskInfo, maxValue, minValue);
        }

        public void SetProgress(int curValue, string progressInfo)
        {
            this.renrafenProgressBar.SetCurrentProgress(curValue, progressInfo);
            // The same text is mirrored in the label below the grid.
            this.lblMes1.Text = progressInfo;
        }

        /// <summary>
        /// 发货结束后，刷新订单列表中对应行的错误信息
        /// </summary>
        public void ReflashDatagridView(List<SendItemStateEntity> updateEntity)
        {
            // Clearing IsUpdate makes cancel close the form again, but btUpdate stays disabled
            // until InitView re-enables it.
            this.btCancel.Enabled = true;
            this.IsUpdate = false;
            this.renrafenProgressBar.Visible=false;
            int orderId = 0;
            if (updateEntity != null && updateEntity.Count > 0)
            {
                
                // Each result is matched against every row through the hidden orderid column, and
                // every matching row shows its errors in red.
                foreach (SendItemStateEntity sendItemStateEntity in updateEntity)
                {
                    foreach (DataGridViewRow rowSelect in dgvOrderlist.Rows)
                    {
                        orderId = DataConvert.ToInt(rowSelect.Cells["orderid"].Value);

                        if (sendItemStateEntity.orderId == orderId)
                        {
                            rowSelect.Cells["errMessage"].Value = sendItemStateEntity.Errors;
                            rowSelect.Cells["errMessage"].Style.ForeColor = Color.Red;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shops are cached by shop id and platform images by the shop's Sysid, so each shop is
        /// fetched once per form and reused across InitView calls.
        /// </summary>
        Dictionary<int, Sys_shop> dicShopIdAndShop = new Dictionary<int, Sys_shop>();
        Dictionary<int, Image> dicSysIdAndImage = new Dictionary<int, Image>();
        /// <summary>
        /// Returns the cached image for a known shop. Otherwise it fetches and caches the shop and
        /// its image, or returns null without caching when the shop is not found, so it asks again
        /// on the next call.
        /// </summary>
        private Image GetSysImg(int shopid)
        {
            if (dicShopIdAndShop.ContainsKey(shopid))
            {
                return dicSysIdAndImage[dicShopIdAndShop[shopid].Sysid];
            }
            Sys_shop shop = BatchSendItemPresenter.GetShopById(shopid);
            if (shop != null)
            {
                dicShopIdAndShop[shopid] = shop;
                dicSysIdAndImage[shop.Sysid] = BatchSendItemPresenter.GetSysImage(shop.Sysid);

                return dicSysIdAndImage[shop.Sysid];
            }

            return null;
        }


        public void BindShipTemplate(Bill_order order, DataGridViewRow rowSelect, DataTable dtShipCompany)
        {
            // InitView always passes at least the blank row, so the combo is bound there.
            if (dtShipCompany != null && dtShipCompany.Rows.Count > 0)
            {
                DataGridViewComboBoxCell cbCell = (DataGridViewComboBoxCell)rowSelect.Cells["logisticsName"];
                cbCell.DataSource = dtShipCompany;
                cbCell.DisplayMember = "Shipcompanyname";
                cbCell.ValueMember = "Shipcompanyid";

                // A positive id is selected only if the table contains it, by string comparison,
                // so an id of 7 missing from the table leaves the cell without a value. A
                // non-positive id is assigned directly, and 0 selects the blank row.
                if (order.Logisticscompanyid > 0)
                {
                    foreach (DataRow drShipCompany in dtShipCompany.Rows)
                    {
                        if (drShipCompany["Shipcompanyid"].ToString() == order.Logisticscompanyid.ToString())
                        {
                            cbCell.Value = order.Logisticscompanyid;
                            break;
                        }
                    }
                }
                else
                {
                    cbCell.Value = order.Logisticscompanyid;  
                }
            }
        }

        /// <summary>
        /// 重新发货
        /// </summary>
        private void btUpdate_Click(object sender, EventArgs e)
        {
            // AllowUserToAddRows is false, so every row is an order row.
            if (dgvOrderlist.Rows.Count <= 0)
            {
                return;
            }
            IList<Bill_order> updateBillOrderList = new List<Bill_order>();

            Bill_order updateBillOrder = null;
            foreach (DataGridViewRow row in dgvOrderlist.Rows)
            {
                // Each order is rebuilt from the grid and carries only id, company id, tracking
                // number, order code and shop id.
                updateBillOrder = new Bill_order();

                updateBillOrder.Id = DataConvert.ToInt(row.Cells["orderid"].Value);

                int logisticsName =DataConvert.ToInt( ((DataGridViewComboBoxCell)row.Cells["logisticsName"]).Value);
                updateBillOrder.Logisticsno = DataConvert.ToString(row.Cells["logisticsNo"].Value);

                updateBillOrder.Logisticscompanyid = logisticsName;
                
                updateBillOrder.Ordercode = DataConvert.ToString(row.Cells["orderCode"].Value);
                updateBillOrder.Shopid = DataConvert.ToInt(row.Cells["shopid"].Value);

                // Each row with an empty tracking number gets its own message box and is left out,
                // while the other rows are still submitted.
                if (string.IsNullOrEmpty(updateBillOrder.Logisticsno))
                {
                    MessageBox.Show("订单：" + updateBillOrder.Ordercode + "运单号不能为空");
                }
                else
                {
                    updateBillOrderList.Add(updateBillOrder);
                }

            }

            // If no row is valid, nothing is submitted and the button stays enabled.
            if (updateBillOrderList != null && updateBillOrderList.Count > 0)
            {
                // The button is disabled and the flag set before handing over, so a second click
                // or a close during the update is handled as an update in progress.
                this.btUpdate.Enabled = false;
                this.IsUpdate = true;
                Presenter.UpdateLogisticsInfo(updateBillOrderList);
            }

            
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            if (IsUpdate)
            {
                // Answering Yes only asks the presenter to stop, so the form stays open and
                // IsUpdate stays true until ReflashDatagridView runs.
                if (XtraMessageBox.Show("当前正在发货,您确定要停止吗？", "操作提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    Presenter.Stop();
                }
            }
            else
            {
                this.Close();
            }
        }


        private void BatchUpdateLogisticsInfoView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // During an update, answering No cancels the close and Yes stops the update and lets
            // the form close. When no update is running, the form closes without a prompt.
            if (IsUpdate)
            {
                if (XtraMessageBox.Show("当前正在发货,您确定要停止吗？", "操作提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    Presenter.Stop();
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }



        
    }
}
