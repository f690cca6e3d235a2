// The progress window of an e-waybill run (no part holds it), written from IProgressBarView and its callers (MELLEDORWaybillCodeGetPresenter,
// BaseWaybilliiGetAndPrint): a bar for the numbers taken and one for the pages printed, the run's messages, its summary and a close button.
// Opened with ShowDialog by a presenter it starts (Present, isSelfStarting), or shown by BaseWaybilliiGetAndPrint, which runs the flow itself.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Renrafen.ToolBox.Controls;

namespace Jalrero.OrderCommon.DzmdInfo.View
{
    public class PrintProgressBarView : XtraForm, IProgressBarView
    {
        private readonly RenrafenProgressBar _getWaybillProgressBar = new RenrafenProgressBar { Name = "GetWaybillProgressBar", Location = new Point(12, 12), Size = new Size(456, 70) };
        private readonly RenrafenProgressBar _printProgressBar = new RenrafenProgressBar { Name = "PrintProgressBar", Location = new Point(12, 88), Size = new Size(456, 70) };
        private readonly ListBox lstMessage = new ListBox { Name = "lstMessage", Location = new Point(12, 164), Size = new Size(456, 120), HorizontalScrollbar = true };
        private readonly Label lblResult = new Label { Name = "lblResult", Location = new Point(12, 292), Size = new Size(340, 22) };
        private readonly Button btnClose = new Button { Name = "btnClose", Text = "关闭", Location = new Point(378, 290), Width = 90, Visible = false };

        /// <summary>
        /// The presenter whose StartPrint runs when the window is first shown (isSelfStarting).
        /// </summary>
        public IDYXDWaybillCodeGetPresenter Present { get; set; }

        /// <summary>
        /// Whether the window starts its presenter's run itself once shown.
        /// </summary>
        public bool isSelfStarting { get; set; }

        public PrintProgressBarView()
        {
            isSelfStarting = true;
            this.Text = "电子面单取号打印";
            this.ClientSize = new Size(480, 324);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Controls.AddRange(new Control[] { _getWaybillProgressBar, _printProgressBar, lstMessage, lblResult, btnClose });
            btnClose.Click += (s, e) => this.Close();
            this.Shown += (s, e) =>
            {
                if (isSelfStarting && Present != null)
                {
                    Present.StartPrint();
                }
            };
            this.FormClosing += (s, e) =>
            {
                if (Present != null && Present.isThreadAlive())
                {
                    Present.StopThread();
                }
            };
        }

        IWin32Window IProgressBarView.Owner
        {
            get { return this.Owner; }
            set { this.Owner = value as Form; }
        }

        public Form ThisForm
        {
            get { return this; }
        }

        public RenrafenProgressBar _PrintProgressBar
        {
            get { return _printProgressBar; }
        }

        public RenrafenProgressBar _GetWaybillProgressBar
        {
            get { return _getWaybillProgressBar; }
        }

        public void InitalView(int WayBillCount, bool isOnlyGet)
        {
            _getWaybillProgressBar.Initial("取号进度", WayBillCount, 0);
            _printProgressBar.Initial("打印进度", WayBillCount, 0);
            _printProgressBar.Visible = !isOnlyGet;
            lstMessage.Items.Clear();
            lblResult.Text = string.Empty;
            btnClose.Visible = false;
        }

        public void ShowForms()
        {
            this.Show();
        }

        public void ShowCloseButton()
        {
            btnClose.Visible = true;
        }

        public void SetMessage(string message)
        {
            if (!string.IsNullOrEmpty(message))
            {
                lstMessage.Items.Add(message);
            }
        }

        public void SetStartPrintProgress(int totalValue)
        {
            _printProgressBar.Initial("打印进度", totalValue, 0);
        }

        public void SetCurrentWaybillProgress(int totalValue, int currentValue, string currentProgressInfo)
        {
            _getWaybillProgressBar.SetCurrentProgress(totalValue, currentValue, currentProgressInfo, "取号进度");
        }

        public void SetCurrentPrintProgress(int totalValue, int currentValue, string currentProgressInfo, int documentNum)
        {
            _printProgressBar.SetCurrentProgress(totalValue, currentValue, currentProgressInfo, "打印进度（每批" + documentNum + "张）");
        }

        public void SetLastProgress(int totalValue, int waybillSuccesslCount, int printSuccessCount)
        {
            lblResult.Text = "共" + totalValue + "个，取号成功" + waybillSuccesslCount + "个，打印成功" + printSuccessCount + "个";
        }

        public void CloseView()
        {
            this.Close();
        }
    }
}
