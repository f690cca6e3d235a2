/*
 * Shows the batch-rating form: a grid of orders handed in by the presenter, plus a star level and
 * rating text that can be prefilled from a saved template. Pressing the rate button checks the
 * text and gathers the rows that are still eligible. It then stores the chosen level and text back
 * into the current template and passes the orders to Presenter.TradeRate. The presenter reports
 * back through InitialView, SetProgress and RefreshOrderView. InitialView sets the shared
 * IsTradeRate flag, which makes Cancel and closing the form ask before stopping. Presenter must be
 * assigned before BindView runs, because BindView reads templates through it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.BBOrderPrint.DbEntity;
using jalrero.BBOrderPrint.IPresenter;

using Renrafen.ToolBox.Tool;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using System.Collections;
using jalrero.DbEntity;
namespace jalrero.BBOrderPrint.View
{
    public partial class BatchTradeRateView : XtraForm
    {
        #region Fields (4) 

        /// <summary>
        /// 正在评价
        /// </summary>
        public bool IsTradeRate;
        /// <summary>
        /// Used by BindView, the rate button, Cancel, closing and the template button, so it must
        /// be set before any of them run.
        /// </summary>
        public IBatchTradeRatePresenter Presenter;
        /// <summary>
        /// Begins as an empty template. BindView replaces it only when at least one template
        /// exists, and the rate button saves it back before rating starts.
        /// </summary>
        BBOrderPrint.DbEntity.Bill_appraiseTemplate currentTemplate = new BBOrderPrint.DbEntity.Bill_appraiseTemplate();
        #endregion Fields 

        #region Constructors (1) 

        public BatchTradeRateView()
        {
            InitializeComponent();
            renrafenProgressBar.Visible = false;
            lblMes1.Text = "";
            this.Icon = ToolServer.ToolBoxIcon;
            // Keeps the grid to exactly the bound orders, so the row loops and the 序号 numbering
            // see no blank new-entry row.
            dgvOrders.AllowUserToAddRows = false;
        }

        #endregion Constructors 

        #region Methods (13) 

        /// <summary>
        /// 清理资源
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Releases designer components only when called from Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Methods 

        #region IBatchTradeRate 成员

        /// <summary>
        /// Returns the form to its idle state and then fills it. With a null or empty list, both
        /// buttons are disabled and the method returns before the grid or templates are touched.
        /// </summary>
        public void BindView(int cannotTradeRateCount, IList<BatchTradeRateViewEntity> listItem)
        {
            renrafenProgressBar.Visible = false;
            lblMes1.Text = "";
            lblMes1.Visible = false;
            btnTrade.Enabled = true;
            btnCancel.Enabled = true;
            if (listItem == null || listItem.Count == 0)
            {
                btnTrade.Enabled = false;
                btnCancel.Enabled = false;
                XtraMessageBox.Show("没有待评价的订单", "操作提示");
                return;
            }
            if (cannotTradeRateCount > 0)
            {
                // For example, a count of 5 gives "共有5条订单不符合批量评价的条件，不能进行评价"; a count of 0 or less
                // blanks the label.
                lblCannotTrade.Text = "共有" + cannotTradeRateCount + "条订单不符合批量评价的条件，不能进行评价";
            }
            else
            {
                lblCannotTrade.Text = "";
            }
            int rowIndex = 0;
            // Rebinding starts from an empty grid, so rows from an earlier call are not kept
            // alongside the new ones.
            dgvOrders.Rows.Clear();
            DataGridViewRow row;
            DataGridViewImageCell cell;
            foreach (BatchTradeRateViewEntity item in listItem)
            {
                rowIndex = dgvOrders.Rows.Add();
                row = dgvOrders.Rows[rowIndex];
                row.Cells["orderId"].Value = item.OrderId;
                // Rows.Add returns the new index, so the first order gets 序号 1, the second 2, and
                // so on.
                row.Cells["sort"].Value = rowIndex + 1;
                cell = (DataGridViewImageCell)row.Cells["Sys"];
                cell.Value = item.SysImage;
                row.Cells["shop"].Value = item.ShopName;
                row.Cells["shopId"].Value = item.ShopId;
                row.Cells["orderCode"].Value = item.OrderCode;
                row.Cells["productName"].Value = item.ItemName;
                row.Cells["buyerNick"].Value = item.BuyerNick;
                row.Cells["state"].Value = item.OrderState;
                row.Cells["stateId"].Value = item.OrderStateId;
                row.Cells["appraiseState"].Value = item.appraiseName;
                row.Cells["appraiseStateId"].Value = item.appraiseStateId;
            }


            // Picks the first template flagged IsDefault, or else the first in the list. If no
            // templates come back, currentTemplate and both inputs keep their earlier values.
            IList<Bill_appraiseTemplate> list = Presenter.GetAllTemplate();
            if (list != null && list.Count > 0)
            {
                currentTemplate = null;
                foreach (var item in list)
                {
                    if (item.IsDefault)
                    {
                        currentTemplate = item;
                        break;
                    }
                }
                if (currentTemplate == null)
                {
                    currentTemplate = currentTemplate = list[0];
                }
                // Levels 1–4 select the matching star text. Any other value, such as 0 or 5,
                // selects 5星.
                if (currentTemplate.Appraiselevel == 1)
                {
                    cmbTrade.Text = "1星";
                }
                else if (currentTemplate.Appraiselevel == 2)
                {
                    cmbTrade.Text = "2星";
                }
                else if (currentTemplate.Appraiselevel == 3)
                {
                    cmbTrade.Text = "3星";
                }
                else if (currentTemplate.Appraiselevel == 4)
                {
                    cmbTrade.Text = "4星";
                }
                else
                {
                    cmbTrade.Text = "5星";
                }
                rtbContent.Text = currentTemplate.Appraisecontent;
            }

            
        }
        /// <summary>
        /// 批量评价
        /// </summary>
        private void btnTrade_Click(object sender, EventArgs e)
        {
            // Sends only orders that are still eligible, and passes the same trimmed text that was
            // validated.
            IList<Bill_order> tradeRateTradList = new List<Bill_order>();
            Bill_order orders = null;
            if (rtbContent.Text.Trim() == "")
            {
                XtraMessageBox.Show("请输入评价内容", "操作提示");
                return;
            }
            // An empty message means the text passed the length and content checks.
            string message=IsContentValidate(rtbContent.Text.Trim());
            if(message.Length>0)
            {
                XtraMessageBox.Show(message, "操作提示");return;
            }
            int orderState = 0;
            int appraiseState = 0;
            int shopid = 0;
            string ordercode = "";
            int id=0 ;
            foreach (DataGridViewRow row in dgvOrders.Rows)
            {
                orderState = DataConvert.ToInt(row.Cells["stateId"].Value);
                // A row is sent only when stateId is 3 and appraiseStateId is neither 2 nor 3. For
                // example, stateId 3 with appraiseStateId 1 is sent, but stateId 3 with
                // appraiseStateId 2 is skipped.
                if (orderState == 3)//交易成功
                {
                    appraiseState = DataConvert.ToInt(row.Cells["appraiseStateId"].Value);
                    //评价状态为未评价0 ，未评价买家的1
                    if (appraiseState != 3 && appraiseState!=2)
                    {
                        shopid = DataConvert.ToInt(row.Cells["shopId"].Value);
                        ordercode = row.Cells["orderCode"].Value.ToString();
                        id = DataConvert.ToInt(row.Cells["orderId"].Value.ToString());
                        // The presenter receives just Id, Shopid and Ordercode for each order; the
                        // other grid columns are not passed on.
                        orders = new Bill_order();
                        orders.Id = id;
                        orders.Shopid = shopid;
                        orders.Ordercode = ordercode;
                        tradeRateTradList.Add(orders);
                    }

                }
            }
            if (tradeRateTradList.Count == 0)
            {
                XtraMessageBox.Show("暂时没有能够评价的订单", "操作提示");
                return;
            }
            // The star text maps to the enum, 1星 to VeryBad through 4星 to Good. 5星, or any other
            // text, gives VeryGood.
            AppraiseLevelEnum appraiseLevel = AppraiseLevelEnum.VeryGood;
            if (cmbTrade.Text == "1星")
            {
                appraiseLevel = AppraiseLevelEnum.VeryBad;
            }
            else if (cmbTrade.Text == "2星")
            {
                appraiseLevel = AppraiseLevelEnum.Bad;
            }
            else if (cmbTrade.Text == "3星")
            {
                appraiseLevel = AppraiseLevelEnum.General;
            }
            else if (cmbTrade.Text == "4星")
            {
                appraiseLevel = AppraiseLevelEnum.Good;
            }
            else
            {
                appraiseLevel = AppraiseLevelEnum.VeryGood;
            }
            // The template is saved before rating begins, so the next BindView preselects this
            // level and text.
            if (currentTemplate != null)
            {
                currentTemplate.Appraiselevel =(int)appraiseLevel;
                currentTemplate.Appraisecontent = rtbContent.Text.Trim();
                currentTemplate.Modifytime = DateTime.Now;
                Presenter.SaveTemplate(currentTemplate);
            }


            Presenter.TradeRate(tradeRateTradList, appraiseLevel, rtbContent.Text.Trim());
        }

        /// <summary>
        /// 取消
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // During a run, Cancel only offers to stop the run and leaves the form open. Otherwise
            // it closes the form.
            if (IsTradeRate)//正在评价
            {
                DialogResult dlRst = XtraMessageBox.Show("当前正在评价,您确定要停止吗？", "操作提示", MessageBoxButtons.YesNo);
                if (dlRst == DialogResult.Yes)
                {
                    Presenter.StopTradeRate();
                }
            }
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// 窗体关闭
        /// </summary>
        private void BatchTradeRateView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // During a run, answering Yes stops rating and lets the close go ahead, while No
            // cancels the close. When no run is active, the form closes without asking.
            if (IsTradeRate)//正在评价
            {
                DialogResult dlRst = XtraMessageBox.Show("当前正在评价,您确定要停止吗？", "操作提示", MessageBoxButtons.YesNo);
                if (dlRst == DialogResult.Yes)
                {
                   
                    Presenter.StopTradeRate();
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Marks the start of a run. Setting IsTradeRate turns on the stop prompts, and disabling
        /// the rate button blocks a second run until RefreshOrderView enables it again.
        /// </summary>
        public void InitialView(String taskInfo, int maxValue, int minValue)
        {
            IsTradeRate = true;            
            btnTrade.Enabled = false;
            btnCancel.Enabled = true;
            renrafenProgressBar.Show();
            renrafenProgressBar.Initial(taskInfo, maxValue, minValue);

        }

        public void SetProgress(int curValue, String progressInfo)
        {
            renrafenProgressBar.SetCurrentProgress(curValue, progressInfo);
            // lblMes1 stays hidden from BindView until RefreshOrderView shows it, so this text
            // appears once the run ends.
            lblMes1.Text = progressInfo;
        }

        /// <summary>
        /// Matches each result to grid rows by orderId. A success writes the returned AppraiseState
        /// into appraiseStateId, so a later click skips that row if the value is 2 or 3. A failure
        /// shows the error in red and leaves appraiseStateId unchanged, so the row is sent again on
        /// the next click.
        /// </summary>
        public void RefreshOrderView(List<TradeRateStateEntity> listTradeState)
        {
            renrafenProgressBar.Visible = false;
            lblMes1.Visible = true;
            btnTrade.Enabled = true;
            btnCancel.Enabled = true;
            int orderId = 0;
            foreach (TradeRateStateEntity state in listTradeState)
            {
                foreach (DataGridViewRow row in dgvOrders.Rows)
                {
                    orderId = DataConvert.ToInt(row.Cells["orderId"].Value);
                    if (orderId == state.orderId)
                    {
                        if (state.Success)
                        {
                            row.Cells["appraiseState"].Value = "评价成功";
                            row.Cells["appraiseStateId"].Value = state.AppraiseState;
                        }
                        else
                        {
                            row.Cells["appraiseState"].Value = state.Errors;
                            row.Cells["appraiseState"].Style.ForeColor = System.Drawing.Color.Red;
                        }
                    }
                }
            }

        }
        #endregion

        /// <summary>
        /// The dialog gets currentTemplate and the full template list. After OK, Tag is read only
        /// when currentTemplate is null. Otherwise the level and text are reread from the same
        /// instance that was passed to the dialog.
        /// </summary>
        private void btnTemplate_Click(object sender, EventArgs e)
        {
            SelectTradeRateTemplateView view = new SelectTradeRateTemplateView(currentTemplate);
            view.Presenter = this.Presenter;
            IList<BBOrderPrint.DbEntity.Bill_appraiseTemplate> list = Presenter.GetAllTemplate();
            view.BindView(list);
            DialogResult rst = view.ShowDialog();
            if (rst == DialogResult.OK)
            {
                if (currentTemplate == null)
                {
                    currentTemplate = view.Tag as Bill_appraiseTemplate;
                }
                if (currentTemplate != null)
                {
                    if (currentTemplate.Appraiselevel == 1)
                    {
                        cmbTrade.Text = "1星";
                    }
                    else if (currentTemplate.Appraiselevel == 2)
                    {
                        cmbTrade.Text = "2星";
                    }
                    else if (currentTemplate.Appraiselevel == 3)
                    {
                        cmbTrade.Text = "3星";
                    }
                    else if (currentTemplate.Appraiselevel == 4)
                    {
                        cmbTrade.Text = "4星";
                    }
                    else
                    {
                        cmbTrade.Text = "5星";
                    }
                    rtbContent.Text = currentTemplate.Appraisecontent;
                }
            }

        }
        #region 批量评价合法性验证
        /// <summary>
        /// Returns an empty string for empty or acceptable text, and otherwise a combined error
        /// message.
        /// </summary>
        private string IsContentValidate(string content)
        {
            string errorInfo = string.Empty;
            string errorMore = string.Empty;

            #region 内容长度判断
            if (string.IsNullOrEmpty(content)) return errorInfo;
            // The limit counts bytes in Encoding.Default, not characters. 300 bytes equals 150
            // Chinese characters when the system code page stores each one in two bytes.
            byte[] data = System.Text.Encoding.Default.GetBytes(content);
            if (data.Length > 300) errorInfo = "评价内容不能超过150个汉字";
            #endregion

            #region 内容规则判断
            //URL
            string strRegex = @"http://|ftp://|https://|www.|.com|.cn|.net";
            System.Text.RegularExpressions.Regex re1 = new System.Text.RegularExpressions.Regex(strRegex, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            if (re1.Match(content).Success) errorMore = "浏览器地址(URL),";
            //JS
            strRegex = @"<script[\s\S]+</script *>|<script>|</script>";
            // Matches a whole script element or a lone opening or closing script tag, ignoring
            // case.
            System.Text.RegularExpressions.Regex re2 = new System.Text.RegularExpressions.Regex(strRegex, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            if (re2.Match(content).Success) errorMore += "脚本语句,";


            // Each found item ends in a comma. With only a URL the result is "评价内容不能包含浏览器地址(URL)".
            // When the text is also too long, the length message is followed directly by
            // "不能包含浏览器地址(URL)".
            if (errorInfo == string.Empty)
            {
                if (errorMore != string.Empty) errorInfo = "评价内容不能包含" + errorMore;
            }
            else
            {
                if (errorMore != string.Empty) errorInfo = errorInfo + "不能包含" + errorMore;
            }
            #endregion

            // Removes the comma left after the last listed item.
            return errorInfo.TrimEnd(',');
        }
        #endregion
    }
}
