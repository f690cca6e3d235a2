/*
 * A WinForms dialog that lists a batch of orders and prints their express waybills and then their
 * delivery notes on one printer, handing all real work to an IOrdersPrintPresenter. InitView fills
 * the grid and keeps the order list in _billOrderList, which every print button, the merge
 * checkbox and the mode-switch link later pass back to the presenter. The presenter is expected to
 * call RefDataGrid to write back carrier and waybill numbers. Buttons are staged: the waybill
 * buttons start enabled, and only a successful real waybill print enables the delivery-note
 * buttons. Presenter must be set before InitView runs, because InitView and the merge label call
 * it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IPresenter;
using jalrero.PDDOrderPrint.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.DbEntity;
using jalrero.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity;


namespace jalrero.PDDOrderPrint.View
{
   /// <summary>
   /// Form shown modally or not by callers; it holds no printing logic of its own, only validation
   /// messages, component checks and button staging around presenter calls.
   /// </summary>
   public  class DeliveryAndLogisticsSinglePrintView:XtraForm
    {
       /// <summary>
       /// Orders this dialog prints; set only by InitView when the list is non-empty, and shared by
       /// every print, merge-count and mode-switch call.
       /// </summary>
       private IList<Bill_order> _billOrderList;
        /// <summary>
        /// 构造函数
        /// </summary>
        public DeliveryAndLogisticsSinglePrintView():base()
        {
            // Creates the grid, buttons and sub-views; every other member touches these controls,
            // so this must run first.
            InitializeComponent();          
            this.Icon = ToolServer.ToolBoxIcon;
        }
          /// <summary>
        /// 打印订单的Presenter
        /// </summary>
        public IOrdersPrintPresenter Presenter { get; set; }
       /// <summary>
        /// 根据数据源初始化界面中控件的状态
        /// </summary>
        /// <param name="billOrderList">界面相关的数据源</param>
        public void InitView(IList<Bill_order> billOrderList)
        {
            // Rows are cleared before the empty check, so a null or empty list leaves an empty
            // grid while the stored list and button states stay as they were.
            dgvPrintInfo.Rows.Clear();
            if (null == billOrderList || billOrderList.Count <= 0)
            {
                return;
            }
            _billOrderList = billOrderList;
            foreach (var billOrder in billOrderList)
            {
                // Rows.Add returns the new row's index, which is then used to fetch the row and
                // fill its cells by column name.
                int index = dgvPrintInfo.Rows.Add();
                DataGridViewRow row = dgvPrintInfo.Rows[index];
                row.Cells["Id"].Value =billOrder.Id;
                // Left blank here and filled with sequence numbers by SortGridRowHeaderIndex once
                // all rows exist.
                row.Cells["sort"].Value = "";
                // Shop lookup may return null; the platform icon and shop name cells then stay
                // empty.
                var shop =Presenter.GetShopById(billOrder.Shopid);
                if (shop != null)
                {
                    row.Cells["Sys"].Value = Presenter.GetSysImg(shop.Sysid);
                    row.Cells["shop"].Value = shop.Name;
                }
                row.Cells["orderCode"].Value = billOrder.Ordercode;
                row.Cells["productName"].Value = billOrder.Productname;
                row.Cells["buyerNick"].Value = billOrder.Buyernick;
                row.Cells["logisticsCompanyId"].Value = billOrder.Logisticscompanyid;
                row.Cells["logisticsCompany"].Value = billOrder.Logisticscompany;
                row.Cells["logisticsNo"].Value = billOrder.Logisticsno;
                // Any value other than 1 shows as not printed, so 0 and unknown flags look the
                // same.
                row.Cells["isLogisticsPrinted"].Value =billOrder.Islogisticsprinted==1?"已打印":"未打印";
                row.Cells["isDeliveryPrinted"].Value =billOrder.Isdeliveryprinted==1?"已打印":"未打印";
            }

            // Numbering runs after the loop so it sees the full row set.
            SortGridRowHeaderIndex(dgvPrintInfo);
            //默认快递打印按钮可用，点击后其余的两个打印按钮可用
           this.btnPrintLogistics.Enabled=true;
            // Waybill preview is enabled alongside waybill print, while both delivery-note buttons
            // stay disabled until a real waybill print in Print re-enables them.
            this.btnPrintLogisticsView.Enabled=true;
            this.btnPrintDeliveryView.Enabled = false;
            this.btnPrintDelivery.Enabled = false;

            // Refreshes the checkbox caption with the presenter's count for the newly loaded
            // orders.
            MergerPrintChange();
        }
       /// <summary>
       /// 合并打印功能改变了
       /// </summary>
       private void MergerPrintChange()
       {
           // The presenter computes how many print jobs the list yields in the chosen mode; for
           // example 3 orders with two sharing a recipient could give 2 when merged and 3 when
           // split, and the caption then reads with that count in parentheses.
           int totalPrint = Presenter.GetTotalPrintCount(_billOrderList, this.chkMergePrint.Checked);
           if (this.chkMergePrint.Checked)
           {
               this.chkMergePrint.Text = "合并打印(合并后共" + totalPrint.ToString() + ")单";
           }
           else
           {
               this.chkMergePrint.Text = "拆分打印(拆分后共" + totalPrint.ToString() + ")单";
           }
       }

       /// <summary>
       /// 重新编制序号
       /// </summary>
       /// <param name="dgvGrid">产品信息的datagrid</param>
       private void SortGridRowHeaderIndex(DataGridView dgvGrid)
       {
           // Numbering starts at 1 and advances only on visible rows, so for rows visible, hidden,
           // visible the sort cells become "1", unchanged, "2".
           int i = 1;
           if (dgvGrid.Rows.Count > 0)
           {
               for (var n = 0; n < dgvGrid.Rows.Count; n++)
               {
                   if (dgvGrid.Rows[n].Visible)
                   {
                       dgvGrid.Rows[n].Cells["sort"].Value = i.ToString();
                       i = i + 1;
                   }
               }
           }
       }

       //检查快递打印,发货单打印是否链接符合完全
       /// <summary>
       /// 检测界面属性是否完成
       /// </summary>
       /// <returns></returns>
       private string CheckLogistics()
       {
           // Concatenates the presenter's sender check and waybill-template/number check; an empty
           // result means both passed, and Print inspects the text for specific phrases.
           string sResult = string.Empty;
           sResult = sResult + Presenter.CheckSaler();
           sResult = sResult + Presenter.CheckShipTmpAndLogisticNo();
           return sResult;
       }

       /// <summary>
       /// Same pattern as CheckLogistics but with the printer-and-template check used before
       /// delivery notes; empty means ready.
       /// </summary>
       private string CheckDelivery()
       {
           string sResult = string.Empty;
           sResult = sResult + Presenter.CheckSaler();
           sResult = sResult + Presenter.CheckPrinterAndTmp();
           return sResult;
       }

       /// <summary>
       /// Public so the presenter can report messages through the view.
       /// </summary>
       public void ShowMsg(string msg)
       {
           MessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
       }

       /// <summary>
       /// Exposes the waybill template and start-number sub-view so the presenter can read or wire
       /// it.
       /// </summary>
       public XtraUserControl ShipTmpAndLogisticNoView
       {
           get { return shipTmpAndLogisticNoView1; }
       }

       /// <summary>
       /// Exposes the sender-selection sub-view for the presenter.
       /// </summary>
       public XtraUserControl ChooseSalerView1
       {
           get { return this.chooseSalerView1; }
       }

       /// <summary>
       ///选择打印机和发货单视图
       /// </summary>
       public XtraUserControl ChoosePrinterAndTmpView1
       {
           get { return this.choosePrinterAndTmpView1; }
       }
        /// <summary>
        /// Returns true when the needed print component is available; otherwise returns false after
        /// offering to open an install page. When isUse is "true" the presenter checks for the
        /// named tool; otherwise a COM registry entry is checked.
        /// </summary>
        public bool ShowCNRecommend(string isUse,string toolName)
        {
            bool print = true;
            // Decides whether the pddtool download prompt can be offered when the tool is missing.
            var isPddShow = PddCheck.GetPddShow();

            if (isUse == "true")
            {
                if (!Presenter.CheckIsExit(toolName))
                {
                    print = false;
                    if (isPddShow)
                    {
                        //下载拼多多或者勾选
                        if (String.IsNullOrEmpty(toolName) || toolName== "pddtool") {
                            if (DevExpress.XtraEditors.XtraMessageBox.Show("如您已安装拼多多打印组件请先启动，如未安装请点击确定安装，以保证能正常使用拼多多打印组件", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                            {
                                // A configured download address overrides the built-in default; an
                                // empty setting falls back to the default.
                                string pddUrl = ToolServer.ConfigData.GetSysConfig("AppConfig", "PDD", "PDDTOOLURL", "");
                                if (string.IsNullOrEmpty(pddUrl))
                                {
                                    pddUrl = "https://api.pinduoduo.com/api/app/v1/latest/xunmeng.merchant.windows.orderprinter/windows";
                                }
                                UrlUtil.OpenUrlUseDefaultBrowser(pddUrl);
                            }
                       }
                        else {
                            if (DevExpress.XtraEditors.XtraMessageBox.Show("如果您已安装新版菜鸟组件请启动菜鸟，如果您没有安装新版菜鸟组件请点击确定安装，否则无法使用", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK) {
                                UrlUtil.OpenUrlUseDefaultBrowser("https://www.cainiao.com/markets/cnwww/print?spm=a1z0f.7.0.0.AIAt5J");
                            }
                        }

                    }
                    else
                    {
                        if (DevExpress.XtraEditors.XtraMessageBox.Show("如果您已安装新版菜鸟组件请启动菜鸟，如果您没有安装新版菜鸟组件请点击确定安装，否则无法使用", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                        {
                            UrlUtil.OpenUrlUseDefaultBrowser("https://www.cainiao.com/markets/cnwww/print?spm=a1z0f.7.0.0.AIAt5J");
                        }
                    }
                }
            }
            else
            {

                // Non-"true" setting path: component presence is judged only by whether this COM
                // class registration exists.
                if (!ComRegisterState.GetComRegisterState(@"CLSID\{09896DB8-1189-44B5-BADC-D6DB5286AC57}\InprocServer32"))
                {
                    print = false;
                    if (DevExpress.XtraEditors.XtraMessageBox.Show("您目前还没有安装新版菜鸟的组件，如不安装无法使用，是否现在安装？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        UrlUtil.OpenUrlUseDefaultBrowser("http://www.taobao.com/market/cainiao/eleprint.php");
                    }
                }
            }

            // Declining an install prompt still returns false, so the caller stops printing either
            // way.
            return print;

        }
        /// <summary>
        /// Shared by waybill print (isPrint true) and waybill preview (false). It validates via
        /// CheckLogistics, reacts to phrases in the result text, picks a print route from user
        /// config, and only after a real print advances the buttons to the delivery-note stage.
        /// </summary>
        private void Print(bool isPrint)
       {
           string result = CheckLogistics();
           // A missing sender blocks printing outright, even if other problems are also reported.
           if (result.IndexOf("请选择发货人") >= 0)
           {
               MessageBox.Show("请选择发货人", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
               return;
           }
           // A start number failing the carrier's rule is only a warning: the user may choose to
           // continue.
           if (!string.IsNullOrEmpty(result) && result.IndexOf("起始运单号不符合快递公司规则") >= 0)
           {
               result += "，您是否要继续打印快递单";
               if (MessageBox.Show(result, "提示", MessageBoxButtons.YesNo) == DialogResult.No)
               {
                   return;
               }
           }
           // Any result mentioning this carrier name stops printing with a notice to pick the
           // renamed carrier instead.
           if (!string.IsNullOrEmpty(result) && result.IndexOf("龙邦") >= 0)
           {
               XtraMessageBox.Show("目前龙邦速递已经改名为极兔速递，请选择极兔速递进行打印");
               return;
           }
           // Result text containing the electronic-waybill phrase routes into the electronic path;
           // any other result, including an empty one, falls through to ordinary waybill printing.
           if (result.IndexOf("电子面单") >= 0)
           {

                // Selects the electronic-waybill route; "ByShop" is the default when unset, and
                // the values checked later are ByShop, ByPDD, ByNotPDD and ByAccount, with
                // anything else going to TMSPrint.
                string printType = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");
               //电子面单
               //判断订单是否可以使用拼多多电子面
               if (PddCheck.BlackListCheck(_billOrderList)&&printType!="ByPDD")
               {
                   // Orders from blacklisted shops may only use the ByPDD route, so any other
                   // route is refused here.
                   XtraMessageBox.Show("当前选中订单的店铺只能使用拼多多电子面单进行取号，请选择“拼多多电子面单打印”");
                   return;
               }

               bool isSF = false;
               // Carrier detection relies on the carrier name appearing in the check result text.
               if (result.IndexOf("顺丰") >= 0)
               {
                   isSF = true;
               }

               //菜鸟电子面单还是ty打印
               bool isCainiao = false;
               bool isPddShow =  PddCheck.GetPddShow();
               // Chosen print component ("pddtool", "sszgtool" or other); empty when unset.
               string evalue =ToolServer.ConfigData.GetUserConfig("AppConfig", "pddTool", "pddToolValue", "");

               // Fallback used only when no component is configured and pddShow is off; defaults
               // to "true".
               string Evalue= ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint", "true");

               //菜鸟电子面单必须使用菜鸟插件打印sszgtool
                if (printType == "ByPDD")
                {
                    // Component and route must match: ByPDD needs pddtool, every other route needs
                    // sszgtool, otherwise printing stops before any component check.
                    if (evalue != "pddtool")
                    {
                        XtraMessageBox.Show("拼多多电子面单只能使用拼多多打印组件，请先切换组件！");
                        return;
                    }
                }
                else {
                    if (evalue != "sszgtool")
                    {
                        XtraMessageBox.Show("非拼多多电子面单只能使用菜鸟打印组件，请先切换组件！");
                        return;
                    }
                }

               // Because the guards above leave evalue as either pddtool or sszgtool, both
               // branches below end with isCainiao true for those values.
               if (isPddShow)
               {
                   if (String.IsNullOrEmpty(evalue) || evalue=="pddtool")//没有设置默认拼多多打印组件
                   {
                       isCainiao = true;
                   }
                   else
                   {
                       // 菜鸟
                       if (evalue == "sszgtool")
                       {
                           isCainiao = true;
                       }
                       else //pttool
                       {
                           isCainiao = false;
                       }
                   }
               }
               else
               {
                   //未安装拼多多软件
                   if (String.IsNullOrEmpty(evalue))
                   {
                       if (Evalue == "true") {
                           isCainiao = true;
                       }
                       else {
                           isCainiao = false;
                       }
                      
                   }
                   else
                   {
                       // 菜鸟
                       if (evalue == "sszgtool"|| evalue == "pddtool")
                       {
                           isCainiao = true;
                       }
                       else //pttool
                       {
                           isCainiao = false;
                       }
                   }
               }

               bool tmpCanPrint = false;
               //判断是否需要安装菜鸟插件
               if (isCainiao) {
                    // Decides which availability check ShowCNRecommend performs; defaults to
                    // "true".
                    string Euse = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "UseYunCaiNiao", "true");
                    tmpCanPrint = ShowCNRecommend(Euse, evalue);
               }


               // A missing component ends the print here; ShowCNRecommend has already shown its
               // prompt.
               if (isCainiao && !tmpCanPrint)
               {
                   return;
               }
               if (tmpCanPrint || !isCainiao)
               {
                    // Preview (isPrint false) is passed on as a test print so the presenter can
                    // avoid a real print.
                    bool isTest = true;
                    if (isPrint)
                    {
                        isTest = false;
                    }
                    // ByShop and ByAccount routes always show the platform notice, then the
                    // presenter's tips at most once per calendar day.
                    if(printType=="ByShop"||printType=="ByAccount"){
                        DevExpress.XtraEditors.XtraMessageBox.Show("根据平台要求，后续只能打印拼多多电子面单或者网点电子面单，其他电子面单不再支持。", "提示");
                        string isTip = ToolServer.ConfigData.GetUserConfig("AppConfig", "pddTipMessageShow", "pddTipMessageShowValue", "");
                        // Setting this config value to "false" suppresses the daily tips but not
                        // the notice above.
                        if (isTip != "false")
                       {
                           string time =ToolServer.ConfigData.GetUserConfig("AppConfig", "pddTipTime", "pddTipTimeValue", "");
                           // The date is stored as yyyy-MM-dd, so tips reappear when the stored
                           // day differs from today, and on the first run when nothing is stored.
                           string nowTime = DateTime.Now.ToString("yyyy-MM-dd");
                           if (String.IsNullOrEmpty(time))
                           {
                               Presenter.ShowPddTips();
                                ToolServer.ConfigData.SetUserConfig("AppConfig", "pddTipTime", "pddTipTimeValue", nowTime);
                           }
                           else {
                               if (time != nowTime)
                               {
                                   Presenter.ShowPddTips();
                                   ToolServer.ConfigData.SetUserConfig("AppConfig", "pddTipTime", "pddTipTimeValue", nowTime);
                               }
                           }
                          
                       }
                    }
                  
                  
                   if (printType == "ByShop")
                   {
                       Presenter.LogisticsPrintedDzmd(_billOrderList, this.chkMergePrint.Checked, isSF, isCainiao, isTest, true, true, 26);
                   }
                   else if (printType == "ByPDD"){
                       // ByPDD and ByNotPDD share PddWaybillPrint and differ only in the last
                       // flag, false for ByPDD and true for ByNotPDD.
                       Presenter.PddWaybillPrint(_billOrderList, this.chkMergePrint.Checked, isSF, isCainiao, isTest, true, true, 26, false);
                   }
                   else if (printType == "ByNotPDD") {
                       Presenter.PddWaybillPrint(_billOrderList, this.chkMergePrint.Checked, isSF, isCainiao, isTest, true, true, 26,true);
                   }
                   
                   else {
                       // ByAccount and any unrecognised route land here.
                       Presenter.TMSPrint(_billOrderList, this.chkMergePrint.Checked, isSF, isCainiao, isTest, true, true, 26);
                   }
                 
               }
           }
           else
           {
               //普通快递面单
               if (isPrint)
               {
                   // Ordinary waybills: real print or preview, each given the merge choice.
                   Presenter.LogisticsPrinted(_billOrderList, this.chkMergePrint.Checked);
               }
               else
               {
                   Presenter.LogisticsPrintedView(_billOrderList, this.chkMergePrint.Checked,true);
               }
           }
           // Reached only when nothing above returned early; a real print then locks the waybill
           // buttons and opens the delivery-note stage, while previews leave buttons unchanged.
           if (isPrint)
           {
               btnPrintLogistics.Enabled = false;
               btnPrintLogisticsView.Enabled = false;
               btnPrintDelivery.Enabled = true;
               btnPrintDeliveryView.Enabled = true;
           }

       }


       private void btnPrintLogistics_Click(object sender, EventArgs e)
       {
         
           // Real waybill print; on success the delivery-note buttons become usable.
           Print(true);
       }

       private void btnPrintLogisticsView_Click(object sender, EventArgs e)
       {
           // Preview only; button states are not changed.
           Print(false);
       }

       private void btnPrintDeliveryView_Click(object sender, EventArgs e)
       {
           
           // CheckDelivery runs again to build the message when it fails, so the presenter's
           // checks are called twice on failure.
           if (string.IsNullOrEmpty(CheckDelivery()))
           {
               Presenter.DeliveryPrintedView(_billOrderList, this.chkMergePrint.Checked);
           }
           else
           {
               // Shows the combined check text, which may hold several problems.
               MessageBox.Show(CheckDelivery(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
           }
       }

       private void btnPrintDelivery_Click(object sender, EventArgs e)
       {
              
           if (string.IsNullOrEmpty(CheckDelivery()))
           {
               //直接打印
               Presenter.DeliveryPrinted(_billOrderList, this.chkMergePrint.Checked);
               // The dialog closes right after the delivery-note print call returns.
               this.Close();
           }
           else
           {
               MessageBox.Show(CheckDelivery(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
           }
       }

       private void btnCancle_Click(object sender, EventArgs e)
       {
           this.Close();
       }

       private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
       {
           // Closes this single-printer dialog before asking the presenter to open the other view
           // with the same orders.
           this.Close();
           Presenter.DeliveryAndLogisticChangeView(_billOrderList);
       }

       /// <summary>
       /// 刷新订单相关的数据源
       /// </summary>
       /// <param name="dicPrintNoAndOrderList"></param>
       public void RefDataGrid(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
       {
           // Called by the presenter after printing: every grid row is matched by its hidden id
           // against every order in every group, and a match overwrites carrier, waybill number
           // and the row Tag.
           foreach (DataGridViewRow dr in dgvPrintInfo.Rows)
           {
               foreach (string key in dicPrintNoAndOrderList.Keys)
               {
                   foreach (Bill_order billOrder in dicPrintNoAndOrderList[key])
                   {
                       // An unparsable id cell is converted by DataConvert.ToInt before the
                       // compare; if an order id appears in several groups, the last match wins.
                       if (DataConvert.ToInt(dr.Cells["id"].Value) == billOrder.Id)
                       {
                           dr.Cells["logisticsCompany"].Value = billOrder.Logisticscompany;
                           dr.Cells["logisticsNo"].Value = billOrder.Logisticsno;
                           dr.Tag = billOrder;
                       }
                   }
               }
           }
       }
        /// <summary>
        /// 刷新订单相关的数据源
        /// </summary>
        /// <param name="dicCaiNiaoPrintOrderList"></param>
        public void RefDataGrid(Dictionary<string, IList<Bill_orders>> dicCaiNiaoPrintOrderList)
        {
            // Same write-back as the other overload but for Bill_orders groups; the row Tag then
            // holds a Bill_orders instead of a Bill_order.
            foreach (DataGridViewRow dr in dgvPrintInfo.Rows)
            {
                foreach (string key in dicCaiNiaoPrintOrderList.Keys)
                {
                    foreach (Bill_orders billOrder in dicCaiNiaoPrintOrderList[key])
                    {
                        if (DataConvert.ToInt(dr.Cells["id"].Value) == billOrder.Id)
                        {
                            dr.Cells["logisticsCompany"].Value = billOrder.Logisticscompany;
                            dr.Cells["logisticsNo"].Value = billOrder.Logisticsno;
                            dr.Tag = billOrder;
                        }
                    }
                }
            }
        }

       /// <summary>
       /// Toggling merge or split only refreshes the caption count; the chosen mode is read again
       /// at each print call.
       /// </summary>
       private void chkMergePrint_CheckedChanged(object sender, EventArgs e)
       {
           MergerPrintChange();
       }

       /// <summary>
       /// Frees designer components, then base form resources.
       /// </summary>
       protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.chkMergePrint = new System.Windows.Forms.CheckBox();
            this.chooseSalerView1 = new ChooseSalerView();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.shipTmpAndLogisticNoView1 = new ShipTmpAndLogisticNoView();
            this.btnPrintDeliveryView = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancle = new DevExpress.XtraEditors.SimpleButton();
            this.btnPrintDelivery = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.choosePrinterAndTmpView1 = new ChoosePrinterAndTmpView();
            this.btnPrintLogisticsView = new DevExpress.XtraEditors.SimpleButton();
            this.btnPrintLogistics = new DevExpress.XtraEditors.SimpleButton();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.dgvPrintInfo = new System.Windows.Forms.DataGridView();
            this.sort = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Sys = new System.Windows.Forms.DataGridViewImageColumn();
            this.shop = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.orderCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.productName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buyerNick = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.logisticsCompany = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.logisticsCompanyId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.logisticsNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isLogisticsPrinted = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isDeliveryPrinted = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrintInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.chkMergePrint);
            this.groupBox1.Controls.Add(this.chooseSalerView1);
            this.groupBox1.Location = new System.Drawing.Point(10, 198);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(831, 112);
            this.groupBox1.TabIndex = 13;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "基本打印设置";
            this.groupBox1.UseCompatibleTextRendering = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.DarkViolet;
            this.label3.Location = new System.Drawing.Point(247, 84);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(519, 14);
            this.label3.TabIndex = 60;
            this.label3.Text = "当收货人、收货人地址、收货人手机完全一致时,可以合并打印。合并后,两个订单的运单号将一致";
            // 
            // chkMergePrint
            // 
            this.chkMergePrint.AutoSize = true;
            this.chkMergePrint.Checked = true;
            this.chkMergePrint.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMergePrint.Location = new System.Drawing.Point(90, 83);
            this.chkMergePrint.Name = "chkMergePrint";
            this.chkMergePrint.Size = new System.Drawing.Size(151, 18);
            this.chkMergePrint.TabIndex = 59;
            this.chkMergePrint.Text = "合并打印(合并后共1单)";
            this.chkMergePrint.UseVisualStyleBackColor = true;
            this.chkMergePrint.CheckedChanged += new System.EventHandler(this.chkMergePrint_CheckedChanged);
            // 
            // chooseSalerView1
            // 
            this.chooseSalerView1.Location = new System.Drawing.Point(37, 14);
            this.chooseSalerView1.Name = "chooseSalerView1";
            this.chooseSalerView1.Presenter = null;
            this.chooseSalerView1.Size = new System.Drawing.Size(716, 67);
            this.chooseSalerView1.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.shipTmpAndLogisticNoView1);
            this.groupBox2.Location = new System.Drawing.Point(10, 314);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(831, 210);
            this.groupBox2.TabIndex = 14;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "快递单打印设置";
            this.groupBox2.UseCompatibleTextRendering = true;
            // 
            // shipTmpAndLogisticNoView1
            // 
            this.shipTmpAndLogisticNoView1.CurrentShipTemplate = null;
            this.shipTmpAndLogisticNoView1.Location = new System.Drawing.Point(6, 18);
            this.shipTmpAndLogisticNoView1.Name = "shipTmpAndLogisticNoView1";
            this.shipTmpAndLogisticNoView1.Size = new System.Drawing.Size(819, 185);
            this.shipTmpAndLogisticNoView1.TabIndex = 67;
            // 
            // btnPrintDeliveryView
            // 
            this.btnPrintDeliveryView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrintDeliveryView.Location = new System.Drawing.Point(561, 624);
            this.btnPrintDeliveryView.Name = "btnPrintDeliveryView";
            this.btnPrintDeliveryView.Size = new System.Drawing.Size(82, 26);
            this.btnPrintDeliveryView.TabIndex = 19;
            this.btnPrintDeliveryView.Text = "发货单预览";
            this.btnPrintDeliveryView.Click += new System.EventHandler(this.btnPrintDeliveryView_Click);
            // 
            // btnCancle
            // 
            this.btnCancle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancle.Location = new System.Drawing.Point(756, 624);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new System.Drawing.Size(82, 26);
            this.btnCancle.TabIndex = 18;
            this.btnCancle.Text = "取消";
            this.btnCancle.Click += new System.EventHandler(this.btnCancle_Click);
            // 
            // btnPrintDelivery
            // 
            this.btnPrintDelivery.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrintDelivery.Location = new System.Drawing.Point(660, 624);
            this.btnPrintDelivery.Name = "btnPrintDelivery";
            this.btnPrintDelivery.Size = new System.Drawing.Size(82, 26);
            this.btnPrintDelivery.TabIndex = 17;
            this.btnPrintDelivery.Text = "打印发货单";
            this.btnPrintDelivery.Click += new System.EventHandler(this.btnPrintDelivery_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.choosePrinterAndTmpView1);
            this.groupBox3.Location = new System.Drawing.Point(10, 525);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(831, 91);
            this.groupBox3.TabIndex = 21;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "发货单打印设置";
            this.groupBox3.UseCompatibleTextRendering = true;
            // 
            // choosePrinterAndTmpView1
            // 
            this.choosePrinterAndTmpView1.Location = new System.Drawing.Point(6, 18);
            this.choosePrinterAndTmpView1.Name = "choosePrinterAndTmpView1";
            this.choosePrinterAndTmpView1.Presenter = null;
            this.choosePrinterAndTmpView1.Size = new System.Drawing.Size(690, 70);
            this.choosePrinterAndTmpView1.TabIndex = 0;
            // 
            // btnPrintLogisticsView
            // 
            this.btnPrintLogisticsView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrintLogisticsView.Location = new System.Drawing.Point(345, 624);
            this.btnPrintLogisticsView.Name = "btnPrintLogisticsView";
            this.btnPrintLogisticsView.Size = new System.Drawing.Size(82, 26);
            this.btnPrintLogisticsView.TabIndex = 22;
            this.btnPrintLogisticsView.Text = "预览首张";
            this.btnPrintLogisticsView.Click += new System.EventHandler(this.btnPrintLogisticsView_Click);
            // 
            // btnPrintLogistics
            // 
            this.btnPrintLogistics.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrintLogistics.Location = new System.Drawing.Point(453, 624);
            this.btnPrintLogistics.Name = "btnPrintLogistics";
            this.btnPrintLogistics.Size = new System.Drawing.Size(82, 26);
            this.btnPrintLogistics.TabIndex = 23;
            this.btnPrintLogistics.Text = "打印快递单";
            this.btnPrintLogistics.Click += new System.EventHandler(this.btnPrintLogistics_Click);
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(10, 632);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(175, 14);
            this.linkLabel1.TabIndex = 24;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "切换到多台打印机同时打印模式";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // dgvPrintInfo
            // 
            this.dgvPrintInfo.AllowUserToAddRows = false;
            this.dgvPrintInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvPrintInfo.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvPrintInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvPrintInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPrintInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.sort,
            this.Id,
            this.Sys,
            this.shop,
            this.orderCode,
            this.productName,
            this.buyerNick,
            this.logisticsCompany,
            this.logisticsCompanyId,
            this.logisticsNo,
            this.isLogisticsPrinted,
            this.isDeliveryPrinted});
            this.dgvPrintInfo.Location = new System.Drawing.Point(10, 8);
            this.dgvPrintInfo.MultiSelect = false;
            this.dgvPrintInfo.Name = "dgvPrintInfo";
            this.dgvPrintInfo.ReadOnly = true;
            this.dgvPrintInfo.RowHeadersVisible = false;
            this.dgvPrintInfo.RowTemplate.Height = 23;
            this.dgvPrintInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPrintInfo.Size = new System.Drawing.Size(831, 186);
            this.dgvPrintInfo.TabIndex = 25;
            // 
            // sort
            // 
            this.sort.HeaderText = "序号";
            this.sort.Name = "sort";
            this.sort.ReadOnly = true;
            this.sort.Width = 60;
            // 
            // Id
            // 
            this.Id.HeaderText = "订单表Id";
            this.Id.Name = "Id";
            this.Id.ReadOnly = true;
            this.Id.Visible = false;
            // 
            // Sys
            // 
            this.Sys.HeaderText = "平台";
            this.Sys.Name = "Sys";
            this.Sys.ReadOnly = true;
            this.Sys.Width = 45;
            // 
            // shop
            // 
            this.shop.HeaderText = "网店";
            this.shop.Name = "shop";
            this.shop.ReadOnly = true;
            this.shop.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.shop.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.shop.Width = 60;
            // 
            // orderCode
            // 
            this.orderCode.HeaderText = "订单编号";
            this.orderCode.Name = "orderCode";
            this.orderCode.ReadOnly = true;
            this.orderCode.Width = 95;
            // 
            // productName
            // 
            this.productName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.productName.HeaderText = "商品名称";
            this.productName.MinimumWidth = 85;
            this.productName.Name = "productName";
            this.productName.ReadOnly = true;
            // 
            // buyerNick
            // 
            this.buyerNick.HeaderText = "买家昵称";
            this.buyerNick.Name = "buyerNick";
            this.buyerNick.ReadOnly = true;
            this.buyerNick.Width = 95;
            // 
            // logisticsCompany
            // 
            this.logisticsCompany.HeaderText = "快递公司";
            this.logisticsCompany.Name = "logisticsCompany";
            this.logisticsCompany.ReadOnly = true;
            this.logisticsCompany.Width = 105;
            // 
            // logisticsCompanyId
            // 
            this.logisticsCompanyId.HeaderText = "logisticsCompanyId";
            this.logisticsCompanyId.Name = "logisticsCompanyId";
            this.logisticsCompanyId.ReadOnly = true;
            this.logisticsCompanyId.Visible = false;
            // 
            // logisticsNo
            // 
            this.logisticsNo.HeaderText = "运单号";
            this.logisticsNo.Name = "logisticsNo";
            this.logisticsNo.ReadOnly = true;
            this.logisticsNo.Width = 105;
            // 
            // isLogisticsPrinted
            // 
            this.isLogisticsPrinted.HeaderText = "快递单";
            this.isLogisticsPrinted.Name = "isLogisticsPrinted";
            this.isLogisticsPrinted.ReadOnly = true;
            this.isLogisticsPrinted.Width = 75;
            // 
            // isDeliveryPrinted
            // 
            this.isDeliveryPrinted.HeaderText = "发货单";
            this.isDeliveryPrinted.Name = "isDeliveryPrinted";
            this.isDeliveryPrinted.ReadOnly = true;
            this.isDeliveryPrinted.Width = 75;
            // 
            // DeliveryAndLogisticsSinglePrintView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(852, 662);
            this.Controls.Add(this.dgvPrintInfo);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.btnPrintLogistics);
            this.Controls.Add(this.btnPrintLogisticsView);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.btnPrintDeliveryView);
            this.Controls.Add(this.btnCancle);
            this.Controls.Add(this.btnPrintDelivery);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeliveryAndLogisticsSinglePrintView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "套打快递单和发货单（单台打印机）";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrintInfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Designer container released in Dispose; stays null unless the designer adds components.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private ChooseSalerView chooseSalerView1;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Starts checked, so merged printing is the default and every print call passes its state.
        /// </summary>
        private System.Windows.Forms.CheckBox chkMergePrint;
        private System.Windows.Forms.GroupBox groupBox2;
        /// <summary>
        /// Sub-view behind ShipTmpAndLogisticNoView.
        /// </summary>
        private ShipTmpAndLogisticNoView shipTmpAndLogisticNoView1;
        private DevExpress.XtraEditors.SimpleButton btnPrintDeliveryView;
        private DevExpress.XtraEditors.SimpleButton btnCancle;
        private DevExpress.XtraEditors.SimpleButton btnPrintDelivery;
        private System.Windows.Forms.GroupBox groupBox3;
        private DevExpress.XtraEditors.SimpleButton btnPrintLogisticsView;
        private DevExpress.XtraEditors.SimpleButton btnPrintLogistics;
        private System.Windows.Forms.LinkLabel linkLabel1;
        /// <summary>
        /// Read-only, single-select grid whose columns are looked up by name in InitView and
        /// RefDataGrid, so renaming a column breaks those lookups.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvPrintInfo;
        private ChoosePrinterAndTmpView choosePrinterAndTmpView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn sort;
        /// <summary>
        /// Hidden column holding the order id that RefDataGrid matches on.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn Id;
        private System.Windows.Forms.DataGridViewImageColumn Sys;
        private System.Windows.Forms.DataGridViewTextBoxColumn shop;
        private System.Windows.Forms.DataGridViewTextBoxColumn orderCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn productName;
        private System.Windows.Forms.DataGridViewTextBoxColumn buyerNick;
        private System.Windows.Forms.DataGridViewTextBoxColumn logisticsCompany;
        /// <summary>
        /// Hidden column carrying the order's carrier id, filled in InitView.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn logisticsCompanyId;
        private System.Windows.Forms.DataGridViewTextBoxColumn logisticsNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn isLogisticsPrinted;
        private System.Windows.Forms.DataGridViewTextBoxColumn isDeliveryPrinted;
    }
}
