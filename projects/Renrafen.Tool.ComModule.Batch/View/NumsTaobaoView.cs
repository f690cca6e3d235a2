// Renrafen.Tool.ComModule.Batch.View.NumsTaobaoView: the batch stock edit window of Taobao items (INumsTaobaoView, which no part holds), in its plainest working form: the new quantity of the chosen items.
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.View
{
    /// <summary>
    /// 淘宝宝贝数量批量修改窗口
    /// </summary>
    public class NumsTaobaoView : BatchEditForm, INumsTaobaoView
    {
        private readonly TextBox txtNums;

        public INumsTaobaoPresenter NumsTaobaoPresenter { get; set; }

        public NumsTaobaoView() : base("批量修改宝贝数量")
        {
            txtNums = AddBox("数量", 10, 290, 150);
            AddButton("预览", delegate { NumsTaobaoPresenter.OnPreviewChange(new NumsTaobaoViewEntity { Nums = txtNums.Text }); });
            AddButton("重置", delegate { NumsTaobaoPresenter.OnResetChange(); });
            AddButton("保存", delegate { NumsTaobaoPresenter.OnSaveChange(new NumsTaobaoViewEntity { Nums = txtNums.Text }); });
            AddButton("关闭", delegate { NumsTaobaoPresenter.OnCloseView(); });
        }

        public bool BesureMsgBox(string message)
        {
            return AskUser(message);
        }
    }
}
