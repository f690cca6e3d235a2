/*
 * Shows a list of orders for batch appraisal and lets the user pick a star rating and comment
 * text, either typed or taken from a template. The text is checked, and the eligible orders are
 * then passed to the presenter. Presenter must be assigned before BindView, which calls
 * Presenter.GetAllTemplate to fill the grid and preselect a template. btnTrade_Click gathers
 * qualifying rows, saves the template and calls Presenter.TradeRate. InitialView, SetProgress and
 * RefreshOrderView are public methods for showing a run's progress and per-order results.
 * IsTradeRate becomes true in InitialView; the cancel button and form closing both read it to
 * decide whether to ask about calling Presenter.StopTradeRate.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.PDDOrderPrint.View
{
    /// <summary>
    /// 批量评价界面
    /// </summary>
    public partial class BatchTradeRateView : XtraForm
    {
        //部分主窗口需要根据该属性是否正在进行评价操作
        public bool IsTradeRate = false;
        //评价的功能由presenter来负责
        public IBatchTradeRatePresenter Presenter;
        //当前评价模板
        Bill_appraiseTemplate currentTemplate = new Bill_appraiseTemplate();
 

        public BatchTradeRateView()
        {
            InitializeComponent();
            // The progress bar stays hidden until InitialView starts a run.
            renrafenProgressBar.Visible = false;
            // Clears the sample text set in the designer.
            lblMes1.Text = "";
            this.Icon = ToolServer.ToolBoxIcon;
            // Keeps Rows limited to the order rows added by BindView, which btnTrade_Click and
            // RefreshOrderView iterate over.
            this.dgvOrders.AllowUserToAddRows = false;
        }

        /// <summary>
        /// 绑定显示评价订单信息
        /// </summary>
        public void BindView(int cannotTradeRateCount,IList<BatchTradeRateViewEntity> listItem)
        {
            // Resets the controls so the form can be bound again after an earlier run.
            renrafenProgressBar.Visible = false;
            lblMes1.Text = "";
            lblMes1.Visible = false;
            this.btnTrade.Enabled = true;
            this.btnCancel.Enabled = true;
            // On a null or empty list, both buttons are disabled and the grid and template
            // controls are left as they were.
            if (listItem == null || listItem.Count == 0)
            {
                this.btnTrade.Enabled = false;
                this.btnCancel.Enabled = false;
                XtraMessageBox.Show("没有待评价的订单", "操作提示");
                return;
            }
            if (cannotTradeRateCount > 0)
            {
                lblCannotTrade.Text = "共有" + cannotTradeRateCount.ToString() + "条订单不符合批量评价的条件，不能进行评价";
            }
            else
            {
                lblCannotTrade.Text = "";
            }
            int idx = 0;
            // Clearing first means rebinding replaces rows instead of appending to them.
            this.dgvOrders.Rows.Clear();
            foreach (BatchTradeRateViewEntity entity in listItem)
            {
                idx = this.dgvOrders.Rows.Add();
                DataGridViewRow row = this.dgvOrders.Rows[idx];
                row.Cells["orderId"].Value = entity.OrderId;
                // Rows.Add returns a zero-based index, so the sequence column is one-based: the
                // third order gets index 2 and shows 3.
                row.Cells["sort"].Value = idx + 1;
                ((DataGridViewImageCell)row.Cells["Sys"]).Value = entity.SysImage;
                row.Cells["shop"].Value = entity.ShopName;
                row.Cells["shopId"].Value = entity.ShopId;
                row.Cells["orderCode"].Value = entity.OrderCode;
                row.Cells["productName"].Value = entity.ItemName;
                row.Cells["buyerNick"].Value = entity.BuyerNick;
                row.Cells["state"].Value = entity.OrderState;
                row.Cells["stateId"].Value = entity.OrderStateId;
                row.Cells["appraiseState"].Value = entity.appraiseName;
                row.Cells["appraiseStateId"].Value = entity.appraiseStateId;
            }
            //显示评价需要模板的数据
            IList<Bill_appraiseTemplate> listTemplate = this.Presenter.GetAllTemplate();
            // With no templates, currentTemplate keeps its previous value (at first the empty
            // object created at field initialisation), and the rating and text controls are not
            // changed.
            if (listTemplate != null && listTemplate.Count > 0)
            {
                // Set to null so the null check after the loop shows whether any template was
                // marked default; the first default found is used.
                this.currentTemplate = null;
                foreach (Bill_appraiseTemplate template in listTemplate)
                {
                    if (template.IsDefault)
                    {
                        this.currentTemplate = template;
                        break;
                    }
                }
                if (currentTemplate == null)
                {
                    // If no template is marked default, the first one in the list is used.
                    this.currentTemplate = currentTemplate = listTemplate[0];
                }
                // Only levels ONE to FOUR map to their own entry; any other value shows 5星.
                if (this.currentTemplate.Appraiselevel == (int)AppraiseLevelEnum.ONE)
                {
                    this.cmbTrade.Text = "1星";
                }
                else if (this.currentTemplate.Appraiselevel == (int)AppraiseLevelEnum.TWO)
                {
                    this.cmbTrade.Text = "2星";
                }
                else if (this.currentTemplate.Appraiselevel == (int)AppraiseLevelEnum.THREE)
                {
                    this.cmbTrade.Text = "3星";
                }
                else if (this.currentTemplate.Appraiselevel == (int)AppraiseLevelEnum.FOUR)
                {
                    this.cmbTrade.Text = "4星";
                }
                else
                {
                    this.cmbTrade.Text = "5星";
                }
                this.rtbContent.Text = this.currentTemplate.Appraisecontent;
            }
        }
        #region 控件事件

        /// <summary>
        /// 对选择的订单进行评价
        /// </summary>
        private void btnTrade_Click(object sender, EventArgs e)
        {
            IList<Bill_order> listOrder = new List<Bill_order>();
            Bill_order order = null;
            // Blank or whitespace-only text is rejected before IsContentValidate runs, because
            // that method treats empty input as valid.
            if (this.rtbContent.Text.Trim() == "")
            {
                XtraMessageBox.Show("请输入评价内容", "操作提示");
                return;
            }
            // An empty return means the text passed; otherwise it holds the message to show.
            string invalidMes = this.IsContentValidate(this.rtbContent.Text.Trim());
            if (invalidMes.Length > 0)
            {
                XtraMessageBox.Show(invalidMes ?? "", "操作提示");
                return;
            }
            //获取订单用来评价的数据
            foreach (DataGridViewRow row in this.dgvOrders.Rows)
            {
                // Only rows whose order state id converts to 3 are considered; other rows are
                // skipped without notice.
                if (DataConvert.ToInt(row.Cells["stateId"].Value) == 3)
                {
                    int appraiseState = DataConvert.ToInt(row.Cells["appraiseStateId"].Value);
                    //买家信用订单需要手工评价 拼多多有买家评价（2）和卖家评价（3）
                    if (appraiseState != 3 && appraiseState != 2)
                    {
                        // Each Bill_order carries only the id, shop id and order code taken from
                        // the hidden columns.
                        int shopId = DataConvert.ToInt(row.Cells["shopId"].Value);
                        string orderCode = row.Cells["orderCode"].Value.ToString();
                        int orderId = DataConvert.ToInt(row.Cells["orderId"].Value.ToString());
                        order = new Bill_order();
                        order.Id = orderId;
                        order.Shopid = shopId;
                        order.Ordercode = orderCode;
                        listOrder.Add(order);
                    }
                }
            }
            // If no row qualifies, no template is saved and the presenter is not called.
            if (listOrder.Count == 0)
            {
                XtraMessageBox.Show("暂时没有能够评价的订单", "操作提示");
                return;
            }
            //获取评价的参数
            AppraiseLevelEnum appraiseLevel = AppraiseLevelEnum.FIVE;
            // Reverses the level mapping used in BindView; any text other than 1星 to 4星 gives
            // FIVE.
            if (this.cmbTrade.Text == "1星")
            {
                appraiseLevel = AppraiseLevelEnum.ONE;
            }
            else if (this.cmbTrade.Text == "2星")
            {
                appraiseLevel = AppraiseLevelEnum.TWO;
            }
            else if (this.cmbTrade.Text == "3星")
            {
                appraiseLevel = AppraiseLevelEnum.THREE;
            }
            else if (this.cmbTrade.Text == "4星")
            {
                appraiseLevel = AppraiseLevelEnum.FOUR;
            }
            else
            {
                appraiseLevel = AppraiseLevelEnum.FIVE;
            }
            //保存当前使用模板
            if (this.currentTemplate != null)
            {
                // Writes the chosen level and trimmed text into the current template and saves it
                // before the rating request. If no templates existed, this saves the empty object
                // created at field initialisation.
                this.currentTemplate.Appraiselevel = (int)appraiseLevel;
                this.currentTemplate.Appraisecontent = this.rtbContent.Text.Trim();
                this.currentTemplate.Modifytime = System.DateTime.Now;
                Presenter.SaveTemplate(currentTemplate);
            }
            // The same trimmed text that was validated is passed on.
            Presenter.TradeRate(listOrder, appraiseLevel, this.rtbContent.Text.Trim());
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // While a run is active, the button asks whether to stop the run instead of closing;
            // the form stays open either way.
            if (this.IsTradeRate)
            {
                DialogResult result = XtraMessageBox.Show("当前正在评价,您确定要停止吗？", "操作提示", MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes)
                {
                    Presenter.StopTradeRate();
                }
            }
            else
            {
                this.Close();
            }
        }


        #endregion  

        private void BatchTradeRateView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // During a run, declining the prompt cancels the close; accepting calls StopTradeRate
            // and lets the form close. When no run is active, the form closes without a prompt.
            if (IsTradeRate)
            {
                DialogResult result = XtraMessageBox.Show("当前正在评价,您确定要停止吗？", "操作提示", MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes)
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
        /// 绑定显示进度信息
        /// </summary>
        /// <param name="taskInfo"></param>
        /// <param name="maxValue"></param>
        /// <param name="minValue"></param>
        public void InitialView(string taskInfo, int maxValue, int minValue = 0)
        {
            // Marks a run as active so that cancel and close ask first, and disables the rate
            // button so the batch cannot be submitted twice.
            IsTradeRate = true;
            this.btnCancel.Enabled = true;
            this.btnTrade.Enabled = false;
            this.renrafenProgressBar.Show();
            this.renrafenProgressBar.Initial(taskInfo, maxValue, minValue);
        }

        /// <summary>
        /// 设置显示进度
        /// </summary>
        public void SetProgress(int curValue, string progressInfo)
        {
            this.renrafenProgressBar.SetCurrentProgress(curValue, progressInfo);
            // Mirrors the progress text into lblMes1; BindView hides this label and
            // RefreshOrderView shows it again.
            this.lblMes1.Text = progressInfo;
        }
        /// <summary>
        /// 刷新订单评价状态
        /// </summary>
        /// <param name="listTradeState"></param>
        public void RefreshOrderView(List<TradeRateStateEntity> listTradeState)
        {
            renrafenProgressBar.Visible = false;
            lblMes1.Visible = true;
            this.btnTrade.Enabled = true;
            this.btnCancel.Enabled = true;

            // For each result, every row is scanned, and every row with a matching order id is
            // updated.
            foreach (TradeRateStateEntity entity in listTradeState)
            {
                foreach (DataGridViewRow row in this.dgvOrders.Rows)
                {
                    if (DataConvert.ToInt(row.Cells["orderId"].Value) == entity.orderId)
                    {
                        if (entity.Success)
                        {
                            row.Cells["appraiseState"].Value = "评价成功";
                            // The returned state replaces the hidden state id; if it is 2 or 3,
                            // btnTrade_Click skips this row on a later click.
                            row.Cells["appraiseStateId"].Value = entity.AppraiseState;
                        }
                        else
                        {
                            // On failure, the error text is shown in red and appraiseStateId is
                            // left unchanged, so the row still qualifies on the next click.
                            row.Cells["appraiseState"].Value = entity.Errors;
                            row.Cells["appraiseState"].Style.ForeColor = Color.Red;
                        }
                    }
                }
            }
        }

        #region 依赖的方法

        private void btnTemplate_Click(object sender, EventArgs e)
        {
            // The dialog gets the current template and the full template list.
            SelectTradeRateTemplateView selectView = new SelectTradeRateTemplateView(this.currentTemplate);
            selectView.Presenter = Presenter;
            IList<Bill_appraiseTemplate> listTemplate = Presenter.GetAllTemplate();
            selectView.BindView(listTemplate);
            if (selectView.ShowDialog() == DialogResult.OK)
            {
                // After OK, the Tag value is used only when no template is held; an existing
                // currentTemplate object is kept and its fields are read again below.
                if (this.currentTemplate == null)
                {
                    this.currentTemplate = selectView.Tag as Bill_appraiseTemplate;
                }
                if (this.currentTemplate != null)
                {
                    // Same level-to-text mapping as in BindView.
                    if (this.currentTemplate.Appraiselevel == (int)AppraiseLevelEnum.ONE)
                    {
                        this.cmbTrade.Text = "1星";
                    }
                    else if (this.currentTemplate.Appraiselevel == (int)AppraiseLevelEnum.TWO)
                    {
                        this.cmbTrade.Text = "2星";
                    }
                    else if (this.currentTemplate.Appraiselevel == (int)AppraiseLevelEnum.THREE)
                    {
                        this.cmbTrade.Text = "3星";
                    }
                    else if (this.currentTemplate.Appraiselevel == (int)AppraiseLevelEnum.FOUR)
                    {
                        this.cmbTrade.Text = "4星";
                    }
                    else
                    {
                        this.cmbTrade.Text = "5星";
                    }
                    this.rtbContent.Text = this.currentTemplate.Appraisecontent;
                }
            }
        }

        /// <summary>
        /// 判断评价内容是否有效
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        private string IsContentValidate(string content)
        {
            // Returns an empty string for valid or empty content; otherwise returns a combined
            // message.
            string mes = string.Empty;
            string noAllow = string.Empty;
            if (string.IsNullOrEmpty(content))
            {
                return mes;
            }
            //评价长度不能超过150个汉字或300个字节
            if (Encoding.Default.GetBytes(content).Length > 300)
            {
                // The limit counts bytes in Encoding.Default. With a two-byte code page such as
                // GBK, 150 Chinese characters give exactly 300 bytes and pass, while 151 give 302
                // and fail.
                mes = "评价内容不能超过150个汉字";
            }
            // Case-insensitive substring match, so text such as ".com" anywhere in the content is
            // rejected.
            string strReg = @"http://|ftp://|https://|www\.|\.com|\.cn|\.net";
            if (Regex.Match(content, strReg, RegexOptions.IgnoreCase).Success)
            {
                noAllow = "浏览器地址(URL),";
            }
            // Catches a complete script element as well as a lone opening or closing script tag.
            strReg = @"<script[\s\S]+</script *>|<script>|</script>";
            if (Regex.Match(content, strReg, RegexOptions.IgnoreCase).Success)
            {
                noAllow += "脚本语句,";
            }
            //组合错误信息
            if (mes == string.Empty)
            {
                // Example: content that is too long and contains both a URL and a script tag gives
                // "评价内容不能超过150个汉字不能包含浏览器地址(URL),脚本语句" once the trailing comma is trimmed.
                if (noAllow != string.Empty)
                {
                    mes = "评价内容不能包含" + noAllow;
                }
            }
            else
            {
                if (noAllow != string.Empty)
                {
                    mes = mes + "不能包含" + noAllow;
                }
            }
            return mes.TrimEnd(',');//移除最后一个逗号
        }

        #endregion  
    }
}
