// OrderListView (written, see OrderListView.cs): its 系统设置 menu and 排序 button with the texts and places of the Mengtui tool's
// first-commit list view (part 232, a copy of this tool's), calling the same jobs of this tool's OrderListPresenter; 地区筛选 in the
// district box as the Kuaishou tool's list (part 127); the detail pane's 快递跟踪 tab as the JD tool's (part 105, OrderListView.SearchAndSelection.cs).
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraTab;
using Renrafen.CommonUtil;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.DbEntity.Enum;

namespace jalrero.PDDOrderPrint.View
{
    public partial class OrderListView
    {
        private ToolStripDropDownButton tsdSysSetting;
        private XtraTabPage tabExpressQuery;
        private Label lblExpressMessage;
        private DataGridView dgvPackageFollowing;

        /// <summary>
        /// 排序（查询行）、系统设置（第二行按钮）、地区筛选、快递跟踪页
        /// </summary>
        private void InitSettingsMenu(Control filters, Control jobs)
        {
            AddButton(filters, "排序", delegate { OrderListPresenter.SetBillOrderSort(); });
            cmbDistrict.SelectionChangeCommitted += cmbDistrict_SelectionChangeCommitted;

            tsdSysSetting = new ToolStripDropDownButton("系统设置");
            tsdSysSetting.DropDownItems.AddRange(new ToolStripItem[] {
                SettingItem("快递单模板管理", delegate { OrderListPresenter.OnShipTemplateManage(); }),
                SettingItem("发/提货单模板管理", delegate { OrderListPresenter.OnInvoiceTmpManage(); }),
                SettingItem("可用面单数管理", delegate { OrderListPresenter.CanDzmdManage(); }),
                SettingItem("发货人管理", delegate { OrderListPresenter.OnManageDelevery(); }),
                SettingItem("按省份默认快递", delegate { OrderListPresenter.ShowDefaultProvince(); }),
                new ToolStripSeparator(),
                SettingItem("电子面单网点账号设置", delegate { OrderListPresenter.ModifyKdInfo(); }),
                SettingItem("电子面单单号查询", delegate { UrlUtil.OpenUrlUseDefaultBrowser(@"https://waybill.wuliu.taobao.com/waybillsQuery.htm?spm=a1z3x.7846489.0.0.3ecb215dsq44Yx"); }),
                SettingItem("已拆单面单号查询", delegate { OrderListPresenter.ShowLogisticsNoCount((int)SubSystemType.PDD); }),
                SettingItem("单号使用统计", delegate { OrderListPresenter.ShowWaybillCount(); }),
                SettingItem("漏单查询", delegate { OrderListPresenter.MissedOrderSearchView(); }),
                new ToolStripSeparator(),
                SettingItem("列表显示设置", delegate { OrderListPresenter.OnColumnShowSetting(); }),
                SettingItem("列表背景色标识设置", tsSetDGVBackColor_Click),
                SettingItem("列表每页显示页数设置", delegate { if (OrderListPresenter.OnStartPageSizeView() == DialogResult.OK) { SearchData(); } }),
                SettingItem("合并功能设置", delegate { OrderListPresenter.SetBillOrderUnite(); }),
                SettingItem("订单数据迁移", delegate { OrderListPresenter.ShowBackUpHistorySearchView(); }),
                SettingItem("安能快递盲区转件设置", delegate { OrderListPresenter.ShowExperessTransferSet(); }),
                SettingItem("顺丰月结账号设置", delegate { OrderListPresenter.ShowSFSet(); }),
                SettingItem("备注提示设置", delegate { OrderListPresenter.ShowBuyerMessageSet(); }),
                SettingItem("打印提示设置", delegate { OrderListPresenter.ShowPrintTipSet(); }),
                SettingItem("菜鸟物流云信息设置", delegate { OrderListPresenter.ShowTMSSetView(); }),
                SettingItem("京东商家编码设置", delegate { OrderListPresenter.ShowJDCodeView(); }),
                SettingItem("京东超区打印设置", delegate { OrderListPresenter.ShowJDSuperZoneSet(); }),
                SettingItem("商品数量提示设置", delegate { OrderListPresenter.ShowNumsCountTip(); }),
                SettingItem("网点服务设置", delegate { OrderListPresenter.ShowKdnServiceView(); }),
                SettingItem("快递鸟运费结算", delegate { OrderListPresenter.ShowKdnCountView(); }),
                new ToolStripSeparator(),
                SettingItem("电子面单分享", tsWaybillShare_Click) });
            ToolStrip tsSetting = new ToolStrip { Dock = DockStyle.None, GripStyle = ToolStripGripStyle.Hidden, AutoSize = true, Font = jobs.Font };
            tsSetting.Items.Add(tsdSysSetting);
            jobs.Controls.Add(tsSetting);

            tabExpressQuery = new XtraTabPage { Text = "快递跟踪" };
            lblExpressMessage = new Label { Dock = DockStyle.Top, Height = 20, Text = "物流信息" };
            dgvPackageFollowing = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            dgvPackageFollowing.Columns.Add("colOperation", "时间");
            dgvPackageFollowing.Columns.Add("colOperationAddress", "物流信息");
            tabExpressQuery.Controls.Add(dgvPackageFollowing);
            tabExpressQuery.Controls.Add(lblExpressMessage);
            tabDetail.TabPages.Add(tabExpressQuery);
            // Parcel tracking is asked only while the tab shows: on choosing it, and whenever the detail shows another order.
            tabDetail.SelectedPageChanged += delegate { LoadPackageOperationInfo(); };
            txtDetail.TextChanged += delegate { LoadPackageOperationInfo(); };
        }

        private static ToolStripMenuItem SettingItem(string text, EventHandler click)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(text);
            item.Click += click;
            return item;
        }

        /// <summary>
        /// 电子面单分享：0 打开分享列表，其他打开被分享列表
        /// </summary>
        private void tsWaybillShare_Click(object sender, EventArgs e)
        {
            if (OrderListPresenter.ShowShareView() == 0)
            {
                OrderListPresenter.ShowShareListView();
            }
            else
            {
                OrderListPresenter.ShowBeSharedView();
            }
        }

        /// <summary>
        /// 列表背景色标识设置: kept, the 待发货 list is searched again with its colours
        /// </summary>
        private void tsSetDGVBackColor_Click(object sender, EventArgs e)
        {
            using (SetDGVBackColorView view = new SetDGVBackColorView())
            {
                view.setRdb();
                if (view.ShowDialog() == DialogResult.OK && ValueOf(cmbOrderState, 0) == 0)
                {
                    SearchData();
                }
            }
        }

        #region 地区筛选
        /// <summary>
        /// 选择筛选条件即查询，“设置筛选条件”打开地区筛选设置
        /// </summary>
        private void cmbDistrict_SelectionChangeCommitted(object sender, EventArgs e)
        {
            Bean chosen = cmbDistrict.SelectedItem as Bean;
            if (chosen == null)
            {
                return;
            }
            if (chosen.Value != "-2")
            {
                SearchData();
            }
            else
            {
                OrderListPresenter.ShowDistrictScreeningView();
            }
        }

        /// <summary>
        /// 查询的省份：地区筛选设置中“直接搜索”给出的省份（只用于下一次查询），否则所选筛选条件（"true;id" 包含 / "false;id" 排除）
        /// </summary>
        private Dictionary<bool, string> DistrictCondition()
        {
            Dictionary<bool, string> provinces = new Dictionary<bool, string>();
            if (_dicProvinceId != null && _dicProvinceId.Count > 0)
            {
                provinces = _dicProvinceId;
                _dicProvinceId = new Dictionary<bool, string>();
                return provinces;
            }
            Bean chosen = cmbDistrict.SelectedItem as Bean;
            string[] values = chosen == null ? new string[0] : chosen.Value.Split(';');
            if (values.Length == 2)
            {
                Bill_districtScreening screening = OrderListPresenter.GetDistrictScreening(DataConvert.ToInt(values[1]));
                if (screening != null)
                {
                    provinces.Add(screening.IsContain, screening.FilterValue);
                }
            }
            return provinces;
        }
        #endregion

        #region 快递跟踪
        private void LoadPackageOperationInfo()
        {
            if (tabDetail.SelectedTabPage != tabExpressQuery)
            {
                return;
            }
            dgvPackageFollowing.Rows.Clear();
            Bill_order order = _preOrderEntity == null ? null : _preOrderEntity.billOrder;
            if (order == null || string.IsNullOrEmpty(order.Logisticsno))
            {
                lblExpressMessage.Text = "物流信息";
                return;
            }
            string message = string.Empty;
            IList<DeliveryDetails> deliveryInfoList = OrderListPresenter.GetPackageDeliveryInfo(order.Logisticsno, order.Logisticscompanyid, ref message);
            // success only when the presenter's message is exactly "ok"
            lblExpressMessage.Text = order.Logisticscompany + " " + order.Logisticsno + "  " + (message == "ok" ? "物流信息" : "查询物流信息失败");
            foreach (DeliveryDetails details in deliveryInfoList)
            {
                dgvPackageFollowing.Rows.Add(details.ftime, details.context);
            }
        }
        #endregion
    }
}
