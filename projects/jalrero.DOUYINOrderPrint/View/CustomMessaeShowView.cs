// CustomMessaeShowView (its designer half): the pop-up in the screen's lower right corner whose notices (address changes, after-sales, cancellations)
// part 223's half fills into flowLayoutPanel1; the first commit's designer half lies in ChooseDiffPeopleView.Designer.cs, out with ChooseDiffPeopleView: this plainest form stands in meanwhile.
using System.Windows.Forms;

namespace jalrero.DOUYINOrderPrint.View
{
    public partial class CustomMessaeShowView
    {
        private FlowLayoutPanel flowLayoutPanel1;

        private void InitializeComponent()
        {
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.flowLayoutPanel1.Dock = DockStyle.Fill;
            this.flowLayoutPanel1.FlowDirection = FlowDirection.TopDown;
            this.flowLayoutPanel1.WrapContents = false;
            this.flowLayoutPanel1.AutoScroll = true;
            this.Controls.Add(this.flowLayoutPanel1);
            this.ClientSize = new System.Drawing.Size(330, 220);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "消息提醒";
        }
    }
}
