/*
 * Shows the orders chosen for waybill printing in a read-only grid and turns the user's choice of
 * preview, print or number-only fetch into one call on the injected IOrdersPrintPresenter.
 * InitView fills the grid and stores the order list that every later action reuses, so Presenter
 * must be set before InitView runs and InitView must run before any button is used. Print joins
 * the presenter's validation text through Check, searches it for fixed phrases, reads the user
 * config for print type and print component, and routes the stored list and merge checkbox state
 * to the matching presenter method. Public members such as ShowMsg, QuantityTips and RefDataGrid
 * let outside code report results or update rows by order Id.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.IPresenter;
using jalrero.KSOrderPrint.Common;
using System.Data.SqlClient;
using System.Data.Common;
using DevExpress.XtraEditors;
using NPOI.SS.Formula.Functions;


namespace jalrero.KSOrderPrint.View
{
	/// <summary>
	/// 4.1  物流单打印窗体
	/// </summary>
	public partial class LogisticsSinglePrintView : DevExpress.XtraEditors.XtraForm
	{
		public LogisticsSinglePrintView()
		{
			InitializeComponent(); 
			// The icon is assigned after InitializeComponent, so the designer's defaults are
			// overwritten with the shared tool icon.
			this.Icon = ToolServer.ToolBoxIcon;
		}

        #region Foleds

        /// <summary>
        /// Holds the list passed to InitView; the print routes, the merge count, the switch to
        /// multi-printer mode and the outlet search all read this same list.
        /// </summary>
        IList<Bill_order> _billOrderList;

        #endregion

        #region Properties

        /// <summary>
        /// 获取设置 Presenter
        /// </summary>
        public IOrdersPrintPresenter Presenter { get; set; }

		#endregion

        #region Methods

		/// <summary>
		/// Rebuilds the grid from the given orders, numbers the visible rows, refreshes the merge
		/// checkbox caption and loads the province-check option from user config.
		/// </summary>
		public void InitView(IList<Bill_order> billOrderList)
		{
            // Clearing comes before the null check, so a null or empty list still leaves an empty
            // grid. The list stored by an earlier call is kept in that case.
            dgvPrintInfo.Rows.Clear();
            if (billOrderList == null || billOrderList.Count <= 0)
            {
                return;
            }

            this._billOrderList = billOrderList;
            
			//填充订单数据
			foreach (Bill_order order in billOrderList)
			{
				// Rows.Add() returns the new row's index, which is then used to fetch the row and
				// fill its cells by column name.
				int index = dgvPrintInfo.Rows.Add();
				DataGridViewRow item = dgvPrintInfo.Rows[index];
				item.Cells["Id"].Value = order.Id;
                // The sequence cell starts blank; SortGridRowHeaderIndex fills it after all rows
                // exist.
                item.Cells["sort"].Value = "";

                // The shop lookup can return null, and then the platform image and shop name cells
                // stay empty for that row.
                Sys_shop shop = Presenter.GetShopById(order.Shopid);
                if (shop != null)
                {
                    item.Cells["Sys"].Value = Presenter.GetSysImg(shop.Sysid);
                    item.Cells["shop"].Value = shop.Name;
                }

				item.Cells["orderCode"].Value = order.Ordercode;
				item.Cells["productName"].Value = order.Productname;
                item.Cells["buyerNick"].Value = order.Buyernick;
				item.Cells["logisticsCompany"].Value = order.Logisticscompany;
				item.Cells["logisticsNo"].Value = order.Logisticsno;
                // Only the value 1 shows the printed text; 0 or any other value shows the
                // not-printed text.
                item.Cells["isLogisticsPrinted"].Value = (order.Islogisticsprinted == 1 ? "已打印" : "未打印");
			}

            SortGridRowHeaderIndex(dgvPrintInfo);

            // Called by hand because the designer sets chkMergePrint.Checked before it attaches
            // the CheckedChanged handler, so the caption would otherwise keep its designer text
            // instead of the presenter's count.
            chkMergePrint_CheckedChanged(this, EventArgs.Empty);

            //勾选是否省份检测(将配置文件值取反给前台)
            ckbCheckProvince.Checked = !Renrafen.CommonUtil.DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince", "false"));
		}

		 /// <summary>
		 /// Writes 1-based sequence numbers into the "sort" column, counting only visible rows. For
		 /// rows visible, hidden, visible the values become "1", unchanged, "2", so hidden rows
		 /// leave no gap in the numbering.
		 /// </summary>
		 private void SortGridRowHeaderIndex(DataGridView dgvGrid)
		{
			   int iLIndex = 1;
			   if(dgvGrid.Rows.Count>0)
			   {
				  for(int i = 0; i<dgvGrid.Rows.Count; i++)
				  {
					 if(dgvGrid.Rows[i].Visible)
					 {
						dgvGrid.Rows[i].Cells["sort"].Value = iLIndex.ToString();
						iLIndex++;
					 }
				  }
			   }
		}
		 
		 /// <summary>
		 /// 提示信息
		 /// </summary>
		 /// <param name="msg"></param>
		 public void ShowMsg(string msg)
		 {
			 // Modal OK-only information box; the call blocks until the user closes it.
			 MessageBox.Show(msg,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
		 }

		 /// <summary>
		 /// Returns true when the presenter reports the named print component as present. Otherwise
		 /// it returns false and offers a download page, picked by toolName, whether or not the
		 /// user accepts.
		 /// </summary>
		 public bool ShowCNRecommend(string toolName)
		 {
            bool result = true;

			//判断打印组件是否安装，如果没有安装，提示下载(摒弃license未到期版本可以打印的情况)
			if (!Presenter.CheckIsExit(toolName))
			{
                result = false;
                // An empty tool name is handled the same as "pddtool" and gets the first prompt
                // and download address.
                if (String.IsNullOrEmpty(toolName) || toolName == "pddtool")
                {
                    if (DevExpress.XtraEditors.XtraMessageBox.Show("如您已安装拼多多打印组件请先启动，如未安装请点击确定安装，以保证能正常使用拼多多打印组件", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        // The download address comes from system config, not user config, so it
                        // applies to every user of the installation.
                        string ddUrl = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "PDD", "PDDTOOLURL", "");
                        if (string.IsNullOrEmpty(ddUrl))
                        {
                            // When the configured address is empty, a built-in download address is
                            // used instead.
                            ddUrl = "http://mcdn.yangkeduo.com/windows_dev/2019-01-17/1b1e80954cce955b8533abf64c9b160b.exe";
                        }
                        UrlUtil.OpenUrlUseDefaultBrowser(ddUrl);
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

		    return result;
		}

        /// <summary>
        /// 判断用哪个物流公司打印
        /// </summary>
        public void Print(bool isPrint, bool isOnlyGet)
        {
            // Set before any validation, so the flag is already true even when a check below
            // returns early without printing.
            SecurityLogHelper.IsPrint = true;
            // Check joins the sender check and the template/number check into one string, and the
            // tests below search it for fixed phrases instead of using status codes.
            string msg = Check();

            // Order matters: a missing sender stops first, then a missing start number; both
            // return before the province option is saved.
            if (msg.IndexOf("请选择发货人") >= 0)
            {
                MessageBox.Show("请选择发货人", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (msg.IndexOf("请输入起始运单号") >= 0)
            {
                MessageBox.Show("请输入起始运单号！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // A start number that breaks the courier's rule does not stop printing; the user may
            // answer Yes to go on.
            if (!String.IsNullOrEmpty(msg) && msg.IndexOf("起始运单号不符合快递公司规则") >= 0)
            {
                msg += "，您是否要继续打印快递单";
                if (MessageBox.Show(msg, "提示", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }
            }

            #region check

            // The config key stores the inverse of the checkbox: checked saves "false" under
            // NotCheckProvince, unchecked saves "true". InitView negates it again on load.
            if (ckbCheckProvince.Checked)
            {               
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince", "false");
            }
            else
            {
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince", "true");
            }


            string useYunCaiNiao = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "UseYunCaiNiao", "true");
            string printType = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");                     
            string toolName = ToolServer.ConfigData.GetUserConfig("AppConfig", "ksTool", "ksToolValue", "");
            // dyTool and useYunCaiNiao are read here, but none of the branches below uses them.
            string dyTool = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint", "true");

            // The electronic-waybill routes run only when the validation text mentions an
            // electronic template; all other templates fall through to plain printing at the end.
            if (msg.IndexOf("电子面单") >= 0)
            {
                // Print type and component must agree: "ByPDD" and "ByNotPDD" need the "pddtool"
                // component, and every other print type refuses it. A mismatch shows a message and
                // stops before any presenter call.
                if (printType == "ByPDD" || printType == "ByNotPDD")
                {
                    if (toolName != "pddtool")
                    {
                        XtraMessageBox.Show("拼多多电子面单只能使用拼多多打印组件，请先切换组件！");
                        return;
                    }                   
                }
                else
                {
                    if (toolName == "pddtool")
                    {
                        XtraMessageBox.Show("非拼多多电子面单不能使用拼多多打印组件，请先切换组件！");
                        return;
                    }
                }               

                bool UseCainiao = true;
                // UseCainiao is false only when the component is "pttool"; every other value,
                // empty included, leaves it true.
                if (!String.IsNullOrEmpty(toolName) && toolName == "pttool")
                {
                    UseCainiao = false;
                }
                #region 判断物流公司

                bool isShunFeng = false;
                // isShunFeng is taken from the whole validation text and passed on to the
                // per-shop, per-account and PDD routes below.
                if (msg.IndexOf("顺丰") >= 0)
                {
                    isShunFeng = true;
                }

                bool isDzmdAccount = false;
                bool isTmsByKdn = false;
                string company = string.Empty;

                // The first matching account phrase sets company. If the account phrase is present
                // but none of the listed prefixes match, isDzmdAccount is true while company stays
                // empty.
                if (msg.IndexOf("网点账号") >= 0)
                {
                    isDzmdAccount = true;
                    if (msg.IndexOf("圆通网点账号") >= 0)
                    {
                        company = "圆通";
                    }
                    else if (msg.IndexOf("中通网点账号") >= 0)
                    {
                        company = "中通";
                    }
                    else if (msg.IndexOf("申通网点账号") >= 0)
                    {
                        company = "申通";
                    }
                    else if (msg.IndexOf("韵达网点账号") >= 0)
                    {
                        company = "韵达";
                    }
                    else if (msg.IndexOf("安能网点账号") >= 0)
                    {
                        company = "安能";
                    }
                    else if (msg.IndexOf("顺丰网点账号") >= 0)
                    {
                        company = "顺丰";
                    }
                    else if (msg.IndexOf("百世网点账号") >= 0)
                    {
                        company = "百世";
                    }
                }
                else if (msg.IndexOf("中通") >= 0)
                {
                    // With print type "ByKdn", these two couriers go through the same Dzmd account
                    // route as network accounts.
                    if (printType == "ByKdn")
                    {
                        isTmsByKdn = true;
                    }

                    company = "中通";
                }
                else if (msg.IndexOf("顺丰") >= 0)
                {
                    if (printType == "ByKdn")
                    {
                        isTmsByKdn = true;
                    }

                    company = "顺丰";
                }

                #endregion

                #region 打印

                // Account or ByKdn route: only-get skips the component check, while print and
                // preview run ShowCNRecommend first, except preview for the one courier blocked
                // just below.
                if (isDzmdAccount || isTmsByKdn)//网点账号
                {
                    if (isOnlyGet)
                    {
                        Presenter.LogisticsPrintedViewDzmd(company,
                                                    _billOrderList,
                                                    chkMergePrint.Checked, false, false, false);
                    }
                    else
                    {
                        if (isPrint)//立即打印
                        {
                            if (ShowCNRecommend(toolName))
                            {
                                Presenter.LogisticsPrintedViewDzmd(company,
                                                                  _billOrderList,
                                                                   chkMergePrint.Checked, !isPrint, false, true);
                            }
                        }
                        else//预览首张
                        {
                            // This courier's account template has no preview; the user is told to
                            // print instead and the form stays open.
                            if (company == "韵达")
                            {
                                this.ShowMsg("韵达电子面单（网点账号）版无法预览，请直接打印！");
                                return;
                            }
                            else
                            {
                                Presenter.LogisticsPrintedViewDzmd(company, _billOrderList, chkMergePrint.Checked, false, true, true);
                            }
                        }
                    }
                }                        
                else if (msg.IndexOf("新京东快递") >= 0)//京东打印
                {                   
                    // The JD route needs a stored shop id in user config. It does not go through
                    // ShowCNRecommend and passes isPrint straight through, so only-get reaches it
                    // as a non-print call.
                    if (String.IsNullOrEmpty(ToolServer.ConfigData.GetUserConfig("AppConfig", "MerchantCode", "PDD-JDShopId", "")))
                    {
                        MessageBox.Show("请先选择将要使用的京东店铺！");
                        return;
                    }

                    Presenter.LogisticsPrintedViewJD(_billOrderList,
                                                       chkMergePrint.Checked, false, isPrint, UseCainiao, false);
                }
                else//物流助手的菜鸟发货单
                {
                    // From here the route depends on printType. Each route uses the same pattern:
                    // only-get calls without a component check, while print and preview call
                    // ShowCNRecommend first and differ only in the preview flag passed to the
                    // presenter.
                    if (printType == "ByShop")
                    {
                        if (isOnlyGet)
                        {
                            Presenter.LogisticsPrintedDzmd(_billOrderList, chkMergePrint.Checked, isShunFeng, UseCainiao, false, false, false, SysHelper.CurrSysId);
                        }
                        else
                        {
                            if (ShowCNRecommend(toolName))
                            {
                                if (isPrint)//立即打印
                                {
                                    Presenter.LogisticsPrintedDzmd(_billOrderList, chkMergePrint.Checked, isShunFeng, UseCainiao, false, true, false, SysHelper.CurrSysId);
                                }
                                else//预览首张
                                {
                                    Presenter.LogisticsPrintedDzmd(_billOrderList, chkMergePrint.Checked, isShunFeng, UseCainiao, true, true, false, SysHelper.CurrSysId);
                                }
                            }
                        }
                    }
                    else if (printType == "ByAccount")
                    {
                        if (isOnlyGet)
                        {
                            Presenter.TMSPrint(_billOrderList, chkMergePrint.Checked, isShunFeng, UseCainiao, false, false, false, SysHelper.CurrSysId);
                        }
                        else
                        {
                            if (ShowCNRecommend(toolName))
                            {
                                if (isPrint)//立即打印
                                {
                                    Presenter.TMSPrint(_billOrderList, chkMergePrint.Checked, isShunFeng, UseCainiao, false, true, false, SysHelper.CurrSysId);
                                }
                                else//预览首张
                                {
                                    Presenter.TMSPrint(_billOrderList, chkMergePrint.Checked, isShunFeng, UseCainiao, true, true, false, SysHelper.CurrSysId);
                                }
                            }
                        }
                    }
                    else if (printType == "ByPDD")
                    {
                        if (isOnlyGet)
                        {
                            Presenter.PddWaybillPrint(_billOrderList, chkMergePrint.Checked, isShunFeng, UseCainiao, false, false, false, SysHelper.CurrSysId, false);
                        }
                        else
                        {
                            if (ShowCNRecommend(toolName))
                            {
                                if (isPrint)//立即打印
                                {
                                    Presenter.PddWaybillPrint(_billOrderList, chkMergePrint.Checked, isShunFeng, UseCainiao, false, true, false, SysHelper.CurrSysId, false);
                                }
                                else//预览首张
                                {
                                    Presenter.PddWaybillPrint(_billOrderList, chkMergePrint.Checked, isShunFeng, UseCainiao, true, true, false, SysHelper.CurrSysId, false);
                                }
                            }
                        }
                    }
                    else if (printType == "ByNotPDD")
                    {
                        // "ByNotPDD" uses the same presenter method as "ByPDD"; only the last
                        // argument changes from false to true.
                        if (isOnlyGet)
                        {
                            Presenter.PddWaybillPrint(_billOrderList, chkMergePrint.Checked, isShunFeng, UseCainiao, false, false, false, SysHelper.CurrSysId, true);
                        }
                        else
                        {
                            if (ShowCNRecommend(toolName))
                            {
                                if (isPrint)//立即打印
                                {
                                    Presenter.PddWaybillPrint(_billOrderList, chkMergePrint.Checked, isShunFeng, UseCainiao, false, true, false, SysHelper.CurrSysId, true);
                                }
                                else//预览首张
                                {
                                    Presenter.PddWaybillPrint(_billOrderList, chkMergePrint.Checked, isShunFeng, UseCainiao, true, true, false, SysHelper.CurrSysId, true);
                                }
                            }
                        }
                    }
                    else if (printType == "ByJdAlpha")
                    {
                        // The alpha route stops when multi-store mode is on or no shop id has been
                        // chosen, and the message points the user to the print settings.
                        string isMultiStore = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "IsMultiStore", "IsMultiStoreValue", "false");
                        string shopid = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "WJChoiceShop", "WJChoiceShopid", "");//无界店id

                        if (isMultiStore == "true" || String.IsNullOrEmpty(shopid))
                        {
                            MessageBox.Show("请先指定已开通无界电子面单的京东店铺！（步骤：系统设置-打印设置）");
                            return;
                        }

                        if (isOnlyGet)
                        {
                            Presenter.PrintAlphaDzmd(_billOrderList, chkMergePrint.Checked, UseCainiao, false, false, false, 0);
                        }
                        else
                        {
                            // The component check runs only when UseCainiao is true. With "pttool"
                            // the alpha template prints or previews without it.
                            if (UseCainiao)
                            {
                                if (ShowCNRecommend(toolName))
                                {
                                    if (isPrint)//立即打印
                                    {
                                        Presenter.PrintAlphaDzmd(_billOrderList, chkMergePrint.Checked, UseCainiao, false, true, false, 0);
                                    }
                                    else//预览首张
                                    {
                                        Presenter.PrintAlphaDzmd(_billOrderList, chkMergePrint.Checked, UseCainiao, true, true, false, 0);
                                    }
                                }
                            }
                            else
                            {
                                if (isPrint)//立即打印
                                {
                                    Presenter.PrintAlphaDzmd(_billOrderList, chkMergePrint.Checked, UseCainiao, false, true, false, 0);
                                }
                                else//预览首张
                                {
                                    Presenter.PrintAlphaDzmd(_billOrderList, chkMergePrint.Checked, UseCainiao, true, true, false, 0);
                                }
                            } 
                        }
                    }
                }
                #endregion
            }         
            else//普通快递
            {
                // The plain printing route calls no component check and no only-get variant, so
                // only-get with a plain template previews and then closes the form.
                if (isPrint)//立即打印
                {
                    Presenter.LogisticsPrinted(_billOrderList, chkMergePrint.Checked);
                }
                else//预览首张
                {
                    Presenter.LogisticsPrintedView(_billOrderList, chkMergePrint.Checked, false);
                }

            }
            #endregion

            // Preview keeps the form open for another try. Print and only-get close it after the
            // presenter call, but every early return above leaves it open.
            if (isPrint || isOnlyGet) this.Close();
        }

        /// <summary>
        /// 预览按钮
        /// </summary>
        private void btnPrintView_Click(object sender, EventArgs e)
        {          
            // Preview: neither print nor only-get.
            Print(false, false);
        }

        /// <summary>
        /// 立即打印
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {                    
            // Print now: prints without only-get, so the form closes afterwards.
            Print(true, false);
        }

        /// <summary>
        /// If the user confirms, the presenter is asked to create a shop; Cancel does nothing.
        /// </summary>
        public void printRecommand()
        {
            if (MessageBox.Show("您当前没有配置淘宝/分销店铺，暂不能使用电子面单模板打印", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Information).Equals(DialogResult.OK))
            {
                Presenter.CreatNewShop();                
                return;
            }
        }
        /// <summary>
        /// The two check results are joined with no separator, so Print relies on substring
        /// searches and an empty string means both checks passed.
        /// </summary>
        private string Check()
		{
		    string errorMsg =string.Empty;
			errorMsg+=Presenter.CheckSaler();
			errorMsg+=Presenter.CheckShipTmpAndLogisticNo();
			
			return errorMsg;
		}

		/// <summary>
		/// 取消按钮
		/// </summary>
		private void btnCancle_Click(object sender, EventArgs e)
		{
			this.Close();
		}

        /// <summary>
        /// 快递公司和运费模板
        /// </summary>
        public XtraUserControl ShipTmpAndLogisticNoView
		{
            // Exposes the embedded template and waybill-number control typed as XtraUserControl,
            // so code outside the form can reach it without its concrete type.
            get { return this.shipTmpAndLogisticNoView1; }
		}
        /// <summary>
        /// 选择发货人
        /// </summary>
        public XtraUserControl ChooseSalerView1
		{
            // Exposes the embedded sender picker typed as XtraUserControl in the same way.
            get { return this.chooseSalerView1; }
		}

		private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// The form closes before the presenter opens the multi-printer view with the same
			// stored order list.
			this.Close();
		    Presenter.LogisticsChangeView(_billOrderList);
		}

		/// <summary>
		/// For each grid row, every order in every group is compared by Id. A match copies the
		/// courier and waybill number into the row and stores the order in the row's Tag; rows with
		/// no match keep their old values. Cost grows as rows times orders.
		/// </summary>
		public void RefDataGrid(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
		{
			foreach(DataGridViewRow dr in this.dgvPrintInfo.Rows){
			   foreach(string billNo in dicPrintNoAndOrderList.Keys){
			      foreach(Bill_order order in dicPrintNoAndOrderList[billNo])
				  {
				     if(DataConvert.ToInt(dr.Cells["id"].Value)==order.Id){
						dr.Cells["logisticsCompany"].Value=order.Logisticscompany;
						dr.Cells["logisticsNo"].Value=order.Logisticsno;
						dr.Tag=order;
					 }
				  }
			   }
			}
		}



		private void chkMergePrint_CheckedChanged(object sender, EventArgs e)
		{
			// The count comes from the presenter for the current merge state, so the caption shows
			// how many waybills will result, e.g. 3 orders with two matching receivers give 2 when
			// merged and 3 when split.
			int validOrderCount = Presenter.GetTotalPrintCount(_billOrderList,chkMergePrint.Checked);

			if(chkMergePrint.Checked)
			{
                chkMergePrint.Text = "合并打印(合并后共" + validOrderCount.ToString() + ")单";
			}
			else
			{
                chkMergePrint.Text = "拆分打印(拆分后共" + validOrderCount.ToString() + ")单";
			}

		}

        /// <summary>
        /// 物流公司快递单数为0提示
        /// </summary> 
        public void QuantityTips(string companyName)
        {
            MessageBox.Show(companyName + "的可用单数是：0，需要找网点帮加单号。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void btnSearchOutlets_Click(object sender, EventArgs e)
        {
            // Runs the same validation as Print. An electronic template with a network account
            // only shows a message, and an electronic template without one does nothing.
            string msg = Check();

            if (msg.IndexOf("电子面单") >= 0)
            {
                if (msg.IndexOf("网点账号") >= 0)
                {
                    this.ShowMsg("电子面单（网点账号）版无需进行网点查询，请直接打印！");
                    return;
                }
            }
            else
            {
                String address = "";
                // The search text is built only from the first order's district and street
                // address.
                if (_billOrderList[0] != null)
                {
                    address = _billOrderList[0].Receiverdistrict + _billOrderList[0].Receiverstreetaddress;
                }

                // The search page address comes from system config, with a built-in default when
                // the key is missing.
                String url = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "Help", "OutletsSearch",
                                                                                   "http://www.kuaidi100.com/network.jsp");

                // The address is URL-encoded so spaces and non-ASCII text survive as the
                // searchText query value.
                url = url + "?searchText=" + System.Web.HttpUtility.UrlEncode(address);

                if (!string.IsNullOrEmpty(url))
                {
                    UrlUtil.OpenUrlUseDefaultBrowser(url);
                }
            }
        }

        /// <summary>
        /// 省份检测说明(标签："*"号，控件：LinkLabel)
        /// </summary> 
        private void linklblTip_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Shows the list of couriers that the province check covers; other couriers are not
            // checked.
            XtraMessageBox.Show("目前只支持以下13家快递公司，其余快递将不会进行检测。现已支持：快捷，全封，优速，圆通，中通，宅急送，顺丰，韵达，安能，国通，德邦", "提示");
        }

        /// <summary>
        /// 仅获取单号
        /// </summary> 
        private void btnGetCode_Click(object sender, EventArgs e)
        {
            // Only-get: the electronic routes fetch waybill numbers without printing, and the form
            // closes afterwards.
            this.Print(false, true);
        }

        private void btnGetCode_MouseEnter(object sender, EventArgs e)
        {
            // A new ToolTip is created and attached to the button each time the pointer enters it.
            ToolTip tip = new ToolTip();
            tip.ShowAlways = true; //显示提示信息 
            tip.SetToolTip(this.btnGetCode, "此操作只能获取到电子面单，并不进行打印操作，供特殊情况使用，正常打印的用户请使用‘立即打印’功能");
        }

        private void btnPrint_MouseEnter(object sender, EventArgs e)
        {
            // Same pattern as the only-get button: a new ToolTip is attached on each hover.
            ToolTip tip = new ToolTip();
            tip.ShowAlways = true; //显示提示信息 
            tip.SetToolTip(this.btnPrint, "获取单号并打印出纸");
        }

        public void ShowJDShopTip()
        {
            // Delegates entirely to the presenter; the form holds no JD shop state of its own.
            Presenter.ShowJDShop();
        }

        #endregion
    }
}
