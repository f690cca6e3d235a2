/*
 * Shows the orders chosen for waybill printing in a read-only grid and, when the user prints or
 * previews, picks which presenter print routine to call from the presenter's check message and the
 * user's configuration. InitView fills one row per order, numbers the visible rows and refreshes
 * the merge checkbox caption with a count from the presenter. RefDataGrid later writes carrier and
 * waybill values back into rows matched by order Id. The OK and preview buttons both run Print,
 * which differs only in the preview flag passed to the presenter and in closing the form after a
 * real print. Presenter must be set before InitView, since InitView and the checkbox handler both
 * call it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using jalrero.BBOrderPrint.DbEntity;
using jalrero.BBOrderPrint.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using jalrero.BBOrderPrint.IPresenter;


namespace jalrero.BBOrderPrint.View
{
    public partial class LogisticsPrintSetView : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// 订单列表
        /// </summary>
        IList<Bill_order> _billOrderList;

        /// <summary>
        /// Supplies shop lookup, platform images, print counts, the pre-print check and every print
        /// routine this form uses; it is assigned from outside, never created here.
        /// </summary>
        public IOrdersPrintPresenter Presenter
        {
            get;
            set;
        }


        public LogisticsPrintSetView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;//实例化的时候用工具集的图标作为标的图标　
        }

        /// <summary>
        /// 根据参数设置初始化界面
        /// </summary>
        /// <param name="billOrderList"></param>
        public void InitView(IList<Bill_order> billOrderList)
        {
            // Clearing first makes a repeat call replace the rows instead of appending; on a null
            // or empty list the grid is left empty and _billOrderList keeps whatever list it held
            // before.
            this.dgvPrintInfo.Rows.Clear();
           
            
            if (billOrderList == null || billOrderList.Count <= 0)
            {
                return;
            }
            _billOrderList = billOrderList;

            int rowIndex;
            DataGridViewRow dgvRowCurrent;
            Renrafen.ToolBox.DbEntity.Sys_shop currentSys_sho;
            // Rows follow the list order, one per order, and the shop is looked up per order so
            // that each row gets its own platform image and shop name.
            foreach (Bill_order billOrder in billOrderList)
            {        
                rowIndex = this.dgvPrintInfo.Rows.Add();
                dgvRowCurrent = this.dgvPrintInfo.Rows[rowIndex];
                dgvRowCurrent.Cells["Id"].Value = billOrder.Id;
                // Left blank here because numbering needs every row to exist;
                // SortGridRowHeaderIndex fills it once the loop ends.
                dgvRowCurrent.Cells["sort"].Value = "";
                currentSys_sho = Presenter.GetShopById(billOrder.Shopid);
                dgvRowCurrent.Cells["Sys"].Value = Presenter.GetSysImg(currentSys_sho.Sysid); 
                dgvRowCurrent.Cells["shop"].Value = currentSys_sho.Name;
                dgvRowCurrent.Cells["orderCode"].Value = billOrder.Ordercode;
                dgvRowCurrent.Cells["productName"].Value = billOrder.Productname;
                dgvRowCurrent.Cells["buyerNick"].Value = billOrder.Buyernick;
                dgvRowCurrent.Cells["logisticsCompanyId"].Value = billOrder.Logisticscompanyid;
                dgvRowCurrent.Cells["logisticsCompany"].Value = billOrder.Logisticscompany;
                dgvRowCurrent.Cells["logisticsNo"].Value = billOrder.Logisticsno;
                // Only the value 1 counts as printed; 0, or any other number, shows the
                // not-printed text.
                dgvRowCurrent.Cells["isLogisticsPrinted"].Value = billOrder.Islogisticsprinted == 1 ? "已打印" : "未打印";
            }

            SortGridRowHeaderIndex(this.dgvPrintInfo);
            // Called directly because the checkbox state has not changed, so its event would not
            // fire; this puts the count for the new list into the caption.
            chkMergePrint_CheckedChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// 对可见列数据重新进行排序，避免出现间隔跳跃排序
        /// </summary>
        /// <param name="dgvGrid"></param>
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        { 
            // The counter moves only on visible rows, so hidden rows keep their old value and the
            // numbers have no gaps: rows visible, hidden, visible get 1, unchanged, 2.
            int sortCurrent = 1;
            if (dgvGrid.Rows.Count > 0)
            { 
                for (int i = 0; i < dgvGrid.Rows.Count; i++)
                { 
                    if(dgvGrid.Rows[i].Visible)
                    { 
                        dgvGrid.Rows[i].Cells["sort"].Value= sortCurrent.ToString();
                        sortCurrent ++;
                    }
                }
            }
        }

        /// <summary>
        /// 刷新Datagrid
        /// </summary>
        public void RefDataGrid(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            // Each grid row is compared with every order in every list of the dictionary; the keys
            // only lead to the lists. A match on the hidden Id column copies carrier id, carrier
            // name and waybill number into the row and keeps the order object in row.Tag. Rows
            // with no match keep their values, and if one Id appears in several lists, the last
            // one scanned wins.
            foreach (DataGridViewRow row in this.dgvPrintInfo.Rows)
            {
                foreach (string company in dicPrintNoAndOrderList.Keys)
                {
                    foreach (Bill_order billOrder in dicPrintNoAndOrderList[company])
                    {
                        if (DataConvert.ToInt(row.Cells["id"].Value) == billOrder.Id)
                        {
                            row.Cells["logisticsCompanyId"].Value = billOrder.Logisticscompanyid ;
                            row.Cells["logisticsCompany"].Value = billOrder.Logisticscompany;
                            row.Cells["logisticsNo"].Value = billOrder.Logisticsno;
                            row.Tag = billOrder;
                        }
                    }
                }
            }
 
        }


        /// <summary>
        /// 起始运单号获取用户控件对象
        /// </summary>
        public XtraUserControl ShipTmpAndLogisticNoView
        {
            // The embedded control is exposed only through its XtraUserControl base type, so
            // callers need a cast to reach its own members.
            get { return shipTmpAndLogisticNoView1; }
        }


        private void btnCancle_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 拼多多组件显示提示（或菜鸟组件）
        /// </summary>
        /// <param name="toolName"></param>
        public bool ShowCNRecommend(string toolName)
        {
            // Returns true only when the presenter reports the component running. Otherwise it
            // shows an install prompt and returns false whichever button the user presses, so the
            // caller skips printing this time even if the user goes to install.
            bool isStart = true;
            bool result = false;
            //验证拼多多或者菜鸟打印组件是否已启动
            result = Presenter.CheckIsExit(toolName);
            if(!result)
            {
                isStart = false;
                // An empty tool name falls into the same prompt as "pddtool"; every other name
                // gets the second prompt. For the first prompt a configured download address
                // overrides the built-in one.
                if (string.IsNullOrEmpty(toolName) || toolName=="pddtool")
                {
                    DialogResult resultOk = XtraMessageBox.Show("如您已安装拼多多打印组件请先启动，如未安装请点击确定安装，以保证能正常使用拼多多打印组件", "提示", MessageBoxButtons.OKCancel);
                    if (resultOk == DialogResult.OK)
                    {
                        string pddToolUrl = ToolServer.ConfigData.GetSysConfig("AppConfig", "PDD", "PDDTOOLURL", "");
                        if (string.IsNullOrEmpty(pddToolUrl))
                        {
                            pddToolUrl = "http://mcdn.yangkeduo.com/windows_dev/2019-01-17/1b1e80954cce955b8533abf64c9b160b.exe";
                        }
                        UrlUtil.OpenUrlUseDefaultBrowser(pddToolUrl);
                    }
                }
                else
                {
                    DialogResult resultOk = XtraMessageBox.Show("如果您已安装新版菜鸟组件请启动菜鸟，如果您没有安装新版菜鸟组件请点击确定安装，否则无法使用", "提示", MessageBoxButtons.OKCancel);
                    if (resultOk == DialogResult.OK)
                    {
                        UrlUtil.OpenUrlUseDefaultBrowser("https://www.cainiao.com/markets/cnwww/print?spm=a1z0f.7.0.0.AIAt5J");
                    }
                }
            }
            return isStart;
            
        }


        public void Print(bool isPrint)
        {
            // The check text from the presenter drives every branch below: each decision is a
            // substring search for a marker phrase in it.
            string msg = Check();
            // A missing start number always stops; a start number that breaks the carrier's rule
            // only stops if the user answers No to the confirmation.
            if (msg.IndexOf("请输入起始运单号") >= 0)
            {
                MessageBox.Show("请输入起始运单号！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (!string.IsNullOrEmpty(msg) && msg.IndexOf("起始运单号不符合快递公司规则") >= 0)
            {
                msg += "，您是否要继续打印快递单";
                if (MessageBox.Show(msg, "提示", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }
            }
    
            // User settings with their defaults: print type "ByShop", tool name empty, encrypt
            // flag "true". They are read on each print, so a change in settings applies without
            // reopening the form.
            string CaiNiaoPrintType = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");
            string pddToolName = ToolServer.ConfigData.GetUserConfig("AppConfig", "pddTool", "pddToolValue", "");

            string PDDEncyptValue = ToolServer.ConfigData.GetUserConfig("AppConfig", "PDDEncypt", "PDDEncyptValue", "true");
            string IsCaiNiaoPrint = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint", "true");
           
            //判断打印单是什么单子 也传给打印方法 让组件进行验证
            if (msg.IndexOf("电子面单") >= 0)
            {
                //拼多多能使用拼多多电子面单
                if (PDDEncyptValue == "true")
                {
                    // With the encrypt flag "true", the types "ByPDD" and "ByNotPDD" require the
                    // tool "pddtool" and all other types forbid it; a mismatch shows a message and
                    // returns before anything prints or closes.
                    if (CaiNiaoPrintType == "ByPDD" || CaiNiaoPrintType == "ByNotPDD")
                    {
                        if (pddToolName != "pddtool")
                        {
                            XtraMessageBox.Show("拼多多电子面单只能使用拼多多打印组件，请先切换组件！");
                            return;
                        }
                    }
                    else
                    {
                        if (pddToolName == "pddtool")
                        {
                            XtraMessageBox.Show("非拼多多电子面单不能使用拼多多打印组件，请先切换组件！");
                            return;
                        }
                    }
                }


                //如果pttool（菜鸟组件） 不加自动（对打印机进行文件流打印）
                bool IsBiaodan = false;
                // Only the tool name "pttool" gives false; any other name, including an empty one,
                // gives true. The value goes to the template print routines below.
                if (pddToolName == "pttool")
                {
                    IsBiaodan = false;
                }
                else
                {
                    IsBiaodan = true;
                }


                //判断是否含有顺丰的单子 需自动打印标单
                bool IsContainSF = false;
                // Set whenever the carrier marker appears anywhere in the message, regardless of
                // which branch is taken next.
                if (msg.IndexOf("顺丰") >= 0)
                {
                    IsContainSF = true;
                }

                //判断是否网点打印
                bool IsWangdian = false;
                bool IsKdn = false;
                string SdName = string.Empty;
                // The account marker sets IsWangdian and takes SdName from the first
                // carrier-specific account marker in the fixed order below; if none matches,
                // SdName stays empty. Without that marker, the two carrier markers set SdName and
                // set IsKdn only when the print type is "ByKdn".
                if (msg.IndexOf("网点账号") >= 0)
                {
                    IsWangdian = true;
                    if (msg.IndexOf("圆通网点账号") >= 0)
                    {
                        SdName = "圆通";
                    }
                    else if (msg.IndexOf("中通网点账号") >= 0)
                    {
                        SdName = "中通";
                    }
                    else if (msg.IndexOf("申通网点账号") >= 0)
                    {
                        SdName = "申通";
                    }
                    else if (msg.IndexOf("韵达网点账号") >= 0)
                    {
                        SdName = "韵达";
                    }
                    else if (msg.IndexOf("安能网点账号") >= 0)
                    {
                        SdName = "安能";
                    }
                    else if (msg.IndexOf("顺丰网点账号") >= 0)
                    {
                        SdName = "顺丰";
                    }
                    else if (msg.IndexOf("百世网点账号") >= 0)
                    {
                        SdName = "百世";
                    }
                }
                else if (msg.IndexOf("中通") >= 0)
                {
                    if (CaiNiaoPrintType == "ByKdn")//按照快递鸟发货
                    {
                        IsKdn = true;
                    }
                    SdName = "中通";
                }
                else if (msg.IndexOf("顺丰") >= 0)
                {
                    if (CaiNiaoPrintType == "ByKdn")//按照快递鸟发货
                    {
                        IsKdn = true;
                    }
                    SdName = "顺丰";
                }




                // Account or ByKdn orders go to LogisticsPrintedViewDzmd; the real-print and
                // preview calls differ only in the fifth argument, false or true.
                if (IsWangdian || IsKdn) //网点账号或快递鸟 采用模板打印
                {
                    if (isPrint)
                    {
                        // Only the real print checks that the component is running; preview does
                        // not call ShowCNRecommend.
                        bool isStart = ShowCNRecommend(pddToolName);
                        if (isStart)
                        {
                            Presenter.LogisticsPrintedViewDzmd(SdName, this._billOrderList,
                              this.chkMergePrint.Checked, false, false, false);
                        }
                    }
                    else
                    {
                        // This one carrier cannot be previewed in this mode, so preview only shows
                        // a message and calls no presenter method.
                        if (SdName == "韵达")
                        {
                            ShowMsg("韵达电子面单（网点账号）版无法预览，请直接打印！");
                        }
                        else
                        {
                            Presenter.LogisticsPrintedViewDzmd(SdName, this._billOrderList, 
                                this.chkMergePrint.Checked, false, true, false);
                        }
                    }
                }
                else                //调用菜鸟模板打印
                {
                    // Dispatch by print type. Each branch first checks the component, even for
                    // preview, and its print and preview calls differ only in the fifth argument.
                    // "ByPDD" and "ByNotPDD" share PddWaybillPrint and differ only in its last
                    // argument, false or true. Any other type, such as "ByKdn" when no carrier
                    // matched above, calls no routine here.
                    if (CaiNiaoPrintType == "ByShop") 
                    {
                        //isStart 给打印组件使用
                        bool isStart = ShowCNRecommend(pddToolName);
                        if (isStart)
                        {
                            if (isPrint)
                            {
                                Presenter.LogisticsPrintedDzmd(this._billOrderList,
                               this.chkMergePrint.Checked, IsContainSF, IsBiaodan, false, false, false, SysHelper.CurrSysId);
                            }
                            else
                            {
                                Presenter.LogisticsPrintedDzmd(this._billOrderList,
                              this.chkMergePrint.Checked, IsContainSF, IsBiaodan, true, false, false, SysHelper.CurrSysId);
                            }

                        }
                      
                    }
                    else if (CaiNiaoPrintType == "ByAccount") //调用菜鸟TMS
                    {
                        //isStart 给打印组件使用
                        bool isStart = ShowCNRecommend(pddToolName);
                        if (isStart)
                        {
                            if (isPrint)
                            {
                                Presenter.TMSPrint(this._billOrderList,
                                 this.chkMergePrint.Checked, IsContainSF, IsBiaodan, false, false, false, SysHelper.CurrSysId);
                            }
                            else
                            {
                                Presenter.TMSPrint(this._billOrderList,
                                 this.chkMergePrint.Checked, IsContainSF, IsBiaodan, true, false, false, SysHelper.CurrSysId);
                            }
                        }
                    }
                    else if (CaiNiaoPrintType == "ByPDD") //调用拼多多组件打印 isContainKDN false
                    {
                       //isStart 给打印组件使用
                        bool isStart = ShowCNRecommend(pddToolName);
                        if (isStart)
                        {
                            if (isPrint)
                            {
                                Presenter.PddWaybillPrint(this._billOrderList,
                                   this.chkMergePrint.Checked, IsContainSF, IsBiaodan, false, false, false, SysHelper.CurrSysId, false);
                            }
                            else
                            {
                                Presenter.PddWaybillPrint(this._billOrderList,
                                this.chkMergePrint.Checked, IsContainSF, IsBiaodan, true, false, false, SysHelper.CurrSysId, false);
                            }
                        }
                    }
                    else if (CaiNiaoPrintType == "ByNotPDD") //调用拼多多组件打印 isContainKDN true
                    {
                        //isStart 给打印组件使用
                        bool isStart = ShowCNRecommend(pddToolName);
                        if (isStart)
                        {
                            if (isPrint)
                            {
                                Presenter.PddWaybillPrint(this._billOrderList,
                                 this.chkMergePrint.Checked, IsContainSF, IsBiaodan, false, false, false, SysHelper.CurrSysId, true);
                            }
                            else
                            {
                                Presenter.PddWaybillPrint(this._billOrderList,
                                 this.chkMergePrint.Checked, IsContainSF, IsBiaodan, true, false, false, SysHelper.CurrSysId, true);
                            }
                        }
                      
                    }
                }
            }
            else
            {
                // Without the electronic-waybill marker the ordinary routines are used with just
                // the merge flag, with no component or type checks.
                if (isPrint)
                {
                    Presenter.LogisticsPrinted(this._billOrderList, this.chkMergePrint.Checked);
                }
                else
                {
                    Presenter.LogisticsPrintedView(this._billOrderList, this.chkMergePrint.Checked, false);
                }
            }
            // Reached after every branch that did not return early, so a real print closes the
            // form even when the chosen branch called nothing; preview leaves it open for another
            // try.
            if (isPrint)
            {
                this.Close();
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // OK means a real print; the preview button runs the same path with false.
            Print(true);
        }

        private void btnView_Click(object sender, EventArgs e)
        {
            Print(false);
        }


        /// <summary>
        /// 提示用户未配置可用于电子面单打印的店铺
        /// </summary>
        public void printRecommand()
        {
            System.Windows.Forms.MessageBox.Show(
                "您当前没有配置淘宝/分销店铺，暂不能使用电子面单模板打印"
                , "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

        }

        /// <summary>
        /// 无可用单号提示用户
        /// </summary>
        /// <param name="companyName">快递公司</param>
        public void QuantityTips(string companyName)
        {
            // The carrier name is prefixed to a fixed message saying its available count is 0.
            System.Windows.Forms.MessageBox.Show(
                companyName + "的可用单数是：0，需要找网点帮加单号。"
                , "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        
        }

        public void ShowMsg(string msg)
        {
            System.Windows.Forms.MessageBox.Show(msg
               , "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private string Check()
        {
            // Starting from an empty string means a null result from the presenter still yields
            // "", because string concatenation treats null as empty, so the IndexOf calls in Print
            // never see null.
            string msg = string.Empty;
            msg += Presenter.CheckShipTmpAndLogisticNo();
            return msg;
        }

        private void chkMergePrint_CheckedChanged(object sender, EventArgs e)
        {
            // The count comes from the presenter for the current list and merge state, for example
            // 3 orders that merge into 2 would show 2; the caption switches between merge and
            // split wording. The designer sets the box checked, so merge is the initial mode.
            int totalPrintCount = Presenter.GetTotalPrintCount(this._billOrderList, this.chkMergePrint.Checked);
            if (this.chkMergePrint.Checked)
            {
                this.chkMergePrint.Text = "合并打印(合并后共" + totalPrintCount + "单)";
            }
            else
            {
                this.chkMergePrint.Text = "拆分打印(拆分后共" + totalPrintCount + "单)";
            }
        }
    }
}
