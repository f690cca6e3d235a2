// OrderListView (detail and list, see OrderListView.cs): what the Mengtui tool's first-commit list view (part 232, a copy of this tool's that
// calls the same OrderListPresenter) shows and does there and the written list did not: the detail's goods grid (商品简称 and 重量 saved as
// edited, 商品规格 on the order's product; 复制商品名称), 已拆单号 and 重新下载该订单; the list's row colours (列表背景色标识设置) and kept
// column widths; the 快递公司 box's one-time reassignment of waiting orders by the courier-sorting rules (OrderListView.SearchAndContextMenu.cs, cmbship).
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using jalrero.PDDOrderPrint.DbEntity;

namespace jalrero.PDDOrderPrint.View
{
    public partial class OrderListView
    {
        private DataGridView dgvOrderProduct;
        private TextBox txtSplitCode;

        /// <summary>
        /// The goods grid beside the order's text in 基本信息, 已拆单号 and 重新下载该订单 in the detail's row, and the list's handlers.
        /// </summary>
        private void InitDetail(Control tabBaseInfo)
        {
            tabDetail.Height = 180;
            txtDetail.Dock = DockStyle.Left;
            txtDetail.Width = 380;
            dgvOrderProduct = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false };
            dgvOrderProduct.Columns.Add("colId", "id");
            dgvOrderProduct.Columns.Add("colShopId", "ShopId");
            dgvOrderProduct.Columns["colId"].Visible = false;
            dgvOrderProduct.Columns["colShopId"].Visible = false;
            dgvOrderProduct.Columns.Add("colProductName", "商品名称");
            dgvOrderProduct.Columns.Add("colProductShortName", "商品简称(双击可编辑)");
            dgvOrderProduct.Columns.Add("colSellProp", "商品规格");
            dgvOrderProduct.Columns.Add("colProductCode", "商品编码");
            dgvOrderProduct.Columns.Add("colPrice", "单价");
            dgvOrderProduct.Columns.Add("colNums", "数量");
            dgvOrderProduct.Columns.Add("colTotalPrice", "总价");
            dgvOrderProduct.Columns.Add("colWeight", "重量kg(可编辑)");
            foreach (string name in new[] { "colProductName", "colProductCode", "colPrice", "colNums", "colTotalPrice" })
            {
                dgvOrderProduct.Columns[name].ReadOnly = true;
            }
            dgvOrderProduct.CellEndEdit += dgvOrderProduct_CellEndEdit;
            dgvOrderProduct.ContextMenuStrip = new ContextMenuStrip();
            dgvOrderProduct.ContextMenuStrip.Items.Add("复制商品名称", null, delegate
            {
                if (dgvOrderProduct.CurrentRow != null)
                {
                    Clipboard.SetText(DataConvert.ToString(dgvOrderProduct.CurrentRow.Cells["colProductName"].Value));
                }
            });
            tabBaseInfo.Controls.Add(dgvOrderProduct);
            dgvOrderProduct.BringToFront();

            Control city = txtCity.Parent;
            AddButton(city, "重新下载该订单", delegate { if (_preOrderEntity != null) { OrderListPresenter.DownloadOrder(_preOrderEntity.billOrder.Ordercode, _preOrderEntity.billOrder.Shopid, true); } });
            city.Controls.Add(new Label { Text = "已拆单号", AutoSize = true, Padding = new Padding(12, 6, 0, 0) });
            txtSplitCode = new TextBox { Width = 260, ReadOnly = true };
            city.Controls.Add(txtSplitCode);

            grdOrders.ColumnWidthChanged += delegate (object sender, DataGridViewColumnEventArgs e)
            {
                // the width is kept by the column's header text, as part 232 keeps it
                OrderListPresenter.UpdateBillColumn(new Bill_column { Columnname = e.Column.HeaderText, Width = e.Column.Width });
            };
            cmbShipCompany.SelectionChangeCommitted += delegate { ReassignShipCompany(); SearchData(); };
        }

        private void LoadProductList(IList<Bill_orderProduct> products, Bill_order order)
        {
            dgvOrderProduct.Rows.Clear();
            foreach (Bill_orderProduct product in products)
            {
                dgvOrderProduct.Rows.Add(product.Id, order.Shopid, product.Productname, product.Shorttitle, product.Productsellproperty, product.Outercode,
                    product.Price, product.Nums, product.Totalprice, product.Weight);
            }
            Bill_LogisticsNoCount split = OrderListPresenter.GetLogisticsNoCountByOrderCode(order.Ordercode);
            txtSplitCode.Text = split == null ? string.Empty : split.LogisticsNo;
        }

        /// <summary>
        /// 商品简称 and 重量 are saved as the goods' short name (by their code, else their name), 商品规格 on the order's product; the goods of
        /// an abandoned order take no short name. A weight edit searches again.
        /// </summary>
        private void dgvOrderProduct_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            string column = dgvOrderProduct.Columns[e.ColumnIndex].Name;
            if (column != "colProductShortName" && column != "colWeight" && column != "colSellProp")
            {
                return;
            }
            DataGridViewCell cell = dgvOrderProduct[e.ColumnIndex, e.RowIndex];
            if (_preOrderEntity != null && _preOrderEntity.billOrder.Isdelete == 1 && !string.IsNullOrEmpty(DataConvert.ToString(cell.EditedFormattedValue)))
            {
                XtraMessageBox.Show("该商品是废弃订单的商品，不允许修改商品简称，请重新选择订单。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                cell.Value = string.Empty;
                return;
            }
            cell.Value = DataConvert.ToString(cell.EditedFormattedValue);
            DataGridViewCellCollection cells = dgvOrderProduct.Rows[e.RowIndex].Cells;
            if (column == "colSellProp")
            {
                OrderListPresenter.SaveProductDetail(new Bill_orderProduct { Id = DataConvert.ToInt(cells["colId"].Value), Productsellproperty = DataConvert.ToString(cell.Value) });
                return;
            }
            Bill_itemShortName shortName = new Bill_itemShortName
            {
                Itemshortname = DataConvert.ToString(cells["colProductShortName"].Value),
                Itemname = DataConvert.ToString(cells["colProductName"].Value),
                Code = DataConvert.ToString(cells["colProductCode"].Value),
                Shopid = DataConvert.ToInt(cells["colShopId"].Value)
            };
            if (column == "colWeight")
            {
                shortName.Weight = DataConvert.ToString(cell.Value);
            }
            OrderListPresenter.SaveProductShortName(shortName);
            if (column == "colWeight")
            {
                SearchData();
            }
        }

        /// <summary>
        /// 待发货订单 show whether their express slip is printed (pink: not, green: printed) on the whole row, the first cell or the print-state
        /// cell, as 列表背景色标识设置 keeps it (AppConfig/DGVBackColor; 不标识: none); under 所有订单 an abandoned order is grey.
        /// </summary>
        private void PaintRow(DataGridViewRow row, Bill_order order, string backColor)
        {
            if (order.Isdelete == 1 && ValueOf(cmbOrderState, 0) == -1)
            {
                row.DefaultCellStyle.BackColor = Color.LightGray;
            }
            if (ValueOf(cmbOrderState, 0) != 0)
            {
                return;
            }
            Color color = order.Islogisticsprinted == 0 ? Color.FromArgb(241, 186, 186) : Color.FromArgb(187, 227, 116);
            if (backColor == "ALL" || string.IsNullOrEmpty(backColor))
            {
                row.DefaultCellStyle.BackColor = color;
            }
            else if (backColor == "SingleFirst")
            {
                row.Cells[0].Style.BackColor = color;
            }
            else if (backColor == "SinglePrint" && grdOrders.Columns.Contains("isLogisticsPrinted"))
            {
                row.Cells["isLogisticsPrinted"].Style.BackColor = color;
            }
        }

        private static string BackColorSetting()
        {
            return ToolServer.ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", "");
        }

        /// <summary>
        /// Once (until AppConfig/shipSortingData/updateShipSortingData is true): each waiting order takes the courier of the first courier-sorting
        /// rule of its district, unless it has it already.
        /// </summary>
        private void ReassignShipCompany()
        {
            string updated = ToolServer.ConfigData.GetUserConfig("AppConfig", "shipSortingData", "updateShipSortingData", "false");
            if (!string.IsNullOrEmpty(updated) && updated != "false")
            {
                return;
            }
            DataTable rules = OrderListPresenter.GetDistrictIdAndCompanyId();
            DataTable orders = OrderListPresenter.GetOrderInfo();
            if (rules != null && orders != null)
            {
                foreach (DataRow order in orders.Rows)
                {
                    foreach (DataRow rule in rules.Rows)
                    {
                        if (DataConvert.ToInt(order["receiverDistrictID"].ToString()) != DataConvert.ToInt(rule["tid"].ToString()))
                        {
                            continue;
                        }
                        if (DataConvert.ToInt(order["buyerIMType"].ToString()) != DataConvert.ToInt(rule["shipcompanyid"].ToString()))
                        {
                            OrderListPresenter.UpdateOrderCompanyId(DataConvert.ToInt(rule["shipcompanyid"].ToString()), order["ordercode"].ToString());
                        }
                        break;
                    }
                }
            }
            ToolServer.ConfigData.SetUserConfig("AppConfig", "shipSortingData", "updateShipSortingData", "true");
        }
    }
}
