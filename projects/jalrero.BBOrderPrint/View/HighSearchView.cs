// HighSearchView: the order list's 高级搜索 dialog (its Init* methods fill the boxes, GetAllCondition gives OrderListHighSearchConditionEntity,
// whose -1 / null mean no condition); no part of this tool holds it: the plainest form of the boxes that the presenter fills and the Dao reads.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using jalrero.BBOrderPrint.DbEntity.ViewEntity;

namespace jalrero.BBOrderPrint.View
{
    public class HighSearchView : XtraForm
    {
        private readonly ComboBox cmbShop, cmbOrderState, cmbExpressPrintState, cmbSendPrintState, cmbBillOfLoading, cmbOrderTime, cmbPayTime, cmbSendGoodsTime, cmbPrintTime;
        private readonly TextBox txtOrderCode, txtBuyerNick, txtReceiverName, txtReceiverPhone, txtProductName, txtLogisticsNo, txtSellerRemark;
        private int _row;

        public HighSearchView()
        {
            Text = "高级搜索";
            ClientSize = new Size(560, 330);
            StartPosition = FormStartPosition.CenterParent;
            cmbShop = AddCombo("店铺："); cmbOrderState = AddCombo("订单状态："); cmbExpressPrintState = AddCombo("快递单打印："); cmbSendPrintState = AddCombo("发货单打印：");
            cmbBillOfLoading = AddCombo("提货单打印："); cmbOrderTime = AddCombo("下单时间："); cmbPayTime = AddCombo("付款时间："); cmbSendGoodsTime = AddCombo("发货时间："); cmbPrintTime = AddCombo("打印时间：");
            _row = 0;
            txtOrderCode = AddText("订单编号："); txtBuyerNick = AddText("买家昵称："); txtReceiverName = AddText("收件人："); txtReceiverPhone = AddText("收件人电话：");
            txtProductName = AddText("商品名称："); txtLogisticsNo = AddText("快递单号："); txtSellerRemark = AddText("卖家备注：");
            SimpleButton btnOk = new SimpleButton { Text = "搜索", Location = new Point(380, 295), Size = new Size(75, 25), DialogResult = DialogResult.OK };
            SimpleButton btnCancel = new SimpleButton { Text = "取消", Location = new Point(470, 295), Size = new Size(75, 25), DialogResult = DialogResult.Cancel };
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            Icon = ToolServer.ToolBoxIcon;
        }

        private ComboBox AddCombo(string caption)
        {
            Controls.Add(new Label { Text = caption, Location = new Point(10, 13 + _row * 30), AutoSize = true });
            ComboBox cmb = new ComboBox { Location = new Point(95, 10 + _row * 30), Width = 170, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "Value" };
            Controls.Add(cmb);
            _row++;
            return cmb;
        }

        private TextBox AddText(string caption)
        {
            Controls.Add(new Label { Text = caption, Location = new Point(285, 13 + _row * 30), AutoSize = true });
            TextBox txt = new TextBox { Location = new Point(370, 10 + _row * 30), Width = 175 };
            Controls.Add(txt);
            _row++;
            return txt;
        }

        public void InitcmbShop(IList<BeanWithImg> shopListImg) { cmbShop.DataSource = shopListImg; }
        public void InitcmbOrderState(IList<Bean> orderStateList) { cmbOrderState.DataSource = orderStateList; }
        public void InitcmbExpressPrintState(IList<Bean> expressPrintStateList) { cmbExpressPrintState.DataSource = expressPrintStateList; }
        public void InitcmbSendPrintState(IList<Bean> sendPrintStateList) { cmbSendPrintState.DataSource = sendPrintStateList; }
        public void InitcmbBillOfLoading(IList<Bean> billOfLoadingPrintStateList) { cmbBillOfLoading.DataSource = billOfLoadingPrintStateList; }
        public void InitcmbOrderTime(IList<Bean> orderTimeList) { cmbOrderTime.DataSource = orderTimeList; }
        public void InitcmbPayTime(IList<Bean> payTimeList) { cmbPayTime.DataSource = payTimeList; }
        public void InitcmbSendGoodsTime(IList<Bean> sendGoodsTime) { cmbSendGoodsTime.DataSource = sendGoodsTime; }
        public void InitCmbPrintTime() { cmbPrintTime.DataSource = new List<Bean> { new Bean { Name = "未选择", Value = "-1" }, new Bean { Name = "近1天", Value = "1" }, new Bean { Name = "近3天", Value = "3" }, new Bean { Name = "近7天", Value = "7" } }; }

        private static int Selected(ComboBox cmb)
        {
            return cmb.SelectedValue == null ? -1 : DataConvert.ToInt(cmb.SelectedValue);
        }

        private static string TextOf(TextBox txt)
        {
            return string.IsNullOrEmpty(txt.Text.Trim()) ? null : txt.Text.Trim();
        }

        /// <summary>
        /// 搜索条件；时间框的值为天数（-1 未选择），时段为此前该天数至今
        /// </summary>
        public OrderListHighSearchConditionEntity GetAllCondition()
        {
            DateTime now = DateTime.Now;
            OrderListHighSearchConditionEntity c = new OrderListHighSearchConditionEntity();
            c.shopId = Selected(cmbShop); c.orderState = Selected(cmbOrderState); c.expressPrintState = Selected(cmbExpressPrintState);
            c.sendPrintState = Selected(cmbSendPrintState); c.billOfLoading = Selected(cmbBillOfLoading);
            c.payType = -1; c.refundState = -1; c.evaluateState = -1; c.remarkColor = -1;
            c.orderTimeState = Selected(cmbOrderTime); c.orderStartTime = now.AddDays(-Math.Max(c.orderTimeState, 0)); c.orderEndTime = now;
            c.payTimeState = Selected(cmbPayTime); c.payStartTime = now.AddDays(-Math.Max(c.payTimeState, 0)); c.payEndTime = now;
            c.sendtTimeState = Selected(cmbSendGoodsTime); c.sendStartTime = now.AddDays(-Math.Max(c.sendtTimeState, 0)); c.sendEndTime = now;
            c.printTimeState = Selected(cmbPrintTime); c.printStartTime = now.AddDays(-Math.Max(c.printTimeState, 0)); c.printEndTime = now;
            c.orderCode = TextOf(txtOrderCode); c.buyerNick = TextOf(txtBuyerNick); c.receiverName = TextOf(txtReceiverName); c.receiverPhone = TextOf(txtReceiverPhone);
            c.productName = TextOf(txtProductName); c.logisticsNo = TextOf(txtLogisticsNo); c.sellerRemark = TextOf(txtSellerRemark);
            return c;
        }
    }
}
