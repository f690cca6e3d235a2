// Renrafen.Tool.ComModule.Item.View.UCL.PhotoViewerView: the picture dialog that PhotoUCL opens (查看, 水印, 排序) and no part holds, written from its calls: it shows the item's pictures from the chosen one; 水印 writes a text watermark into a copy of the shown picture, 排序 moves the shown picture; 确定 hands the list back in Tag.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Item.ViewEntity;

namespace Renrafen.Tool.ComModule.Item.View.UCL
{
    /// <summary>
    /// 图片预览：0 查看，1 水印，2 排序
    /// </summary>
    public class PhotoViewerView : Form
    {
        private readonly List<PictureInfo> _pictures;
        private readonly PictureBox _picture = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };
        private readonly Label _position = new Label { AutoSize = true };
        private readonly TextBox _watermark = new TextBox { Width = 160 };
        private int _index;

        public PhotoViewerView(List<PictureInfo> pictures, int picIndex, int mode)
        {
            _pictures = pictures;
            _index = Math.Max(0, Math.Min(picIndex, pictures.Count - 1));
            Text = "图片预览";
            Width = 640;
            Height = 560;
            StartPosition = FormStartPosition.CenterParent;
            FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            bar.Controls.Add(Button("上一张", () => Show(_index - 1)));
            bar.Controls.Add(Button("下一张", () => Show(_index + 1)));
            bar.Controls.Add(_position);
            if (mode == 1)
            {
                bar.Controls.Add(_watermark);
                bar.Controls.Add(Button("加水印", AddWatermark));
            }
            else if (mode == 2)
            {
                bar.Controls.Add(Button("前移", () => Move(-1)));
                bar.Controls.Add(Button("后移", () => Move(1)));
            }
            bar.Controls.Add(Button("确定", () =>
            {
                Tag = _pictures;
                DialogResult = DialogResult.OK;
            }));
            Controls.Add(_picture);
            Controls.Add(bar);
            Show(_index);
        }

        private static Button Button(string text, Action click)
        {
            Button button = new Button { Text = text, AutoSize = true };
            button.Click += (s, e) => click();
            return button;
        }

        private void Show(int index)
        {
            if (index < 0 || index >= _pictures.Count)
            {
                return;
            }
            _index = index;
            _picture.ImageLocation = _pictures[index].FullPath;
            _position.Text = (index + 1) + "/" + _pictures.Count;
        }

        private void Move(int step)
        {
            int target = _index + step;
            if (target < 0 || target >= _pictures.Count)
            {
                return;
            }
            PictureInfo picture = _pictures[_index];
            _pictures.RemoveAt(_index);
            _pictures.Insert(target, picture);
            for (int i = 0; i < _pictures.Count; i++)
            {
                _pictures[i].PicIndex = i;
            }
            Show(target);
        }

        /// <summary>
        /// 水印写在图片的副本上（原图不动），副本替换列表中的这张图
        /// </summary>
        private void AddWatermark()
        {
            PictureInfo picture = _pictures[_index];
            if (string.IsNullOrEmpty(_watermark.Text) || !File.Exists(picture.FullPath))
            {
                return;
            }
            string file = Path.Combine(Path.GetDirectoryName(picture.FullPath), Path.GetFileNameWithoutExtension(picture.FullPath) + "_sy" + Path.GetExtension(picture.FullPath));
            using (Bitmap bitmap = new Bitmap(Image.FromStream(new MemoryStream(File.ReadAllBytes(picture.FullPath)))))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                using (Font font = new Font(FontFamily.GenericSansSerif, Math.Max(12, bitmap.Height / 16)))
                {
                    g.DrawString(_watermark.Text, font, Brushes.White, 10, bitmap.Height - font.Height - 10);
                }
                bitmap.Save(file, System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            picture.FullPath = file;
            Show(_index);
        }
    }
}
