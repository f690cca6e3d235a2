 /*
  * Drives a scan-to-ship window: the scanned waybill number in the text box is looked up through
  * Presenter, each matching order is added as a row in the grid, and every order that can ship is
  * sent through Presenter. The flow is keystroke or timer, then SendItems, then GetAndCheckOrder,
  * ShowOrders and AutoSendOrders, and finally RefreshOrderView for each order sent. The code lists
  * and shop/image dictionaries persist across scans, so rescans are recognised and the result
  * counters accumulate for the life of the form. Presenter must be assigned before the first scan,
  * because every lookup and send goes through it.
  */
 using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.DbEntity;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.DbEntity.Vo;
using jalrero.PDDOrderPrint.IPresenter;
using jalrero.PDDOrderPrint.View.EntityMapping;
using Renrafen.CommonUtil;
using Renrafen.CommonUtil.Data;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.IO;
using StringUtil = Renrafen.CommonUtil.StringUtil;

namespace jalrero.PDDOrderPrint.View
{
    public partial class ScanCodeSendItemView : XtraForm
    {
        /// <summary>
        /// 解耦操作
        /// </summary>
        public IBatchSendItemPresenter Presenter { get; set; }

        /// <summary>
        /// Sound files are looked for in a Voice folder under the application directory;
        /// VoicePrompts skips any that are missing.
        /// </summary>
        private string _sendFail = AppConfig.CurrentDomainDirectory + "Voice\\发货失败提示音" + ".wav";
        private string _sendSuccessful = AppConfig.CurrentDomainDirectory + "Voice\\发货成功提示音" + ".wav";
        private string _notFoundOrder = AppConfig.CurrentDomainDirectory + "Voice\\订单不存在提示音" + ".wav";

        /// <summary>
        /// Every order code shown in the grid, used to spot a rescan of the same order; deleting a
        /// row removes its code here so it can be scanned again.
        /// </summary>
        private IList<string> orderCodeList = new List<string>();//展示的所有订单
        private IList<string> failCodeList = new List<string>();//失败的订单
        private IList<string> successCodeList = new List<string>();//成功的订单

        /// <summary>
        /// Codes of shown orders that failed the shipping checks; its count feeds lbCannotSend.
        /// </summary>
        private IList<string> cannotSendCodeList = new List<string>();//不可批量发货的订单
        /// <summary>
        /// Caches keyed by shop id and by platform id, filled by GetSysImg so each shop and
        /// platform icon is fetched from Presenter only once.
        /// </summary>
        private Dictionary<int, Sys_shop> dicShopIdAndShop = new Dictionary<int, Sys_shop>();
        private Dictionary<int, Image> dicSysIdAndImage = new Dictionary<int, Image>();
        /// <summary>
        /// True while AutoSendOrders is looping; the close handlers read it to ask before closing
        /// mid-send.
        /// </summary>
        public bool IsSendItem = false; //是否已经开始发货了

        public ScanCodeSendItemView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// Clears the grid, the labels and the input, and puts focus back in the text box so the
        /// next scan lands there.
        /// </summary>
        public void InitalView()
        {
            this.IsSendItem = false;
            lbResult.Text = "";
            lbCannotSend.Text = "";
            txtLogisticNo.Text = "";
            txtLogisticNo.Focus();
            btnCancel.Enabled = true;
            dgvOrders.Rows.Clear();
        }

        /// <summary>
        /// Both fields are static, so they are shared by every instance of this form.
        /// </summary>
        static bool _isSend = false;//是否正在发送，避免重复发送
        static int _tryCount = 0;
        Timer _timer;
        private void txtLogisticNo_KeyDown(object sender, KeyEventArgs e)
        {
            // The timer is created only when none is running, so it counts from the first
            // keystroke of a scan and later keys do not restart it.
            if (_timer == null || !_timer.Enabled)
            {
                _timer = new Timer();
                _timer.Interval = 500;
                _timer.Tick += new EventHandler(timer_Tick);
                _timer.Start();
            }

            // Enter sends at once and discards the timer, so the timer does not send the same text
            // again.
            if (e.KeyCode == Keys.Enter)
            {
                _timer.Stop();
                _timer.Dispose();
                _timer = null;
                //扫码枪发货
                this.SendItems();
            }
        }

        private void txtLogisticNo_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Lets input without a trailing Enter still be sent: starting from a count of 0, ticks at
        /// about 500 ms and 1000 ms raise it to 2, and the tick at about 1500 ms calls SendItems.
        /// </summary>
        void timer_Tick(object sender, EventArgs e)
        {
            // A send is already in progress, so this timer is dropped instead of starting a second
            // one.
            if (_isSend)
            {
                _timer.Stop();
                _timer.Dispose();
                _timer = null;
                return;
            }
            if (_tryCount >= 2)
            {
                this.SendItems();
                _timer.Stop();
                _timer.Dispose();
                _timer = null;
            }
            _tryCount++;
        }

        /// <summary>
        /// 扫码发货
        /// </summary>
        public void SendItems()
        {
            // _isSend stays true for the whole lookup and send, and resetting _tryCount makes the
            // next timer wait its full number of ticks again.
            _isSend = true;
            _tryCount = 0;//重置
            string logisticCode = txtLogisticNo.Text;
            if (!string.IsNullOrEmpty(logisticCode))
            {
                // Selecting the whole text makes the next scan replace this number rather than
                // append to it.
                txtLogisticNo.Focus();
                txtLogisticNo.SelectionStart = 0;
                txtLogisticNo.SelectionLength = txtLogisticNo.Text.Length;
                //根据运单号获取订单
                var orderList = ExcuteUseProgessBar.Excute("检测数据", GetAndCheckOrder, logisticCode) as IList<Bill_order>;
                // Only the orders that passed the checks in ShowOrders go on to AutoSendOrders.
                var sendList = ShowOrders(orderList);
                ExcuteUseProgessBar.Excute("发货", AutoSendOrders, sendList);
            }
            _isSend = false;
        }

        /// <summary>
        /// 根据运单号获取和检测订单
        /// </summary>
        /// <param name="parms"></param>
        /// <returns></returns>
        private object GetAndCheckOrder(params object[] parms)
        {
            // Runs inside ExcuteUseProgessBar, which passes the waybill number as the first
            // parameter.
            string logisticCode = DataConvert.ToString(parms[0]);
            return Presenter.GetOrderByLogisticNo(logisticCode);
        }

        /// <summary>
        /// 展示订单列表
        /// </summary>
        /// <param name="orderList"></param>
        private IList<Bill_order> ShowOrders(IList<Bill_order> orderList)
        {
            // Returns the sendable orders in scan order; if an exception occurs, whatever was
            // collected before it is still returned.
            IList<Bill_order> sendList = new List<Bill_order>();
            try
            {
                if (orderList != null && orderList.Count > 0)
                {
                    dgvOrders.SuspendLayout();
                    lbMatchOrderTips.Text = "运单号匹配的订单已添加到列表中";
                    lbMatchOrderTips.ForeColor = Color.DarkViolet;
                    foreach (var tempOrder in orderList)
                    {
                        // A code already in orderCodeList is a rescan: HandelRepeatOrder
                        // highlights its existing row and the order is skipped, so the grid holds
                        // at most one row per visible code.
                        if (!orderCodeList.Contains(tempOrder.Ordercode))
                        {
                            orderCodeList.Add(tempOrder.Ordercode);
                        }
                        else
                        {
                            if (HandelRepeatOrder(tempOrder))
                            {
                                continue;
                            }
                        }
                        // The row is added first so its index can supply the 1-based sequence
                        // number shown in the sort column.
                        int index = dgvOrders.Rows.Add();
                        var tempRow = dgvOrders.Rows[index];
                        tempRow.Cells["shopId"].Value = tempOrder.Shopid;
                        tempRow.Cells["orderId"].Value = tempOrder.Id;
                        tempRow.Cells["stateId"].Value = tempOrder.State;
                        tempRow.Cells["logisticsType"].Value = tempOrder.Logisticstype;
                        tempRow.Cells["isDelete"].Value = tempOrder.Isdelete;

                        tempRow.Cells["sort"].Value = (index + 1);
                        (tempRow.Cells["Sys"] as DataGridViewImageCell).Value = this.GetSysImg(tempOrder.Shopid);
                        if (dicShopIdAndShop.ContainsKey(tempOrder.Shopid))
                        {
                            tempRow.Cells["shop"].Value = dicShopIdAndShop[tempOrder.Shopid].Name;
                        }
                        tempRow.Cells["orderCode"].Value = tempOrder.Ordercode;
                        bool canSend = false;
                        // The void flag is checked before the state, so a voided order is refused
                        // whatever its state; only the today-ship state is sendable, and every
                        // other state is reported as already shipped.
                        if (tempOrder.Isdelete == 1)
                        {
                            tempRow.Cells["state"].Value = "不可发货，已作废";
                        }
                        else if (tempOrder.State == (int)OrderStateEnum.订单今日发货) //已付款待发货
                        {
                            canSend = true;
                            tempRow.Cells["state"].Value = "可发货";
                        }
                        else if (tempOrder.State == (int)OrderStateEnum.退款或无法发货)
                        {
                            tempRow.Cells["state"].Value = "不可发货,该订单退款中或已退款";
                        }
                        else
                        {
                            tempRow.Cells["state"].Value = "不可发货,该订单后台已发货";
                        }
                        tempRow.Cells["logisticsCompany"].Value = tempOrder.Logisticscompany;

                        tempRow.Cells["logisticsNo"].Value = tempOrder.Logisticsno;
                        tempRow.Cells["productName"].Value = tempOrder.Productname;
                        tempRow.Cells["buyerNick"].Value = tempOrder.Buyernick;
                        tempRow.Cells["receiverName"].Value = tempOrder.Receivername;
                        tempRow.Cells["isLogisticsPrinted"].Value = tempOrder.Islogisticsprinted == 1 ? "已打印" : "未打印";
                        tempRow.Cells["productNums"].Value = tempOrder.Nums;
                        tempRow.Cells["del"].Value = "删除";

                        tempRow.Tag = tempOrder;
                        tempRow.Selected = true;//设置当前选中行
                        // Scrolls so that about ten rows above the new one stay visible; for
                        // example, row index 15 makes row 5 the first one shown.
                        if (tempRow.Index > 10)
                        {
                            dgvOrders.FirstDisplayedScrollingRowIndex = tempRow.Index - 10;//设置视图起始显示行，刷新时，会重新设置，让当前行显示在列表的第一排位置
                        }
                        // Each refused order is shown in red, recorded once in cannotSendCodeList,
                        // and triggers the failure sound.
                        if (!canSend)
                        {
                            tempRow.Cells["state"].Style.ForeColor = Color.Red;
                            if (!cannotSendCodeList.Contains(tempOrder.Ordercode))
                            {
                                cannotSendCodeList.Add(tempOrder.Ordercode);
                            }
                            this.VoicePrompts(_sendFail);
                        }
                        else
                        {
                            // Stops the same order from being queued twice if the lookup returns
                            // it twice.
                            if (!sendList.Contains(tempOrder))
                            {
                                sendList.Add(tempOrder);
                            }
                        }
                    }
                    // The message counts every refused order since the form was created, not only
                    // those from this scan.
                    if (cannotSendCodeList != null && cannotSendCodeList.Count > 0)
                    {
                        this.lbCannotSend.Text = "有" + cannotSendCodeList.Count + "条订单不符合发货条件，不能进行发货。";
                    }
                    dgvOrders.ResumeLayout();
                }
                else
                {
                    // An empty or null lookup result changes only the hint and plays the not-found
                    // sound; nothing is added to the grid.
                    lbMatchOrderTips.Text = "没有找到与输入运单号匹配的订单";
                    lbMatchOrderTips.ForeColor = Color.Red;
                    this.VoicePrompts(_notFoundOrder);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("展示数据出错，原因：" + ex);
            }
            return sendList;
        }

        /// <summary>
        /// 处理重复的订单
        /// </summary>
        public bool HandelRepeatOrder(jalrero.PDDOrderPrint.DbEntity.Bill_order order)
        {
            // Matches on the text in the orderCode cell and selects only the first matching row;
            // returns false when no row has that code.
            bool isRepeat = false;
            for (int i = 0; i < dgvOrders.Rows.Count; i++)
            {
                if (DataConvert.ToString(dgvOrders.Rows[i].Cells["orderCode"].Value) == order.Ordercode)
                {
                    dgvOrders.Rows[i].Selected = true;
                    isRepeat = true;
                    break;
                }
            }
            return isRepeat;
        }

        /// <summary>
        /// 获取图片信息
        /// </summary>
        /// <param name="shopid"></param>
        private Image GetSysImg(int shopid)
        {
            // On a cache hit the platform icon is read through the shop's Sysid, which was stored
            // in dicSysIdAndImage together with the shop.
            if (dicShopIdAndShop.ContainsKey(shopid))
            {
                return dicSysIdAndImage[dicShopIdAndShop[shopid].Sysid];
            }
            // On a cache miss the shop and its platform icon are fetched and cached together, so
            // the indexing above finds both on the next call.
            var shopTemp = Presenter.GetShopById(shopid);
            if (shopTemp != null)
            {
                dicShopIdAndShop[shopid] = shopTemp;
                dicSysIdAndImage[shopTemp.Sysid] = Presenter.GetSysImage(shopTemp.Sysid);
                return dicSysIdAndImage[shopTemp.Sysid];
            }
            // When Presenter returns no shop, nothing is cached, and ShowOrders also leaves the
            // shop name cell empty.
            return null;
        }

        /// <summary>
        /// 自动发货订单
        /// </summary>
        /// <param name="parms">发货的所有订单（符合发货的订单，不符合发货的订单在集合没呆）</param>
        /// <returns></returns>
        private object AutoSendOrders(params object[] parms)
        {
            try
            {
                // Expects the list built by ShowOrders; a null or empty list sends nothing.
                var sendList = parms[0] as List<Bill_order>;
                // Sets the busy flag and disables Cancel while sending, and shows the Errors
                // column so failure messages can be seen.
                this.IsSendItem = true;
                btnCancel.Enabled = false;
                if (sendList != null && sendList.Count > 0)
                {
                    dgvOrders.Columns["Errors"].Visible = true;
                    for (int i = 0; i < sendList.Count; i++)
                    {
                        bool isSuccess = false;
                        Bill_order tempOrder = sendList[i];
                        string result = Presenter.ScanCodeSendItem(tempOrder);
                        // Presenter.ScanCodeSendItem returns null or empty on success and an error
                        // message on failure.
                        if (!string.IsNullOrEmpty(result))// 发货失败
                        {
                            if (!failCodeList.Contains(tempOrder.Ordercode))
                            {
                                failCodeList.Add(tempOrder.Ordercode);
                            }
                            // Each code is kept in only one of the two result lists, and the
                            // latest result wins; for example, an order that failed and then
                            // succeeds on a rescan moves from failCodeList to successCodeList.
                            if (successCodeList.Contains(tempOrder.Ordercode))
                            {
                                successCodeList.Remove(tempOrder.Ordercode);
                            }

                        }
                        else
                        {
                            isSuccess = true;
                            if (!successCodeList.Contains(tempOrder.Ordercode))
                            {
                                successCodeList.Add(tempOrder.Ordercode);
                            }
                            if (failCodeList.Contains(tempOrder.Ordercode))
                            {
                                failCodeList.Remove(tempOrder.Ordercode);
                            }
                        }
                        // The grid row and the summary are updated after each order, so progress
                        // shows while the loop is still running.
                        RefreshOrderView(tempOrder.Id, isSuccess, result);
                    }
                }
                this.IsSendItem = false;
                btnCancel.Enabled = true;
            }
            catch (Exception ex)
            {
                Log.WriteLog("发货失败，原因：" + ex);
            }
            // Always returns true, even after a logged exception.
            return true;
        }

        /// <summary>
        /// 刷新订单，控制界面显示
        /// </summary>
        /// <param name="currentOrderId">当前订单Id</param>
        /// <param name="isSuccess">当前订单发货是否成功</param>
        /// <param name="result">消息体</param>
        public void RefreshOrderView(int currentOrderId, bool isSuccess, string result)
        {
            dgvOrders.SuspendLayout();
            foreach (DataGridViewRow row in dgvOrders.Rows)
            {
                // Rows are matched by the hidden orderId cell, and only the first match is
                // updated.
                if (DataConvert.ToInt(row.Cells["orderId"].Value) == currentOrderId)
                {
                    if (isSuccess)
                    {
                        row.Cells["state"].Value = "发货成功";
                        row.Cells["Errors"].Value = "";
                        // The hidden stateId cell is updated to the shipped value so the row
                        // matches its new state text.
                        row.Cells["stateId"].Value = (int)OrderStateEnum.已经发货;
                        this.VoicePrompts(_sendSuccessful);
                    }
                    else
                    {
                        row.Cells["state"].Value = "发货失败";
                        row.Cells["state"].Style.ForeColor = Color.Red;
                        row.Cells["Errors"].Value = result;
                        row.Cells["Errors"].Style.ForeColor = Color.Red;
                        this.VoicePrompts(_sendFail);
                    }
                    break;
                }
            }

            lbResult.Visible = true;

            // The counts are distinct order codes across all scans; for example, 3 successes and 1
            // failure give 共 4 条…成功发货3条,失败1条.
            lbResult.Text = "共 " + (successCodeList.Count + failCodeList.Count) + " 条订单已执行发货,成功发货" + successCodeList.Count + "条,失败" + failCodeList.Count + "条";
            dgvOrders.ResumeLayout();
        }

        /// <summary>
        /// 语音提示
        /// </summary>
        public void VoicePrompts(string path)
        {
            // A missing sound file is skipped silently; SoundPlayer.Play does not block the UI
            // while the sound plays.
            if (File.Exists(path))
            {
                var play = new System.Media.SoundPlayer(path);
                play.Play();
            }
        }

        private void dgvOrders_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Clicks on header cells, where an index is -1, are ignored.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }
            // Only a plain left click on the del column removes a row; Shift-click and Ctrl-click
            // are left to the grid's own selection handling.
            if (e.Button == MouseButtons.Left
                && ModifierKeys != Keys.Shift
                && ModifierKeys != Keys.Control
                && this.dgvOrders.Columns[e.ColumnIndex].Name == "del")
            {
                var currentOrder = this.dgvOrders.Rows[e.RowIndex].Tag as Bill_order;
                // The code is removed from orderCodeList so the order can be added again by
                // scanning; the success and failure counters are not changed.
                if (this.orderCodeList.Contains(currentOrder.Ordercode))
                {
                    this.orderCodeList.Remove(currentOrder.Ordercode);
                }
                this.dgvOrders.Rows.RemoveAt(e.RowIndex);
            }
        }

        #region 关闭窗体
        private void ScanCodeSendItemView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing during a send needs a Yes to the prompt; any other answer cancels the close.
            if (this.IsSendItem && XtraMessageBox.Show("当前正在发货,您确定要停止吗？", "操作提示", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                e.Cancel = true;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.CloseView();
        }

        public void CloseView()
        {
            // Asks for confirmation only while a send is running; otherwise the form closes at
            // once.
            if (this.IsSendItem)
            {
                if (XtraMessageBox.Show("当前正在发货,您确定要停止吗？", "操作提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    this.Close();
                }
            }
            else
            {
                this.Close();
            }
        }
        #endregion

    }
}
