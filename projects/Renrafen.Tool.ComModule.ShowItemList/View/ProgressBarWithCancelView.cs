/*
 * A user control that pairs a progress bar with a cancel button. Progress calls are passed
 * straight through to the bar, and a confirmed cancel is sent to the assigned presenter's Stop.
 * The presenter has to be assigned through the property before the user can press cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.ShowItemList.IPresenter;

namespace Renrafen.Tool.ComModule.ShowItemList.View
{
    public class ProgressBarWithCancelView : XtraUserControl
    {
        private Renrafen.ToolBox.Controls.RenrafenProgressBar renrafenProgressBar;
        private DevExpress.XtraEditors.BaseButton btnCancelDownload;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public ProgressBarWithCancelView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Holds no presenter until one is assigned; the click handler calls Stop on it without a
        /// null check.
        /// </summary>
        private IProgressBarWithCancelPresenter _proBarWithCancelPresenter;
        public IProgressBarWithCancelPresenter ProgressBarWithCancelPresenter
        {
            get { return _proBarWithCancelPresenter; }
            set { _proBarWithCancelPresenter = value; }
        }

        private void btnCancelDownload_Click(object sender, EventArgs e)
        {
            // The confirmation uses OKCancel with the second button as default, so pressing Enter
            // picks Cancel and generation goes on. Only OK leads to Stop.
            DialogResult result = XtraMessageBox.Show("取消生成后，尚未生成手机详情的商品将不会继续生成。"+Environment.NewLine+Environment.NewLine+"您确定要取消吗？", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
            if (result == DialogResult.OK)
            {
                ProgressBarWithCancelPresenter.Stop();
            }
        }

        /// <summary>
        /// maxValue comes before minValue here, in the same order as RenrafenProgressBar.Initial.
        /// </summary>
        public void InitialView(string taskInfo, int maxValue, int minValue)
        {
            renrafenProgressBar.Initial(taskInfo, maxValue, minValue);
        }
        /// <summary>
        /// All four values pass to the bar unchanged, and maxValue is sent again with every update
        /// alongside currentValue.
        /// </summary>
        public void SetCurrentProgress(int maxValue, int currentValue, string currentProgressInfo,string taskinfo)
        {
            renrafenProgressBar.SetCurrentProgress(maxValue, currentValue, currentProgressInfo,taskinfo);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Designer-created components are released only on an explicit dispose, then the base
            // control cleans up its own resources.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.renrafenProgressBar = new Renrafen.ToolBox.Controls.RenrafenProgressBar();
            this.btnCancelDownload = new  DevExpress.XtraEditors.BaseButton();
            this.SuspendLayout();
            // 
            // renrafenProgressBar
            // 
            this.renrafenProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.renrafenProgressBar.Location = new System.Drawing.Point(18, 36);
            this.renrafenProgressBar.Name = "renrafenProgressBar";
            this.renrafenProgressBar.Size = new System.Drawing.Size(541, 74);
            this.renrafenProgressBar.TabIndex = 7;
            // 
            // btnCancelDownload
            // 
            this.btnCancelDownload.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnCancelDownload.Location = new System.Drawing.Point(565, 61);
            this.btnCancelDownload.Name = "btnCancelDownload";
            this.btnCancelDownload.Size = new System.Drawing.Size(72, 23);
            this.btnCancelDownload.TabIndex = 8;
            this.btnCancelDownload.Text = "取消";
            // 
            // ProgressBarWithCancelView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnCancelDownload);
            this.Controls.Add(this.renrafenProgressBar);
            this.Name = "ProgressBarWithCancelView";
            this.Size = new System.Drawing.Size(656, 150);
            btnCancelDownload.Click += new System.EventHandler(this.btnCancelDownload_Click);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
