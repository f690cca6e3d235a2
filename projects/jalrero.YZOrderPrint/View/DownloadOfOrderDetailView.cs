// DownloadOfOrderDetailView: the order download dialog that DownloadOfOrderDetailPresenter opens; no part of this tool holds it (the other order
// tools' copies, e.g. part 127's, build their conditions in a separate OrderConditionView with another platform's states), so it is written in
// the plainest form the presenter's calls need: the Youzan shop, the time span by creation or update time, the platform state, cover, order
// codes, 添加网店 and 下载 with a progress bar. The download runs on a worker thread; the service's events come back through BeginInvoke.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.YZOrderPrint.DbEntity.Enum;
using jalrero.YZOrderPrint.DbEntity.ViewEntity;
using jalrero.YZOrderPrint.IPresenter;
using Renrafen.CommonUtil;

namespace jalrero.YZOrderPrint.View
{
    public class DownloadOfOrderDetailView : XtraForm
    {
        private readonly ComboBox cmbShop = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(90, 12), Width = 260 };
        private readonly DateTimePicker dtStart = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm", Location = new Point(90, 44), Width = 150 };
        private readonly DateTimePicker dtEnd = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm", Location = new Point(260, 44), Width = 150 };
        private readonly RadioButton rbCreate = new RadioButton { Text = "按下单时间", Checked = true, Location = new Point(90, 74), Width = 100 };
        private readonly RadioButton rbUpdate = new RadioButton { Text = "按更新时间", Location = new Point(200, 74), Width = 100 };
        private readonly ComboBox cmbState = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(90, 104), Width = 160 };
        private readonly CheckBox chkCover = new CheckBox { Text = "覆盖已下载的订单", Checked = true, Location = new Point(270, 104), Width = 160 };
        private readonly TextBox txtOrderCodes = new TextBox { Location = new Point(90, 136), Width = 320 };
        private readonly ProgressBar progressBar = new ProgressBar { Location = new Point(12, 172), Width = 400, Visible = false };
        private readonly Label lblInfo = new Label { Location = new Point(12, 200), Width = 400 };
        private readonly Button btnAddShop = new Button { Text = "添加网店", Location = new Point(360, 10), Width = 70 };
        private readonly Button btnDownload = new Button { Text = "下载", Location = new Point(260, 228), Width = 80 };
        private readonly Button btnClose = new Button { Text = "关闭", Location = new Point(350, 228), Width = 80 };
        private bool _autoClose;
        private bool _running;

        public DownloadOfOrderDetailView()
        {
            Text = "下载有赞订单";
            ClientSize = new Size(444, 264);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            AddLabel("网店", 16);
            AddLabel("时间", 48);
            AddLabel("方式", 78);
            AddLabel("订单状态", 108);
            AddLabel("订单号", 140);
            Controls.AddRange(new Control[] { cmbShop, dtStart, dtEnd, rbCreate, rbUpdate, cmbState, chkCover, txtOrderCodes, progressBar, lblInfo, btnAddShop, btnDownload, btnClose });
            // 平台的订单状态（多个以分号分隔，空为全部）
            cmbState.DisplayMember = "Name";
            cmbState.ValueMember = "Value";
            cmbState.DataSource = new List<Bean>
            {
                new Bean { Name = "待发货", Value = "WAIT_SELLER_SEND_GOODS" },
                new Bean { Name = "全部状态", Value = "" },
                new Bean { Name = "待付款", Value = "WAIT_BUYER_PAY" },
                new Bean { Name = "已发货", Value = "WAIT_BUYER_CONFIRM_GOODS" },
                new Bean { Name = "交易成功", Value = "TRADE_SUCCESS" },
                new Bean { Name = "交易关闭", Value = "TRADE_CLOSED" }
            };
            btnAddShop.Click += delegate { Presenter.CreateNewShop(); };
            btnDownload.Click += delegate { StartDownload(); };
            btnClose.Click += delegate { Close(); };
            Shown += delegate
            {
                if (_autoClose)
                {
                    StartDownload();
                }
            };
            FormClosing += delegate
            {
                if (_running)
                {
                    Presenter.Stop();
                }
            };
        }

        public IDownloadOfOrderDetailPresenter Presenter { get; set; }

        private void AddLabel(string text, int top)
        {
            Controls.Add(new Label { Text = text, Location = new Point(12, top), Width = 75 });
        }

        /// <summary>
        /// 网店、默认的时间段（最近一天）；给出订单号且只刷新这些订单时，打开后直接下载并关闭
        /// </summary>
        public void InitialView(IList<BeanWithImg> shops, int shopId, string orderCodes, bool onlyRefreshSelectedOrders)
        {
            RefreshShop(shops);
            if (shopId > 0)
            {
                cmbShop.SelectedValue = shopId.ToString();
            }
            dtEnd.Value = DateTime.Now;
            dtStart.Value = DateTime.Now.AddDays(-1);
            txtOrderCodes.Text = onlyRefreshSelectedOrders ? orderCodes : string.Empty;
            _autoClose = onlyRefreshSelectedOrders && !string.IsNullOrEmpty(orderCodes);
            progressBar.Visible = false;
            lblInfo.Text = string.Empty;
        }

        public void RefreshShop(IList<BeanWithImg> shops)
        {
            List<BeanWithImg> list = new List<BeanWithImg>();
            foreach (BeanWithImg shop in shops)
            {
                if (shop.Value != "0")
                {
                    list.Add(shop);
                }
            }
            cmbShop.DisplayMember = "Name";
            cmbShop.ValueMember = "Value";
            cmbShop.DataSource = list;
        }

        /// <summary>
        /// 窗口中的下载条件
        /// </summary>
        public OrderConditionEntity GetConditionValue()
        {
            OrderConditionEntity condition = new OrderConditionEntity();
            condition.ShopId = DataConvert.ToInt(cmbShop.SelectedValue);
            condition.State = DataConvert.ToString(cmbState.SelectedValue);
            condition.CreateOrUpdate = rbCreate.Checked ? DownloadTypeEnum.CreateTime.ToString() : DownloadTypeEnum.Update.ToString();
            condition.StartTime = dtStart.Value;
            condition.EndTime = dtEnd.Value;
            condition.OrderCodes = txtOrderCodes.Text.Trim();
            condition.IsSearchByCode = condition.OrderCodes.Length > 0;
            condition.IsCoverProperty = chkCover.Checked;
            return condition;
        }

        private void StartDownload()
        {
            OrderConditionEntity condition = GetConditionValue();
            if (condition.ShopId <= 0)
            {
                XtraMessageBox.Show("请先添加并选择有赞网店", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (!condition.IsSearchByCode && condition.StartTime >= condition.EndTime)
            {
                XtraMessageBox.Show("开始时间须早于结束时间", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            _running = true;
            btnDownload.Enabled = false;
            lblInfo.Text = "正在下载订单......";
            Thread worker = new Thread(() => Presenter.DownLoadOfOrderDetail(condition)) { IsBackground = true };
            worker.Start();
        }

        private void OnUi(Action action)
        {
            if (IsDisposed)
            {
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke(action);
            }
            else
            {
                action();
            }
        }

        public void InitialProgressBar(int total)
        {
            OnUi(() =>
            {
                progressBar.Maximum = Math.Max(total, 1);
                progressBar.Value = 0;
                progressBar.Visible = true;
            });
        }

        public void SetCurrentProgress(int downloadedCount, string info)
        {
            OnUi(() =>
            {
                progressBar.Value = Math.Min(Math.Max(downloadedCount, 0), progressBar.Maximum);
                lblInfo.Text = info;
            });
        }

        /// <summary>
        /// 下载完毕（errorMessage 非空时为失败原因）
        /// </summary>
        public void DownloadFinish(int successCount, int failCount, string errorMessage)
        {
            OnUi(() =>
            {
                _running = false;
                btnDownload.Enabled = true;
                lblInfo.Text = string.IsNullOrEmpty(errorMessage)
                    ? "下载完成：成功" + successCount + "个订单" + (failCount > 0 ? "，失败" + failCount + "个" : "")
                    : "下载失败：" + errorMessage;
                if (_autoClose && string.IsNullOrEmpty(errorMessage))
                {
                    Close();
                }
            });
        }
    }
}
