/*
 * Dialog form that hosts one step control at a time in a docked panel and keeps a single shared
 * instance in a static field. GetInstance hands out that instance, building a new one when none
 * exists or the last was disposed. Callers then set Presenter or HandlePresenter and swap steps in
 * with LoadView. On closing, the form stops whichever presenter matches the hosted control, then
 * disposes and forgets the shared instance so the next GetInstance starts fresh.
 */
namespace Renrafen.Tool.ComModule.ShowItemList.View
{
    using DevExpress.XtraEditors;
    using Renrafen.Tool.ComModule.ShowItemList.IPresenter;
    using Renrafen.ToolBox.Tool;
    using RenrafenCommonUtil;
    using RenrafenDataUtil;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class DescPictureHandleView : XtraForm
    {
        private IContainer components = null;
        /// <summary>
        /// Checked on closing: while this is false and a name restore step is shown, the restore
        /// presenter is stopped.
        /// </summary>
        public bool finishRestore = false;
        private INameRestorePresent _nameRestorePresent = null;
        private Panel stepPanel;
        public bool _isFinishedHandle = true;
        /// <summary>
        /// Shared instance returned by GetInstance; it is set back to null on closing and on close.
        /// </summary>
        private static DescPictureHandleView _descPictureHandleView;
        private IHandlePicturePresenter ec;

        public DescPictureHandleView()
        {
            this.InitializeComponent();
            base.Icon = ToolServer.ToolBoxIcon;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void DescPictureHandleView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only the first panel control is inspected, which is enough because LoadView keeps at
            // most one. The presenter property matching the hosted control must already be set, or
            // the call fails on null.
            if (this.stepPanel.Controls.Count > 0)
            {
                NameRestoreView view = this.stepPanel.Controls[0] as NameRestoreView;
                if (view != null)
                {
                    if (!this.finishRestore)
                    {
                        this.Presenter.Stop();
                    }
                }
                HandlePictureView view2 = this.stepPanel.Controls[0] as HandlePictureView;
                if (view2 != null)
                {
                    this.HandlePresenter.Stop(false);
                    this.HandlePresenter.DisposeHandlePictureView();
                }
            }
            if ((_descPictureHandleView != null) && !_descPictureHandleView.Disposing)
            {
                if (!_descPictureHandleView.IsDisposed)
                {
                    _descPictureHandleView.Dispose();
                }
            }
            _descPictureHandleView = null;
        }

        /// <summary>
        /// Creates a new form when there is no cached one or the cached one is disposed, so a
        /// disposed form is not handed back.
        /// </summary>
        public static DescPictureHandleView GetInstance()
        {
            if (_descPictureHandleView == null)
            {
                _descPictureHandleView = null;
                _descPictureHandleView = new DescPictureHandleView();
            }
            if ((_descPictureHandleView != null) && _descPictureHandleView.IsDisposed)
            {
                _descPictureHandleView = null;
                _descPictureHandleView = new DescPictureHandleView();
            }
            return (_descPictureHandleView ?? (_descPictureHandleView = new DescPictureHandleView()));
        }

        private void InitializeComponent()
        {
            this.stepPanel = new Panel();
            base.SuspendLayout();
            this.stepPanel.Dock = DockStyle.Fill;
            this.stepPanel.Location = new System.Drawing.Point(0, 0);
            this.stepPanel.Name = "stepPanel";
            this.stepPanel.Size = new System.Drawing.Size(0x2a4, 0x22d);
            this.stepPanel.TabIndex = 0;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(0x2a4, 0x22d);
            base.Controls.Add(this.stepPanel);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "DescPictureHandleView";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "商品描述图片处理";
            base.FormClosing += new FormClosingEventHandler(this.DescPictureHandleView_FormClosing);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// A null control leaves the current step in place. Otherwise the panel is cleared first,
        /// so exactly one step control fills it.
        /// </summary>
        public void LoadView(UserControl disPlayControl)
        {
            if (disPlayControl != null)
            {
                disPlayControl.Dock = DockStyle.Fill;
                this.stepPanel.Controls.Clear();
                this.stepPanel.Controls.Add(disPlayControl);
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            _descPictureHandleView = null;
            base.Close();
        }

        public IHandlePicturePresenter HandlePresenter
        {
            get
            {
                return this.ec;
            }
            set
            {
                this.ec = value;
            }
        }

        public INameRestorePresent Presenter
        {
            get
            {
                return this._nameRestorePresent;
            }
            set
            {
                this._nameRestorePresent = value;
            }
        }
    }
}
