// Renrafen.Tool.ComModule.ShowItemList.View.PictureWaterMarkView: the main-picture watermark of the item list (text or picture watermark on the chosen items' pictures), written in its plainest working form from IPictureWaterMarkView and its presenter (MainPictureWaterMarkPresenter), which no part holds.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.ShowItemList.IPresenter;
using Renrafen.Tool.ComModule.ShowItemList.IView;

namespace Renrafen.Tool.ComModule.ShowItemList.View
{
    /// <summary>
    /// 主图加水印：文字或图片水印、透明度、位置，做完刷新列表中的这些行
    /// </summary>
    public class PictureWaterMarkView : UserControl, IPictureWaterMarkView
    {
        private readonly TextBox txtWaterText = new TextBox { Width = 240 };
        private readonly TextBox txtWaterImage = new TextBox { Width = 240 };
        private readonly NumericUpDown numTransparence = new NumericUpDown { Minimum = 0, Maximum = 100, Value = 50 };
        private readonly ComboBox cmbLocation = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 120 };
        private readonly CheckBox chkAddWaterToo = new CheckBox { Text = "已加水印的图片再加一次", AutoSize = true };
        private List<int> _itemIdList;
        private List<int> _rowIndexList;

        public IMainPictureWaterMarkPresenter Presenter { get; set; }

        public PictureWaterMarkView()
        {
            cmbLocation.Items.AddRange(Array.ConvertAll(Enum.GetNames(typeof(MarkLocation)), n => (object)n));
            cmbLocation.SelectedItem = MarkLocation.RightBottom.ToString();
            Button btnText = new Button { Text = "添加文字水印", AutoSize = true };
            Button btnImage = new Button { Text = "添加图片水印", AutoSize = true };
            btnText.Click += (s, e) => Done(() => Presenter.AddTextWaterMark(_itemIdList, txtWaterText.Text, Font, Color.Black, Transparence, Location_, chkAddWaterToo.Checked, CompressSize.None));
            btnImage.Click += (s, e) => Done(() =>
            {
                using (Image waterImg = Image.FromFile(txtWaterImage.Text))
                {
                    Presenter.AddPicWaterMark(_itemIdList, new Bitmap(waterImg), Transparence, Location_, chkAddWaterToo.Checked, CompressSize.None);
                }
            });
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            panel.Controls.AddRange(new Control[] { new Label { Text = "水印文字", AutoSize = true }, txtWaterText, new Label { Text = "水印图片", AutoSize = true }, txtWaterImage,
                new Label { Text = "不透明度(%)", AutoSize = true }, numTransparence, new Label { Text = "位置", AutoSize = true }, cmbLocation, chkAddWaterToo, btnText, btnImage });
            Controls.Add(panel);
        }

        public void ShowView(List<int> itemIdList, List<int> rowIndexList, IList<int> batchEditTypeList)
        {
            _itemIdList = itemIdList;
            _rowIndexList = rowIndexList;
            DescPictureHandleView.GetInstance().Text = "主图水印";
            DescPictureHandleView.GetInstance().LoadView(this);
            DescPictureHandleView.GetInstance().ShowDialog();
        }

        private void Done(Action mark)
        {
            mark();
            Presenter.RefreshViewByWaterMarkByRowIndex(_rowIndexList);
            DescPictureHandleView.GetInstance().Close();
        }

        private float Transparence
        {
            get { return (float)numTransparence.Value / 100f; }
        }

        private MarkLocation Location_
        {
            get { return (MarkLocation)Enum.Parse(typeof(MarkLocation), (string)cmbLocation.SelectedItem); }
        }
    }
}
