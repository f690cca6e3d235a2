namespace Renrafen.Tool.ComModule.TransDetail.View
{
    partial class TransDetailView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Name = "TransDetailView";
            this.Size = new System.Drawing.Size(980, 560);
            this.ResumeLayout(false);
        }
    }
}
