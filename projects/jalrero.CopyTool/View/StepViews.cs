// The copy wizard's step views (no part holds them), written from their presenters' calls: each holds the view of the item module that does the step and stops the step when the wizard is closed.
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.CopyTool.IPresenter;
using jalrero.CopyTool.IView;

namespace jalrero.CopyTool.View
{
    /// <summary>
    /// 承载模块界面的步骤界面
    /// </summary>
    public abstract class StepView : XtraUserControl, IStop
    {
        /// <summary>
        /// 装入模块的界面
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

        public abstract void Stop();
    }

    /// <summary>
    /// 刷新网店商品列表
    /// </summary>
    public class RefreshItemListView : StepView
    {
        public IRefreshItemListPresente Presenter { get; set; }

        public override void Stop()
        {
            Presenter.Stop();
        }
    }

    /// <summary>
    /// 下载商品详情
    /// </summary>
    public class DownloadView : StepView
    {
        public IDownloadPresente Presenter { get; set; }

        public override void Stop()
        {
            Presenter.Stop();
        }
    }

    /// <summary>
    /// 类目识别
    /// </summary>
    public class TransSortView : StepView
    {
        public ITransSortPresente Presenter { get; set; }

        public override void Stop()
        {
            Presenter.Stop();
        }
    }

    /// <summary>
    /// 终端、类目、属性转换
    /// </summary>
    public class TransDetailView : StepView
    {
        public ITransDetaiPresente Presenter { get; set; }

        public override void Stop()
        {
            Presenter.Stop();
        }
    }

    /// <summary>
    /// 类目识别结果：用户为未识别的商品指定类目后点下一步
    /// </summary>
    public class TransSortResultView : StepView
    {
        private readonly Panel _bottom = new Panel { Dock = DockStyle.Bottom, Height = 40 };
        private readonly SimpleButton _btnNextStep = new SimpleButton { Text = "下一步", Location = new System.Drawing.Point(10, 8) };

        public TransSortResultView()
        {
            _btnNextStep.Click += (s, e) => Presenter.OnNextStep();
            _bottom.Controls.Add(_btnNextStep);
        }

        public ITransSortResultPresente Presenter { get; set; }

        /// <summary>
        /// 装入模块界面后放回下一步按钮
        /// </summary>
        public new void LoadView(UserControl view)
        {
            base.LoadView(view);
            this.Controls.Add(_bottom);
        }

        public void ShowErrorMessage()
        {
            XtraMessageBox.Show("还有商品没有指定类目，请为所有商品指定类目后再进行下一步", "提示");
        }

        public override void Stop()
        {
            Presenter.Stop();
        }
    }
}
