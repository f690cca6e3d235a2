/*
 * A user control for the upload step that hosts a supplied view in its upper panel and has two
 * buttons. One returns to the home page after a Yes confirmation; the other re-uploads either the
 * selected items or all of them. The actions are delegated to FifthItemUploadPrensenter, which
 * must be set before ShowView or any button is used.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.UploadItemStep.Common;
using Renrafen.Tool.ComModule.UploadTmallItemStep.IPrensenter;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.UploadTmallItemStep.View
{
    public partial class FifthItemUploadView : DevExpress.XtraEditors.XtraUserControl ,IViewStop
    {
        public FifthItemUploadView()
        {
            InitializeComponent();
        }
        IFifthItemUploadPrensenter _fifthItemUploadPrensenter = null;
        public IFifthItemUploadPrensenter FifthItemUploadPrensenter
        {
            get { return _fifthItemUploadPrensenter; }
            set { _fifthItemUploadPrensenter = value; }
        }
        public void ShowView(UserControl uploadView)
        {
            // The hosted view fills the panel. This control is then handed to the tool view
            // registered for the presenter's ToolCode; if none is registered, nothing displays it.
            plSetTmp.Controls.Add(uploadView);
            uploadView.Dock = DockStyle.Fill;
            ToolViewBase view= ToolInfo.GetToolView(this._fifthItemUploadPrensenter.ToolCode);
            if (view != null)
            { 
                view.DisplayView(this);
            }
        }

        public void SetReUploadVisible(bool visible)
        {
            // The re-upload button and its hint label are shown and hidden together.
            this.btnReUpload.Visible = visible;
            lblMsg.Visible = visible;
        }

        private void btnBeforeStep_Click(object sender, EventArgs e)
        {
            if (XtraMessageBox.Show("回到首页时，当前进度会自动保存，下次可继续操作。\n您确定要返回首页吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                _fifthItemUploadPrensenter.GoHomePage();
            }
        }

        private void btnReUpload_Click(object sender, EventArgs e)
        {
            IList<int> selectedItems = this.FifthItemUploadPrensenter.GetSelectItemIds();
            // An empty selection falls back to re-uploading everything, as the hint label says;
            // for example, with zero ids selected, Reupload is called.
            if (selectedItems.Count > 0)
            {
                _fifthItemUploadPrensenter.ReuploadSelect(selectedItems);
            }
            else
            {
                _fifthItemUploadPrensenter.Reupload();
            }
        }

        public void Stop()
        {
            // IViewStop entry point; it forwards to the presenter's OnStop.
            this._fifthItemUploadPrensenter.OnStop();
        }
    }
}
