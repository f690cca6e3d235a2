// Renrafen.Tool.ComModule.Batch.View.BatchEditView: the batch edit drop-down button (IBatchEditView, which no part implements) that BatchEditPresenter hands to the pages showing items (the upload result page), in its plainest working form.
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.View
{
    /// <summary>
    /// 批量修改按钮（下拉菜单为各批量修改类型）
    /// </summary>
    public class BatchEditView : ToolStripDropDownButton, IBatchEditView
    {
        public IBatchEditPresenter BatchEditPresenter { get; set; }

        public BatchEditView()
        {
            this.Text = "批量修改";
        }

        public void ChangeViewEnabled(SysEnum sysEnum)
        {
            this.Enabled = sysEnum != SysEnum.None;
        }

        public void ChangeViewVisible(bool visible)
        {
            this.Visible = visible;
        }

        public void LoadDropDown(ContextMenuStrip contextMenuStrip)
        {
            this.DropDown = contextMenuStrip;
        }

        public void LoadDropDown(ContextMenuStrip contextMenuStrip, Sys_shop shop)
        {
            this.DropDown = contextMenuStrip;
        }
    }
}
