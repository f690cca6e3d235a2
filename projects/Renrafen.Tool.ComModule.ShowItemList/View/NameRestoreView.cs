/*
 * Shows the progress of a name restore in a single progress bar control. InitialView sets the task
 * text and the value range, SetProgress moves the bar and updates its text, and ShowResult shows a
 * completion message. The presenter is assigned from outside through the Presenter property, and
 * callers should call InitialView before SetProgress.
 */
namespace Renrafen.Tool.ComModule.ShowItemList.View {
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Drawing;
    using Renrafen.ToolBox.Controls;
    using DevExpress.XtraEditors;
    using Renrafen.Tool.ComModule.ShowItemList.IPresenter;
    
    
    public class NameRestoreView : DevExpress.XtraEditors.XtraUserControl {
        
        private Renrafen.ToolBox.Controls.RenrafenProgressBar renrafenProgressBar;
        
        private Renrafen.Tool.ComModule.ShowItemList.IPresenter.INameRestorePresent presenter;
        
        private System.ComponentModel.IContainer components = null;
        
        public NameRestoreView() {
            this.InitializeComponent();
        }
        
        public Renrafen.Tool.ComModule.ShowItemList.IPresenter.INameRestorePresent Presenter {
            get {
                return this.presenter;
            }
            set {
                this.presenter = value;
            }
        }
        
        public void InitialView(string taskInfo, int maxValue, int minValue) {
            this.renrafenProgressBar.Initial(taskInfo, maxValue, minValue);
        }
        
        public void SetProgress(int curValue, string progressInfo) {
            this.renrafenProgressBar.SetCurrentProgress(curValue, progressInfo);
        }
        
        /// <summary>
        /// XtraMessageBox.Show is modal and blocks the calling thread until the user closes the
        /// box.
        /// </summary>
        public void ShowResult() {
            DialogResult dialogResult = XtraMessageBox.Show("名称还原完成!", "结果提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        
        protected override void Dispose(bool disposing) {
            if ((disposing && (this.components != null))) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// The bar is anchored to the top, left and right edges, so it stretches horizontally when
        /// the control is resized but keeps its vertical position.
        /// </summary>
        private void InitializeComponent() {
            this.renrafenProgressBar = new Renrafen.ToolBox.Controls.RenrafenProgressBar();
            this.SuspendLayout();
            // 
            // renrafenProgressBar
            // 
            this.renrafenProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.renrafenProgressBar.Location = new System.Drawing.Point(20, 234);
            this.renrafenProgressBar.Name = "renrafenProgressBar";
            this.renrafenProgressBar.Size = new System.Drawing.Size(621, 74);
            this.renrafenProgressBar.TabIndex = 7;
            // 
            // NameRestoreView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.renrafenProgressBar);
            this.Name = "NameRestoreView";
            this.Size = new System.Drawing.Size(660, 543);
            this.ResumeLayout(false);
        }
    }
}
