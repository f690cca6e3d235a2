// The members of OrderListView that the tool's parts call and no part of it holds (its event handlers, selection and list helpers), written after the
// same members of the KS tool's OrderListView (part 127).
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity.Enum;
using Microsoft.Win32;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Text;
using System.Windows.Forms;
using System;
using grproLib;
using jalrero.Common;
using jalrero.Controls;
using jalrero.DbEntity;
using jalrero.OrderCommon.Common.Enum;
using jalrero.OrderCommon.Common.PublicControl;
using jalrero.OrderCommon.Common;
using jalrero.OrderPrint.Common;
using jalrero.OrderPrint.DbEntity.Enum;
using jalrero.OrderPrint.DbEntity.ViewEntity;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IPresenter;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.OrderPrint.View
{
    public partial class OrderListView
    {
        /// <summary>
        /// The list that LoadOrderListGridData last showed (sortingByShop reorders it by shop).
        /// </summary>
        public static IList<Bill_order> sortingBillOrderList;

        /// <summary>
        /// 判断选中的订单中是否有已经作废的订单
        /// </summary>
        /// <returns></returns>
        public bool DecideOrderContainsAbandonOrder()
        {
            Boolean isContainsAbandonOrder = false;
            // Stops at the first row whose isDelete value is 1. With no selection, the result is
            // false.
            foreach (var item in dgvOrderList.SelectedRows)
            {
                //已作废订单
                if (DataConvert.ToInt((item as DataGridViewRow).Cells["isDelete"].Value) == 1)
                {
                    isContainsAbandonOrder = true;
                    break;
                }
            }
            return isContainsAbandonOrder;
        }

        /// <summary>
        ///  判断选中的订单中是否有正常的订单
        /// </summary>
        /// <returns></returns>
        public bool DecideOrderContainsNormalOrder()
        {
            Boolean isContainsNormalOrder = false;
            // Stops at the first row whose isDelete value is 0. With no selection, the result is
            // false.
            foreach (var item in dgvOrderList.SelectedRows)
            {
                //正常订单
                if (DataConvert.ToInt((item as DataGridViewRow).Cells["isDelete"].Value) == 0)
                {
                    isContainsNormalOrder = true;
                    break;
                }
            }
            return isContainsNormalOrder;
        }

        /// <summary>
        /// Returns the Ids of the selected rows, or null after showing a message when none are
        /// selected. Callers must check for null.
        /// </summary>
        private IList<int> GetSelectCode()
        {
            List<int> codeList = new List<int>();
            foreach (DataGridViewRow row in dgvOrderList.Rows)
            {
                if (row.Selected)
                {
                    // Relies on the hidden colOrderId column created in InitFrozenColumn.
                    codeList.Add(DataConvert.ToInt(row.Cells["colOrderId"].Value));
                }
            }
            if (codeList.Count < 1)
            {
                XtraMessageBox.Show("请先选择操作的订单!", "操作提示", MessageBoxButtons.OK);
                return null;
            }
            return codeList;
        }

        /// <summary>
        /// 获取当前选中的订单并按指定的进行进行排序
        /// </summary>
        /// <param name="isDelivery">发货单是否已经打印</param>
        /// <param name="isLogistics">物流单是否已经打印</param>
        /// <param name="isDelivertAndLogistics">是印否发货单和快递单都都已经打印</param>
        /// <returns></returns>
        private IList<Bill_order> GetSelectedOrderWithSort(bool isDelivery, bool isLogistics, bool isDelivertAndLogistics, ref IList<Bill_order> billOrderListForNotPrinted)
        {
            IList<Bill_order> billOrderList = new List<Bill_order>();

            // Runs the row scan behind a progress bar. The helper returns a dictionary holding one
            // pair: the key is every selected printable order, the value is the subset still
            // unprinted. If the result is null, both lists stay as they were passed in.
            Dictionary<IList<Bill_order>, IList<Bill_order>> dicBillOrder = ExcuteUseProgessBar.Excute("加载数据", new ExcuteDelegate(GetSelectedOrderWithsort), new object[] { isDelivery, isLogistics, isDelivertAndLogistics }) as Dictionary<IList<Bill_order>, IList<Bill_order>>;
            if (dicBillOrder != null)
            {
                foreach (KeyValuePair<IList<Bill_order>, IList<Bill_order>> keyvalue in dicBillOrder)
                {
                    billOrderList = keyvalue.Key;
                    billOrderListForNotPrinted = keyvalue.Value;
                }
            }
            return billOrderList;
        }

        /// <summary>
        /// Adds orders with the same recipient as the selected unprinted orders to both lists,
        /// after asking the user. Both lists must be List&lt;Bill_order&gt; at runtime because of
        /// the Find casts. Duplicates are filtered by Id.
        /// </summary>
        private void GetUniteOrders(ref IList<Bill_order> selectedOrders, ref IList<Bill_order> selectedOrdersNotPrented)
        {
            bool isCancel = false;//是否已经提示合并
            if (!_isUnite)//是否检测是否可以合并
            {
                IList<Bill_order> tempOrderList = new List<Bill_order>();
                foreach (Bill_order order in selectedOrdersNotPrented)
                {
                    // The key must be built in the same name;mobile;address form as the keys of
                    // _dicUnite, or no match is found.
                    string key = order.Receivername + ";" + order.Receivermobile + ";" + order.Buyeraddress;
                    if (_dicUnite.ContainsKey(key))
                    {
                        IList<Bill_order> tlist = GetUniteBillOrderList(_dicUnite[key], order.Ordercode);
                        if (tlist != null && tlist.Count > 0)
                        {
                            foreach (Bill_order billorder in tlist)
                            {
                                // Skips orders already selected, so the prompt appears only when
                                // there is something new to add.
                                if (billorder != null && ((selectedOrdersNotPrented as List<Bill_order>).Find(p => p.Id == billorder.Id)) == null)
                                {
                                    tempOrderList.Add(billorder);
                                }
                            }
                        }

                    }

                }
                if (tempOrderList != null && tempOrderList.Count > 0)
                {
                    // In this branch, any answer other than No merges the orders.
                    if (OrderListPresenter.ShowUniteMessage("检测到其他待打印订单与当前选中订单可合并，是否合并打印？", false) == DialogResult.No)
                    {
                        isCancel = true;
                    }
                    if (!isCancel)
                    {
                        foreach (Bill_order order in tempOrderList)
                        {
                            if (((selectedOrdersNotPrented as List<Bill_order>).Find(p => p.Id == order.Id)) == null)
                            {
                                selectedOrdersNotPrented.Add(order);
                            }
                            if (((selectedOrders as List<Bill_order>).Find(p => p.Id == order.Id)) == null)
                            {
                                selectedOrders.Add(order);
                            }
                        }
                    }
                }
            }
            else
            {
                //用来存储需要合并打印的所有订单
                IList<Bill_order> tempUniteOrderList = new List<Bill_order>();
                //用来存储当前选中订单的收件人信息
                Dictionary<string, int> userinfocounts = new Dictionary<string, int>();
                // Holds the selected order codes so that fetched orders already in the selection
                // are not added twice.
                Dictionary<string, string> selectedOrdercodes = new Dictionary<string, string>();
                foreach (Bill_order order in selectedOrdersNotPrented)
                {
                    // This counts how many selected unprinted orders share each recipient key.
                    string key = order.Receivername + ";" + order.Receivermobile + ";" + order.Buyeraddress;
                    if (userinfocounts.ContainsKey(key))
                        userinfocounts[key] += 1;
                    else
                        userinfocounts.Add(key, 1);
                    if (!selectedOrdercodes.ContainsKey(order.Ordercode))
                    {
                        selectedOrdercodes.Add(order.Ordercode, order.Ordercode);
                    }
                }
                //整理需要合并打印的单据
                if (userinfocounts != null && userinfocounts.Count > 0)
                {
                    foreach (string key in userinfocounts.Keys)
                    {
                        if (_dicUnite.ContainsKey(key))
                        {
                            string[] OrderCodes = _dicUnite[key].Split(';');// 拿到收件人信息 对应的多个订单号

                            // If the number of selected orders for a recipient differs from the
                            // number of codes stored for that recipient, some stored orders were
                            // not selected. For example, 2 selected orders against "A;B;C" fetch
                            // the missing one. The split count includes any empty entries.
                            if (userinfocounts[key] != OrderCodes.Length) //选中的多个订单收件人信息相同，但和数据库中不同
                            {
                                // An empty ordercode excludes nothing, so every stored code is
                                // looked up, and the selection is filtered afterwards.
                                IList<Bill_order> tvo = GetUniteBillOrderList(_dicUnite[key], "");
                                if (tvo != null && tvo.Count > 0)
                                {
                                    foreach (Bill_order order in tvo)
                                    {
                                        if (!selectedOrdercodes.ContainsKey(order.Ordercode))
                                        {
                                            tempUniteOrderList.Add(order);
                                        }
                                    }
                                }
                            }

                        }
                    }
                }
                // In this branch, only DialogResult.OK merges. Any other result leaves the lists
                // unchanged.
                if (tempUniteOrderList != null && tempUniteOrderList.Count > 0 && OrderListPresenter.ShowUniteMessage("检测到其他待打印订单与当前选中订单可合并，是否合并打印？", false) == DialogResult.OK)
                {

                    foreach (Bill_order order in tempUniteOrderList)
                    {
                        if (((selectedOrdersNotPrented as List<Bill_order>).Find(p => p.Id == order.Id)) == null)
                        {
                            selectedOrdersNotPrented.Add(order);
                        }
                        if (((selectedOrders as List<Bill_order>).Find(p => p.Id == order.Id)) == null)
                        {
                            selectedOrders.Add(order);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 启用或者明细区
        /// </summary>
        /// <param name="enbale"></param>
        private void DisableOrEnableDetailControls(bool enbale)
        {
            // Makes the detail fields read-only, rather than disabled, when enbale is false.
            cmbExpressCompany.Enabled = enbale;
            txtlogisticsNo.Properties.ReadOnly = !enbale;
            txtReceiver.Properties.ReadOnly = !enbale;
            txtCellPhone.Properties.ReadOnly = !enbale;
            btnSettingCity.Enabled = enbale;
            txtStreetAddress.Properties.ReadOnly = !enbale;
        }

        /// <summary>
        /// Keeps only orders whose IsBillOfLoadingPrinted is exactly 0, in their original order.
        /// </summary>
        private IList<Bill_order> BillOfLoadingNotPrented(IList<Bill_order> selectList)
        {
            IList<Bill_order> billOrderList = new List<Bill_order>();
            for (int index = 0; index < selectList.Count; index++)
            {
                if (selectList[index].IsBillOfLoadingPrinted == 0)
                {
                    billOrderList.Add(selectList[index]);
                }
            }
            return billOrderList;
        }

        /// <summary>
        /// The Name values here are the keys used by Cells[...] lookups elsewhere, such as
        /// colOrderId, isDelete, collogisticsNo, colZxcl and colShop. Renaming one breaks those
        /// reads.
        /// </summary>
        private void InitFrozenColumn()
        {
            dgvOrderList.AddCheckBoxColumn();
            dgvOrderList.CheckBoxColumnVisible = true;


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
            //DW.WC.ISV -sysId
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
            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "colSendGoodsTime",
                HeaderText = "colSendGoodsTime",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });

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
            DataGridViewImageColumn colremark = new DataGridViewImageColumn();
            // Hidden image column. It is still frozen so it stays with the left block when shown.
            colremark.Name = "colremark";
            colremark.HeaderText = "备注";
            colremark.Visible = false;
            colremark.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            colremark.Frozen = true;
            colremark.Resizable = DataGridViewTriState.False;
            colremark.Width = 40;
            colremark.SortMode = DataGridViewColumnSortMode.Automatic;
            dgvOrderList.Columns.Add(colremark);
            //订单类型
            DataGridViewImageColumn colSysType = new DataGridViewImageColumn();
            colSysType.Name = "colSysType";
            colSysType.HeaderText = "平台";
            colSysType.Visible = true;
            colSysType.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            colSysType.Frozen = true;
            colSysType.Width = 40;
            colSysType.Resizable = DataGridViewTriState.False;
            colSysType.SortMode = DataGridViewColumnSortMode.Automatic;
            dgvOrderList.Columns.Add(colSysType);
            // Link column. A left click on it opens the order's detail page in
            // dgvOrderList_CellMouseDown_1.
            DataGridViewLinkColumn colZxcl = new DataGridViewLinkColumn();
            colZxcl.Name = "colZxcl";
            colZxcl.HeaderText = "";
            colZxcl.Visible = false;
            colZxcl.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            colZxcl.Frozen = true;
            colZxcl.Width = 70;
            colZxcl.Resizable = DataGridViewTriState.False;
            colZxcl.SortMode = DataGridViewColumnSortMode.Automatic;
            dgvOrderList.Columns.Add(colZxcl);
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
        /// 加载订单数据
        /// </summary>
        /// <param name="billOrderList"></param>
        public void LoadOrderListGridData(IList<Bill_order> billOrderList)
        {
            //删除所有行
            if (dgvOrderList.Rows.Count > 0)
            {
                // Rows are cleared before loading, so this method always rebuilds the whole list
                // rather than merging into it.
                dgvOrderList.Rows.Clear();
                GC.Collect();
            }

            //隐藏系统列和备注列
            dgvOrderList.Columns["colremark"].Visible = false;
            // The system and remark columns are hidden here. This means the guarded writes to
            // colSysType and colremark below are skipped on this load path.
            dgvOrderList.Columns["colSysType"].Visible = false;
            if (_allColumns.Contains("payAcountType"))
            {
                dgvOrderList.Columns["payAcountType"].Visible = false;
            }
            if (_allColumns.Contains("tradeCode"))
            {
                dgvOrderList.Columns["tradeCode"].Visible = false;
            }
            if (_allColumns.Contains("payAcount"))
            {
                dgvOrderList.Columns["payAcount"].Visible = false;
            }

            //加载数据
            sortingBillOrderList = billOrderList;
            if (sortingBillOrderList.Count > 0)
            {
                //设置详情可用状态
                DisableOrEnableDetailControls(true);

                int i = 0;
                foreach (var order in sortingBillOrderList)
                {
                    i = this.dgvOrderList.Rows.Add();
                    var row = dgvOrderList.Rows[i];
                    row.Tag = order;
                    var shop = (_shopList as List<Sys_shop>).Find(p => p.Id == order.Shopid);
                    // The default back colours of the first two rows are saved once, so colours
                    // changed later can be restored.
                    if (i == 0)
                    {
                        defaultColorForFirst = row.DefaultCellStyle.BackColor;
                    }
                    else if (i == 1)
                    {
                        defaultColorForSecond = row.DefaultCellStyle.BackColor;
                    }
                    //已删除订单，设置为灰色

                    if (order.Isdelete == 1 && cmbOrderState.SelectedValue.ToString() == "-1")
                    {
                        row.DefaultCellStyle.BackColor = Color.LightGray; 
                    }

                    //加载默认列                                   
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
                    row.Cells["colSate"].Value = order.State;
                    row.Cells["isDelete"].Value = order.Isdelete;                                        
                    row.Cells["colAppraiseState"].Value = order.Appraisestate;
                    row.Cells["colbuyerNick"].Value = order.Buyernick;                    
                    if (this.dgvOrderList.Columns["colremark"].Visible)
                    {
                        row.Cells["colremark"].Value = GetRemarkImageByState(order.Orderremarkflag);                    
                        row.Cells["colremark"].ToolTipText = order.Orderremark;                        
                    }
                    row.Cells["collogisticsNo"].Value = order.Logisticsno;
                    row.Cells["colOrderShopId"].Value = order.Shopid;
                    // Deliverytime is written to the fixed colSendGoodsTime column on every load,
                    // independent of the optional deliveryTime column.
                    row.Cells["colSendGoodsTime"].Value = order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss");
                    row.Cells["colZxcl"].Value = "在线处理";

                    //加载其他列数据,有则写无则跳过
                    //买家昵称
                    if (_allColumns.Contains("buyerNick"))
                    {
                        row.Cells["buyerNick"].Value = order.Buyernick;
                    }
                    //收件人电话
                    if (_allColumns.Contains("receiverPhone"))
                    {
                        var receiverPhone = order.Receiverphone;
                        receiverPhone = ReplaceWithSpecialChar(receiverPhone, 4, 4, '*');
                        row.Cells["receiverPhone"].Value = receiverPhone;
                    }
                    //收件人移动电话                    
                    if (_allColumns.Contains("receiverMobile"))
                    {
                        var receiverMobile = order.Receivermobile;
                        receiverMobile = ReplaceWithSpecialChar(receiverMobile, 4, 4, '*');
                        row.Cells["receiverMobile"].Value = receiverMobile;
                    }

                    //支付账户
                    if (_allColumns.Contains("payAcount"))
                    {
                        row.Cells["payAcount"].Value = order.Payacount;
                    }
                    //发货单打印时间
                    if (_allColumns.Contains("deliveryPrintTime"))
                    {
                        row.Cells["deliveryPrintTime"].Value = order.Deliveryprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Deliveryprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    //发货单打印状态
                    if (_allColumns.Contains("isDeliveryPrinted"))
                    {
                        row.Cells["isDeliveryPrinted"].Value = order.Isdeliveryprinted == 0 ? "未打印" : "已打印";
                    }

                    //装箱单打印状态
                    if (_allColumns.Contains("isBillOfLoadingPrinted"))
                    {
                        row.Cells["isBillOfLoadingPrinted"].Value = order.IsBillOfLoadingPrinted == 0 ? "未打印" : "已打印";
                    }

                    //物流单打印时间
                    if (_allColumns.Contains("logisticsPrintTime"))
                    {
                        row.Cells["logisticsPrintTime"].Value = order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    //物流单打印状态
                    if (_allColumns.Contains("isLogisticsPrinted"))
                    {
                        row.Cells["isLogisticsPrinted"].Value = order.Islogisticsprinted == 0 ? "未打印" : "已打印";
                    }

                    //物流单打印机
                    if (_allColumns.Contains("logisticsPrinter"))
                    {
                        row.Cells["logisticsPrinter"].Value = order.Logisticsprinter;
                    }
                    //物流公司
                    if (_allColumns.Contains("logisticsCompany"))
                    {
                        row.Cells["logisticsCompany"].Value = order.Logisticscompany;
                    }
                    //物流单号
                    if (_allColumns.Contains("logisticsNo"))
                    {
                        if (order.Logisticstype != 1)
                        {
                            row.Cells["logisticsNo"].Value = order.Logisticsno;
                        }
                        else
                        {
                            row.Cells["logisticsNo"].Value = "无需物流";
                        }
                    }
                    if (_allColumns.Contains("receiverStreetAddress"))
                    {
                        var receiverStreetAddress = order.Receiverstreetaddress;
                        foreach (var c in receiverStreetAddress)
                        {
                            if (Char.IsNumber(c) || Char.IsLower(c) || Char.IsUpper(c) || c == 19968 || c == 20108
                                || c == 19977 || c == 22235 || c == 20116 || c == 20845 || c == 19971 || c == 20843 ||
                                c == 20061 || c == 21313 || c == 38646)
                            {
                                receiverStreetAddress = receiverStreetAddress.Replace(c, '*');
                            }
                        }
                        row.Cells["receiverStreetAddress"].Value = receiverStreetAddress;
                    }
                    //物流类型
                    if (_allColumns.Contains("logisticsType"))
                    {
                        row.Cells["logisticsType"].Value = LogisticsTypeGetter.GetLogisticsType(order.Logisticstype);
                    }
                    //配送方式
                    if (_allColumns.Contains("shippingType"))
                    {
                        row.Cells["shippingType"].Value = ShippingTypeGetter.GetShipingTypeByCode((ShippingTypeEnum)order.Shippingtype);
                    }

                    //收件人姓名
                    if (_allColumns.Contains("receiverName"))
                    {
                        var receiverName = order.Receivername;
                        if (receiverName.Length > 2)
                        {
                            receiverName = ReplaceWithSpecialChar(receiverName, 1, 1, '*');
                        }
                        else
                        {
                            receiverName = ReplaceWithSpecialChar(receiverName, 1, 0, '*');
                        }

                        row.Cells["receiverName"].Value = receiverName;
                    }
                    // This highlight runs outside the receiverName column check. It assumes that
                    // column exists whenever the search condition is not at index 0.
                    if (this.cmbSearchCondition.SelectedIndex != 0)
                    {
                        row.Cells["receiverName"].Style.BackColor = Color.FromArgb(187, 227, 116);
                    }

                    //收件人区县
                    if (_allColumns.Contains("receiverDistrict"))
                    {
                        row.Cells["receiverDistrict"].Value = order.Receiverdistrict;
                    }
                    //收件人邮编
                    if (_allColumns.Contains("receiverZip"))
                    {
                        row.Cells["receiverZip"].Value = order.Receiverzip;
                    }
                    //卖家订单备注
                    if (_allColumns.Contains("orderRemark"))
                    {
                        row.Cells["orderRemark"].Value = order.Orderremark;
                    }

                    //买家留言
                    if (_allColumns.Contains("buyerMessage"))
                    {
                        // The cell is cleared first so that an order with neither a message nor a
                        // remark shows an empty cell.
                        row.Cells["buyerMessage"].Value = "";
                        if (!string.IsNullOrEmpty(order.Buyermessage))
                        {
                            row.Cells["buyerMessage"].Value = order.Buyermessage;
                            if (!string.IsNullOrEmpty(order.Orderremark))
                            {
                                row.Cells["buyerMessage"].Value = order.Buyermessage + "/" + order.Orderremark;
                            }
                        }
                        else if (!string.IsNullOrEmpty(order.Orderremark))
                        {
                            row.Cells["buyerMessage"].Value = order.Orderremark;
                        }

                    }

                    //卖家自定义备注1
                    if (_allColumns.Contains("salerCustom1"))
                    {
                        row.Cells["salerCustom1"].Value = order.Salercustom1;
                    }
                    //退款状态
                    if (_allColumns.Contains("refundState"))
                    {
                        row.Cells["refundState"].Value = RefundStateGetter.GetRefundStateNameByState(order.Refundstate);
                    }

                    //配送状态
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
                    //按物流单打印状态设置背景色
                    if (DataConvert.ToInt(cmbOrderState.SelectedValue) == 3)
                    {
                        // The colouring style is read from the user config on every row.
                        var backColorMode = ToolServer.ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", "");
                        if (backColorMode == "ALL" || string.IsNullOrEmpty(backColorMode))
                        {
                            if (order.Islogisticsprinted == 0)
                            {
                                // A row with a pink colour means not yet printed; a green colour
                                // means printed. This colouring can overwrite the grey used for
                                // deleted rows.
                                row.DefaultCellStyle.BackColor = Color.FromArgb(241, 186, 186);
                            }
                            else
                            {
                                row.DefaultCellStyle.BackColor = Color.FromArgb(187, 227, 116);
                            }
                        }
                        else if (backColorMode == "SingleFirst")
                        {
                            if (order.Islogisticsprinted == 0)
                            {
                                row.Cells[0].Style.BackColor = Color.FromArgb(241, 186, 186);
                            }
                            else
                            {
                                row.Cells[0].Style.BackColor = Color.FromArgb(187, 227, 116);
                            }
                        }
                        else if (backColorMode == "SinglePrint" && _allColumns.Contains("isLogisticsPrinted"))
                        {
                            if (order.Islogisticsprinted == 0)
                            {
                                row.Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(241, 186, 186);
                            }
                            else
                            {
                                row.Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(187, 227, 116);
                            }
                        }
                    }
                    //支付账户类型
                    if (_allColumns.Contains("payAcountType"))
                    {
                        row.Cells["payAcountType"].Value = PayTypeGetter.GetOrderStateNameByValue(order.Payacounttype);
                    }
                    //交易识别码
                    if (_allColumns.Contains("tradeCode"))
                    {
                        row.Cells["tradeCode"].Value = order.Tradecode;
                    }
                    //收货时间
                    if (_allColumns.Contains("receiptTime"))
                    {
                        row.Cells["receiptTime"].Value = order.Receipttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Receipttime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    //付款时间
                    if (_allColumns.Contains("payTime"))
                    {
                        row.Cells["payTime"].Value = order.Paytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Paytime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    //发货时间
                    if (_allColumns.Contains("deliveryTime"))
                    {
                        row.Cells["deliveryTime"].Value = order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss");
                    }                    
                    //订单总金额
                    if (_allColumns.Contains("totalFee"))
                    {
                        row.Cells["totalFee"].Value = order.Totalfee;
                    }
                    //物流费用
                    if (_allColumns.Contains("postFee"))
                    {
                        row.Cells["postFee"].Value = order.Postfee;
                    }
                    //商品总金额
                    if (_allColumns.Contains("payment"))
                    {
                        row.Cells["payment"].Value = order.Payment;
                    }
                    //件数
                    if (_allColumns.Contains("nums"))
                    {
                        row.Cells["nums"].Value = order.Nums;
                    }
                    //订单号
                    if (_allColumns.Contains("orderCode"))
                    {
                        row.Cells["orderCode"].Value = order.Ordercode;
                    }
                    //商家编码
                    if (_allColumns.Contains("outerCode"))
                    {
                        row.Cells["outerCode"].Value = order.Outercode;
                    }
                    //商品名称
                    if (_allColumns.Contains("productName"))
                    {
                        row.Cells["productName"].Value = order.Productname;
                    }
                    //下单时间
                    if (_allColumns.Contains("TradeTime"))
                    {
                        row.Cells["TradeTime"].Value = order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    //出库单号
                    if (_allColumns.Contains("ppcod"))
                    {
                        row.Cells["ppcod"].Value = order.PPCod;
                    }
                    //商品属性
                    if (_allColumns.Contains("productSellPropertys"))
                    {
                        row.Cells["productSellPropertys"].Value = order.ProductSellPropertys;
                    }
                    //打印次数
                    if (_allColumns.Contains("printCount"))
                    {
                        row.Cells["printCount"].Value = order.PrintCount;
                    }
                }
                // Row header numbers are set once, after all rows are added.
                dgvOrderList.SortRowHeaderIndex();

                //取消默认选中第一行
                dgvOrderList.Rows[0].Selected = false;

                //设置修改、发货按钮可用状态
                if (dgvOrderList.SelectedRows.Count > 0)
                {
                    btnRedownloadOrder.Enabled = true;
                    btnSave.Enabled = true;
                }
                else
                {
                    btnRedownloadOrder.Enabled = false;
                    btnSave.Enabled = false;
                }
                //行数大于一定时提示清除订单
                if (dgvOrderList.Rows.Count >= 20000 )
                {
                    if (XtraMessageBox.Show("当前订单数量过多，可能会导致内存不足或者查询速度缓慢，建议删除一部分历史数据，是否进行删除处理？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk).Equals(DialogResult.Yes))
                    {
                        //删除订单
                        var shopId = DataConvert.ToInt(cmbShop.SelectedValue);
                        OrderListPresenter.OnBatchDeleteOrderList(shopId);
                    }
                }
            }

            
        }

        public void RefreshAbandonOrderList(IList<int> codeList)
        {
            // Refreshes only when the state filter is "5".
            if (cmbOrderState.SelectedValue.ToString() == "5")
            {
                BatchDeleteRefresh(codeList);
            }

        }

        public void RefreshUserfulOrderList(IList<int> codeList)
        {
            // Rows are refreshed only when the state filter is not "-1".
            if (cmbOrderState.SelectedValue.ToString() != "-1")
            {
                BatchDeleteRefresh(codeList);
            }
        }

        /// <summary>
        /// 设置区域，仅设知市和区县
        /// </summary>
        public void SettingDistinct(string distinct, int distinctId)
        {
            // The district id is kept in Tag, next to the display text, for later lookup.
            txtCity.Text = distinct;
            txtCity.Tag = distinctId;
        }

        /// <summary>
        /// 显示错误消息
        /// </summary>
        /// <param name="msg"></param>
        public void ShowErrorMsg(string msg)
        {
            DevExpress.XtraEditors.XtraMessageBox.Show(msg);
        }

        /// <summary>
        /// 分页切换动作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TabControl_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {

        }

        /// <summary>
        /// 分页搜索动作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGotoPageSearch_Click(object sender, EventArgs e)
        {

        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            string trackingNumber = DataConvert.ToString(dgvOrderList.SelectedRows[0].Cells["collogisticsNo"].Value);
            string shippingDate = DataConvert.ToDateTime(dgvOrderList.SelectedRows[0].Cells["colSendGoodsTime"].Value).ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// 查询分销面单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSearchOutlets_Click(object sender, EventArgs e)
        {
            //加城市是为了分销面单的搜索-20110702
            string address = txtCity.Text.Trim() + txtStreetAddress.Text.Trim();
            // City and street are joined with no separator before the outlet waybill search.
            OrderListPresenter.ShowOutletsSearchPage(address, DataConvert.ToInt(cmbExpressCompany.SelectedValue));
        }

        public void cmbSearchCondition_SelectedIndexChanged(object sender, EventArgs e)
        {
            SearchData();
        }

        // 订单排序
        /// <summary>
        /// 排序改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbSorting_SelectedIndexChanged(object sender, EventArgs e)
        {
            string selectValue = cmbSorting.SelectedValue.ToString();

            // Accepts either the numeric value or the display text of each sort option.
            if (selectValue == "0" || selectValue == "按下单时间排序")
            {
                // Sorting is skipped when the target column does not exist in the current grid
                // layout.
                if (dgvOrderList.Columns["TradeTime"] == null)
                {
                    return;
                }
                dgvOrderList.Sort(dgvOrderList.Columns["TradeTime"], ListSortDirection.Ascending);
            }
            else if (selectValue == "1" || selectValue == "按付款时间排序")
            {
                if (dgvOrderList.Columns["payTime"] == null)
                {
                    return;
                }
                dgvOrderList.Sort(dgvOrderList.Columns["payTime"], ListSortDirection.Ascending);
            }
            else if (selectValue == "2" || selectValue == "按交易类型排序")
            {
                if (dgvOrderList.Columns["payAcountType"] == null)
                {
                    return;
                }
                dgvOrderList.Sort(dgvOrderList.Columns["payAcountType"], ListSortDirection.Ascending);
            }
            else if (selectValue == "3" || selectValue == "按收货人所在地区排序")
            {
                if (dgvOrderList.Columns["receiverDistrict"] == null)
                {
                    return;
                }
                dgvOrderList.Sort(dgvOrderList.Columns["receiverDistrict"], ListSortDirection.Ascending);
            }
            else if (selectValue == "4" || selectValue == "按配送方式排序")
            {
                if (dgvOrderList.Columns["shippingType"] == null)
                {
                    return;
                }
                dgvOrderList.Sort(dgvOrderList.Columns["shippingType"], ListSortDirection.Ascending);
            }
            else if (selectValue == "5" || selectValue == "按快递单打印状态排序")
            {
                if (dgvOrderList.Columns["isLogisticsPrinted"] == null)
                {
                    return;
                }
                dgvOrderList.Sort(dgvOrderList.Columns["isLogisticsPrinted"], ListSortDirection.Ascending);
            }
            else if (selectValue == "6" || selectValue == "按发货单打印状态排序")
            {
                if (dgvOrderList.Columns["isDeliveryPrinted"] == null)
                {
                    return;
                }
                dgvOrderList.Sort(dgvOrderList.Columns["isDeliveryPrinted"], ListSortDirection.Ascending);
            }
        }

        // 合并选项改变
        private void cmbUnite_SelectedIndexChanged(object sender, EventArgs e)
        {
            SearchData();
        }

        private void dgvOrderList_CellMouseDown_1(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only left clicks on real cells count. Header clicks have a negative row or column
            // index.
            if (e.Button != MouseButtons.Left)
                return;
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            if (dgvOrderList.Columns[e.ColumnIndex].Name == "colZxcl")
            {
                // The order code is read from the clicked row (e.RowIndex), and the order is
                // then reloaded through the presenter.
                string ordercode = DataConvert.ToString(dgvOrderList.Rows[e.RowIndex].Cells["orderCode"].Value);
                Bill_order order = OrderListPresenter.GetBillOrder(ordercode);
                if (order != null)
                {
                    String url = order.Detailurl;
                    // Pages are opened only for orders that have a detail URL.
                    if (!string.IsNullOrEmpty(url))
                        UrlUtil.OpenUrlUseDefaultBrowser(url);
                }

            }

        }

        /// <summary>
        /// 格子宽度变化触发
        /// </summary>
        private void dgvOrderList_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            //获取变化后的列宽
            int colwidth = e.Column.Width;
            //获取列名
            string columnheadtext = e.Column.HeaderText;
            // The width is stored under the column's HeaderText, not its Name. Hidden columns
            // whose header text equals another column's share one saved width.
            Bill_column billcolumn = new Bill_column();
            billcolumn.Columnname = columnheadtext;
            billcolumn.Width = colwidth;
            OrderListPresenter.UpdateBillColumn(billcolumn);
        }

        //查看商品详情
        /// <summary>
        /// 查看商品详情
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvOrderProduct_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {

        }

        /// <summary>
        /// IM打开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pbIM_Click(object sender, EventArgs e)
        {
            // The PictureBox Tag must hold an IMContext. Anything else makes the click do nothing.
            IMContext ctxt = (sender as PictureBox).Tag as IMContext;
            if (ctxt == null)
            {
                return;
            }
            ctxt.StartIM();
        }

        /// <summary>
        /// 按照网店进行排序
        /// </summary>
        public void sortingByShop()
        {
            // Sorting is skipped when the shop column has not been created.
            if (dgvOrderList.Columns["colShop"] == null)
            {
                return;
            }
            dgvOrderList.Sort(dgvOrderList.Columns["colShop"], ListSortDirection.Ascending);
        }

        /// <summary>
        /// 点击菜单-->分销可打单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsCanDzmdManage_Click(object sender, EventArgs e)
        {
            OrderListPresenter.CanDzmdManage();
        }

        /// <summary>
        /// 取消电子面单号
        /// </summary>
        private void tsCancelWaybillCode_Click(object sender, EventArgs e)
        {
            bool isSelectedOrderPaperprint = true;
            bool isPrint = false;
            bool isPrintDzmdByNetWork = false;

            //获取当前选中的所有订单
            IList<Bill_order> abandonOrderList = new List<Bill_order>();
            // A null result means the selection step already ended the action, so this returns
            // without any message.
            IList<Bill_order> getOrderList = GetSelectedOrderWithSort(false, true, false, ref abandonOrderList);
            if (getOrderList == null)
            {
                return;
            }

            // The flag ends false as soon as one order has no logistics number, so a single
            // unprinted order blocks the whole batch. An empty selection leaves it true.
            foreach (var item in getOrderList)
            {
                if (string.IsNullOrEmpty(item.Logisticsno))
                {
                    isSelectedOrderPaperprint = false;
                    break;
                }
                isSelectedOrderPaperprint = true;
            }
            //如果没有打印电子面单则给出消息提示
            if (!isSelectedOrderPaperprint)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("已选中订单中有未打印电子面单的，不能进行电子面单取消操作！");
                return;
            }

            foreach (var item in getOrderList)
            {
                if (string.IsNullOrEmpty(item.PrintedShopId.ToString()))
                {
                    isPrint = true;
                    break;
                }
                isPrint = false;
            }
            //如果包含有普通打印订单则给出消息提示
            if (isPrint)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("已选中订单中包含有普通打印而非电子面单打印的订单，不能进行电子面单取消操作！");
                return;
            }

            // Network-account waybills are told apart only by "网点账号" appearing in the print
            // template name, and are cancelled through a separate menu action.
            foreach (var item in getOrderList)
            {
                if (item.Logisticsprinttmpname.Contains("网点账号"))
                {
                    isPrintDzmdByNetWork = true;
                    break;
                }
            }

            //如果是网点账号电子面单，给出提示消息
            if (isPrintDzmdByNetWork)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("已选中订单中包含有网点账号电子面单打印的订单，请选择取消网点账号电子面单操作！");
                return;
            }

            if (DevExpress.XtraEditors.XtraMessageBox.Show("取消的电子面单号次数达到限制时将不再能进行取消" + Environment.NewLine + "确定要取消已选中订单的电子面单号吗？", "操作提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                return;
            }
            // The print type is read from user config and falls back to "ByShop" when no value is
            // stored. Any value other than the three handled here ends the method without
            // cancelling anything.
            string printType = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");
            //按店铺打印
            if (printType == "ByShop")
            {
                OrderListPresenter.Cancel(getOrderList);
            }
            else if (printType == "ByJdAlpha")//按京东平台自有单打印
            {
                MessageBox.Show("京东平台自有打印不支持回收单号！");
            }
        }

        private void tsDefaultProvince_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowDefaultProvince();
        }

        private void tsGetNewWaybillCode_Click(object sender, EventArgs e)
        {
            bool isSelectedOrderPaperprint = true;//是否被选中的订单是打印电子面单
            bool isPrint = false;


            //获取当前选中的所有订单
            IList<Bill_order> abandonOrderList = new List<Bill_order>();
            IList<Bill_order> getOrderList = GetSelectedOrderWithSort(false, true, false, ref abandonOrderList);
            if (getOrderList == null)
            {
                return;
            }

            bool isPrintDzmdByNetwork = false;//是否是网点账号电子面单

            foreach (Bill_order order in getOrderList)
            {
                if (order.Logisticsprinttmpname.Contains("网点账号"))
                {
                    isPrintDzmdByNetwork = true;//是否是电子面单网点打印  
                    break;
                }
            }


            foreach (var item in getOrderList)
            {
                if (string.IsNullOrEmpty(item.Logisticsno))
                {
                    isSelectedOrderPaperprint = false;
                    break;
                }
                isSelectedOrderPaperprint = true;
            }
            //如果没有打印电子面单则给出消息提示
            if (!isSelectedOrderPaperprint)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("已选中订单中有未打印电子面单的，不能进行电子面单重新获取单号操作！");
                return;
            }


            foreach (var item in getOrderList)
            {
                if (string.IsNullOrEmpty(item.PrintedShopId.ToString()))
                {
                    isPrint = true;
                    break;
                }
                isPrint = false;
            }
            //如果包含有普通打印订单则给出消息提示
            if (isPrint)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("已选中订单中包含有普通打印而非电子面单打印的订单，不能进行电子面单重新获取单号操作！");
                return;
            }



            if (DevExpress.XtraEditors.XtraMessageBox.Show("确定要重新获取一个新的电子面单号吗？", "操作提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                return;
            }


            string printType = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");
            //按店铺打印，或网点账号打印
            if ((printType == "ByShop" || printType == "ByKdn") || isPrintDzmdByNetwork)
            {
                OrderListPresenter.GetNewDzmdCode(getOrderList);
            }
        }

        private void tsSetDzmdAccount_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ModifyKdInfo();
        }

        /// <summary>
        /// 聊天的上下文
        /// </summary>
        public class IMContext
        {
            private string im;
            private int sysId;

            /// <summary>
            /// If the shop is not found, sysId stays 0, so GetBitmap returns a blank 1x1 bitmap and
            /// StartIM does nothing.
            /// </summary>
            public IMContext(int shopid, string imAccount)
            {
                im = imAccount;
                var shop = ToolServer.ShopData.GetShopById(shopid);
                if (shop != null)
                {
                    sysId = shop.Sysid;
                }
            }

            /// <summary>
            /// 获取对应IM的ICON，用于显示图标
            /// </summary>
            /// <returns></returns>
            public Bitmap GetBitmap()
            {
                switch (sysId)
                {
                    case 1:
                        return Properties.Resources.ww;
                    case 2:
                        return Properties.Resources.qq;
                    case 3:
                        // System 3 has no icon; a 1x1 bitmap is returned instead of null so
                        // callers can always draw the result.
                        return new Bitmap(1, 1);
                    case 7:
                        return Properties.Resources.ww;
                    default:
                        return new Bitmap(1, 1);
                }
            }
            /// <summary>
            /// 根据对应的IM名字启动对象的IM工具
            /// </summary>
            public void StartIM()
            {
                try
                {
                    string url = null;
                    switch (sysId)
                    {
                        case 1:
                            url = "http://amos1.taobao.com/msg.ww?v=2&uid={u}&s=1";
                            break;
                        case 2:
                            url = "tencent://Message/?Uin={u}&websiteName=q-zone.qq.com&Menu=yes";
                            break;
                        case 7:
                            url = "http://amos1.taobao.com/msg.ww?v=2&uid={u}&s=1";
                            break;
                        // Systems without a chat link return silently, before any message box can
                        // be shown.
                        default:
                            return;
                    }
                    // The account is inserted unescaped; {u} appears once in every template, so
                    // each shown case gives exactly one substitution.
                    url = url.Replace("{u}", im);
                    OpenUrlUseDefaultBrowser(url);
                }
                catch (Exception)
                {
                    var msg = "启动IM工具失败，请确认您已经安装了相关IM程序。";
                    // Only systems 1 and 2 get a messenger-specific hint; system 7 shares the link
                    // with 1 but gets the generic message.
                    if (sysId == 1)
                    {
                        msg = "启动阿里旺旺失败，请确认您已经安装了阿里旺旺程序。";
                    }
                    else if (sysId == 2)
                    {
                        msg = "启动QQ失败，请确认您已经安装了QQ程序。";
                    }
                    MessageBox.Show(msg, "订单打印提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// 获取当前选中的订单并按指定的进行进行排序
        /// </summary>
        /// <param name="parms"></param>
        /// <returns></returns>
        private object GetSelectedOrderWithsort(params object[] parms)
        {
            IList<Bill_order> billOrderList = new List<Bill_order>();
            IList<Bill_order> billOrderListForNotPrinted = new List<Bill_order>();
            Dictionary<IList<Bill_order>, IList<Bill_order>> dicBillOrder = new Dictionary<IList<Bill_order>, IList<Bill_order>>();
            Bill_order order = null;
            // The three flags are read by position as delivery, logistics, then both. The else-if
            // chain adds an order to the unprinted list at most once, even when several flags
            // apply.
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                if (dgvOrderList.Rows[i].Selected)
                {
                    int Id = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                    order = dgvOrderList.Rows[i].Tag as Bill_order;
                    if (order != null)
                    {
                        if (order.Logisticstype != 1)//一号通订单不用打印单子
                        {
                            billOrderList.Add(order);
                            if (DataConvert.ToBoolean(parms[0]) && (!DataConvert.ToBoolean(order.Isdeliveryprinted)))
                            {
                                billOrderListForNotPrinted.Add(order);
                            }
                            else if (DataConvert.ToBoolean(parms[1]) && !DataConvert.ToBoolean(order.Islogisticsprinted))
                            {
                                billOrderListForNotPrinted.Add(order);
                            }
                            else if (DataConvert.ToBoolean(parms[2]) && !DataConvert.ToBoolean(order.Islogisticsprinted) && !DataConvert.ToBoolean(order.Isdeliveryprinted))
                            {
                                billOrderListForNotPrinted.Add(order);
                            }
                        }
                    }
                }
            }
            // Lists are used as dictionary keys by reference, so the caller can only recover them
            // by iterating the entries, not by lookup.
            if (billOrderList != null && billOrderListForNotPrinted != null)
            {
                dicBillOrder.Add(billOrderList, billOrderListForNotPrinted);
            }
            return dicBillOrder;
        }

        /// <summary>
        /// Returns orders from a ';'-separated code string, skipping the order's own code and any
        /// order that already has a delivery print number. With no ';' in the string the result is
        /// always empty. For example, "A;B;C;" with ordercode "B" looks up A and C only.
        /// </summary>
        private IList<Bill_order> GetUniteBillOrderList(string OrderCodes, string ordercode)
        {
            IList<Bill_order> orderList = new List<Bill_order>();
            if (!string.IsNullOrEmpty(OrderCodes) && OrderCodes.Contains(";"))
            {
                // Trimming removes leading and trailing ';' so the split does not produce edge
                // entries. Inner empty entries are still filtered out below.
                string[] ocodeList = OrderCodes.Trim(';').Split(';');
                if (ocodeList.Length > 0)
                {
                    foreach (string code in ocodeList)
                    {
                        if (!string.IsNullOrEmpty(code))
                        {
                            if (ordercode != code)
                            {
                                Bill_order bvo = OrderListPresenter.GetBillOrder(code);
                                if (bvo != null && string.IsNullOrEmpty(bvo.Deliveryprintno))
                                {
                                    orderList.Add(bvo);
                                }
                            }
                        }
                    }
                }
            }
            return orderList;
        }


    }
}
