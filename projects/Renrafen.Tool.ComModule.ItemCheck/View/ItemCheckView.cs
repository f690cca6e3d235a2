/*
 * Shows the progress of a product check with a progress bar and a stop button. The presenter
 * creates the panel, assigns ItemCheckPresenter, then drives it through InitialView and
 * SetProgress, which only forward to the progress bar. Stopping goes back to the presenter, either
 * from the button after a confirmation or from Stop without one.
 */
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.ItemCheck.IPresenter;
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.ItemCheck.View
{
    /// <summary>
    /// 商品检测视图
    /// </summary>
    internal class ItemCheckView : DevExpress.XtraEditors.XtraUserControl, IViewStop
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public ItemCheckView()
        {
            InitializeComponent();
        }
        #endregion

        #region 变量
        /// <summary>
        /// Set by the presenter right after construction; both stop paths call back through it.
        /// </summary>
        private IItemCheckPresenter _itemCheckPresenter = null;
        #endregion

        #region 属性
        /// <summary>
        /// 商品检测展示器
        /// </summary>
        public IItemCheckPresenter ItemCheckPresenter
        {
            get
            {
                return _itemCheckPresenter;
            }
            set
            {
                _itemCheckPresenter = value;
            }
        }
        #endregion

        #region 对外方法

        /// <summary>
        /// 初始化视图
        /// </summary>
        /// <param name="taskInfo">任务描述</param>
        /// <param name="maxValue">最大任务数</param>
        /// <param name="minValue">最小任务数</param>
        public void InitialView(string taskInfo, int maxValue, int minValue)
        {
            // minValue is the start of the range; the presenter passes 0, with the item count as
            // maxValue.
            renrafenProgressBar.Initial(taskInfo, maxValue, minValue);
        }

        /// <summary>
        /// 设置进度
        /// </summary>
        /// <param name="curValue">当前进度值</param>
        /// <param name="progressInfo">进度描述</param>
        public void SetProgress(int curValue, string progressInfo)
        {
            renrafenProgressBar.SetCurrentProgress(curValue, progressInfo);
        }
        #endregion

        #region 本地方法
        /// <summary>
        /// 取消
        /// </summary>
        private void btnCancle_Click(object sender, System.EventArgs e)
        {
            // Only OK stops the check; Button2, Cancel, is the default, so pressing Enter keeps
            // the check running.
            DialogResult dr = DevExpress.XtraEditors.XtraMessageBox.Show("您确定要停止检测吗？", "停止检测提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
            if (dr == DialogResult.OK)
            {
                _itemCheckPresenter.Stop();
            }
        }

        /// <summary>
        /// 停止
        /// </summary>
        public void Stop()
        {
            // This stop request skips the confirmation and does nothing if no presenter has been
            // assigned.
            if (this.ItemCheckPresenter != null)
            {
                ItemCheckPresenter.Stop();
            }
        }
        #endregion

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose; base.Dispose then
            // disposes the child controls, including the progress bar.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new DevExpress.XtraEditors.BaseButton();
            this.renrafenProgressBar = new Renrafen.ToolBox.Controls.RenrafenProgressBar();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.Location = new System.Drawing.Point(636, 49);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(82, 21);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "停止检测";
            this.btnCancel.Click += new System.EventHandler(this.btnCancle_Click);
            // 
            // renrafenProgressBar
            // 
            this.renrafenProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.renrafenProgressBar.Location = new System.Drawing.Point(3, 25);
            this.renrafenProgressBar.Name = "renrafenProgressBar";
            this.renrafenProgressBar.Size = new System.Drawing.Size(627, 63);
            this.renrafenProgressBar.TabIndex = 7;
            // 
            // ItemCheckView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.renrafenProgressBar);
            this.Name = "ItemCheckView";
            this.Size = new System.Drawing.Size(733, 107);
            this.ResumeLayout(false);

        }

        #endregion

        #region 控件声明
        /// <summary>
        /// Its click handler, btnCancle_Click, is wired in InitializeComponent.
        /// </summary>
        private BaseButton btnCancel;
        private ToolBox.Controls.RenrafenProgressBar renrafenProgressBar;
        private System.ComponentModel.IContainer components = null;
        #endregion
    }
}
