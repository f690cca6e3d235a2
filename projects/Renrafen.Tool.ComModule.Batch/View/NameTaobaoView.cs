// Renrafen.Tool.ComModule.Batch.View.NameTaobaoView: the batch title edit window of Taobao items (INameTaobaoView, which no part holds), in its plainest working form: the three ways of changing the chosen items' titles.
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.View
{
    /// <summary>
    /// 淘宝宝贝标题批量修改窗口
    /// </summary>
    public class NameTaobaoView : BatchEditForm, INameTaobaoView
    {
        private readonly RadioButton rdoAdd, rdoFindAndReplace, rdoReplaceAll;
        private readonly TextBox txtPrefix, txtSuffix, txtFind, txtReplace, txtNewName;

        public INameTaobaoPresenter NameTaobaoPresenter { get; set; }

        public NameTaobaoView() : base("批量修改宝贝标题")
        {
            rdoAdd = AddRadio("添加", 10, 290, delegate { NameTaobaoPresenter.OnChangeEditType(NameTaobaoViewEntity.ChangeTypeEnum.Add); });
            txtPrefix = AddBox("前缀", 120, 290, 230);
            txtSuffix = AddBox("后缀", 420, 290, 260);
            rdoFindAndReplace = AddRadio("查找替换", 10, 320, delegate { NameTaobaoPresenter.OnChangeEditType(NameTaobaoViewEntity.ChangeTypeEnum.FindAndReplace); });
            txtFind = AddBox("查找", 120, 320, 230);
            txtReplace = AddBox("替换为", 420, 320, 260);
            rdoReplaceAll = AddRadio("全部替换", 10, 350, delegate { NameTaobaoPresenter.OnChangeEditType(NameTaobaoViewEntity.ChangeTypeEnum.ReplaceAll); });
            txtNewName = AddBox("新标题", 120, 350, 560);
            AddButton("预览", delegate { NameTaobaoPresenter.OnPreviewChange(GetViewEntity()); });
            AddButton("重置", delegate { NameTaobaoPresenter.OnResetChange(); });
            AddButton("保存", delegate { NameTaobaoPresenter.OnSaveChange(GetViewEntity()); });
            AddButton("关闭", delegate { NameTaobaoPresenter.OnCloseView(); });
            ChangeControlsEnabled(NameTaobaoViewEntity.ChangeTypeEnum.None);
        }

        private NameTaobaoViewEntity GetViewEntity()
        {
            NameTaobaoViewEntity viewEntity = new NameTaobaoViewEntity();
            viewEntity.ChangeType = rdoAdd.Checked ? NameTaobaoViewEntity.ChangeTypeEnum.Add
                : rdoFindAndReplace.Checked ? NameTaobaoViewEntity.ChangeTypeEnum.FindAndReplace
                : rdoReplaceAll.Checked ? NameTaobaoViewEntity.ChangeTypeEnum.ReplaceAll
                : NameTaobaoViewEntity.ChangeTypeEnum.None;
            viewEntity.Prefix = txtPrefix.Text;
            viewEntity.Suffix = txtSuffix.Text;
            viewEntity.FindText = txtFind.Text;
            viewEntity.ReplaceText = txtReplace.Text;
            viewEntity.NewItemName = txtNewName.Text;
            return viewEntity;
        }

        public void ChangeControlsEnabled(NameTaobaoViewEntity.ChangeTypeEnum changeType)
        {
            txtPrefix.Enabled = txtSuffix.Enabled = changeType == NameTaobaoViewEntity.ChangeTypeEnum.Add;
            txtFind.Enabled = txtReplace.Enabled = changeType == NameTaobaoViewEntity.ChangeTypeEnum.FindAndReplace;
            txtNewName.Enabled = changeType == NameTaobaoViewEntity.ChangeTypeEnum.ReplaceAll;
        }
    }
}
