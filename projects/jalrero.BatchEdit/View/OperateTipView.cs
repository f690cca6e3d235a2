/*
 * Shows a prompt that lets the user either resume an earlier batch-edit task that was never
 * submitted, or start over. ShowView places this control in the shared tool view from CommonData.
 * ShowLastOperate puts the caller's message in the top label. The two buttons pass the choice to
 * OperateTipViewPresenter. That presenter must be assigned before either button is clicked,
 * because the handlers call it directly.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.BatchEdit.Common;
using jalrero.BatchEdit.IPresenter;
using Renrafen.ToolBox.Tool;

namespace jalrero.BatchEdit.View
{
    /// <summary>
    /// Restart asks for confirmation first, and StartNewTask runs only when the user picks OK.
    /// Continue calls StartNextStep at once.
    /// </summary>
    public class OperateTipView : DevExpress.XtraEditors.XtraUserControl
    {
        private IContainer components;
        private SimpleButton btnContinue;
        private SimpleButton btnCancel;
        private Label label4;
        private Label label2;
        private Label lblLastOperate;
        private Label label1;

         #region 属性
        /// <summary>
        /// View所持有的Presenter
        /// </summary>
        public IOperateTipViewPresenter OperateTipViewPresenter { get; set; }
        #endregion

        #region 构造函数
        public OperateTipView()
        {
            InitializeComponent();
        }
        #endregion

        #region 显示
        /// <summary>
        /// 显示界面
        /// </summary>
        public void ShowView()
        {
            ToolViewBase toolView = CommonData.ToolView;
            // When no tool view is set, the call does nothing and the control stays hidden.
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }
        #endregion

        #region 显示上次操作信息
        /// <summary>
        /// 显示上次操作信息
        /// </summary>
        /// <param name="message">上次操作信息</param>
        public void ShowLastOperate(string message)
        {
            // This replaces the placeholder text set in InitializeComponent. Because the label is
            // AutoSize, its width grows with the message.
            lblLastOperate.Text = message;
        }
        #endregion
        
        #region 重新开始编辑时发生
        /// <summary>
        /// 重新开始编辑时发生
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // 弹出提示窗口
            if(XtraMessageBox.Show("重新开始时，当前的生成进度将丢失。您确定要重新开始吗？",
                "操作提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                // 通知Presenter重新开始编辑
                OperateTipViewPresenter.StartNewTask();
            }
        }
        #endregion

        #region 继续操作时发生
        /// <summary>
        /// 继续操作时发生
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnContinue_Click(object sender, EventArgs e)
        {
            // 通知Presenter继续操作
            OperateTipViewPresenter.StartNextStep();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Only the container is disposed here, and only during explicit disposal. The base
            // class handles the child controls in both paths.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The buttons are anchored to the bottom and the labels to the top, so resizing moves each
        /// group apart. Each button's Click is wired to its handler here.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnContinue = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.label4 = new Label();
            this.label2 = new Label();
            this.lblLastOperate = new Label();
            this.label1 = new Label();
            this.SuspendLayout();
            // 
            // btnContinue
            // 
            this.btnContinue.Anchor = AnchorStyles.Bottom;
            this.btnContinue.Location = new Point(358, 282);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new Size(75, 23);
            this.btnContinue.TabIndex = 16;
            this.btnContinue.Text = "继续处理";
            this.btnContinue.Click += new EventHandler(this.btnContinue_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom;
            this.btnCancel.Location = new Point(268, 282);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "重新开始";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // label4
            // 
            this.label4.Anchor = AnchorStyles.Top;
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new Point(207, 144);
            this.label4.Name = "label4";
            this.label4.Size = new Size(161, 14);
            this.label4.TabIndex = 14;
            this.label4.Text = "继续操作，请单击“继续处理”";
            // 
            // label2
            // 
            this.label2.Anchor = AnchorStyles.Top;
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new Point(207, 171);
            this.label2.Name = "label2";
            this.label2.Size = new Size(161, 14);
            this.label2.TabIndex = 13;
            this.label2.Text = "重新修改，请单击\"重新开始\"";
            // 
            // lblLastOperate
            // 
            this.lblLastOperate.Anchor = AnchorStyles.Top;
            this.lblLastOperate.AutoSize = true;
            this.lblLastOperate.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblLastOperate.Location = new Point(207, 70);
            this.lblLastOperate.Name = "lblLastOperate";
            this.lblLastOperate.Size = new Size(249, 14);
            this.lblLastOperate.TabIndex = 11;
            this.lblLastOperate.Text = "您上次(2014-03-28)修改的商品暂未提交上传";
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.Top;
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(207, 93);
            this.label1.Name = "label1";
            this.label1.Size = new Size(91, 14);
            this.label1.TabIndex = 17;
            this.label1.Text = "是否继续处理？";
            // 
            // OperateTipView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnContinue);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblLastOperate);
            this.Name = "OperateTipView";
            this.Size = new Size(664, 373);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
