using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using jalrero.DOUYINOrderPrint.IPresenter;

namespace jalrero.DOUYINOrderPrint.View
{
    /// <summary>
    /// 自定义消息提醒
    /// </summary>
    public partial class CustomMessaeShowView : DevExpress.XtraEditors.XtraForm
    {
        #region ---初始化控件---
        //定义屏幕宽高  
        int _screenHeight;
        int _screenWidth;
        //定义移动的位置坐标  
        int _currentY;
        int _currentX;
        public IOrderListPresenter orderlistPresenter { get; set; }
        public CustomMessaeShowView()
        {
            InitializeComponent();
            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
            Rectangle _mainScreen = Screen.PrimaryScreen.WorkingArea;
            _screenHeight = _mainScreen.Height;
            _screenWidth = _mainScreen.Width;
            _currentX = _screenWidth - this.Width;
            _currentY = _screenHeight - this.Height;
            Location = new Point(_currentX, _currentY - 10);
        }

        /// <summary>
        /// 清除循环内容
        /// </summary>
        public void ClearflowLayoutPanel()
        {
            this.flowLayoutPanel1.Controls.Clear();
        }

        /// <summary>
        /// 地址变更提示信息
        /// </summary>
        public void SetTraedText(int Autocount, int TraedCount)
        {
            if (Autocount>0 || TraedCount>0)
            {

                var item = new Jalrero.OrderCommon.DeliveryTmp.MessageShowView();
                item.NotifyMessage = "地址变更通知:";
                string ContentMessage = string.Empty;
                if (TraedCount>0 && Autocount<=0)
                {
                    ContentMessage = $"当前存在{TraedCount}单地址信息变更订单需要审核(可选择\"仅显示买家自动变更地址订单\"快速查看订单),为避免地址打印错误,请及时处理!";
                }
                else if (Autocount>0 && TraedCount<=0)
                {
                    ContentMessage = $"当前存在{Autocount}单地址信息变更已自动审核处理,请点击\"查看详情\" 查看变更数据!";
                }
                else
                {
                    ContentMessage =
                        $"当前存在{TraedCount}单地址信息变更订单需要审核;{Autocount}单地址信息变更已自动审核处理,为避免地址打印错误,请及时处理!";
                }
                item.ContentMessage = ContentMessage ;
                item.NotifyColor = Color.Red;
                item.ContentColor = Color.Blue;
                item.Show();
                item.lblView.Click += lblView_Click;
                item.AutoSize = true;
                this.flowLayoutPanel1.Controls.Add(item);
            }
        }
        /// <summary>
        /// 退款提示信息
        /// </summary>
        /// <param name="count"></param>
        public void SetLabRefundText(int count)
        {
            if (count>0)
            {
                var item = new Jalrero.OrderCommon.DeliveryTmp.MessageShowView();
                item.NotifyMessage = "订单售后通知:";
                item.ContentMessage = $"当前存在{count}单售后订单(可选择\"仅显示自动处理售后订单\" 快速查询订单信息!)";
                item.NotifyColor = Color.Red;
                item.ContentColor = Color.Blue;
                item.Show();
                item.lblView.Click += lblRefundView_Click;
                item.AutoSize = true;
                this.flowLayoutPanel1.Controls.Add(item);
            }
        }

        /// <summary>
        /// 取消订单提示信息
        /// </summary>
        /// <param name="count"></param>
        public void SetLabCancalText(int count)
        {
            if (count > 0)
            {
                var item = new Jalrero.OrderCommon.DeliveryTmp.MessageShowView();
                item.NotifyMessage = "订单取消通知:";
                item.ContentMessage =
                    $"当前存在{count}单取消订单,已自动变更订单为\"交易关闭\"状态(可选择\"仅显示自动处理取消订单\" 快速查询订单信息!)";
                item.NotifyColor = Color.Red;
                item.ContentColor = Color.Blue;
                item.Show();
                item.lblView.Click += lblCancalView_Click;
                item.AutoSize = true;
                this.flowLayoutPanel1.Controls.Add(item);
            }
        }

        /// <summary>
        /// 快速查询地址代审核订单
        /// </summary>
        private void lblView_Click(object sender, EventArgs e)
        {
            this.orderlistPresenter.ShowAddressConfirm();
        }

        /// <summary>
        /// 打开窗体，查询退款订单
        /// </summary>
        private void lblRefundView_Click(object sender, EventArgs e)
        {
            IList<string> result = orderlistPresenter.GetRefundMsgCode();
            var infoView = new Jalrero.OrderCommon.DeliveryTmp.OrderCodeShowView();
            infoView.InitView("以下是检测到的售后订单数据,您可以复制当前订单编号到软件中进行查询", result);
            infoView.ShowDialog();
        }

        /// <summary>
        /// 打开窗体，查询取消订单
        /// </summary>
        private void lblCancalView_Click(object sender, EventArgs e)
        {
            IList<string> result = orderlistPresenter.GetCancalMsgCode();
            var infoView = new Jalrero.OrderCommon.DeliveryTmp.OrderCodeShowView();
            infoView.InitView("以下是检测到取消的订单数据,您可以复制当前订单编号到软件中进行查询", result);
            infoView.ShowDialog();
        }

        #endregion

        protected override void WndProc(ref System.Windows.Forms.Message msg)
        {
            const int VM_CLOSE = 274;
            const int Msg_A = 61536;
            if (msg.Msg == VM_CLOSE && msg.WParam.ToInt64() == Msg_A)
            {
                if (orderlistPresenter != null)
                {
                    orderlistPresenter.IsShowCustomMessae = false;
                }
            }
            base.WndProc(ref msg);
        }

        private void btnSetting_Click(object sender, EventArgs e)
        {
        }
    }
}
