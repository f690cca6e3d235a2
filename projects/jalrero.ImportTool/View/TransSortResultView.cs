using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace jalrero.ImportTool.View
{
    /// <summary>
    /// 分类结果（数据包平台与店铺平台不同时）：显示分类模块的结果，下一步进入详情转换
    /// </summary>
    public class TransSortResultView : StepHostView
    {
        private readonly UserControl _plResult = new UserControl();
        private readonly SimpleButton _btnNext = new SimpleButton();

        /// <summary>
        /// 构造函数
        /// </summary>
        public TransSortResultView()
        {
            _plResult.Dock = DockStyle.Fill;
            _btnNext.Name = "btnNext";
            _btnNext.Text = "下一步";
            _btnNext.Dock = DockStyle.Bottom;
            _btnNext.Click += new EventHandler(btnNext_Click);
            base.LoadView(_plResult);
            this.Controls.Add(_btnNext);
        }

        /// <summary>
        /// 显示分类模块的结果界面
        /// </summary>
        public new void LoadView(UserControl view)
        {
            _plResult.Controls.Clear();
            view.Dock = DockStyle.Fill;
            _plResult.Controls.Add(view);
        }

        /// <summary>
        /// 有商品未分到类目时的提示
        /// </summary>
        public void ShowErrorMessage()
        {
            XtraMessageBox.Show("有商品未匹配到目标类目，这些商品需在上传前设置类目", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            this.Presenter.TransSortResultNext();
        }
    }
}
