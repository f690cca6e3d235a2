using System.Windows.Forms;

namespace Renrafen.ToolBox.Common
{
    /// <summary>
    /// 错误信息显示
    /// </summary>
    public static class ErrInfoShow
    {
        /// <summary>
        /// 显示界面实体中的错误信息；出错对象是控件时把焦点移到该控件
        /// Shows the entity's error, if any, then clears it (a later save of the same entity must not
        /// show it again); when the error is tied to a control, that control gets the focus.
        /// </summary>
        /// <param name="viewEntity">界面实体</param>
        public static void ShowError(ViewEntityBase viewEntity)
        {
            if (viewEntity == null)
            {
                return;
            }
            object errObject;
            string errInfo = viewEntity.GetError(out errObject);
            if (string.IsNullOrEmpty(errInfo))
            {
                return;
            }
            MessageBox.Show(errInfo, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            viewEntity.ClearError();
            Control control = errObject as Control;
            if (control != null && control.CanFocus)
            {
                control.Focus();
            }
        }
    }
}
