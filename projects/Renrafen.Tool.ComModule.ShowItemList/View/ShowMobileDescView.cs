// Renrafen.Tool.ComModule.ShowItemList.View.ShowMobileDescView: the preview form of the mobile descriptions (items on the left, the chosen item's description on the right), written in its plainest working form for ShowMobileDescPresenter, which no part holds.
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.ShowItemList.IPresenter;
using Renrafen.Tool.ComModule.ShowItemList.ViewEntity;

namespace Renrafen.Tool.ComModule.ShowItemList.View
{
    public class ShowMobileDescView : Form
    {
        private readonly ListBox lstItems = new ListBox { Dock = DockStyle.Left, Width = 260, DisplayMember = "ItemName" };
        private readonly TextBox txtDesc = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both };

        public IShowMobileDescPresenter Presenter { get; set; }

        public ShowMobileDescView()
        {
            Text = "手机详情预览";
            Width = 760;
            Height = 520;
            Button close = new Button { Text = "关闭", Dock = DockStyle.Bottom };
            close.Click += (s, e) => Presenter.OnBtnCloseClickForPreviewView();
            lstItems.SelectedIndexChanged += (s, e) => Presenter.OnItemSelectedChanged(lstItems.SelectedItem as MobileDescViewEntity);
            Controls.Add(txtDesc);
            Controls.Add(lstItems);
            Controls.Add(close);
        }

        public void ShowList(List<MobileDescViewEntity> list)
        {
            lstItems.Items.Clear();
            lstItems.Items.AddRange(list.ToArray());
        }

        public void ShowDesc(string desc)
        {
            txtDesc.Text = desc;
        }
    }
}
