/*
 * A WinForms dialog that lists the orders to be printed in a grid and sends them to one of several
 * presenter print calls when the user clicks Preview, Print or Get-numbers. InitView fills the
 * grid and stores the list in _billOrderList, which every later action passes on unchanged.
 * Presenter must be set first, because InitView calls it for shop data and for the merged-print
 * count. Print runs Check, which joins the presenter's validation messages into one string. It
 * then chooses a path from substrings of that string and from user config: network-account,
 * merchant-shop, by-shop, template-service or plain print.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using jalrero.AmazonOrderPrint.DbEntity;
using System.Collections.Generic;
using jalrero.AmazonOrderPrint.Common;

namespace jalrero.AmazonOrderPrint.View {
    public partial class LogisticsSinglePrintView : XtraForm {        
        /// <summary>
        /// Holds the list from the last InitView call that had at least one order; a null or empty
        /// call returns before this is assigned, so the earlier list (or null) stays.
        /// </summary>
        IList<Bill_order> _billOrderList;

        public LogisticsSinglePrintView() {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        #region View Interface
        /// <summary>
        /// Dereferenced without a null check by InitView, every button handler and
        /// chkMergePrint_CheckedChanged, so it has to be assigned before the form is used.
        /// </summary>
        public jalrero.AmazonOrderPrint.IPresenter.IOrdersPrintPresenter Presenter { get; set; }

        /// <summary>
        /// Clears the grid before anything else, so a repeated call never keeps stale rows even
        /// when it then returns early on null or empty input.
        /// </summary>
        public void InitView(IList<Bill_order> billOrderList) {
            dgvPrintInfo.Rows.Clear();
            
            if (billOrderList == null || billOrderList.Count <=0) {
                return;
            }

            _billOrderList = billOrderList;
  
            if (billOrderList == null) {
                return;            
            }

            // Adds one row per order in list order; the sort cell is blanked here and numbered
            // afterwards by SortGridRowHeaderIndex.
            foreach (Bill_order obj in billOrderList) {
                int rowIndex = dgvPrintInfo.Rows.Add();
                DataGridViewRow dataGridViewRow = dgvPrintInfo.Rows[rowIndex];

                dataGridViewRow.Cells["Id"].Value = obj.Id;
                dataGridViewRow.Cells["sort"].Value = "";

                // When the shop lookup returns null, the platform image and shop name cells stay
                // empty for that row.
                var shop = this.Presenter.GetShopById(obj.Shopid);
                if (shop != null) {
                    dataGridViewRow.Cells["Sys"].Value = this.Presenter.GetSysImg(shop.Sysid);
                    dataGridViewRow.Cells["shop"].Value = shop.Name;
                }
                dataGridViewRow.Cells["orderCode"].Value = obj.Ordercode;
                dataGridViewRow.Cells["productName"].Value = obj.Productname;
                dataGridViewRow.Cells["buyerNick"].Value = obj.Buyernick;
                dataGridViewRow.Cells["logisticsCompany"].Value = obj.Logisticscompany;
                dataGridViewRow.Cells["logisticsNo"].Value = obj.Logisticsno;
                // Only the value 1 counts as printed; 0 or any other value shows as not printed.
                dataGridViewRow.Cells["isLogisticsPrinted"].Value = obj.Islogisticsprinted == 1 ? "已打印" : "未打印";
            }
            this.SortGridRowHeaderIndex(dgvPrintInfo);
            // Calls the handler directly so the checkbox caption shows the count for the new list;
            // assigning the list does not raise CheckedChanged.
            this.chkMergePrint_CheckedChanged(this, new EventArgs());
            // The stored setting is the negation of the box. The default "false" means
            // not-skipping, so the box starts checked; Print writes back the inverse.
            this.ckbCheckProvince.Checked = !DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince","false"));
        }

        /// <summary>
        /// Numbers only visible rows, counting from 1. For example, with four rows and the second
        /// hidden, the visible rows get 1, 2 and 3 and the hidden row keeps its old value.
        /// </summary>
        private void SortGridRowHeaderIndex(DataGridView dgvGrid) {
            int num = 1;
            if (dgvGrid.Rows.Count > 0) {
                for (int i = 0; i < dgvGrid.Rows.Count; i++) {
                    if (!dgvGrid.Rows[i].Visible) {
                        continue;
                    }
                    dgvGrid.Rows[i].Cells["sort"].Value = num.ToString();
                    num++;
                }
            }
        }

        public void ShowMsg(string msg) {
            MessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        /// <summary>
        /// 菜鸟推广，如果使用电子面单模版，检查是否安装菜鸟。如果安装就返回true，如果没安装就返回false
        /// </summary>
        /// <returns></returns>
        public bool ShowCNRecommend(string isUse)
        {
            // Starts true and is set to false only when the component check fails, so the caller
            // goes on to print only when the component is present.
            bool result = true;
            // Exact string comparison against the config value read in Print; any other value,
            // including "false" or an empty string, takes the registry check instead.
            if (isUse=="true")
            {
                bool isExit=this.Presenter.CheckIsExit();
                if (!isExit)
                {
                    result = false;
                    // The user's answer only decides whether the install page opens; result stays
                    // false either way, so this print attempt stops.
                    System.Windows.Forms.DialogResult dret = DevExpress.XtraEditors.XtraMessageBox.Show("如果您已安装新版菜鸟组件请启动菜鸟，如果您没有安装新版菜鸟组件请点击确定安装，否则无法使用", "提示", MessageBoxButtons.OKCancel);
                    if (dret == System.Windows.Forms.DialogResult.OK)
                    {
                        UrlUtil.OpenUrlUseDefaultBrowser("https://www.cainiao.com/markets/cnwww/print?spm=a1z0f.7.0.0.AIAt5J");
                    }
                }
            }
            else
            {
                // Checks whether a COM class under this CLSID key has an in-process server
                // registered, which is taken as the component being installed.
                string CainiaoClsid = "CLSID\\{09896DB8-1189-44B5-BADC-D6DB5286AC57}\\InprocServer32";
                bool sret = ComRegisterState.GetComRegisterState(CainiaoClsid);
                if (!sret)
                {
                    result = false;
                    System.Windows.Forms.DialogResult dret = DevExpress.XtraEditors.XtraMessageBox.Show("您目前还没有安装新版菜鸟的组件，如不安装无法使用，是否现在安装？", "提示", MessageBoxButtons.OKCancel);
                    if (dret == System.Windows.Forms.DialogResult.OK)
                    {
                        UrlUtil.OpenUrlUseDefaultBrowser("http://www.taobao.com/market/cainiao/eleprint.php");
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// The flags pick the action: isPrint alone prints, isOnlyGet alone only fetches waybill
        /// numbers, and both false previews. All decisions below depend on marker substrings in the
        /// text returned by Check.
        /// </summary>
        public void Print(bool isPrint,bool isOnlyGet) {
            var result = this.Check();
            // A missing sender or a missing starting waybill number stops the action with a
            // message; any other text in the result does not stop it.
            if (result.IndexOf("请选择发货人") >= 0) {
                MessageBox.Show("请选择发货人", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (result.IndexOf("请输入起始运单号") >= 0) {
                MessageBox.Show("请输入起始运单号！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (!string.IsNullOrEmpty(result))
            {
                // Only the waybill-rule mismatch message asks the user whether to continue; any
                // other non-empty message falls through to the print paths.
                if (result.IndexOf("起始运单号不符合快递公司规则") >= 0)
                {
                    result = result + "，您是否要继续打印快递单";
                    if (DialogResult.No == MessageBox.Show(result, "提示", MessageBoxButtons.YesNo))
                    {
                        return;
                    }
                }
                
            }
            // Saved here, after validation passes, so a rejected attempt does not change the
            // stored setting.
            if (ckbCheckProvince.Checked)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince", "false");
            }
            else
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince", "true");
            }

            // Defaults are "true" for the component flag and "ByShop" for the print type when the
            // user has no stored value.
            var isUseCainiaoPrint=ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "UseYunCaiNiao", "true");
            var cainiaoPrintType=ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");
            // Electronic-template branch; everything else goes to the plain LogisticsPrinted or
            // LogisticsPrintedView call at the end.
            if (result.IndexOf("电子面单") >= 0) {
                bool hasECheck = false;
                if (result.IndexOf("顺丰") >=0) {
                    hasECheck = true;
                }
                bool isNotCainiaoDzmd = false;
                bool isCaiNiaoDzmd = false;
                string wangdianCompanyName = string.Empty;
                // Network-account templates. The first matching account marker names the courier;
                // if none matches, wangdianCompanyName stays empty and is still passed on.
                if (result.IndexOf("网点账号") >= 0) {
                    isNotCainiaoDzmd = true;
                    if (result.IndexOf("圆通网点账号") >= 0) {
                        wangdianCompanyName = "圆通";
                    } else if (result.IndexOf("中通网点账号") >= 0) {
                        wangdianCompanyName = "中通";
                    }
                    else if (result.IndexOf("韵达网点账号") >= 0)
                    {
                        wangdianCompanyName = "韵达";
                    }
                    else if (result.IndexOf("安能网点账号") >= 0)
                    {
                        wangdianCompanyName = "安能";
                    }
                    else if (result.IndexOf("顺丰网点账号") >= 0)
                    {
                        wangdianCompanyName = "顺丰";
                    }
                }
                else if (result.IndexOf("中通") >= 0)
                {
                    if (cainiaoPrintType == "ByKdn")
                    {
                        isCaiNiaoDzmd = true;
                    }
                    wangdianCompanyName = "中通";
                }
                else if (result.IndexOf("顺丰") >= 0)
                {
                    if (cainiaoPrintType == "ByKdn")
                    {
                        isCaiNiaoDzmd = true;
                    }
                    wangdianCompanyName = "顺丰";
                }
                bool isHasNewCainao = false;
               // The "CaiNiaoPrint" marker in the validation text decides between the newer
               // component path, which first calls ShowCNRecommend, and the older one, which does
               // not.
               if(result.IndexOf("CaiNiaoPrint")>=0)
               {
                   isHasNewCainao = true;
               }
                // The last two flags of LogisticsPrintedViewDzmd are (false, false) for get-only,
                // (false, true) for print and (true, true) for preview.
                if (isNotCainiaoDzmd||isCaiNiaoDzmd) {
                    if (isOnlyGet)
                    {//点击获取单号按钮
                        this.Presenter.LogisticsPrintedViewDzmd(wangdianCompanyName, _billOrderList, this.chkMergePrint.Checked, false, false, false);
                    }
                    else if (isPrint)
                    {//点击批量打印按钮
                        bool sisok = ShowCNRecommend(isUseCainiaoPrint);
                        if (sisok)
                        {
                            this.Presenter.LogisticsPrintedViewDzmd(wangdianCompanyName, _billOrderList, this.chkMergePrint.Checked, false, false, true);
                        }
                        
                    }
                    else
                    {//点打印预览
                        // Preview is refused for this one courier's network-account template;
                        // printing it is still allowed.
                        if (wangdianCompanyName == "韵达")
                        {
                            ShowMsg("韵达电子面单（网点账号）版无法预览，请直接打印！");
                        }
                        else
                        {
                            this.Presenter.LogisticsPrintedViewDzmd(wangdianCompanyName, _billOrderList, this.chkMergePrint.Checked, false, true, true);
                        }
                    }
                }
                else if (result.IndexOf("京东快递") >= 0)//京东处理
                {
                    // Stops unless a merchant shop id has been stored in user config.
                    string data = ToolServer.ConfigData.GetUserConfig("AppConfig", "MerchantCode", "ZY-JDShopId","");
                    if (string.IsNullOrEmpty(data))
                    {
                        MessageBox.Show("请先选择将要使用的京东店铺！");
                        return;
                    }
                    // isOnlyGet is not checked here, so get-only takes the same call as preview,
                    // with the fourth flag false.
                    if (isPrint)
                    {
                        this.Presenter.LogisticsPrintedViewJD(_billOrderList, this.chkMergePrint.Checked, false, true, isHasNewCainao);
                    }
                    else
                    {
                        this.Presenter.LogisticsPrintedViewJD(_billOrderList, this.chkMergePrint.Checked, false, false, isHasNewCainao);
                    }
                    
                }
                else
                {//普通电子面单打印
                    // With "ByKdn" set, a template that did not match the courier checks above
                    // shows a prompt and returns.
                    if (cainiaoPrintType == "ByKdn")
                    {//按快递公司
                        MessageBox.Show("请先选择您要使用的打印方式！");
                        return;
                    }                    
                    if (cainiaoPrintType == "ByShop")
                    {//按网店
                        // In the by-shop calls the fifth flag is true only for preview, the sixth
                        // is true for print and preview and false for get-only, and the last
                        // argument is 5 in every call.
                        if (isOnlyGet)
                        {//点击获取单号按钮
                            this.Presenter.LogisticsPrintedDzmd(_billOrderList, this.chkMergePrint.Checked, hasECheck, isHasNewCainao, false, false, false, 5);
                        }
                        else if (isHasNewCainao)
                        {//点击批量打印按钮
                            bool sisok = ShowCNRecommend(isUseCainiaoPrint);
                            if (sisok)
                            {
                                if (isPrint)
                                {
                                    this.Presenter.LogisticsPrintedDzmd(_billOrderList, this.chkMergePrint.Checked, hasECheck, isHasNewCainao, false, true, false, 5);
                                }
                                else
                                {
                                    this.Presenter.LogisticsPrintedDzmd(_billOrderList, this.chkMergePrint.Checked, hasECheck, isHasNewCainao, true, true, false, 5);
                                }
                            }
                        }
                        else
                        {//旧菜鸟组件的打印方式
                            if (isPrint)
                            {
                                this.Presenter.LogisticsPrintedDzmd(_billOrderList, this.chkMergePrint.Checked, hasECheck, isHasNewCainao, false, true, false, 5);
                            }
                            else
                            {
                                this.Presenter.LogisticsPrintedDzmd(_billOrderList, this.chkMergePrint.Checked, hasECheck, isHasNewCainao, true, true, false, 5);
                            }
                        }
                    }
                    else
                    {//按照淘宝或京东，以前的用法                        
                        if (isOnlyGet)
                        {//点击获取单号按钮
                            this.Presenter.TMSPrint(_billOrderList, this.chkMergePrint.Checked, hasECheck, isHasNewCainao, false, false, false, 5);
                        }
                        else if (isHasNewCainao)
                        {//点击批量打印按钮
                            bool sisok = ShowCNRecommend(isUseCainiaoPrint);                            
                            if (sisok)
                            {
                                if (isPrint)
                                {
                                    this.Presenter.TMSPrint(_billOrderList, this.chkMergePrint.Checked, hasECheck, isHasNewCainao, false, true, false, 5);
                                }
                                else
                                {
                                    this.Presenter.TMSPrint(_billOrderList, this.chkMergePrint.Checked, hasECheck, isHasNewCainao, true, true, false, 5);
                                }
                            }
                        }
                        else
                        {//旧菜鸟组件的打印方式
                            if (isPrint)
                            {
                                this.Presenter.TMSPrint(_billOrderList, this.chkMergePrint.Checked, hasECheck, isHasNewCainao, false, true, false, 5);
                            }
                            else
                            {
                                this.Presenter.TMSPrint(_billOrderList, this.chkMergePrint.Checked, hasECheck, isHasNewCainao, true, true, false, 5);
                            }
                        }
                    }
                }
            }
            else {
                // A non-electronic template has no get-only path, so get-only falls into the
                // preview call here.
                if (isPrint) {
                    this.Presenter.LogisticsPrinted(_billOrderList, this.chkMergePrint.Checked);
                }
                else {
                    this.Presenter.LogisticsPrintedView(_billOrderList, this.chkMergePrint.Checked,false);
                }
            }

            // Closes after print or get-only even when ShowCNRecommend returned false and no
            // presenter call ran; preview leaves the dialog open.
            if (isPrint || isOnlyGet) {
                this.Close();
            }
        }

        public void printRecommand() {
            MessageBox.Show("您当前没有配置淘宝/分销店铺，暂不能使用电子面单模板打印", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void btnPrintView_Click(object sender, EventArgs e) {
            this.Print(false,false);          
        }

        private void btnPrint_Click(object sender, EventArgs e) {
            this.Print(true,false);
        }

        /// <summary>
        /// An empty result means both checks passed. Sender messages come before template and
        /// waybill messages, and Print searches the joined text by substring.
        /// </summary>
        private string Check() {
            string result = string.Empty;

            result += this.Presenter.CheckSaler();//检测发件人
            result += this.Presenter.CheckShipTmpAndLogisticNo();//检测物流模板和运单号

            return result;
        }

        private void btnCancle_Click(object sender, EventArgs e) {
            this.Close();
        }
        #endregion
        public DevExpress.XtraEditors.XtraUserControl ShipTmpAndLogisticNoView
        {
            get { return this.shipTmpAndLogisticNoView1; }
        }
        public DevExpress.XtraEditors.XtraUserControl ChooseSalerView1
        {
            get { return this.chooseSalerView1; }
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The dialog closes first, then the same order list is handed to the presenter to open
            // the other print view.
            this.Close();
            this.Presenter.LogisticsChangeView(_billOrderList);
        }
        public void ShowJDShopTip()
        {
            this.Presenter.ShowJDShop();
        }
        /// <summary>
        /// For each grid row, compares the row's id with every order in every group. On a match it
        /// copies the courier and waybill number and sets the order as the row's Tag; rows with no
        /// match keep their values.
        /// </summary>
        public void RefDataGrid(Dictionary<string,IList<Bill_order>> dicPrintNoAndOrderList)
        {
            foreach (DataGridViewRow row in dgvPrintInfo.Rows)
            {
                foreach (string key in dicPrintNoAndOrderList.Keys)
                {
                    var orderlist = dicPrintNoAndOrderList[key];
                    foreach(var order in orderlist)
                    {
                        if (DataConvert.ToInt(row.Cells["id"].Value) ==order.Id)
                        {
                            row.Cells["logisticsCompany"].Value = order.Logisticscompany;
                            row.Cells["logisticsNo"].Value = order.Logisticsno;
                            row.Tag = order;
                        }
                    }
                }
            }
        }

        private void chkMergePrint_CheckedChanged(object sender, EventArgs e)
        {
            // The presenter computes the count for the current list and merge choice; only the
            // caption prefix depends on the box. For example, a count of 3 with the box checked
            // shows "合并打印(合并后共3单)".
            int printCount = this.Presenter.GetTotalPrintCount(_billOrderList, this.chkMergePrint.Checked);
            if (this.chkMergePrint.Checked) {
                this.chkMergePrint.Text = "合并打印(合并后共" + printCount + "单)";
            }
            else {
                this.chkMergePrint.Text = "拆分打印(拆分后共" + printCount + "单)";
            }
        }
        /// <summary>
        /// 提示网点可用量不足
        /// </summary>
        public void QuantityTips(string companyName)
        {
            // Shows a message that the named company has 0 waybills available and needs more
            // numbers from its network.
            MessageBox.Show(companyName+"的可用单数是：0，需要找网点帮加单号。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void btnSearchOutlets_Click(object sender, EventArgs e)
        {
            String result = Check();

            // Electronic templates with a network account only get a message; other electronic
            // templates do nothing here.
            if (result.IndexOf("电子面单") >= 0)
            {
                if (result.IndexOf("网点账号") >= 0)
                {
                    ShowMsg("电子面单（网点账号）版无需进行网点查询，请直接打印！");
                    return;
                }
            }
            else
            {
                string address = "";
                // Uses only the first order's district and street address, and reads index 0
                // without checking the list's count.
                if (_billOrderList[0] != null)
                {
                    address = _billOrderList[0].Receiverdistrict + _billOrderList[0].Receiverstreetaddress;
                }

                string url = ToolServer.ConfigData.GetSysConfig("AppConfig", "Help", "OutletsSearch", "http://www.kuaidi100.com/network.jsp");
                // The address is URL-encoded and appended as a searchText query parameter to the
                // configured search page, or to the built-in default when no config value exists.
                url = url + "?searchText=" + System.Web.HttpUtility.UrlEncode(address);
                
                if (!string.IsNullOrEmpty(url))
                {
                    UrlUtil.OpenUrlUseDefaultBrowser(url);
                }
            }
        }
        /// <summary>
        /// 超链接提示文字
        /// </summary>
        private void linklblTip_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            XtraMessageBox.Show("目前只支持以下13家快递公司，其余快递将不会进行检测。现已支持：快捷，全封，优速，圆通，中通，宅急送，顺丰，韵达，安能，国通，德邦", "提示");
        }

        private void btnGetCode_Click(object sender, EventArgs e)
        {
            this.Print(false,true);
        }

        private void btnGetCode_MouseEnter(object sender, EventArgs e)
        {
            // Creates a new ToolTip on each hover and attaches the explanatory text to the
            // Get-numbers button.
            ToolTip tp = new ToolTip();
            tp.ShowAlways = true;
            tp.SetToolTip(btnGetCode, "此操作只能获取到电子面单，并不进行打印操作，供特殊情况使用，正常打印的用户请使用‘立即打印’功能");
        }

        private void btnPrint_MouseEnter(object sender, EventArgs e)
        {
            ToolTip tp = new ToolTip();
            tp.ShowAlways = true;
            tp.SetToolTip(btnPrint, "获取单号并打印出纸");
        }
    }
}
