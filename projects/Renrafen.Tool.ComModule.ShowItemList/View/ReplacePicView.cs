// Renrafen.Tool.ComModule.ShowItemList.View.ReplacePicView: the first-picture replacement (an item's first picture taken from its description pictures, saved or put back), written in its plainest working form from IReplacePicView and its presenter (ReplacePicPresenter), which no part holds.
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.ShowItemList.IPresenter;
using Renrafen.Tool.ComModule.ShowItemList.IView;
using Renrafen.Tool.ComModule.ShowItemList.ViewEntity;

namespace Renrafen.Tool.ComModule.ShowItemList.View
{
    /// <summary>
    /// 主图替换：从描述图片中选新主图
    /// </summary>
    public class ReplacePicView : Form, IReplacePicView
    {
        private readonly ListBox lstItems = new ListBox { Dock = DockStyle.Left, Width = 260, DisplayMember = "ItemName" };
        private readonly ComboBox cmbPics = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 400 };
        private readonly Label lblMessage = new Label { AutoSize = true };

        public IReplacePicPresenter ReplacePicPresenter { get; set; }

        public ReplacePicView()
        {
            Text = "主图替换";
            Width = 720;
            Height = 420;
            Button save = new Button { Text = "保存", AutoSize = true };
            Button back = new Button { Text = "还原", AutoSize = true };
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            panel.Controls.AddRange(new Control[] { new Label { Text = "新主图（描述中的图片）", AutoSize = true }, cmbPics, save, back, lblMessage });
            Controls.Add(panel);
            Controls.Add(lstItems);
            lstItems.SelectedIndexChanged += (s, e) =>
            {
                ItemPicViewEntity item = lstItems.SelectedItem as ItemPicViewEntity;
                cmbPics.Items.Clear();
                if (item != null && item.spContentPicList != null)
                {
                    cmbPics.Items.AddRange(item.spContentPicList.ToArray());
                }
            };
            save.Click += (s, e) =>
            {
                ItemPicViewEntity item = lstItems.SelectedItem as ItemPicViewEntity;
                if (item == null || cmbPics.SelectedItem == null)
                {
                    return;
                }
                item.NewFirstPic = (string)cmbPics.SelectedItem;
                item.IsModify = ReplacePicPresenter.OnSaveItemPic(item);
                lblMessage.Text = item.IsModify ? "已保存" : "保存失败";
            };
            back.Click += (s, e) =>
            {
                ItemPicViewEntity item = lstItems.SelectedItem as ItemPicViewEntity;
                if (item != null)
                {
                    lblMessage.Text = ReplacePicPresenter.OnReturnItemPic(item) ? "已还原" : "还原失败";
                }
            };
        }

        public void OnShowView(List<ItemPicViewEntity> resultList)
        {
            lstItems.Items.Clear();
            if (resultList != null)
            {
                lstItems.Items.AddRange(resultList.ToArray());
            }
            ShowDialog();
        }
    }
}
