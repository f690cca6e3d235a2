// Renrafen.Tool.ComModule.Commom.PictureWaterMark / MarkLocation / CompressSize: a text or picture watermark put on an item's picture, written from its callers (the ShowItemList module's picture jobs).
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace Renrafen.Tool.ComModule.Commom
{
    /// <summary>
    /// 水印位置
    /// </summary>
    public enum MarkLocation
    {
        LeftTop,
        Top,
        RightTop,
        Left,
        Center,
        Right,
        LeftBottom,
        Bottom,
        RightBottom
    }

    /// <summary>
    /// 压缩尺寸：非零时为图片的最大边长（像素）
    /// </summary>
    public enum CompressSize
    {
        None = 0
    }

    /// <summary>
    /// 图片水印
    /// </summary>
    public class PictureWaterMark
    {
        private readonly Image _image;
        private readonly Image _waterImg;
        private readonly string _waterText;
        private readonly Font _textFont;
        private readonly Color _textColor;
        private readonly float _transparence;
        private readonly MarkLocation _markLocation;
        private readonly CompressSize _compressSize;

        public PictureWaterMark(Image image, string waterText, Font textFont, Color textColor, float transparence, MarkLocation markLocation, CompressSize compressSize)
        {
            _image = image;
            _waterText = waterText;
            _textFont = textFont;
            _textColor = textColor;
            _transparence = transparence;
            _markLocation = markLocation;
            _compressSize = compressSize;
        }

        public PictureWaterMark(Image image, Image waterImg, float transparence, MarkLocation markLocation, CompressSize compressSize)
            : this(image, null, null, Color.Empty, transparence, markLocation, compressSize)
        {
            _waterImg = waterImg;
        }

        /// <summary>
        /// 按位置加水印，返回新图片（透明度 0~1，1 为不透明）
        /// </summary>
        public Image MarkByLocation()
        {
            Size size = _image.Size;
            int maxSide = (int)_compressSize;
            if (maxSide > 0 && Math.Max(size.Width, size.Height) > maxSide)
            {
                double scale = (double)maxSide / Math.Max(size.Width, size.Height);
                size = new Size(Math.Max(1, (int)(size.Width * scale)), Math.Max(1, (int)(size.Height * scale)));
            }
            Bitmap result = new Bitmap(size.Width, size.Height);
            using (Graphics g = Graphics.FromImage(result))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(_image, 0, 0, size.Width, size.Height);
                float alpha = Math.Max(0f, Math.Min(1f, _transparence));
                if (_waterImg != null)
                {
                    ColorMatrix matrix = new ColorMatrix { Matrix33 = alpha };
                    using (ImageAttributes attributes = new ImageAttributes())
                    {
                        attributes.SetColorMatrix(matrix);
                        Point p = Locate(size, _waterImg.Size);
                        g.DrawImage(_waterImg, new Rectangle(p, _waterImg.Size), 0, 0, _waterImg.Width, _waterImg.Height, GraphicsUnit.Pixel, attributes);
                    }
                }
                else if (!string.IsNullOrEmpty(_waterText))
                {
                    Font font = _textFont ?? SystemFonts.DefaultFont;
                    SizeF textSize = g.MeasureString(_waterText, font);
                    Point p = Locate(size, Size.Ceiling(textSize));
                    using (Brush brush = new SolidBrush(Color.FromArgb((int)(alpha * 255), _textColor)))
                    {
                        g.DrawString(_waterText, font, brush, p);
                    }
                }
            }
            return result;
        }

        private Point Locate(Size image, Size mark)
        {
            int col = (int)_markLocation % 3;
            int row = (int)_markLocation / 3;
            return new Point((image.Width - mark.Width) * col / 2, (image.Height - mark.Height) * row / 2);
        }

        /// <summary>
        /// 按文件扩展名的编码保存图片（jpg 取质量 95）
        /// </summary>
        public void SaveBmpWithImageCodecInfo(Image image, string filePath)
        {
            string dir = Path.GetDirectoryName(filePath);
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            string ext = Path.GetExtension(filePath).ToLowerInvariant();
            ImageFormat format = ext == ".png" ? ImageFormat.Png : ext == ".gif" ? ImageFormat.Gif : ext == ".bmp" ? ImageFormat.Bmp : ImageFormat.Jpeg;
            ImageCodecInfo codec = Array.Find(ImageCodecInfo.GetImageEncoders(), c => c.FormatID == format.Guid);
            if (format.Equals(ImageFormat.Jpeg) && codec != null)
            {
                using (EncoderParameters parameters = new EncoderParameters(1))
                {
                    parameters.Param[0] = new EncoderParameter(Encoder.Quality, 95L);
                    image.Save(filePath, codec, parameters);
                }
            }
            else
            {
                image.Save(filePath, format);
            }
        }
    }
}
