// BatchEditPrintInfoView: no part of this tool holds it; written after the Taobao order tool's BatchEditPrintInfoView (projects/jalrero.OrderPrint/View/BatchEditPrintInfoView.cs), in this tool's namespace.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IPresenter;
using Renrafen.ToolBox.Tool;
using System.Linq;

namespace jalrero.AliC2MOrderPrint.View
{
    /// <summary>
    /// 批量设置打印信息 订单打印管理（专用于修改电子面单或快递单模板）
    /// </summary>
    public partial class BatchEditPrintInfoView : XtraForm
    {
        private IList<Bill_order> _billOrdersList;

        /// <summary>
        /// The per-order product titles are kept so the grid can be rebuilt after a preview.
        /// </summary>
        private Dictionary<int, string> _dicInfo;

        public BatchEditPrintInfoView()
        {
            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
            InitializeComponent();
        }

        public IBatchEditPrintInfoPresenter Presenter { get; set; }

        public XtraUserControl ChooseSalerView1
        {
            get { return chooseSalerView1; }
        }

        /// <summary>
        /// 绑定视图
        /// </summary>
        /// <param name="billOrdersList">购物单表实体</param>
        public void BindView(IList<Bill_order> billOrdersList,Dictionary<int,string> dicInfo)
        {
            this.dgvPrintInfo.Rows.Clear();
            // Both fields are stored before the empty checks so Preview can rebind later. With
            // either input empty, the grid is simply left cleared.
            _billOrdersList = billOrdersList;
            _dicInfo = dicInfo;
            if (billOrdersList == null || billOrdersList.Count <= 0)
                return;
            if(dicInfo == null || dicInfo.Count <= 0)
                return;
            foreach (var info in billOrdersList)
            {
                int index = dgvPrintInfo.Rows.Add();
                DataGridViewRow dr = dgvPrintInfo.Rows[index];
                dr.Cells["Id"].Value = info.Id;
                dr.Cells["sort"].Value = "";

                //平台图标
                var shop = Presenter.GetSysShop(info.Shopid);
                dr.Cells["Sys"].Value = Presenter.GetSysImg(shop.Sysid);
                //网店名称
                dr.Cells["shop"].Value = shop.Name;
                //订单编号
                dr.Cells["orderCode"].Value = info.Ordercode;
                //宝贝标题
                dr.Cells["productName"].Value = dicInfo[info.Id];
                //买家昵称
                dr.Cells["buyerNick"].Value = info.Buyernick;
                //打印机Logisticsprinter
                //快递模板Logisticsprinttmpname
                //快递单号流水Logisticsno
                //已打印（是否已打印）
                dr.Cells["logisticsPrinter"].Value = info.Logisticsprinter;
                dr.Cells["logisticsPrintTmpName"].Value = info.Logisticsprinttmpname;
                dr.Cells["logisticsNo"].Value = info.Logisticsno;
                // Any nonzero value counts as printed.
                dr.Cells["isLogisticsPrinted"].Value = info.Islogisticsprinted == 0 ? "未打印" : "已打印";
            }
            //排序
            SortGridRowHeaderIndex(dgvPrintInfo);
            // This refreshes the merged or split count in the checkbox text for the new list. It
            // also saves the checkbox state to the user config again.
            chkMergePrint_CheckedChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// 设置索引行头序号
        /// </summary>
        /// <param name="dgvGrid">DataGridView</param>
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            // Only visible rows are numbered, starting at 1. With rows 1 and 3 visible, they get
            // "1" and "2".
            int index = 1;
            if (dgvGrid.Rows.Count > 0)
            {
                for (int i = 0; i < dgvGrid.Rows.Count; i++)
                {
                    if (dgvGrid.Rows[i].Visible == true)
                    {
                        dgvGrid.Rows[i].Cells["sort"].Value = index.ToString();
                        index++;
                    }
                }
            }
        }

        private void btnPreview_Click(object sender, EventArgs e)
        {
            Preview();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            #region 必要数据校验
            string checkReuslt = string.Empty;
            // Check returns a message string, and the branches below go by the keywords in it
            // rather than by a status code.
            var strWl = Presenter.Check(ref checkReuslt);
            if(strWl.IndexOf("电子面单") >= 0)
            {
                if(strWl.IndexOf("请选择发货人") >= 0)
                {
                    MessageBox.Show("请选择发货人", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                #region 电子面单
                // An outlet-account waybill. The courier name is the first of the four keywords
                // found; if none matches, dyName stays empty and is passed on as is.
                if (strWl.IndexOf("网点账号") >= 0)
                {
                    var dyName = string.Empty;
                    if (strWl.IndexOf("圆通网点账号") >= 0)
                        dyName = "圆通";
                    else if (strWl.IndexOf("中通网点账号") >= 0)
                        dyName = "中通";
                    else if (strWl.IndexOf("申通网点账号") >= 0)
                        dyName = "申通";
                    else if (strWl.IndexOf("韵达网点账号") >= 0)
                        dyName = "韵达";
                    Presenter.LogisticsPrintedViewDzmd(dyName, _billOrdersList, chkMergePrint.Checked, false, false,false);
                }
                else
                {
                    bool ifShunfeng = false;
                    if (strWl.IndexOf("顺丰") >= 0)
                    {
                        ifShunfeng = true;
                    }
                    bool ifCainiao = false;
                    if (strWl.IndexOf("CaiNiaoPrint") >= 0)
                    {
                        ifCainiao = true;
                    }

                    if (ifCainiao)
                    {
                        // The setting defaults to "true" when unset, so the cloud component check
                        // via CheckIsExit is the default. Any other value falls back to the COM
                        // registration check.
                        if (ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "UseYunCaiNiao", "true") == "true")
                        {
                            if (!Presenter.CheckIsExit())
                            {
                                if (DevExpress.XtraEditors.XtraMessageBox.Show(
                                        "如果您已安装新版菜鸟组件请启动菜鸟，如果您没有安装新版菜鸟组件请点击确定安装，否则无法使用",
                                        "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                                {
                                     Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(
                                        "https://www.cainiao.com/markets/cnwww/print?spm=a1z0f.7.0.0.AIAt5J");
                                }
                            }
                            else
                            {
                                Presenter.LogisticsPrintedDzmd(_billOrdersList, chkMergePrint.Checked, ifShunfeng,
                                                                 ifCainiao, false, false, false,1);
                            }
                        }
                        else
                        {
                            // This looks for the in-process server entry of the component's CLSID.
                            // If it is absent, nothing is printed unless the user installs it.
                            if (!Jalrero.OrderCommon.Common.ComRegisterState.GetComRegisterState(@"CLSID\{09896DB8-1189-44B5-BADC-D6DB5286AC57}\InprocServer32"))
                            {
                                if (DevExpress.XtraEditors.XtraMessageBox.Show("您目前还没有安装新版菜鸟的组件，如不安装无法使用，是否现在安装？",
                                        "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                                {
                                     Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(
                                        "http://www.taobao.com/market/cainiao/eleprint.php");
                                }
                            }
                            else
                            {
                                Presenter.LogisticsPrintedDzmd(_billOrdersList, chkMergePrint.Checked, ifShunfeng,
                                                              ifCainiao, false, false, false, 1);
                            }
                        }
                    }
                    else
                    {
                        Presenter.LogisticsPrintedDzmd(_billOrdersList, chkMergePrint.Checked, ifShunfeng,
                                                                  ifCainiao, false, false, false,1);
                    }
                }
                #endregion
            }
            else
            {
                // On the template path, GetOrder validates and creates waybill numbers first. A
                // null or empty result stops here before anything is saved.
                var order = GetOrder();
                if (order == null || order.Count < 1)
                    return;
                Presenter.OnUpdateBill(_billOrdersList);
                Presenter.SavePrintSet();
            }
            // This is reached after every electronic-waybill branch, including those where the
            // component was missing, and after a save on the template path.
            this.DialogResult = DialogResult.OK;
            this.Close();
            #endregion
        }

        private void Preview()
        {
            #region 必要数据校验
            string checkReuslt = string.Empty;
            var strWl = Presenter.Check(ref checkReuslt);
            if (strWl.IndexOf("电子面单") >= 0)
            {
                if (strWl.IndexOf("请选择发货人") >= 0)
                {
                    MessageBox.Show("请选择发货人", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                #region 电子面单
                if (strWl.IndexOf("网点账号") >= 0)
                {
                    var dyName = string.Empty;
                    if (strWl.IndexOf("圆通网点账号") >= 0)
                        dyName = "圆通";
                    else if (strWl.IndexOf("中通网点账号") >= 0)
                        dyName = "中通";
                    else if (strWl.IndexOf("申通网点账号") >= 0)
                        dyName = "申通";
                    else if (strWl.IndexOf("韵达网点账号") >= 0)
                        dyName = "韵达";
                    // Only the fifth argument differs from the matching call in btnOK_Click; true
                    // here asks for a preview instead of a real print.
                    Presenter.LogisticsPrintedViewDzmd(dyName, _billOrdersList, chkMergePrint.Checked, false, true,false);
                }
                else
                {
                    bool ifShunfeng = false;
                    if (strWl.IndexOf("顺丰") >= 0)
                    {
                        ifShunfeng = true;
                    }
                    bool ifCainiao = false;
                    if (strWl.IndexOf("CaiNiaoPrint") >= 0)
                    {
                        ifCainiao = true;
                    }

                    if (ifCainiao)
                    {
                        if (ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "UseYunCaiNiao", "true") == "true")
                        {
                            if (!Presenter.CheckIsExit())
                            {
                                if (DevExpress.XtraEditors.XtraMessageBox.Show(
                                        "如果您已安装新版菜鸟组件请启动菜鸟，如果您没有安装新版菜鸟组件请点击确定安装，否则无法使用",
                                        "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                                {
                                    Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(
                                        "https://www.cainiao.com/markets/cnwww/print?spm=a1z0f.7.0.0.AIAt5J");
                                }
                            }
                            else
                            {
                                // As above, the fifth argument is true only on the preview path;
                                // the same call in btnOK_Click passes false.
                                Presenter.LogisticsPrintedDzmd(_billOrdersList, chkMergePrint.Checked, ifShunfeng,
                                                                     ifCainiao, true, false, false,1);
                            }
                        }
                        else
                        {
                            if (!Jalrero.OrderCommon.Common.ComRegisterState.GetComRegisterState(@"CLSID\{09896DB8-1189-44B5-BADC-D6DB5286AC57}\InprocServer32"))
                            {
                                if (DevExpress.XtraEditors.XtraMessageBox.Show("您目前还没有安装新版菜鸟的组件，如不安装无法使用，是否现在安装？",
                                        "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                                {
                                    Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(
                                        "http://www.taobao.com/market/cainiao/eleprint.php");
                                }
                            }
                            else
                            {
                                Presenter.LogisticsPrintedDzmd(_billOrdersList, chkMergePrint.Checked, ifShunfeng,
                                                              ifCainiao, true, false, false, 1);
                            }
                        }
                    }
                    else
                    {
                        Presenter.LogisticsPrintedDzmd(_billOrdersList, chkMergePrint.Checked, ifShunfeng,
                                                                  ifCainiao, true, false, false, 1);
                    }
                }

                var orders = new List<string>();
                foreach (Bill_order bill_Order in _billOrdersList)
                {
                    orders.Add(bill_Order.Ordercode);
                }
                //更新一下_billOrdersList
                BindView(_billOrdersList, _dicInfo);
                #endregion
                return;
            }
            else
            {
                var order = GetOrder();
                if (order == null || order.Count < 1)
                    return;
                //更新一下_billOrdersList
                BindView(order, _dicInfo);
            }
            #endregion
        }

        private IList<Bill_order> GetOrder()
        {
            if(_billOrdersList == null || _billOrdersList.Count < 1)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("无修改数据", "操作提示");
                return null;
            }
            #region 必要数据校验
            string checkReuslt = string.Empty;
            // Unlike btnOK_Click and Preview, any non-empty message from Check counts as a failure
            // here.
            var strMsg = Presenter.Check(ref checkReuslt);
            if(!string.IsNullOrEmpty(strMsg))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(strMsg, "操作提示");
                return null;
            }
            #endregion

            //生成运单号
            string errorMessage = "";
            var dicBillorder = Presenter.AutoCreateLogisticNo(_billOrdersList,
                                                              chkMergePrint.Checked, out errorMessage);
            if (!string.IsNullOrEmpty(errorMessage))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(errorMessage, "操作提示");
                return null;
            }
            if (dicBillorder == null || dicBillorder.Count < 1)
                return null;

            // This flattens the groups in the order the dictionary yields its keys. For example,
            // groups holding 2 and 1 orders give a list of 3.
            var list = new List<Bill_order>();
            foreach (var flag in dicBillorder.Keys)
            {
                foreach (var info in dicBillorder[flag])
                {
                    list.Add(info);
                }
            }
            return list;
        }

        private void btnCancle_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void BatchEditPrintInfoView_Load(object sender, EventArgs e)
        {
            // "1" restores the merge choice, and any other value clears it. Checked raises
            // CheckedChanged only when the value differs from the designer default of true.
            if (Renrafen.CommonUtil.DataConvert.ToInt(Presenter.GetUserConfig("AppConfig", "HasCheckMerge", "HasCheck", "0")) == 1)
            {
               this.chkMergePrint.Checked = true;
            }
            else
            {
                this.chkMergePrint.Checked = false;
            }
        }

        private void chkMergePrint_CheckedChanged(object sender, EventArgs e)
        {
            //拆分后打印个数
            var iCount = Presenter.GetTotalPrintCount(_billOrdersList, chkMergePrint.Checked);
            if (chkMergePrint.Checked)
                this.chkMergePrint.Text = @"合并打印(合并后共" + iCount.ToString() + @")单";
            else
            {
                this.chkMergePrint.Text = @"拆分打印(拆分后共" + iCount.ToString() + @")单";
            }

            // Each toggle persists the choice, which is then restored on the next load.
            if (chkMergePrint.Checked)
            {
                Presenter.SaveUserConfig("AppConfig", "HasCheckMerge", "HasCheck", "1");
            }
            else
            {
                Presenter.SaveUserConfig("AppConfig", "HasCheckMerge", "HasCheck", "0");
            }
        }

        public void ShowTips()
        {
            DevExpress.XtraEditors.XtraMessageBox.Show("只有待付款、待发货的订单才能修改订单打印信息\r\n由于没有符合条件的数据，因此不予显示!",
                "重要提示");
        }

        public DialogResult ShowChoose()
        {
            // Yes means change all orders, and No means change only unprinted ones. The caller
            // acts on the returned result.
            return XtraMessageBox.Show("当前修改的订单中，存在已打印订单，修改打印信息后，将改变原来的快递公司、运单号等信息。\n" +
           "您确定要修改全部吗？选择[是]修改全部订单，选择[否]仅修改未打印订单", "操作提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        public void Show(int count)
        {
            // The label is only written when some orders were filtered out; otherwise it keeps its
            // current text.
            if (count > 0)
            {
                lblShowInfo.Text = @"只有待付款、待发货的订单才能修改订单打印信息。有 " + count.ToString() +
                    @" 条订单不符合条件将不予显示";
            }
        }

    }
}
