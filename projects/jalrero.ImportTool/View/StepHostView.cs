using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.ImportTool.IPresenter;

namespace jalrero.ImportTool.View
{
    /// <summary>
    /// 导入窗口中一步的界面：显示该步所用公共模块的界面
    /// </summary>
    public class StepHostView : XtraUserControl
    {
        /// <summary>
        /// 选择数据包Presenter
        /// </summary>
        public ISelectImportPackagePresenter Presenter { get; set; }

        /// <summary>
        /// 显示模块的界面
        /// </summary>
        public void LoadView(UserControl view)
        {
            this.Controls.Clear();
            if (view != null)
            {
                view.Dock = DockStyle.Fill;
                this.Controls.Add(view);
            }
        }
    }

    /// <summary>
    /// 导入数据包（导入模块的进度界面）
    /// </summary>
    public class ImportPackageView : StepHostView
    {
    }

    /// <summary>
    /// 商品分类（分类模块的界面）
    /// </summary>
    public class TransSortView : StepHostView
    {
    }

    /// <summary>
    /// 商品详情转换（转换模块的界面）
    /// </summary>
    public class TranDetailView : StepHostView
    {
    }
}
