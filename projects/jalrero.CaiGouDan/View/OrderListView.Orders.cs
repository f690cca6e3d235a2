// OrderListView: the list's order jobs, placed and worded as the Taobao tool's list (part 137, OrderListView.2-.8.cs) places them, with its
// bodies where this list calls the same members: the 批量修改 menu (打印信息, 卖家备注, 发货人信息, the print-state items, 批量删除), 批量评价,
// 删除订单 (删除历史订单), 导出订单; the query row (排序 with its box, the merge and condition boxes, 高级查询, 漏单查询); the list's menu (作废订单,
// 恢复订单, 删除订单, 导出订单); the detail pane's 保存; the products' 商品简称; the columns' widths kept; 系统设置's 商品简称库, 列表显示设置 and
// 合并功能设置, added to the view's 系统设置 menu (a ToolStripDropDownButton named tsdSysSetting) where one stands, else to one of its own.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.CaiGouDan.DbEntity;
using jalrero.CaiGouDan.DbEntity.ViewEntity;
using jalrero.CaiGouDan.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.CaiGouDan.View
{
    public partial class OrderListView
    {
        private readonly ComboBox cmbSorting = new ComboBox { Name = "cmbSorting", Width = 150, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "Value" };
        private readonly ComboBox cmbUnite = new ComboBox { Name = "cmbUnite", Width = 150, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "Value" };
        private readonly ComboBox cmbSearchCondition = new ComboBox { Name = "cmbSearchCondition", Width = 170, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "Value" };
        private readonly Dictionary<string, TextBox> _detailBoxes = new Dictionary<string, TextBox>();
        private bool _isUnite;
        private Dictionary<string, string> _dicUnite;
        private Dictionary<string, int> _columnWidths = new Dictionary<string, int>();
        private bool _loadingColumns;

        private void InitOrdersJobs()
        {
            ToolStrip tsOrders = new ToolStrip { Name = "tsOrders", GripStyle = ToolStripGripStyle.Hidden };
            ToolStripDropDownButton tsdBatchEdit = new ToolStripDropDownButton("批量修改") { Name = "tsdBatchEdit" };
            tsdBatchEdit.DropDownItems.AddRange(new ToolStripItem[]
            {
                Item("tsPrintInfo", "打印信息", delegate { OnSelected(OrderListPresenter.OnBatchEditPrintInfo); }),
                Item("tsSellerRemark", "卖家备注", delegate { OnSelected(OrderListPresenter.OnBatchEditSellerNote); }),
                Item("tsSellerInfo", "发货人信息", delegate { OnSelected(OrderListPresenter.OnBatchEditSalerInfo); }),
                new ToolStripSeparator(),
                Item("tsbSetLogisticsPrinted", "设置快递单已打印", delegate { UpdateLogistiscNoOrDeliveryState(true, true); }),
                Item("tsbSetLogisticsNotPrinted", "设置快递单未打印", delegate { UpdateLogistiscNoOrDeliveryState(false, true); }),
                Item("tsbSetDeliveryPrinted", "设置发货单已打印", delegate { UpdateLogistiscNoOrDeliveryState(true, false); }),
                Item("tsbSetDeliveryNotPrinted", "设置发货单未打印", delegate { UpdateLogistiscNoOrDeliveryState(false, false); }),
                new ToolStripSeparator(),
                Item("tsBatchDelete", "批量删除", delegate { DeleteOrders(); })
            });
            ToolStripSplitButton toolStripSplitBtDelete = new ToolStripSplitButton("删除订单") { Name = "toolStripSplitBtDelete" };
            toolStripSplitBtDelete.ButtonClick += delegate { DeleteOrders(); };
            toolStripSplitBtDelete.DropDownItems.AddRange(new ToolStripItem[]
            {
                Item("删除订单ToolStripMenuItem", "删除订单", delegate { DeleteOrders(); }),
                Item("ToolStripMenuItemOrderDelete", "删除历史订单", delegate { OrderListPresenter.OnBatchDeleteOrderList(DataConvert.ToInt(cmbShop.SelectedValue)); })
            });
            tsOrders.Items.AddRange(new ToolStripItem[]
            {
                tsdBatchEdit,
                new ToolStripButton("批量评价", null, delegate { BatchEovalute(); }, "tsbBatchEovalute"),
                toolStripSplitBtDelete,
                new ToolStripButton("导出订单", null, delegate { ExportOrders(); }, "tsbExport")
            });
            ToolStripDropDownButton tsdSysSetting = tsOrders.Items.OfType<ToolStripDropDownButton>().FirstOrDefault(b => b.Name == "tsdSysSetting")
                ?? Controls.OfType<ToolStrip>().SelectMany(s => s.Items.OfType<ToolStripDropDownButton>()).FirstOrDefault(b => b.Name == "tsdSysSetting");
            if (tsdSysSetting == null)
            {
                tsdSysSetting = new ToolStripDropDownButton("系统设置") { Name = "tsdSysSetting" };
                tsOrders.Items.Add(tsdSysSetting);
            }
            tsdSysSetting.DropDownItems.AddRange(new ToolStripItem[]
            {
                Item("tsProductShortName", "商品简称库", delegate { OrderListPresenter.OnManageShortTitle(); }),
                Item("tsColumnVisableSetting", "列表显示设置", delegate { OrderListPresenter.OnColumnShowSetting(); }),
                Item("ToolStripMenuItemUniteSetting", "合并功能设置", delegate { OrderListPresenter.SetBillOrderUnite(); })
            });

            FlowLayoutPanel plOrderConditions = new FlowLayoutPanel { Name = "plOrderConditions", Dock = DockStyle.Top, Height = 30 };
            plOrderConditions.Controls.AddRange(new Control[]
            {
                cmbSorting, NewButton("btSortSetting", "排序", delegate { OrderListPresenter.SetBillOrderSort(); }), cmbUnite, cmbSearchCondition,
                NewButton("btnHighSearch", "高级查询", delegate { OrderListPresenter.ShowHighSearchView(); }),
                NewButton("btnSearchMissedOrder", "漏单查询", delegate { OrderListPresenter.MissedOrderSearchView(); })
            });
            Control conditions = Controls["plConditions"];
            Controls.Add(plOrderConditions);
            Controls.SetChildIndex(plOrderConditions, Controls.GetChildIndex(conditions));
            Controls.Add(tsOrders);

            ContextMenuStrip menu = gridOrders.ContextMenuStrip ?? (gridOrders.ContextMenuStrip = new ContextMenuStrip { Name = "cmsOrders" });
            ToolStripItem tsAbandonOrder = Item("tsAbandonOrder", "作废订单", delegate { AbandonOrRecover(true); });
            ToolStripItem tsRecoveryOrder = Item("tsRecoveryOrder", "恢复订单", delegate { AbandonOrRecover(false); });
            menu.Items.AddRange(new[] { Item("tsbExportMenu", "导出订单", delegate { ExportOrders(); }), Item("tsDeleteOrder", "删除订单", delegate { DeleteOrders(); }), tsAbandonOrder, tsRecoveryOrder });
            // 所有采购单 lists the abandoned ones too: both items; the other lists only the usable ones: 作废 only
            menu.Opening += delegate { tsRecoveryOrder.Visible = DataConvert.ToString(cmbOrderState.SelectedValue) == "-1"; };

            InitDetailPane();
            gridOrders.ColumnAdded += gridOrders_ColumnAdded;
            gridOrders.ColumnWidthChanged += gridOrders_ColumnWidthChanged;
        }

        private static ToolStripMenuItem Item(string name, string text, EventHandler click)
        {
            return new ToolStripMenuItem(text, null, click, name);
        }

        private static Button NewButton(string name, string text, EventHandler click)
        {
            Button button = new Button { Name = name, Text = text, AutoSize = true };
            button.Click += click;
            return button;
        }

        /// <summary>
        /// Returns the Ids of the selected rows, or null after showing a message when none are selected.
        /// </summary>
        private IList<int> GetSelectCode()
        {
            IList<int> codeList = GetSelectedOrders().Select(o => o.Id).ToList();
            if (codeList.Count < 1)
            {
                XtraMessageBox.Show("请先选择操作的订单!", "操作提示", MessageBoxButtons.OK);
                return null;
            }
            return codeList;
        }

        private void OnSelected(Action<IList<int>> job)
        {
            IList<int> ids = GetSelectCode();
            if (ids != null)
            {
                job(ids);
            }
        }

        private void UpdateLogistiscNoOrDeliveryState(bool isPrinted, bool isLogistisc)
        {
            if (GetSelectedOrders().Any(o => o.Isdelete == 1))
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单修改快递单打印状态。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            IList<int> idList = GetSelectCode();
            if (idList == null)
            {
                return;
            }
            bool done = OrderListPresenter.SetLogistiscOrDeliveryPrintState(idList, isPrinted, isLogistisc);
            if (DataConvert.ToString(cmbPrintState.SelectedValue) == "-1")
            {
                XtraMessageBox.Show(done ? "设置订单打印状态成功！" : "设置订单打印状态失败！");
            }
        }

        /// <summary>
        /// 删除选中的订单；已打印快递单未发货的要确认（删除后将会丢失运单号）
        /// </summary>
        private void DeleteOrders()
        {
            IList<int> ids = GetSelectCode();
            if (ids == null)
            {
                return;
            }
            string printed = string.Join(",", GetSelectedOrders().Where(o => o.State == OrderStateGetter.GetStoredState(OrderStateEnum.WaitForBuyerAccepte) && o.Islogisticsprinted == 1).Select(o => o.Ordercode));
            if (printed.Length > 0)
            {
                if (XtraMessageBox.Show("选择的订单中存在已打印但未发货的订单，删除后将会丢失运单号，是否继续？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) != DialogResult.Yes)
                {
                    return;
                }
                Log.WriteLog("天猫采购单：手动删除订单，操作时间：" + DateTime.Now + ",删除的订单编号:" + printed);
            }
            OrderListPresenter.OnBatchDeleteOrder(ids);
        }

        private void AbandonOrRecover(bool abandon)
        {
            if (!GetSelectedOrders().Any(o => (o.Isdelete == 1) != abandon))
            {
                XtraMessageBox.Show(abandon ? "已选中的订单都是已作废的订单，不需要再次作废！" : "已选中的订单都是未作废的订单，不需要恢复！", "操作提示", MessageBoxButtons.OK);
                return;
            }
            IList<int> ids = GetSelectCode();
            string question = abandon ? "订单作废后不可以在进行批量修改、快递单打印、发货单打印，发货、评价等操作。" + Environment.NewLine + "确定要作废已选中的订单？"
                : "已作废订单恢复后可进行批量修改、快递单打印、发货单打印、发货、评价等操作。" + Environment.NewLine + "确定要恢复已作废的订单？";
            if (ids == null || XtraMessageBox.Show(question, "操作提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                return;
            }
            if (abandon)
            {
                OrderListPresenter.AbandonOrder(ids);
            }
            else
            {
                OrderListPresenter.RecoveryOrder(ids);
            }
        }

        /// <summary>
        /// 批量评价：只有采购成功且卖家未评价的采购单
        /// </summary>
        private void BatchEovalute()
        {
            IList<Bill_order> selected = GetSelectedOrders();
            if (selected.Any(o => o.Isdelete == 1))
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单评价。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (selected.Count == 0)
            {
                XtraMessageBox.Show("请选择待评价的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            IList<int> list = selected.Where(o => o.State == OrderStateGetter.GetStoredState(OrderStateEnum.TradeSuccess)
                && (o.Appraisestate == (int)AppraiseStateEnum.RATE_UNBUYER_UNSELLER || o.Appraisestate == (int)AppraiseStateEnum.RATE_BUYER)).Select(o => o.Id).ToList();
            if (list.Count == 0)
            {
                XtraMessageBox.Show("只有交易完成且卖家未评价的订单才能进行“批量评价”操作", "操作提示");
                return;
            }
            OrderListPresenter.OnBatchTradeRateItem(selected.Count - list.Count, list);
        }

        private void ExportOrders()
        {
            if (GetSelectedOrders().Count == 0)
            {
                XtraMessageBox.Show("请选择需要导出的订单！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }
            OrderListPresenter.ShowExportView(GetSelectedOrders().Select(o => o.Id).ToList());
        }

        #region 排序、合并、搜索条件

        public void InitcmbSorting()
        {
            // The values "0" to "6" are the sort keys sent back by the selection.
            cmbSorting.SelectedIndexChanged -= cmbSorting_SelectedIndexChanged;
            cmbSorting.DataSource = new List<Bean>
            {
                new Bean("按下单时间排序", "0"), new Bean("按付款时间排序", "1"), new Bean("按付款方式排序", "2"), new Bean("按收货人所在地区排序", "3"),
                new Bean("按配送方式排序", "4"), new Bean("按快递单打印状态排序", "5"), new Bean("按发货单打印状态排序", "6")
            };
            cmbSorting.SelectedIndexChanged += cmbSorting_SelectedIndexChanged;
        }

        public void InitcmbSearchCondition()
        {
            // The first entry has empty text and value "0", so it acts as the no-option choice.
            cmbSearchCondition.SelectedIndexChanged -= SearchConditionChanged;
            cmbSearchCondition.DataSource = new List<Bean> { new Bean("", "0"), new Bean("相同销售属性订单排在一起", "2") };
            cmbSearchCondition.SelectedIndexChanged += SearchConditionChanged;
        }

        public void InitcmbUnite()
        {
            // Value "0" with empty text means no mergeable-order filter.
            cmbUnite.SelectedIndexChanged -= SearchConditionChanged;
            cmbUnite.DataSource = new List<Bean>
            {
                new Bean("", "0"), new Bean("仅显示可合并订单", "1"), new Bean("仅显示不可合并订单", "2"), new Bean("仅显示有卖家备注订单", "3"),
                new Bean("仅显示无卖家备注订单", "4"), new Bean("仅显示数量大于1的订单", "5"), new Bean("仅显示数量等于1订单", "6"), new Bean("仅显示天猫直送订单", "7"),
                new Bean("仅显示非天猫直送订单", "8"), new Bean("仅显示无留言无备注订单", "9"), new Bean("仅显示处方药审核未通过订单", "10"), new Bean("仅显示处方药审核已通过订单", "11")
            };
            cmbUnite.SelectedIndexChanged += SearchConditionChanged;
        }

        private void SearchConditionChanged(object sender, EventArgs e)
        {
            SearchData();
        }

        /// <summary>
        /// 排序改变：按所选的列排列表（列表没有该列时不排）
        /// </summary>
        private void cmbSorting_SelectedIndexChanged(object sender, EventArgs e)
        {
            string column = new[] { "tradetime", "paytime", "payacounttype", "receiverdistrict", "shippingtype", "islogisticsprinted", "isdeliveryprinted" }[Math.Max(cmbSorting.SelectedIndex, 0)];
            if (gridOrders.Columns[column] != null)
            {
                gridOrders.Sort(gridOrders.Columns[column], ListSortDirection.Ascending);
            }
        }

        public void sortingByShop()
        {
            // Sorting is skipped when the shop column has not been created.
            if (gridOrders.Columns["colShop"] == null)
            {
                return;
            }
            gridOrders.Sort(gridOrders.Columns["colShop"], ListSortDirection.Ascending);
        }

        /// <summary>
        /// 设置组合视图显示
        /// </summary>
        public void SetUniteView(Dictionary<string, string> dicUnite, bool unite)
        {
            // Stores the unite map and flag for later searches; nothing on screen is redrawn here.
            _isUnite = unite;
            _dicUnite = dicUnite;
        }

        #endregion

        #region 列宽

        private void gridOrders_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {
            // The list rebuilds its columns on each search: the saved widths are read with its first column.
            if (gridOrders.Columns.Count == 1)
            {
                _columnWidths = ObjectGetter.GetPresenter<IColumnShowsSetPresenter>().GetColumnWidths();
            }
            if (_columnWidths.ContainsKey(e.Column.Name))
            {
                _loadingColumns = true;
                e.Column.Width = _columnWidths[e.Column.Name];
                _loadingColumns = false;
            }
        }

        private void gridOrders_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (_loadingColumns)
            {
                return;
            }
            // The width is stored under the column's HeaderText, not its Name.
            _columnWidths[e.Column.Name] = e.Column.Width;
            OrderListPresenter.UpdateBillColumn(new Bill_column { Columnname = e.Column.HeaderText, Width = e.Column.Width });
        }

        #endregion

        #region 订单详情

        /// <summary>
        /// 详情：收货信息、运单号与卖家备注，保存；商品列表的商品简称可改
        /// </summary>
        private void InitDetailPane()
        {
            TableLayoutPanel plOrderDetail = new TableLayoutPanel { Name = "plOrderDetail", Dock = DockStyle.Right, Width = 440, ColumnCount = 4, AutoScroll = true };
            foreach (string box in new[] { "txtReceiver:收货人", "txtCellPhone:手机号", "txtPhone:固定电话", "txtStreetAddress:街道地址", "txtZipCode:邮政编码", "txtCompany:所在单位", "txtlogisticsNo:运单号", "txtSellerRemark:卖家备注" })
            {
                TextBox text = new TextBox { Name = box.Split(':')[0], Width = 150 };
                _detailBoxes[text.Name] = text;
                plOrderDetail.Controls.Add(new Label { Text = box.Split(':')[1], AutoSize = true });
                plOrderDetail.Controls.Add(text);
            }
            plOrderDetail.Controls.Add(new Label());
            plOrderDetail.Controls.Add(NewButton("btnSave", "保存", btnSave_Click));
            gridProducts.Parent.Controls.Add(plOrderDetail);

            gridProducts.Columns.Add("shorttitle", "商品简称");
            foreach (DataGridViewColumn column in gridProducts.Columns)
            {
                column.ReadOnly = column.Name != "shorttitle";
            }
            gridProducts.ReadOnly = false;
            gridProducts.CellEndEdit += gridProducts_CellEndEdit;
            gridOrders.SelectionChanged += delegate { LoadDetail(); };
        }

        private void LoadDetail()
        {
            OrderAndProductDetailEntity entity = getPreOrderEntity();
            Bill_order order = entity == null ? null : entity.billOrder;
            if (order == null || GetSelectedOrders().Count == 0)
            {
                return;
            }
            _detailBoxes["txtReceiver"].Text = order.Receivername;
            _detailBoxes["txtCellPhone"].Text = order.Receivermobile;
            _detailBoxes["txtPhone"].Text = order.Receiverphone;
            _detailBoxes["txtStreetAddress"].Text = order.Receiverstreetaddress;
            _detailBoxes["txtZipCode"].Text = order.Receiverzip;
            _detailBoxes["txtCompany"].Text = order.Sellercompany;
            _detailBoxes["txtlogisticsNo"].Text = order.Logisticsno;
            _detailBoxes["txtSellerRemark"].Text = order.Orderremark;
            for (int i = 0; i < gridProducts.Rows.Count && i < entity.billOrderProductList.Count; i++)
            {
                gridProducts.Rows[i].Cells["shorttitle"].Value = entity.billOrderProductList[i].Shorttitle;
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (GetSelectedOrders().Count != 1 || getPreOrderEntity() == null)
            {
                XtraMessageBox.Show("请选择单条订单，多条订单无法保存");
                return;
            }
            Bill_order order = OrderListPresenter.GetBillOrderById(getPreOrderEntity().billOrder.Id);
            order.Receivername = _detailBoxes["txtReceiver"].Text.Trim();
            order.Receivermobile = _detailBoxes["txtCellPhone"].Text.Trim();
            order.Receiverphone = _detailBoxes["txtPhone"].Text.Trim();
            order.Receiverstreetaddress = _detailBoxes["txtStreetAddress"].Text.Trim();
            order.Receiverzip = _detailBoxes["txtZipCode"].Text.Trim();
            order.Sellercompany = _detailBoxes["txtCompany"].Text.Trim();
            order.Logisticsno = _detailBoxes["txtlogisticsNo"].Text.Trim();
            // Text from the "[满就送]" marker to the end of the remark is kept after the seller's new remark.
            int gift = (order.Orderremark ?? "").IndexOf("[满就送]");
            order.Orderremark = _detailBoxes["txtSellerRemark"].Text.Trim() + (gift >= 0 ? " " + order.Orderremark.Substring(gift) : "");
            // The courier, remark flag and city boxes of the pane, where the list holds them
            ComboBox company = Controls.Find("cmbExpressCompany", true).FirstOrDefault() as ComboBox;
            if (company != null && !string.IsNullOrEmpty(DataConvert.ToString(company.SelectedValue)))
            {
                order.Logisticscompanyid = DataConvert.ToInt(company.SelectedValue);
                order.Logisticscompany = company.Text;
            }
            ComboBox flag = Controls.Find("cmbEvolateImage", true).FirstOrDefault() as ComboBox;
            if (flag != null)
            {
                order.Orderremarkflag = DataConvert.ToInt(flag.SelectedValue);
            }
            Control city = Controls.Find("txtCity", true).FirstOrDefault();
            if (city != null && city.Tag != null)
            {
                order.Receiverdistrict = city.Text.Trim();
                order.Receiverdistrictid = DataConvert.ToInt(city.Tag);
            }
            bool uploaded = OrderListPresenter.SaveOrderDetail(order);
            XtraMessageBox.Show(uploaded ? "保存成功" : "保存成功，卖家备注同步到网店失败", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
            BatchEditRefresh(new List<Bill_order> { order });
        }

        private void gridProducts_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            OrderAndProductDetailEntity entity = getPreOrderEntity();
            if (e.RowIndex < 0 || gridProducts.Columns[e.ColumnIndex].Name != "shorttitle" || entity == null || e.RowIndex >= entity.billOrderProductList.Count)
            {
                return;
            }
            DataGridViewCell cell = gridProducts[e.ColumnIndex, e.RowIndex];
            // A voided order's products keep their short names: the edit is undone.
            if (entity.billOrder.Isdelete == 1 && !string.IsNullOrEmpty(DataConvert.ToString(cell.Value)))
            {
                XtraMessageBox.Show("该商品是废弃订单的商品，不允许修改商品简称，请重新选择订单。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                cell.Value = string.Empty;
                return;
            }
            Bill_orderProduct product = entity.billOrderProductList[e.RowIndex];
            product.Shorttitle = DataConvert.ToString(cell.Value).Trim();
            if (!OrderListPresenter.SaveProductShortName(new Bill_itemShortName { Itemshortname = product.Shorttitle, Itemname = product.Productname, Code = product.Outercode, Shopid = entity.billOrder.Shopid, Onlinekey = product.Productonlinekey }))
            {
                XtraMessageBox.Show("修改失败", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        #endregion
    }
}
