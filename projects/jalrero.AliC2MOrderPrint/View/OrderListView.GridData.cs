/*
 * Fills and reads the order grid of OrderListView. LoadOrderListGridData clears the grid and adds
 * one row per Bill_order. Each row keeps the order object in its Tag and key values in hidden
 * columns. Optional columns are filled only when their names appear in _allColumns, with personal
 * fields passed through masking and rows or cells coloured by print state. InitFrozenColumn must
 * already have built the fixed columns, because loading looks several of them up by name. The
 * selection helpers read those hidden cells and Tags back: GetSelectCode returns the selected
 * order ids, GetSelectedOrderWithSort splits the selected orders into all and still-to-print, and
 * GetUniteBillOrderList resolves the other orders listed in a semicolon-separated order code
 * string.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using jalrero.AliC2MOrderPrint.IPresenter;
using jalrero.AliC2MOrderPrint.Common;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.DbEntity.Search;
using jalrero.AliC2MOrderPrint.DbEntity.Enum;
using jalrero.Common;
using jalrero.Tool;
using jalrero.OrderCommon.Common.Service;
using jalrero.DbEntity;
using System.Drawing;
using Renrafen.CommonUtil;
using jalrero.OrderCommon.Common.Server;
using jalrero.Tool.Entity;
using Renrafen.CommonUtil.Export;
using System.Collections;
using System.Linq;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using System.Web;

namespace jalrero.AliC2MOrderPrint.View
{
    public partial class OrderListView : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// 加载订单列表数据
        /// </summary>
        /// <param name="billOrderList"></param>
        public void LoadOrderListGridData(IList<Bill_order> billOrderList)
        {
            // Every load starts from an empty grid, so rows from a previous query never mix with
            // the new list.
            if (dgvOrderList.Rows.Count > 0)
            {
                dgvOrderList.Rows.Clear();
            }

            //如果数据超过3000，则去掉备注列，不然卡死
            //订单量多的时候，orderremark 字段会卡，原因是超大字段
            if (billOrderList.Count > 3000)
            {
                //将订单备注列隐藏
                if (dgvOrderList.Columns["colremark"].Visible)
                    dgvOrderList.Columns["colremark"].Visible = false;
            }
            else
            {
                // For 3000 or fewer orders the remark column is shown again, so a small result
                // after a large one brings it back. The Visible checks only avoid setting an
                // unchanged property. Example: a 3001-order load hides the column, and a following
                // 10-order load shows it.
                if (!dgvOrderList.Columns["colremark"].Visible)
                    dgvOrderList.Columns["colremark"].Visible = true;
            }

            // The platform image column is hidden on every load, whatever InitFrozenColumn set it
            // to.
            this.dgvOrderList.Columns["colSysType"].Visible = false;
            // rowIndex takes the index returned by Rows.Add. Because the grid was just cleared, it
            // runs 0, 1, 2 in the same order as billOrderList, which the first-row and second-row
            // colour capture below relies on.
            int rowIndex = 0;
            if (billOrderList.Count > 0)
            {
                // This is called only when the list is non-empty. An empty list leaves these
                // controls, the two buttons below and the large-count prompt untouched.
                this.DisableOrEnableDetailControls(true);
                foreach (var order in billOrderList)
                {
                    #region 表格行绑定

                    // Rows.Add() creates an empty row and returns its index. The whole Bill_order
                    // is kept in Tag so that GetSelectedOrderWithsort can get the object back
                    // without another query.
                    rowIndex = dgvOrderList.Rows.Add();
                    DataGridViewRow row = dgvOrderList.Rows[rowIndex];
                    row.Tag = order;

                    // The order's shop is found by Id in _shopList, which must really be a
                    // List<Sys_shop> for the as-cast to work. When no shop matches, the platform
                    // id and shop name cells stay empty. The lookup scans the list once per row.
                    var shop = (_shopList as List<Sys_shop>).Find(p => p.Id == order.Shopid);

                    //记录第一行的颜色以便恢复
                    if (rowIndex == 0)
                    {
                        // The colour is captured before any colouring below, so it holds the
                        // grid's untouched back colour for the first row. Together with
                        // defaultColorForSecond it keeps the two default colours used when row
                        // colours are restored.
                        defaultColorForFirst = row.DefaultCellStyle.BackColor;
                    }
                    else if (rowIndex == 1)
                    {
                        defaultColorForSecond = row.DefaultCellStyle.BackColor;
                    }

                    //删除订单标灰
                    if (order.Isdelete == 1
                        && cmbOrderState.SelectedValue.ToString() == "-1")
                    {
                        // Deleted orders turn grey only while the order-state filter's value is
                        // "-1". The print-state colouring further down needs that value to be 0,
                        // so a row never gets both.
                        row.DefaultCellStyle.BackColor =  System.Drawing.Color.LightGray ;
                    }


                    // The hidden colOrderId cell is the key that GetSelectCode and
                    // GetSelectedOrderWithsort read back through DataConvert.ToInt.
                    row.Cells["colOrderId"].Value = order.Id;

                    if (shop != null)
                    {
                        row.Cells["colSysId"].Value = shop.Sysid;
                        if (this.dgvOrderList.Columns["colSysType"].Visible)
                        {
                            row.Cells["colSysType"].Value = ToolServer.GetSysImg(shop.Sysid);
                        }
                        row.Cells["colShop"].Value = shop.Name;
                    }

                    // The hidden state, delete, appraise and buyer cells are filled for every row,
                    // unlike the optional columns below, so other code can read them whatever
                    // columns the user chose.
                    row.Cells["colSate"].Value = order.State;
                    row.Cells["isDelete"].Value = order.Isdelete;
                    row.Cells["colAppraiseState"].Value = order.Appraisestate;
                    row.Cells["colbuyerNick"].Value = order.Buyernick;
                    if (this.dgvOrderList.Columns["colremark"].Visible)
                    {
                        // These cells are filled only while the remark column is visible, that is,
                        // for at most 3000 orders. The cell shows an image picked from
                        // Orderremarkflag, and the full remark text goes into the tooltip.
                        row.Cells["colremark"].Value = GetRemarkImageByState(order.Orderremarkflag);
                        row.Cells["colremark"].ToolTipText = order.Orderremark;//设置单元格的备注谈显示信息
                    }
                    row.Cells["collogisticsNo"].Value = order.Logisticsno;
                    row.Cells["colOrderShopId"].Value = order.Shopid;
                    // A DateTime left at its default formats as "0001-01-01 00:00:00". A formatted
                    // value containing "0001" is therefore shown as an empty string instead of
                    // that placeholder date. The same rule is used for every date column below.
                    row.Cells["colSendGoodsTime"].Value = order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss");
                    // Every row gets the same link text in the colZxcl link column created by
                    // InitFrozenColumn.
                    row.Cells["colZxcl"].Value = "在线处理";

                    //买家昵称
                    if (_allColumns.Contains("buyerNick"))
                    {
                        // Each optional column below is written only if its name is in
                        // _allColumns, because indexing a column name the grid does not have
                        // throws. Nicknames longer than two characters get
                        // ReplaceWithSpecialChar(1, 1) and shorter ones get (1, 0). Buyernick must
                        // not be null, because its Length is read first.
                        var buyerNick = order.Buyernick;
                        if (buyerNick.Length > 2)
                        {
                            buyerNick = buyerNick.ReplaceWithSpecialChar(1, 1);
                        }
                        else
                        {
                            buyerNick = buyerNick.ReplaceWithSpecialChar(1, 0);
                        }
                        row.Cells["buyerNick"].Value = buyerNick;
                    }

                    //收货人电话
                    if (_allColumns.Contains("receiverPhone"))
                    {
                        // Phone and mobile numbers both go through ReplaceWithSpecialChar(4, 4)
                        // with no length check, unlike the name columns.
                        row.Cells["receiverPhone"].Value = order.Receiverphone.ReplaceWithSpecialChar(4, 4);
                    }
                    //收货人手机
                    if (_allColumns.Contains("receiverMobile"))
                    {
                        row.Cells["receiverMobile"].Value = order.Receivermobile.ReplaceWithSpecialChar(4, 4);
                    }
                    //支付账号
                    if (_allColumns.Contains("payAcount"))
                    {
                        row.Cells["payAcount"].Value = order.Payacount;
                    }
                    //打印时间
                    if (_allColumns.Contains("deliveryPrintTime"))
                    {
                        row.Cells["deliveryPrintTime"].Value = order.Deliveryprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Deliveryprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    //是否打印
                    if (_allColumns.Contains("isDeliveryPrinted"))
                    {
                        // Any nonzero Isdeliveryprinted counts as printed, and only 0 shows 未打印.
                        // The bill-of-loading and logistics print flags below follow the same
                        // 0-or-other rule.
                        row.Cells["isDeliveryPrinted"].Value = order.Isdeliveryprinted == 0 ? "未打印" : "已打印";
                    }
                    //配货打印
                    if (_allColumns.Contains("isBillOfLoadingPrinted"))
                    {
                        row.Cells["isBillOfLoadingPrinted"].Value = order.IsBillOfLoadingPrinted == 0 ? "未打印" : "已打印";
                    }
                    //物流打印时间
                    if (_allColumns.Contains("logisticsPrintTime"))
                    {
                        row.Cells["logisticsPrintTime"].Value = order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    //是否打印物流
                    if (_allColumns.Contains("isLogisticsPrinted"))
                    {
                        row.Cells["isLogisticsPrinted"].Value = order.Islogisticsprinted == 0 ? "未打印" : "已打印";
                    }
                    //打印人
                    if (_allColumns.Contains("logisticsPrinter"))
                    {
                        row.Cells["logisticsPrinter"].Value = order.Logisticsprinter;
                    }
                    //物流公司
                    if (_allColumns.Contains("logisticsCompany"))
                    {
                        row.Cells["logisticsCompany"].Value = order.Logisticscompany;
                    }
                    //物流编号
                    if (_allColumns.Contains("logisticsNo"))
                    {
                        // An order with Logisticstype 1 shows the text 无需物流 in place of a tracking
                        // number. GetSelectedOrderWithsort also leaves such orders out of both of
                        // its result lists.
                        if (order.Logisticstype != 1)
                        {
                            row.Cells["logisticsNo"].Value = order.Logisticsno;
                        }
                        else
                        {
                            row.Cells["logisticsNo"].Value = "无需物流";
                        }
                    }

                    //收货人详细地址
                    if (_allColumns.Contains("receiverStreetAddress"))
                    {
                        var streetAdd = order.Receiverstreetaddress;
                        // foreach walks the string value captured at its start, so reassigning
                        // streetAdd inside the loop does not disturb the iteration. Each numeric
                        // character, Latin letter, or Chinese numeral 一 to 十 or 零 becomes '*'. For
                        // example, "科技路12号A座" turns into "科技路**号*座". Replace swaps every
                        // occurrence of a character at once, so when a repeated character comes up
                        // again nothing further changes.
                        foreach (var item in streetAdd)
                        {
                            if (Char.IsNumber(item) || Char.IsLower(item) || Char.IsUpper(item)
                                || item == '一' || item == '二' || item == '三' || item == '四' || item == '五' || item == '六' || item == '七' || item == '八' || item == '九' || item == '十' || item == '零')
                            {
                                streetAdd = streetAdd.Replace(item, '*');
                            }
                        }
                        row.Cells["receiverStreetAddress"].Value = streetAdd;
                    }


                    //物流类型（发货状态）
                    if (_allColumns.Contains("logisticsType"))
                    {
                        row.Cells["logisticsType"].Value = LogisticsTypeGetter.GetLogisticsType(order.Logisticstype);
                    }
                    //运送方式
                    if (_allColumns.Contains("shippingType"))
                    {
                        // Shippingtype is an int cast straight to ShippingTypeEnum before the
                        // lookup. A number with no matching enum member still casts, and
                        // GetShipingTypeByCode decides what it shows.
                        row.Cells["shippingType"].Value = ShippingTypeGetter.GetShipingTypeByCode((ShippingTypeEnum)order.Shippingtype);
                    }
                    //收货人姓名
                    if (_allColumns.Contains("receiverName"))
                    {
                        // The receiver name follows the same length rule as the buyer nickname
                        // above; the local variable reuses the name buyerNick.
                        var buyerNick = order.Receivername;
                        if (buyerNick.Length > 2)
                        {
                            buyerNick = buyerNick.ReplaceWithSpecialChar(1, 1);
                        }
                        else
                        {
                            buyerNick = buyerNick.ReplaceWithSpecialChar(1, 0);
                        }
                        row.Cells["receiverName"].Value = buyerNick;
                    }

                    // Runs only when the receiverName column is present. The highlight marks every
                    // row whenever a search condition other
                    // than the first entry is chosen.
                    if (_allColumns.Contains("receiverName") && this.cmbSearchCondition.SelectedIndex != 0)
                    {
                        row.Cells["receiverName"].Style.BackColor = System.Drawing.Color.FromArgb(187, 227, 116);
                    }

                    //区域
                    if (_allColumns.Contains("receiverDistrict"))
                    {
                        row.Cells["receiverDistrict"].Value = order.Receiverdistrict;
                    }
                    //邮编
                    if (_allColumns.Contains("receiverZip"))
                    {
                        row.Cells["receiverZip"].Value = order.Receiverzip;
                    }
                    //订单备注
                    if (_allColumns.Contains("orderRemark"))
                    {
                        row.Cells["orderRemark"].Value = order.Orderremark;
                    }
                    //买家留言
                    if (_allColumns.Contains("buyerMessage"))
                    {
                        row.Cells["buyerMessage"].Value = order.Buyermessage;
                    }
                    //卖家自定义1
                    if (_allColumns.Contains("salerCustom1"))
                    {
                        row.Cells["salerCustom1"].Value = order.Salercustom1;
                    }
                    //退款状态
                    if (_allColumns.Contains("refundState"))
                    {
                        // The refund, delivery, appraise and order state columns show names
                        // converted from the stored codes rather than the raw numbers. Both the
                        // delivery state and the order state are derived from order.State.
                        row.Cells["refundState"].Value = RefundStateGetter.GetRefundStateNameByState(order.Refundstate);
                    }
                    //配货状态
                    if (_allColumns.Contains("deliveryState"))
                    {
                        row.Cells["deliveryState"].Value = GetSendGoodStateString(order.State);
                    }
                    //评价状态
                    if (_allColumns.Contains("appraiseState"))
                    {
                        row.Cells["appraiseState"].Value = GetAppraisestateString(order.Appraisestate);
                    }
                    //订单状态
                    if (_allColumns.Contains("state"))
                    {
                        row.Cells["state"].Value = OrderStateGetter.GetGetOrderStateByState(order.State);
                    }
                    //物流编号背景
                    if (DataConvert.ToInt(this.cmbOrderState.SelectedValue) == 0)
                    {
                        // The setting is read again for every row of the loop, with an empty
                        // string as the fallback when it is absent.
                        string flag = ToolServer.ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", "");
                        if (flag == "ALL")
                        {
                            if (order.Islogisticsprinted == 0)
                            {
                                row.DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(241, 186, 186);//未打印
                            }
                            else
                            {
                                row.DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(187, 227, 116); ;//已打印
                            }
                        }
                        else if (flag == "SingleFirst")
                        {
                            if (order.Islogisticsprinted == 0)
                            {
                                row.Cells[0].Style.BackColor = System.Drawing.Color.FromArgb(241, 186, 186);//未打印
                            }
                            else
                            {
                                row.Cells[0].Style.BackColor = System.Drawing.Color.FromArgb(187, 227, 116); ;//已打印
                            }
                        }
                        else if (flag == "SinglePrint" || string.IsNullOrEmpty(flag))
                        {
                            if (_allColumns.Contains("isLogisticsPrinted"))
                            {
                                if (order.Islogisticsprinted == 0)
                                {
                                    row.Cells["isLogisticsPrinted"].Style.BackColor = System.Drawing.Color.FromArgb(241, 186, 186);//未打印
                                }
                                else
                                {
                                    row.Cells["isLogisticsPrinted"].Style.BackColor = System.Drawing.Color.FromArgb(187, 227, 116); ;//已打印
                                }
                            }

                        }
                    }
                    //支付方式类型
                    if (_allColumns.Contains("payAcountType"))
                    {
                        row.Cells["payAcountType"].Value = PayTypeGetter.GetOrderStateNameByValue(order.Payacounttype);
                    }
                    //交易款号
                    if (_allColumns.Contains("tradeCode"))
                    {
                        row.Cells["tradeCode"].Value = order.Tradecode;
                    }
                    //顾客付款时间
                    if (_allColumns.Contains("receiptTime"))
                    {
                        row.Cells["receiptTime"].Value = order.Receipttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Receipttime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    //支付时间
                    if (_allColumns.Contains("payTime"))
                    {
                        row.Cells["payTime"].Value = order.Paytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Paytime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    //订单生成时间
                    if (_allColumns.Contains("deliveryTime"))
                    {
                        row.Cells["deliveryTime"].Value = order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    //应收款
                    if (_allColumns.Contains("totalFee"))
                    {
                        row.Cells["totalFee"].Value = order.Totalfee;
                    }
                    //物流送货费
                    if (_allColumns.Contains("postFee"))
                    {
                        row.Cells["postFee"].Value = order.Postfee;
                    }
                    //实收款
                    if (_allColumns.Contains("payment"))
                    {
                        row.Cells["payment"].Value = order.Payment;
                    }
                    //宝贝数量
                    if (_allColumns.Contains("nums"))
                    {
                        row.Cells["nums"].Value = order.Nums;
                    }
                    //交易单号
                    if (_allColumns.Contains("orderCode"))
                    {
                        row.Cells["orderCode"].Value = order.Ordercode;
                    }
                    //*外部单号
                    if (_allColumns.Contains("outerCode"))
                    {
                        row.Cells["outerCode"].Value = order.Outercode;
                    }
                    //宝贝名称
                    if (_allColumns.Contains("productName"))
                    {
                        row.Cells["productName"].Value = order.Productname;
                    }
                    //交易时间
                    if (_allColumns.Contains("TradeTime"))
                    {
                        row.Cells["TradeTime"].Value = order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    //货位号名称
                    if (_allColumns.Contains("ppcod"))
                    {
                        row.Cells["ppcod"].Value = order.PPCod;
                    }
                    //商品属性（商家给的属性款式）
                    if (_allColumns.Contains("productSellPropertys"))
                    {
                        row.Cells["productSellPropertys"].Value = order.ProductSellPropertys;
                    }

                    //订单类型
                    if (_allColumns.Contains("billType"))
                    {
                        // The type name also sets the cell colour. 代销订单 gets the same green used
                        // for printed orders, and 微供订单 gets the same red used for unprinted ones.
                        // Any other name, or an empty one, keeps the default colour.
                        string billTypeName = OrderTypeGetter.GetOrderTypeNameByInt(order.Billtype);
                        row.Cells["billType"].Value = billTypeName;

                        if (!string.IsNullOrEmpty(billTypeName))
                        {
                            if (billTypeName == "代销订单")
                            {
                                row.Cells["billType"].Style.BackColor = Color.FromArgb(187, 227, 116);
                            }
                            if (billTypeName == "微供订单")
                            {
                                row.Cells["billType"].Style.BackColor = Color.FromArgb(241, 186, 186);
                            }
                        }
                    }

                    if (_allColumns.Contains("printCount"))
                    {
                        row.Cells["printCount"].Value = order.PrintCount;
                    }

                    #endregion
                }

                dgvOrderList.SortRowHeaderIndex();
                // Rows[0] exists here because the list is non-empty. Its selection is cleared
                // after loading, so the two buttons below are enabled only if some other row is
                // still selected. Both buttons are always switched on or off together.
                dgvOrderList.Rows[0].Selected = false;
                //一条有效订单
                if (dgvOrderList.SelectedRows.Count > 0)
                {
                    this.btnRedownloadOrder.Enabled = true;
                    this.btnSave.Enabled = true;
                }
                else
                {
                    this.btnRedownloadOrder.Enabled = false;
                    this.btnSave.Enabled = false;
                }
                //订单数量过多时的处理
                if (dgvOrderList.Rows.Count >= 20000)
                {
                    if (XtraMessageBox.Show("当前订单数量过多，可能会导致内存不足或者查询速度缓慢，建议删除一部分历史数据，是否进行删除处理？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk).Equals(DialogResult.Yes))
                    {
                        var shopId = DataConvert.ToInt(cmbShop.SelectedValue);
                        OrderListPresenter.OnBatchDeleteOrderList(shopId);
                    }
                }

            }
        }


        /// <summary>
        /// The district text is shown in txtCity and its numeric id is kept in the Tag, so the id
        /// travels with the text box without a separate field.
        /// </summary>
        public void SettingDistinct(string distinct, int distinctId)
        {
            this.txtCity.Text = distinct;
            this.txtCity.Tag = distinctId;
        }



        #region 列处理
        /// <summary>
        /// 系统将一些列冻结，以免左右滑动时候，列消失
        /// </summary>
        void InitFrozenColumn()
        {
            //boxColumn 复选框
            dgvOrderList.AddCheckBoxColumn();
            // InitFrozenColumn must run before LoadOrderListGridData, which looks up colremark and
            // colSysType by name. Every column added after the check box is frozen, so these
            // columns stay in place while the grid scrolls sideways. The nine hidden columns carry
            // the ids and states that loading fills and the selection helpers read. They cannot be
            // sorted or resized. The visible remark, platform, link and shop columns that follow
            // sort automatically.
            dgvOrderList.CheckBoxColumnVisible = true;
            //一系列不显示的系统内部列
            //订单ID
            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "colOrderId",
                HeaderText = "colOrderId",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });

            //订单拥有店铺 ID
            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "colOrderShopId",
                HeaderText = "ShopId",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });

            //订单状态
            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "colSate",
                HeaderText = "OrderSate",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });

            //评价状态
            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "colAppraiseState",
                HeaderText = "AppraiseState",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });

            //平台 ID
            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "colSysId",
                HeaderText = "sysid",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            //买家昵称
            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "colbuyerNick",
                HeaderText = "buyerNick",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            //*发货期限
            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "colSendGoodsTime",
                HeaderText = "colSendGoodsTime",
                Visible = false ,//订单时间，发货期限。
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            //快递单号
            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "collogisticsNo",
                HeaderText = "logisticsNo",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            //删除状态
            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "isDelete",
                HeaderText = "isDelete",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });

            //备注
            dgvOrderList.Columns.Add(new DataGridViewImageColumn()
            {
                Name = "colremark",
                HeaderText = "备注",
                Visible = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                Width = 40,
                SortMode = DataGridViewColumnSortMode.Automatic
            });
            //平台
            dgvOrderList.Columns.Add(new DataGridViewImageColumn()
            {
                Name = "colSysType",
                HeaderText = "平台",
                Visible = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Width = 40,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.Automatic
            });
            //在线处理
            dgvOrderList.Columns.Add(new DataGridViewLinkColumn()
            {
                Name = "colZxcl",
                HeaderText = "",
                Visible = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Width = 70,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.Automatic
            });
            //网店
            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "colShop",
                HeaderText = "网店",
                Visible = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.Automatic
            });
        }

        /// <summary>
        /// 获取选中的订单ID
        /// </summary>
        /// <returns></returns>
        IList<int> GetSelectCode( )
        {
            // The method collects the colOrderId of every selected row, in grid order.
            List<int> orderCodes = new List<int>();
            foreach ( DataGridViewRow row in dgvOrderList.Rows)
            {
                if (row.Selected)
                {
                    // The hidden cell holds order.Id stored during loading. DataConvert.ToInt
                    // turns it back into an int.
                    orderCodes.Add(DataConvert.ToInt(row.Cells["colOrderId"].Value));
                }
            }
            // With nothing selected, the user is asked to pick an order and null is returned
            // rather than an empty list. Callers must check for null before using the result.
            if (orderCodes.Count < 1)
            {
                XtraMessageBox.Show("请先选择操作的订单!", "操作提示", MessageBoxButtons.OK);

                return null;
            }

            return orderCodes;
        }
        #endregion

        Dictionary<IList<Bill_order>, IList<Bill_order>> GetSelectedOrderWithSort(bool isDelivery, bool isLogistics, bool isDelivertAndLogistics)
        {
            // GetSelectedOrderWithsort runs through ExcuteUseProgessBar with the caption 加载数据,
            // receiving isDelivery, isLogistics and isDelivertAndLogistics as parms[0], parms[1]
            // and parms[2]. The as-cast yields null if the returned object is not that dictionary
            // type.
            return ExcuteUseProgessBar.Excute("加载数据", new ExcuteDelegate(GetSelectedOrderWithsort), isDelivery, isLogistics, isDelivertAndLogistics) as Dictionary<IList<Bill_order>, IList<Bill_order>>;
        }

        /// <summary>
        /// The method builds a one-entry dictionary. The key is every selected order that has a
        /// Bill_order in its Tag and a Logisticstype other than 1. The value is the subset of those
        /// orders that still needs printing under the given flags.
        /// </summary>
        object GetSelectedOrderWithsort(params object[] parms)
        {
            IList<Bill_order> selectedOrderListForPrint = new List<Bill_order>();
            IList<Bill_order> selectedOrders = new List<Bill_order>();

            Dictionary<IList<Bill_order>, IList<Bill_order>> resultdic = new Dictionary<IList<Bill_order>, IList<Bill_order>>();

            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                //根据所有选中的格式获取数据值
                if (dgvOrderList.Rows[i].Selected)
                {
                    var orderId = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                    var orderCode = DataConvert.ToString(dgvOrderList.Rows[i].Cells["orderCode"].Value);
                    Bill_order order = dgvOrderList.Rows[i].Tag as Bill_order;

                    // Rows without a Bill_order in Tag, and orders with Logisticstype 1, are
                    // skipped entirely, so they appear in neither list.
                    if (order != null && order.Logisticstype != 1)
                    {
                        selectedOrders.Add(order);
                        // The flags are tested in order, and the first flag that is true and whose
                        // print condition holds adds the order, so an order enters the print list
                        // at most once. Example: with isDelivery and isLogistics both true, an
                        // order already delivery-printed but not logistics-printed fails the first
                        // test and is added by the second.
                        if (DataConvert.ToBoolean(parms[0]) && !DataConvert.ToBoolean( order.Isdeliveryprinted))
                        {
                            selectedOrderListForPrint.Add(order);
                        }
                        else if (DataConvert.ToBoolean(parms[1]) && !DataConvert.ToBoolean(order.Islogisticsprinted))
                        {
                            selectedOrderListForPrint.Add(order);
                        }
                        else if (DataConvert.ToBoolean(parms[2]) && !DataConvert.ToBoolean(order.Islogisticsprinted) && !DataConvert.ToBoolean(order.Isdeliveryprinted))
                        {
                            // The combined flag adds an order only when neither the delivery nor
                            // the logistics print flag is set.
                            selectedOrderListForPrint.Add(order);
                        }
                    }
                }
            }
           
            if (selectedOrders != null && selectedOrderListForPrint != null)
            {
                // The single pair is always added, even when both lists are empty.
                resultdic.Add(selectedOrders, selectedOrderListForPrint);
            }

            return resultdic;
        }

        /// <summary>
        /// 获取合单中包含的订单
        /// </summary>
        /// <param name="OrderCodes"></param>
        /// <param name="ordercode"></param>
        /// <returns></returns>
        IList<Bill_order> GetUniteBillOrderList(string OrderCodes, string ordercode)
        {
            IList<Bill_order> billOrderList = new List<Bill_order>();
            // OrderCodes must contain at least one ';'. A lone code without a separator, a null
            // value or an empty string gives an empty list. Trimming ';' from both ends drops the
            // empty entries that a leading or trailing separator would create; for example,
            // "A;B;C;" splits into A, B and C.
            if (!string.IsNullOrEmpty(OrderCodes) && OrderCodes.Contains(";"))
            {
                string[] allOrderCodes = OrderCodes.Trim(';').Split(';');
                if (allOrderCodes.Length > 0)
                {
                    foreach (var item in allOrderCodes)
                    {
                        // The entry equal to ordercode is skipped. With ordercode "B", only A and
                        // C are fetched, one presenter call per code.
                        if (ordercode != item)
                        {
                            var order = OrderListPresenter.GetBillOrder(item);
                            // Only orders that are found and whose Deliveryprintno is still empty
                            // are returned; orders that already have a print number are dropped.
                            if (order != null && string.IsNullOrEmpty(order.Deliveryprintno))
                            {
                                billOrderList.Add(order);
                            }
                        }
                    }
                }
            }
            return billOrderList;
        }
    }
}
