// Renrafen.Tool.ComModule.ShowItemList.View.AddPictureWaterMarkView: the watermark settings of the description picture job, written in its plainest working form from its presenter (DescPictureHandlePresenter), which no part holds.
using System;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.ShowItemList.IPresenter;

namespace Renrafen.Tool.ComModule.ShowItemList.View
{
    /// <summary>
    /// 描述图片加水印：文字或图片水印、透明度、位置
    /// </summary>
    public class AddPictureWaterMarkView : UserControl
    {
        private TextBox txtWaterText;
        private TextBox txtWaterImage;
        private NumericUpDown numTransparence;
        private ComboBox cmbLocation;
        private Button btnText;
        private Button btnImage;

        public IDescPictureHandlePresenter Presenter { get; set; }

        public void InitControl()
        {
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            txtWaterText = new TextBox { Width = 240 };
            txtWaterImage = new TextBox { Width = 240 };
            numTransparence = new NumericUpDown { Minimum = 0, Maximum = 100, Value = 50 };
            cmbLocation = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 120 };
            cmbLocation.Items.AddRange(Array.ConvertAll(Enum.GetNames(typeof(MarkLocation)), n => (object)n));
            cmbLocation.SelectedItem = MarkLocation.RightBottom.ToString();
            btnText = new Button { Text = "添加文字水印", AutoSize = true };
            btnImage = new Button { Text = "添加图片水印", AutoSize = true };
            btnText.Click += (s, e) => Presenter.StartAddTextWaterMark(txtWaterText.Text, Font, Color.Black, Transparence, Location_, false, CompressSize.None);
            btnImage.Click += (s, e) =>
            {
                using (Image waterImg = Image.FromFile(txtWaterImage.Text))
                {
                    Presenter.StartAddPicWaterMark(new Bitmap(waterImg), Transparence, Location_, false, CompressSize.None);
                }
            };
            panel.Controls.AddRange(new Control[] { new Label { Text = "水印文字", AutoSize = true }, txtWaterText, new Label { Text = "水印图片", AutoSize = true }, txtWaterImage,
                new Label { Text = "不透明度(%)", AutoSize = true }, numTransparence, new Label { Text = "位置", AutoSize = true }, cmbLocation, btnText, btnImage });
            Controls.Add(panel);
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
