/*
 * A container control that shows one child view at a time. Each Show method removes all current
 * child controls and adds the given control docked to fill the area, and a null argument leaves
 * the current content unchanged. ClearControls empties the area. Controls.Clear does not dispose
 * the removed controls, so a view that was swapped out can be shown again later. The presenter is
 * stored in a property and assigned by code outside this class.
 */
namespace Renrafen.Tool.ComModule.ShowItemList.View {
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;
    using DevExpress.XtraEditors;
    
    
    public class HandlePictureView : DevExpress.XtraEditors.XtraUserControl {
        
        private Renrafen.Tool.ComModule.ShowItemList.IPresenter.IHandlePicturePresenter handlePicturePresenter;
        
        protected override void Dispose(bool disposing) {
            if ((disposing && (this.components != null))) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // HandlePictureView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "HandlePictureView";
            this.Size = new System.Drawing.Size(672, 543);
            this.ResumeLayout(false);
            
        }
        
        private System.ComponentModel.IContainer components = null;
        
        public HandlePictureView() {
            this.InitializeComponent();
        }
        
        public Renrafen.Tool.ComModule.ShowItemList.IPresenter.IHandlePicturePresenter HandlePicturePresenter {
            get {
                return this.handlePicturePresenter;
            }
            set {
                this.handlePicturePresenter = value;
            }
        }
        
        /// <summary>
        /// Only the caller's reference keeps a replaced view alive. Because the removed control is
        /// not disposed, its owner is responsible for disposing it.
        /// </summary>
        public void ShowProcessBar(System.Windows.Forms.UserControl descPictureHandleProgressBarView) {
            if ((descPictureHandleProgressBarView != null)) {
                this.Controls.Clear();
                descPictureHandleProgressBarView.Dock = System.Windows.Forms.DockStyle.Fill;
                this.Controls.Add(descPictureHandleProgressBarView);
            }
        }
        
        public void ShowAddWaterPicture(System.Windows.Forms.UserControl addPictureWaterMarkView) {
            if ((addPictureWaterMarkView != null)) {
                this.Controls.Clear();
                addPictureWaterMarkView.Dock = System.Windows.Forms.DockStyle.Fill;
                this.Controls.Add(addPictureWaterMarkView);
            }
        }
        
        public void ShowOperationDescptionView(System.Windows.Forms.UserControl operationDescptionView) {
            if ((operationDescptionView != null)) {
                this.Controls.Clear();
                operationDescptionView.Dock = System.Windows.Forms.DockStyle.Fill;
                this.Controls.Add(operationDescptionView);
            }
        }
        
        public void ClearControls() {
            this.Controls.Clear();
        }
    }
}
