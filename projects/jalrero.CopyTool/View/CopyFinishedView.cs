/*
 * A DevExpress user control shown when copying ends. It displays success and failure counts and
 * forwards its two upload buttons' clicks to an assigned presenter. The presenter must be set
 * before either button is clicked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.CopyTool.IPresenter;
using jalrero.CopyTool.IView;

namespace jalrero.CopyTool.View
{
    public class CopyFinishedView : XtraUserControl
    {
        private IContainer components;
        private Label lblOk;
        private Label lblShowCount;
        private SimpleButton btnUpdateNow;
        private SimpleButton btnUpdateLate;
        private Panel panel1;
        private Panel panel2;

        public CopyFinishedView()
        {
            InitializeComponent();
        }

        public ICopyFinishedPresenter Presenter { get; set; }

        public void ShowView(int totalCount, int successCount)
        {
            // Failures are derived as total minus success, so ShowView(10, 7) reports 7 succeeded
            // and 3 failed.
            lblShowCount.Text = "复制成功" + successCount + "条,失败" + (totalCount - successCount) + "条";
        }

        private void btnUpdateNow_Click(object sender, EventArgs e)
        {
            Presenter.UpdateNow();
        }

        private void btnUpdateLate_Click(object sender, EventArgs e)
        {
            Presenter.UpdateLate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended while the child controls are configured and resumed at the end, so
        /// layout runs once instead of after every change.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblOk = new Label();
            this.lblShowCount = new Label();
            this.btnUpdateNow = new SimpleButton();
            this.btnUpdateLate = new SimpleButton();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblOk
            // 
            this.lblOk.Anchor = AnchorStyles.Top;
            this.lblOk.AutoSize = true;
            this.lblOk.Font = new Font("Tahoma", 22F);
            this.lblOk.Location = new Point(34, 10);
            this.lblOk.Name = "lblOk";
            this.lblOk.Size = new Size(225, 36);
            this.lblOk.TabIndex = 0;
            this.lblOk.Text = "商品复制成功！";
            // 
            // lblShowCount
            // 
            this.lblShowCount.Anchor = AnchorStyles.Bottom;
            this.lblShowCount.AutoSize = true;
            this.lblShowCount.Font = new Font("Tahoma", 14F);
            this.lblShowCount.Location = new Point(52, 89);
            this.lblShowCount.Name = "lblShowCount";
            this.lblShowCount.Size = new Size(188, 23);
            this.lblShowCount.TabIndex = 1;
            this.lblShowCount.Text = "复制成功0条,失败0条";
            // 
            // btnUpdateNow
            // 
            this.btnUpdateNow.Anchor = AnchorStyles.Top;
            this.btnUpdateNow.Location = new Point(167, 20);
            this.btnUpdateNow.Name = "btnUpdateNow";
            this.btnUpdateNow.Size = new Size(126, 31);
            this.btnUpdateNow.TabIndex = 2;
            this.btnUpdateNow.Text = "立即上传";
            this.btnUpdateNow.Click += new EventHandler(this.btnUpdateNow_Click);
            // 
            // btnUpdateLate
            // 
            this.btnUpdateLate.Anchor = AnchorStyles.Top;
            this.btnUpdateLate.Location = new Point(12, 20);
            this.btnUpdateLate.Name = "btnUpdateLate";
            this.btnUpdateLate.Size = new Size(126, 31);
            this.btnUpdateLate.TabIndex = 3;
            this.btnUpdateLate.Text = "稍后上传";
            this.btnUpdateLate.Click += new EventHandler(this.btnUpdateLate_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = AnchorStyles.Top;
            this.panel1.Controls.Add(this.lblOk);
            this.panel1.Controls.Add(this.lblShowCount);
            this.panel1.Location = new Point(311, 142);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(293, 133);
            this.panel1.TabIndex = 4;
            // 
            // panel2
            // 
            this.panel2.Anchor = AnchorStyles.Bottom;
            this.panel2.Controls.Add(this.btnUpdateNow);
            this.panel2.Controls.Add(this.btnUpdateLate);
            this.panel2.Location = new Point(311, 482);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(304, 70);
            this.panel2.TabIndex = 5;
            // 
            // CopyFinishedView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "CopyFinishedView";
            this.Size = new Size(920, 555);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
