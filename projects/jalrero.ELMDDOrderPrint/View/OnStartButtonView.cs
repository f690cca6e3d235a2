/*
 * A modal chooser between two modes. The constructor relabels the same two radio buttons and
 * captions for either mode, depending on isZhuzhu. On OK the choice is written to BtState and the
 * form closes with DialogResult.OK, so the caller reads BtState after ShowDialog returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.ToolBox.Tool;
using DevExpress.XtraEditors;

namespace jalrero.ELMDDOrderPrint.View
{
    public partial class OnStartButtonView : XtraForm
    {
        /// <summary>
        /// 2 means the first radio (radSearch, checked by default) and 1 means the second; it stays
        /// 0 until OK is clicked.
        /// </summary>
        public int BtState { get; set; }
        public OnStartButtonView(bool isZhuzhu)
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;

            if (isZhuzhu)
            {
                 this.lblPageMessage.Text = "1、物流单号批量提交:查询物流信息之前请先提交物流单号";
                 this.labelControl1.Text = "2、物流单号批量查询及发货:可批量查询到物流信息，并选择可发货的订单\r\n进行批量发货";
                 this.Text = "物流信息查询";
                 this.radSearch.Text = "物流单号批量提交";
                 this.radioCheck.Text = "物流单号批量查询及发货";
            }

            else
            {
                // This restores the designer's default wording, so either mode can be shown.
                this.lblPageMessage.Text = "1、预发货检测:检测快递揽收信息，避免提前发货被平台误判为虚假发货";
                this.labelControl1.Text = "2、异常物流跟踪:查询物流超时未签收、超时无更新问题,方便及时跟踪，\r\n避免被平台误判为虚假发货";
                this.Text = "虚假发货预防";
                this.radSearch.Text = "预发货检测";
                this.radioCheck.Text = "异常物流跟踪";
            }
        }

        private void btnCheckExpress_Click(object sender, EventArgs e)
        {

            // The two radios are exclusive, so only one of these assignments takes effect.
            if (this.radSearch.Checked == true) { this.BtState = 2; }
            if (this.radioCheck.Checked == true) { this.BtState = 1; }
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            
        }

        private void btnSearchkExpress_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
