/*
 * Wraps a progress bar in a user control. Callers first set the task text and range with
 * InitialView, then report each step with SetCurrentProgress. Both calls pass their values
 * unchanged to the bar.
 */
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Controls;
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.Import.View
{
    /// <summary>
    /// 新导入打包包
    /// </summary>
    public partial class ImportPackageView : XtraUserControl
    {
        RenrafenProgressBar renrafenProgressBar;
        #region 导入打包视图构造函数
        /// <summary>
        /// 导入打包视图构造函数
        /// </summary>
        public ImportPackageView()
        {
            // Creates renrafenProgressBar, so both methods below depend on construction finishing.
            InitializeComponent();
        }

        #endregion
        #region 初始化导入进度
        /// <summary>
        /// The maximum comes before the minimum in the argument list, and this order is kept when
        /// forwarding to Initial.
        /// </summary>
        public void InitialView(string taskInfo, int maxValue, int minValue)
        {
            renrafenProgressBar.Initial(taskInfo, maxValue, minValue);
        }
        #endregion
        #region 设置导入信息状态
        public void SetCurrentProgress(int currentValue, string currentProgressInfo)
        {
            // currentValue is not checked against the range set by InitialView here, so any range
            // handling is left to the bar.
            renrafenProgressBar.SetCurrentProgress(currentValue, currentProgressInfo);
        }
        #endregion
    }
}
