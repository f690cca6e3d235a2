// OnStartButtonView: no part of this tool holds it; written after the Kuaishou order tool's OnStartButtonView (projects/jalrero.KSOrderPrint/View/OnStartButtonView.cs), in this tool's namespace.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;

namespace jalrero.AliC2MOrderPrint.View
{
    public partial class OnStartButtonView : DevExpress.XtraEditors.XtraForm
    {
        public int BtState { get; set; }

        /// <summary>
        /// isZhuzhu only changes captions. The two radio buttons keep their roles, so BtState means
        /// the same choice in both modes.
        /// </summary>
        public OnStartButtonView(bool isZhuzhu)
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;

            if (isZhuzhu)
            {
                lblPageMessage.Text = "1、物流单号批量提交:查询物流信息之前请先提交物流单号";
                labelControl1.Text = "2、物流单号批量查询及发货:可批量查询到物流信息，并选择可发货的订单\r\n进行批量发货";
                this.Text = "物流信息查询";                
                radSearch.Text = "物流单号批量提交";
                radioCheck.Text = "物流单号批量查询及发货";
            }
            else
            {
                lblPageMessage.Text = "1、预发货检测:检测快递揽收信息，避免提前发货被平台误判为虚假发货";
                labelControl1.Text = "2、异常物流跟踪:查询物流超时未签收、超时无更新问题,方便及时跟踪，\r\n避免被平台误判为虚假发货";
                this.Text = "虚假发货预防";
                radSearch.Text = "预发货检测";
                radioCheck.Text = "异常物流跟踪";
            }
        }

        private void btnCheckExpress_Click(object sender, EventArgs e)
        {
            // BtState is 0 for the first option (radSearch) and 1 for the second. The caller reads
            // it after the dialog returns OK.
            if (radSearch.Checked)
            {
                this.BtState = 0;
            }
            else
            {
                this.BtState = 1;
            }

            // Setting DialogResult closes the modal dialog and marks the choice as confirmed.
            DialogResult = DialogResult.OK;
        }

        private void btnSearchkExpress_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
