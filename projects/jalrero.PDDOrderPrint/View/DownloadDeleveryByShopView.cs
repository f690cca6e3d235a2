/*
 * Dialog that lets the user pick a shop and start downloading its senders through the presenter.
 * BindView fills the shop box. The OK button starts a 200 ms timer that animates a progress text,
 * asks the presenter to download for the selected shop id, then closes with DialogResult.OK.
 * Closing the form by either button stops the timer.
 */
using jalrero.PDDOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Timers;
using System.Windows.Forms;

namespace jalrero.PDDOrderPrint.View
{
    public partial class DownloadDeleveryByShopView : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// 进度条计数
        /// </summary>
        private int progressCount = 0;
        /// <summary>
        /// 进度信息
        /// </summary>
        private string progressInfo = "正在下载发货人,请稍候!";

        /// <summary>
        /// 计时器
        /// </summary>
        private System.Timers.Timer t = null;

        /// <summary>
        /// 下载发货人View
        /// </summary>
        public DownloadDeleveryByShopView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 下载发货人Presenter
        /// </summary>
        public IDownloadDeleveryByShopPresenter Presenter { get; set; }

        private void DownloadDeleveryByShopView_Load(object sender, EventArgs e)
        {
            this.Icon = ToolServer.ToolBoxIcon;

            lblInfo.Text = "";
        }
        /// <summary>
        /// 绑定视图
        /// </summary>
        /// <param name="beanWithImgs"></param>
        public void BindView(IList<BeanWithImg> beanWithImgs)
        {
            if (beanWithImgs != null)
            {
                // Binding an empty list first means that binding the same list instance again
                // still refreshes the items.
                cmbShop.DataSource = new List<BeanWithImg>();
                cmbShop.DataSource = beanWithImgs;
            }

            // This runs even when beanWithImgs is null, and selects the first item when there is
            // one.
            if (cmbShop.Items.Count > 0)
            {
                cmbShop.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// 确定按钮点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            lblInfo.Text = this.progressInfo;

            t = new System.Timers.Timer(200);
            // The synchronizing object makes Elapsed run on the form's UI thread, so timer_Tick
            // can update lblInfo directly.
            t.SynchronizingObject = this;
            t.Elapsed += new System.Timers.ElapsedEventHandler(timer_Tick);
            t.AutoReset = true;
            t.Enabled = true;

            // SelectedValue is taken from the bound item's "Value" member, set as ValueMember in
            // the designer, and is passed on as the shop id.
            int shopId = DataConvert.ToInt(this.cmbShop.SelectedValue);
            Presenter.DownloadDelevery(shopId);

            this.DialogResult = DialogResult.OK;
            // Closing raises FormClosing, which stops the timer started above.
            this.Close();
        }
        /// <summary>
        /// 计时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_Tick(object sender, EventArgs e)
        {
            // Keeps the count between 0 and 9, so the arrows grow from none to nine and then start
            // over.
            if (progressCount >= 10)
            {
                progressCount = 0;
            }

            StringBuilder str = new StringBuilder();
            // Appends one ">" per count: with progressCount 3 the label reads the progress text
            // followed by ">>>", and the next tick shows four.
            for (int i = 0; i < progressCount; i++)
            {
                str.Append(">");
            }

            progressCount++;

            this.lblInfo.Text = this.progressInfo + str;
            this.lblInfo.ForeColor = System.Drawing.Color.Blue;
        }
        /// <summary>
        /// 取消按钮点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancle_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void DownloadDeleveryByShopView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Disabling stops further ticks; without it the timer could still fire against a
            // closed form.
            if (t != null && t.Enabled)
            {
                t.Enabled = false;
                t = null;
            }
        }
    }
}
