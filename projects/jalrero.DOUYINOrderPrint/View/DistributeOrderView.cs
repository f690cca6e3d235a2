/*
 * A WinForms dialog for assigning drop-ship orders to supplier shops. InitView fills one grid row
 * per Bill_order, keeping the order in the row's Tag, and gives each row a supplier combo box
 * whose list comes from the presenter. The batch-setup dialog writes a supplier choice per shop
 * into user config, which this form then applies to the rows. The distribute button groups the
 * rows by shop id and calls DistributeOrder under a progress bar. DistributeOrder first cancels
 * any reassigned orders, then assigns the rest, and its per-order-code errors are written back
 * into the grid. Present must be set before InitView or any button is used.
 */
namespace jalrero.DOUYINOrderPrint.View
{
    using jalrero.DOUYINOrderPrint.DbEntity;
    using jalrero.DOUYINOrderPrint.DbEntity.Enum;
    using jalrero.DOUYINOrderPrint.IPresenter;
    using Renrafen.CommonUtil;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.DbEntity;
    using Renrafen.ToolBox.Tool;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
   

    public class DistributeOrderView : XtraForm
    {
        private IContainer components;
        private DataGridView dgvOrders;
        private DataGridViewTextBoxColumn orderId;
        private DataGridViewTextBoxColumn shopId;
        private DataGridViewTextBoxColumn stateId;
        private DataGridViewTextBoxColumn sort;
        private DataGridViewImageColumn Sys;
        private DataGridViewTextBoxColumn shop;
        private DataGridViewTextBoxColumn orderCode;
        private DataGridViewTextBoxColumn parentOrderCode;
        private DataGridViewTextBoxColumn appraiseState;
        private DataGridViewTextBoxColumn Errors;
        private DataGridViewComboBoxColumn supplierShop;
        private DataGridViewLinkColumn del;
        private SimpleButton btnCancel;
        private SimpleButton btnDistribute;
        private CheckBox chkRedistribute;
        private SimpleButton btnBatchSetUpSupplierShop;
        /// <summary>
        /// Cache from platform id (Sysid) to platform icon, filled on demand by GetSysImg.
        /// </summary>
        private Dictionary<int, Image> dicSysIdAndImage = new Dictionary<int, Image>();
        /// <summary>
        /// Cache from shop id to shop record. It is filled only by GetSysImg, and InitView reads it
        /// for the shop-name column.
        /// </summary>
        private Dictionary<int, Sys_shop> dicShopIdAndShop = new Dictionary<int, Sys_shop>();
        /// <summary>
        /// Presenter that supplies supplier lists and does the cancel and assign work. Nothing here
        /// assigns it, so the creator of the form must set it.
        /// </summary>
        public IDistributeOrderPresenter Present { get; set; }
        public DistributeOrderView()
        {
            this.InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// Appends rows rather than replacing them, so the sequence number continues from rows
        /// already present. Example: with the grid empty, the first order gets row index 0 and
        /// shows 1 in the sort column.
        /// </summary>
        public void InitView(IList<Bill_order> orderList)
        {
            int rowIndex = 0;
            // Per-call cache of supplier lists by shop id, so GetSupplierList runs once per shop.
            // All rows of that shop share the same list instance.
            Dictionary<int, IList<Bean>> shopSupplierBeanListDic = new Dictionary<int, IList<Bean>>();
            foreach(Bill_order order in orderList)
            {
                IList<Bean> supplierBeanList = new List<Bean>();
                if (shopSupplierBeanListDic.ContainsKey(order.Shopid))
                {
                    supplierBeanList = shopSupplierBeanListDic[order.Shopid];
                }
                else
                {
                    supplierBeanList = Present.GetSupplierList(order.Shopid);
                    // Placeholder at index 0 with Value "0". BindSupplier falls back to it when
                    // nothing matches, and btnDistribute_Click rejects any row still showing value
                    // 0.
                    Bean supplier=new Bean(){Name="请选择",Value="0"};
                    supplierBeanList.Insert(0, supplier);
                    shopSupplierBeanListDic.Add(order.Shopid, supplierBeanList);
                }
                rowIndex = this.dgvOrders.Rows.Add();
                DataGridViewRow row = this.dgvOrders.Rows[rowIndex];
                row.Cells["orderId"].Value = order.Id;
                row.Cells["shopId"].Value = order.Shopid;
                row.Cells["stateId"].Value = order.State;
                row.Cells["sort"].Value = rowIndex + 1;
                ((DataGridViewImageCell)row.Cells["Sys"]).Value = this.GetSysImg(order.Shopid);
                if (dicShopIdAndShop.ContainsKey(order.Shopid))
                {
                    row.Cells["shop"].Value = dicShopIdAndShop[order.Shopid].Name;
                }
                row.Cells["orderCode"].Value = order.Ordercode;
                row.Cells["parentOrderCode"].Value = order.ParentOrderCode;
                row.Cells["appraiseState"].Value = DistrStateGetter.GetDistrStateByState(order.Appraisestate);
                row.Cells["del"].Value = "删除";
                // The Tag holds the same Bill_order object that btnDistribute_Click later updates
                // and sends to the presenter.
                row.Tag = order;

                BindSupplier(order, row, supplierBeanList);
            }
        }

        /// <summary>
        /// 获取订单来源Image
        /// </summary>
        /// <param name="shopid"></param>
        /// <returns></returns>
        private Image GetSysImg(int shopid)
        {
            // A cached shop implies its Sysid was cached in dicSysIdAndImage at the same time, so
            // the indexer lookup cannot miss.
            if (dicShopIdAndShop.ContainsKey(shopid))
            {
                return this.dicSysIdAndImage[dicShopIdAndShop[shopid].Sysid];
            }
            Sys_shop shop= ToolServer.ShopData.GetShopById(shopid);
            if(shop!=null)
            {
                dicShopIdAndShop[shopid] = shop;
                // Stores the icon under the platform id. A second shop on the same platform
                // fetches the icon again and overwrites the entry.
                dicSysIdAndImage[shop.Sysid] = ToolServer.GetSysImg(shop.Sysid);
                return dicSysIdAndImage[shop.Sysid];
            }
            return null;
        }

        /// <summary>
        /// Does nothing for a null or empty list. Otherwise it preselects a supplier in this order:
        /// the saved supplier for an already-assigned order, or the per-shop batch-config supplier
        /// for a pending order. If neither applies or the id is not in the list, the first entry is
        /// used.
        /// </summary>
        public void BindSupplier(Bill_order order, DataGridViewRow rowSelect, IList<Bean> beanList)
        {
            if (beanList != null && beanList.Count > 0)
            {
                DataGridViewComboBoxCell supplierShop = (DataGridViewComboBoxCell)rowSelect.Cells["supplierShop"];
                supplierShop.DataSource = beanList;
                supplierShop.DisplayMember = "Name";
                supplierShop.ValueMember = "Value";
                if (DistrStateGetter.GetDistrStateByState(order.Appraisestate) == "已分配")
                {
                    if (order.SupplierShopId > 0)
                    {
                        // Selects the saved id only if it appears in this shop's list, so a combo
                        // value is never set to an id it cannot display.
                        foreach (Bean bean in beanList)
                        {
                            if (bean.Value == order.SupplierShopId.ToString())
                            {
                                supplierShop.Value = order.SupplierShopId.ToString();
                                break;
                            }
                        }
                    }
                }
                else if (DistrStateGetter.GetDistrStateByState(order.Appraisestate) == "待分配")
                {
                    // Reads the value that the batch-setup dialog saved for this shop. Example: if
                    // the config holds 12 and the list contains a Bean with Value "12", that
                    // supplier is selected.
                    int supplierShopID = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "BatchSetUpSupplierShop", order.Shopid.ToString(), ""));

                    if (supplierShopID > 0)
                    {
                        foreach (Bean bean in beanList)
                        {
                            if (bean.Value == DataConvert.ToString(supplierShopID))
                            {
                                supplierShop.Value = supplierShopID.ToString();
                                break;
                            }
                        }
                    }
                }
                // Reached when no branch set a value. This falls back to beanList[0], which for
                // lists built by InitView is the "0" placeholder.
                if (supplierShop.Value == null)
                {
                    supplierShop.Value = beanList[0].Value;
                }
            }
        }
        
        private void dgvOrders_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header cells report index -1, so clicks on headers are ignored.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }
    
            // Only a plain left click counts. A Shift-click or Ctrl-click on the delete link keeps
            // the row.
            if (e.Button == MouseButtons.Left && ModifierKeys != Keys.Shift && ModifierKeys != Keys.Control)
            {
                if (this.dgvOrders.Columns[e.ColumnIndex].Name == "del")
                {
                    this.dgvOrders.Rows.RemoveAt(e.RowIndex);
                }
            }
        }

        private void btnBatchSetUpSupplierShop_Click(object sender, EventArgs e)
        {
            BatchSetUpSupplierShopView frmBatchSetUpView = new BatchSetUpSupplierShopView() { Present = Present }; 
            frmBatchSetUpView.InitalView();
            // After the dialog is confirmed, the config is read again for every row, whatever its
            // state. A row is changed only when its shop has a positive saved supplier id, so rows
            // of other shops keep their current choice.
            if (frmBatchSetUpView.ShowDialog() == DialogResult.OK)
            {
                foreach (DataGridViewRow row in this.dgvOrders.Rows)
                {
                    int shopId = DataConvert.ToInt(row.Cells["shopId"].Value);
                    DataGridViewComboBoxCell supplierShop = (DataGridViewComboBoxCell)row.Cells["supplierShop"];
                    int supplierShopID = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "BatchSetUpSupplierShop", shopId.ToString(), ""));
   
                    if (supplierShopID > 0)
                    {
                        supplierShop.Value = supplierShopID.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// The first pass validates every row and groups orders by shop id. The second pass writes
        /// results back to the grid.
        /// </summary>
        private void btnDistribute_Click(object sender, EventArgs e)
        {
            bool hasSkip = false;
            Dictionary<int, List<Bill_order>> canDistributeOrderListDic = new Dictionary<int, List<Bill_order>>();
            Dictionary<int, List<Bill_order>> cancelDistributeOrderListDic =new Dictionary<int, List<Bill_order>>();

            foreach (DataGridViewRow row in this.dgvOrders.Rows)
            {
                Bill_order order = row.Tag as Bill_order;
                int shopId = DataConvert.ToInt(row.Cells["shopId"].Value);
                string orderCode = DataConvert.ToString(row.Cells["orderCode"].Value);
                string appraisestate = DataConvert.ToString(row.Cells["appraiseState"].Value);
                DataGridViewComboBoxCell supplierShop = (DataGridViewComboBoxCell)row.Cells["supplierShop"];
                int supplierShopId = DataConvert.ToInt(supplierShop.Value);
                // A single row without a supplier aborts the whole operation before anything is
                // sent.
                if (supplierShopId == 0)
                {
                    canDistributeOrderListDic.Clear();
                    XtraMessageBox.Show("请设置代发订单号" + orderCode + "对应的厂商店铺");
                    return;
                }

                // The supplier is written onto the tagged order before the skip check. An
                // already-assigned row that is skipped still has its Bill_order updated.
                order.SupplierShopId = supplierShopId;
                order.SupplierShopName = supplierShop.FormattedValue.ToString(); ;
                
                if (appraisestate == "已分配") // 已分配
                {
                    // When re-assignment is off, already-assigned rows are left out. One message
                    // after the loop reports that rows were filtered.
                    if (!chkRedistribute.Checked)
                    {
                        hasSkip = true;
                        continue;
                    }
                    else
                    {
                        // The clone goes into the cancel list, and the original falls through to
                        // the assign list below. A reassigned order is therefore cancelled with
                        // its clone and then assigned again.
                        Bill_order cancelOrder = order.Clone();//克隆的撤单对象
                        
                        if (cancelDistributeOrderListDic.ContainsKey(shopId))
                        {
                            cancelDistributeOrderListDic[shopId].Add(cancelOrder);
                        }
                        else
                        {
                            List<Bill_order> cancelOrderList = new List<Bill_order>();
                            cancelOrderList.Add(cancelOrder);
                            cancelDistributeOrderListDic.Add(shopId,cancelOrderList);
                        }
                    }
                }

                if (canDistributeOrderListDic.ContainsKey(shopId))
                {
                    canDistributeOrderListDic[shopId].Add(order);
                }
                else
                {
                    List<Bill_order> orderList = new List<Bill_order>();
                    orderList.Add(order);
                    canDistributeOrderListDic.Add(shopId, orderList);
                }
            }

            if(hasSkip)
            {
                XtraMessageBox.Show("已过滤已分配的代发订单");
            }

            if (canDistributeOrderListDic.Count > 0)
            {
                // Runs DistributeOrder with the two per-shop dictionaries as its parms. The result
                // is read as the { isSuccess, errDic } list that DistributeOrder returns.
                List<object> result=ExcuteUseProgessBar.Excute("分配代发订单", new ExcuteDelegate(this.DistributeOrder), new object[] { canDistributeOrderListDic,cancelDistributeOrderListDic }) as List<object>;
                bool isSuccess = DataConvert.ToBoolean(result[0]);
                Dictionary<string, string> errDic = result[1] as Dictionary<string, string>;
                // The Errors column is hidden by design and is shown only when at least one order
                // has an error.
                if (errDic != null && errDic.Count > 0)
                {
                    this.dgvOrders.Columns["Errors"].Visible = true;
                }

                this.dgvOrders.SuspendLayout();//挂起布局，不挂起 执行一次发布一次，导致界面会有延时响应
                foreach (DataGridViewRow row in this.dgvOrders.Rows)
                {
                    string orderCode = DataConvert.ToString(row.Cells["orderCode"].Value);
                    // Uses the same skip rule as the first pass, so rows that were filtered out
                    // keep their state text and get no error text.
                    if (!chkRedistribute.Checked && DataConvert.ToString(row.Cells["appraiseState"].Value) == "已分配")
                    {
                        continue;
                    }
                    // Errors are matched to rows by order code. A row with no entry is marked
                    // successful and has any old error text cleared.
                    if (errDic.ContainsKey(orderCode))
                    {
                        row.Cells["Errors"].Value = errDic[orderCode];
                        row.Cells["Errors"].Style.ForeColor = Color.Red;
                    }
                    else
                    {
                        row.Cells["appraiseState"].Value = "分配成功";
                        row.Cells["Errors"].Value = "";
                    }
                }
                this.dgvOrders.ResumeLayout();//布局恢复
            }
            else
            {
                XtraMessageBox.Show("请至少选择一条待分配的代发订单");
            }
        }

        /// <summary>
        /// Runs under the progress bar, with parms = { orders to assign by shop id, orders to
        /// cancel by shop id }. Exceptions are logged, not rethrown. The caller then gets isSuccess
        /// false plus an error for every order to assign that has none yet.
        /// </summary>
        public object DistributeOrder(params object[] parms)
        {
            bool isSuccess = false;
            Dictionary<string, string> errDic = new Dictionary<string, string>();
            try
            {
              
                Dictionary<int, List<Bill_order>> orderListDic = parms[0] as Dictionary<int, List<Bill_order>>;
                Dictionary<int, List<Bill_order>> cancelOrderListDic = parms[1] as Dictionary<int, List<Bill_order>>;

                // Cancellation runs before assignment. Its errors are keyed by order code and left
                // in errDic, so the same dictionary then carries the assignment errors too.
                if (cancelOrderListDic != null && cancelOrderListDic.Count > 0)
                {
                    Present.CancleDistributeOrder(cancelOrderListDic, ref errDic);
                    if (errDic.Count > 0)
                    {
                        foreach (string err in errDic.Keys)
                        {
                            foreach (int shopid in orderListDic.Keys)
                            {
                                List<Bill_order> canDistributeList = orderListDic[shopid];
                                // An order whose cancellation failed is removed from its shop's
                                // assign list. Because parms[0] is the caller's dictionary, the
                                // removal also shows up in btnDistribute_Click.
                                Bill_order item = canDistributeList.Find(p => p.Ordercode == err);
                                if(item!=null)
                                {
                                    canDistributeList.Remove(item);
                                    
                                }
                            }
                        }
                    }
                }

                isSuccess=Present.DistributeOrder(orderListDic,ref errDic);
                
                
            }
            catch (Exception e)
            {
                Log.WriteLog("分配代发订单失败，"+e);
                // Any order in the assign lists without an entry gets the generic failure text, so
                // every such row shows an error in the grid. Orders removed after a failed
                // cancellation keep their own cancel error.
                Dictionary<int, List<Bill_order>> failedListDic = parms[0] as Dictionary<int, List<Bill_order>>;
                if (failedListDic != null)
                {
                    foreach (List<Bill_order> failedList in failedListDic.Values)
                    {
                        foreach (Bill_order failed in failedList)
                        {
                            if (!errDic.ContainsKey(failed.Ordercode))
                            {
                                errDic[failed.Ordercode] = "分配代发订单失败";
                            }
                        }
                    }
                }
            }
            return new List<object> { isSuccess, errDic};
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only when Dispose is called from Dispose() rather than from a
            // finalizer.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AllowUserToAddRows is false below, so Rows holds only data rows. The button loops can
        /// therefore cast each row's Tag to a Bill_order and read its cells without meeting an
        /// empty new-row. The hidden orderId, shopId and stateId columns keep ids that the handlers
        /// read back by column name.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgvOrders = new DataGridView();
            this.btnCancel = new SimpleButton();
            this.btnDistribute = new SimpleButton();
            this.btnBatchSetUpSupplierShop = new SimpleButton();
            this.chkRedistribute = new CheckBox();
            orderId = new DataGridViewTextBoxColumn();
            shopId = new DataGridViewTextBoxColumn();
            stateId = new DataGridViewTextBoxColumn();
            sort = new DataGridViewTextBoxColumn();
            Sys = new DataGridViewImageColumn();
            shop = new DataGridViewTextBoxColumn();
            orderCode = new DataGridViewTextBoxColumn();
            parentOrderCode = new DataGridViewTextBoxColumn();
            appraiseState = new DataGridViewTextBoxColumn();
            Errors = new DataGridViewTextBoxColumn();
            supplierShop = new DataGridViewComboBoxColumn();
            del = new DataGridViewLinkColumn();
            ((ISupportInitialize)this.dgvOrders).BeginInit();
            base.SuspendLayout();
            this.dgvOrders.AllowUserToAddRows = false;
            this.dgvOrders.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.dgvOrders.BackgroundColor = SystemColors.Window;
            this.dgvOrders.BorderStyle = BorderStyle.Fixed3D;
            this.dgvOrders.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvOrders.Columns.AddRange(new DataGridViewColumn[] { orderId, shopId, stateId, sort, Sys, shop, orderCode, parentOrderCode, appraiseState, Errors, supplierShop, del });
            this.dgvOrders.Location = new Point(12, 12);
            this.dgvOrders.MultiSelect = false;
            this.dgvOrders.Name = "dgvOrders";
            this.dgvOrders.RowHeadersVisible = false;
            this.dgvOrders.RowTemplate.Height = 0x17;
            this.dgvOrders.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvOrders.Size = new Size(0x2c4, 0x1bb);
            this.dgvOrders.TabIndex = 2;
            this.dgvOrders.CellMouseDown += new DataGridViewCellMouseEventHandler(this.dgvOrders_CellMouseDown);           
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.Location = new Point(0x285, 0x1d0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(0x4b, 0x17);
            this.btnCancel.TabIndex = 0x41;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnDistribute.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnDistribute.Location = new Point(0x21b, 0x1d0);
            this.btnDistribute.Name = "btnDistribute";
            this.btnDistribute.Size = new Size(0x62, 0x17);
            this.btnDistribute.TabIndex = 0x40;
            this.btnDistribute.Text = "分配代发订单";
            this.btnDistribute.Click += new EventHandler(this.btnDistribute_Click);
            this.btnBatchSetUpSupplierShop.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnBatchSetUpSupplierShop.Location = new Point(380, 0x1d0);
            this.btnBatchSetUpSupplierShop.Name = "btnBatchSetUpSupplierShop";
            this.btnBatchSetUpSupplierShop.Size = new Size(0x97, 0x17);
            this.btnBatchSetUpSupplierShop.TabIndex = 0x42;
            this.btnBatchSetUpSupplierShop.Text = "批量设置厂商店铺";
            this.btnBatchSetUpSupplierShop.Click += new EventHandler(this.btnBatchSetUpSupplierShop_Click);
            this.chkRedistribute.AutoSize = true;
            this.chkRedistribute.Location = new Point(12, 0x1d1);
            this.chkRedistribute.Name = "chkRedistribute";
            this.chkRedistribute.Size = new Size(170, 0x12);
            this.chkRedistribute.TabIndex = 0x43;
            this.chkRedistribute.Text = "已分配的代发订单重新分配";
            this.chkRedistribute.UseVisualStyleBackColor = true;
            orderId.HeaderText = "orderId";
            orderId.Name = "orderId";
            orderId.ReadOnly = true;
            orderId.Visible = false;
            shopId.HeaderText = "shopId";
            shopId.Name = "shopId";
            shopId.ReadOnly = true;
            shopId.Visible = false;
            stateId.HeaderText = "stateId";
            stateId.Name = "stateId";
            stateId.ReadOnly = true;
            stateId.Visible = false;
            sort.HeaderText = "序号";
            sort.Name = "sort";
            sort.ReadOnly = true;
            sort.Resizable = DataGridViewTriState.True;
            sort.Width = 0x37;
            Sys.HeaderText = "平台";
            Sys.Name = "Sys";
            Sys.ReadOnly = true;
            Sys.Resizable = DataGridViewTriState.False;
            Sys.Width = 0x2d;
            shop.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            shop.HeaderText = "网店";
            shop.MinimumWidth = 100;
            shop.Name = "shop";
            shop.ReadOnly = true;
            shop.Resizable = DataGridViewTriState.True;
            shop.SortMode = DataGridViewColumnSortMode.NotSortable;
            orderCode.HeaderText = "代发订单号";
            orderCode.Name = "orderCode";
            orderCode.ReadOnly = true;
            orderCode.Width = 130;
            parentOrderCode.HeaderText = "店铺订单号";
            parentOrderCode.Name = "parentOrderCode";
            parentOrderCode.ReadOnly = true;
            parentOrderCode.Width = 130;
            appraiseState.HeaderText = "分配状态";
            appraiseState.Name = "appraiseState";
            appraiseState.ReadOnly = true;
            appraiseState.Width = 120;
            Errors.HeaderText = "错误信息";
            Errors.Name = "Errors";
            Errors.ReadOnly = true;
            Errors.Visible = false;
            Errors.Width = 150;
            supplierShop.HeaderText = "厂商店铺";
            supplierShop.Name = "supplierShop";
            supplierShop.Resizable = DataGridViewTriState.True;
            supplierShop.SortMode = DataGridViewColumnSortMode.Automatic;
            supplierShop.Width = 120;
            del.HeaderText = "";
            del.Name = "del";
            del.Width = 0x37;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x2dc, 0x1ef);
            base.Controls.Add(this.chkRedistribute);
            base.Controls.Add(this.btnBatchSetUpSupplierShop);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.btnDistribute);
            base.Controls.Add(this.dgvOrders);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Name = "DistributeOrderView";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "分配代发订单";
            ((ISupportInitialize)this.dgvOrders).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
