/*
 * Renders a titled pie chart with a percentage legend into a new bitmap of Width by Height pixels.
 * CreatBitMap first runs InitMap, which creates the bitmap and Graphics, draws the frame and title
 * and gives each CircleData key its own random colour. It then runs DrawingPie, which draws one
 * slice per key in proportion to Totoal, lays the legend out in columns and returns the legend
 * lines and the pie's right edge through its ref arguments. NoDataBitmap draws only the frame and
 * title. Positions and font sizes are scaled so that 800 by 275 pixels is scale 1.
 */
namespace jalrero.OrderSaleCount.Common
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;

    public class DrawCurePie
    {
        /// <summary>
        /// bmp and gph are replaced on each CreatBitMap or NoDataBitmap call; the returned bitmap
        /// is the same instance this object holds.
        /// </summary>
        private Bitmap bmp;
        private int _cirleWidth;
        private Color _backColor;
        private Dictionary<string, long> _circleData;
        private Dictionary<string, Color> _circleColor;
        private int _height;
        private int _width;
        private string _title;
        private long _totoal;
        private Graphics gph;

        /// <summary>
        /// Width, Height, Title, CircleData, Totoal and CircleWidth must be set first, and Title
        /// and CircleData must be non-null. Legend items are appended to pieMessageList without
        /// clearing it, and currWidth is overwritten.
        /// </summary>
        public Bitmap CreatBitMap(ref IList<CurvePieMessage> pieMessageList, ref int currWidth)
        {
            this.InitMap();
            this.DrawingPie(ref pieMessageList, ref currWidth);
            return this.bmp;
        }

        private void DrawingPie(ref IList<CurvePieMessage> pieMessageList, ref int currWidth)
        {
            Font font = new Font("宋体", 6f * this.FontProportionWidth);
            // The pie moves left as the legend needs more columns: with Width 800 (factor 1.00)
            // and 20 entries, RemoveWidth is 50, so X = (230 - 50) * 1.00 = 180.
            Point location = new Point((int) ((230f - this.RemoveWidth) * this.FontProportionWidth), (int) (65f * this.FontProportionHeight));
            // Slices are sized against Totoal, not against the sum of CircleData, so together they
            // fill the whole circle only when Totoal equals that sum.
            float total = this.Totoal;
            float startAngle = 30f;
            float sweepAngle = 0f;
            // CircleWidth is overwritten with its scaled value, so the diameter and currWidth
            // below use the scaled radius; with Height 550 (factor 2.00) a radius of 80 becomes
            // 160.
            this.CircleWidth = (int) (this.CircleWidth * this.FontProportionHeight);
            Size size = new Size(this.CircleWidth * 2, this.CircleWidth * 2);
            Rectangle rect = new Rectangle(location, size);
            foreach (KeyValuePair<string, long> pair in this.CircleData)
            {
                // For a value of 25 against a Totoal of 80, the slice sweeps 25 / 80 * 360 = 112.5
                // degrees.
                sweepAngle = (float.Parse(pair.Value.ToString()) / total) * 360f;
                this.gph.DrawPie(new Pen(Color.Gray, 1f), rect, startAngle, sweepAngle);
                this.gph.FillPie(new SolidBrush(this._circleColor[pair.Key]), rect, startAngle, sweepAngle);
                startAngle += sweepAngle;
            }
            // The legend starts 50 scaled pixels to the right of the pie's right edge and 50
            // scaled pixels from the top.
            Point origin = new Point(location.X + (this.CircleWidth * 2) + ((int) (50f * this.FontProportionWidth)), (int) (50f * this.FontProportionHeight));
            float height;
            float textY;
            // A legend of more than five entries starts 8 scaled pixels below the origin; a
            // shorter one starts 35 scaled pixels below it.
            if (this.CircleData.Count > 5)
            {
                height = origin.Y + (8f * this.FontProportionHeight);
                textY = origin.Y + (8f * this.FontProportionHeight);
            }
            else
            {
                height = origin.Y + (35f * this.FontProportionHeight);
                textY = origin.Y + (35f * this.FontProportionHeight);
            }
            float x = origin.X;
            string widestKey = "";
            int legendIndex = 0;
            foreach (KeyValuePair<string, long> pair2 in this.CircleData)
            {
                // height is the top of the colour swatch, set 3 pixels below the text line at textY
                // so the swatch lines up with the text.
                height = textY + this.gph.MeasureString(pair2.Key, font).Height + (3f * this.FontProportionHeight) + 3f;
                // textY moves down before anything is drawn, so each entry sits one text line plus
                // 3 scaled pixels below the previous entry or the starting offset.
                textY = (textY + this.gph.MeasureString(pair2.Key, font).Height) + (3f * this.FontProportionHeight);
                this.gph.FillRectangle(new SolidBrush(this._circleColor[pair2.Key]), x, height, 10f * this.FontProportionWidth, 5f * this.FontProportionHeight);
                this.gph.DrawString(pair2.Key + "---" + ((pair2.Value * 100.0) / ((double) this.Totoal)).ToString("0.00") + "%", font, new SolidBrush(Color.Black), x + (15f * this.FontProportionWidth), textY);
                if (pair2.Key.Length > widestKey.Length)
                {
                    widestKey = pair2.Key;
                }
                // After the 12th, 24th and 36th entries, the legend starts a new column and resets
                // to the top offset.
                if ((legendIndex == 11) || (legendIndex == 23) || (legendIndex == 35))
                {
                    // The column step is the width of the column's longest key plus a sample
                    // "---0.000%" suffix in the legend font, plus a gap of 20 scaled pixels.
                    x = x + this.gph.MeasureString(widestKey + "---0.000%", new Font("宋体", 6f * this.FontProportionWidth)).Width + (20f * this.FontProportionWidth);
                    widestKey = "";
                    height = origin.Y + (8f * this.FontProportionHeight);
                    textY = origin.Y + (8f * this.FontProportionHeight);
                }
                legendIndex++;
                CurvePieMessage item = new CurvePieMessage();
                item.currColor = this._circleColor[pair2.Key];
                // The message repeats the drawn legend text: key "A" with 25 of a Totoal of 80
                // gives "A---31.25%". Items follow the enumeration order of CircleData, the same
                // order as the slices.
                item.Message = pair2.Key + "---" + ((pair2.Value * 100.0) / ((double) this.Totoal)).ToString("0.00") + "%";
                pieMessageList.Add(item);
            }
            // The frame's left edge is at (200 - RemoveWidth) scaled pixels and its height is
            // Height - 10. Its width reduces to x - left + 120 * FontProportionWidth, so its right
            // side lies 120 scaled pixels past the last legend column's left edge.
            this.gph.DrawRectangle(new Pen(new SolidBrush(Color.Black), 0.5f), (200f - this.RemoveWidth) * this.FontProportionWidth, 5f, ((((float) this.Width) - ((200f - this.RemoveWidth) * this.FontProportionWidth)) - ((this.Width - x) - (100f * this.FontProportionWidth))) + (20f * this.FontProportionWidth), (float) (this.Height - 10));
            // currWidth receives the pie's right edge in pixels, location.X plus the scaled
            // diameter.
            currWidth = location.X + (this.CircleWidth * 2);
        }

        /// <summary>
        /// Gives each CircleData key a random colour whose red, green and blue parts are each 0 to
        /// 249, drawing again until the colour differs from every colour already used. When
        /// CircleData is null or empty, it returns one placeholder key mapped to black.
        /// </summary>
        private Dictionary<string, Color> GetCircleColor()
        {
            Dictionary<string, Color> colors = new Dictionary<string, Color>();
            if ((this.CircleData != null) && (this.CircleData.Count > 0))
            {
                foreach (KeyValuePair<string, long> pair in this.CircleData)
                {
                    Random random = new Random();
                    bool flag = true;
                    while (flag)
                    {
                        Color color = Color.FromArgb(random.Next(250), random.Next(250), random.Next(250));
                        if (!colors.ContainsKey(pair.Key) && !colors.ContainsValue(color))
                        {
                            colors.Add(pair.Key, color);
                            break;
                        }
                        System.Threading.Thread.Sleep(15);
                    }
                }
                return colors;
            }
            colors.Add("无数据", Color.Black);
            return colors;
        }

        /// <summary>
        /// Creates a fresh bitmap and Graphics, paints the background, border and title, and then
        /// assigns the slice colours; DrawingPie relies on both gph and _circleColor being set
        /// here.
        /// </summary>
        private void InitMap()
        {
            this.bmp = new Bitmap(this.Width, this.Height);
            this.gph = Graphics.FromImage(this.bmp);
            this.gph.Clear(Color.White);
            this.gph.SmoothingMode = SmoothingMode.HighQuality;
            this.gph.PixelOffsetMode = PixelOffsetMode.Half;
            this.gph.FillRectangle(Brushes.AliceBlue, 0, 0, this.Width, this.Height);
            Brush brush = new SolidBrush(Color.DodgerBlue);
            Brush brush2 = new SolidBrush(Color.FromArgb(250, 120, 150));
            Font font = new Font("宋体", 8f * this.FontProportionWidth, FontStyle.Bold);
            Font font2 = new Font("宋体", 8f * this.FontProportionWidth, FontStyle.Regular);
            this.gph.DrawRectangle(new Pen(Color.Gray), 0, 0, this.bmp.Width - 1, this.bmp.Height - 1);
            this.gph.FillRectangle(new SolidBrush(Color.White), 1, 1, this.bmp.Width - 1, this.bmp.Height - 1);
            // A title that contains both '(' and ')' is split at its first '('. The part before is
            // drawn bold in blue, and the rest is drawn regular in pink on a second line, each
            // centred on its own width: "Sales(by shop)" becomes "Sales" and "(by shop)".
            if (this.Title.Contains("(") && this.Title.Contains(")"))
            {
                int titleX = (int) ((((float) this.Width) - this.gph.MeasureString(this.Title.Substring(0, this.Title.IndexOf("(")), font).Width) / 2f);
                this.gph.DrawString(this.Title.Substring(0, this.Title.IndexOf("(")), font, brush, new PointF((float) titleX, 20f * this.FontProportionHeight));
                titleX = (int) ((((float) this.Width) - this.gph.MeasureString(this.Title.Substring(this.Title.IndexOf("("), this.Title.Length - this.Title.IndexOf("(")), font2).Width) / 2f);
                this.gph.DrawString(this.Title.Substring(this.Title.IndexOf("("), this.Title.Length - this.Title.IndexOf("(")), font2, brush2, new PointF((float) titleX, (23f * this.FontProportionHeight) + this.gph.MeasureString(this.Title, font).Height));
            }
            else
            {
                int titleX = (int) ((((float) this.Width) - this.gph.MeasureString(this.Title, font).Width) / 2f);
                this.gph.DrawString(this.Title, font, brush, new PointF((float) titleX, 15f * this.FontProportionHeight));
            }
            // The colour map is built from exactly the CircleData keys, so every key that
            // DrawingPie looks up is present.
            this._circleColor = this.GetCircleColor();
        }

        /// <summary>
        /// Draws only the frame and the unsplit, centred title on a new bitmap; it reads neither
        /// CircleData nor Totoal.
        /// </summary>
        public Bitmap NoDataBitmap()
        {
            this.bmp = new Bitmap(this.Width, this.Height);
            this.gph = Graphics.FromImage(this.bmp);
            this.gph.Clear(Color.White);
            this.gph.SmoothingMode = SmoothingMode.HighQuality;
            this.gph.FillRectangle(Brushes.AliceBlue, 0, 0, this.Width, this.Height);
            Brush brush = new SolidBrush(Color.DodgerBlue);
            Font font = new Font("宋体", 8f * this.FontProportionWidth, FontStyle.Bold);
            this.gph.DrawRectangle(new Pen(Color.Gray), 0, 0, this.bmp.Width - 1, this.bmp.Height - 1);
            this.gph.FillRectangle(new SolidBrush(Color.White), 1, 1, this.bmp.Width - 1, this.bmp.Height - 1);
            int x = (int) ((((float) this.Width) - this.gph.MeasureString(this.Title, font).Width) / 2f);
            this.gph.DrawString(this.Title, font, brush, new PointF((float) x, 15f * this.FontProportionHeight));
            return this.bmp;
        }

        public int CircleWidth
        {
            get
            {
                return this._cirleWidth;
            }
            set
            {
                this._cirleWidth = value;
            }
        }

        public Dictionary<string, long> CircleData
        {
            get
            {
                return this._circleData;
            }
            set
            {
                this._circleData = value;
            }
        }

        public Color BackColor
        {
            get
            {
                return this._backColor;
            }
            set
            {
                this._backColor = value;
            }
        }

        /// <summary>
        /// Height divided by 275, rounded to two decimals: a Height of 400 gives 1.4545, which
        /// becomes 1.45.
        /// </summary>
        public float FontProportionHeight
        {
            get
            {
                return (float) Math.Round((decimal) (((decimal) this.Height) / 275M), 2);
            }
        }

        /// <summary>
        /// Width divided by 800, rounded to two decimals: a Width of 1000 gives 1.25.
        /// </summary>
        public float FontProportionWidth
        {
            get
            {
                return (float) Math.Round((decimal) (((decimal) this.Width) / 800M), 2);
            }
        }

        public int Height
        {
            get
            {
                return this._height;
            }
            set
            {
                this._height = value;
            }
        }

        /// <summary>
        /// How far the pie and frame shift left, by entry count: 0 for up to 12 entries, 50 for 13
        /// to 24, 100 for 25 to 36 and 200 for more than 36. It reads CircleData.Count, so
        /// CircleData must be non-null.
        /// </summary>
        private float RemoveWidth
        {
            get
            {
                float num = 0f;
                if (this.CircleData.Count > 12)
                {
                    num = 50f;
                    if (this.CircleData.Count > 36)
                    {
                        num = 200f;
                    }
                    else if (this.CircleData.Count > 24)
                    {
                        num = 100f;
                    }
                    return num;
                }
                return 0f;
            }
        }

        public string Title
        {
            get
            {
                return this._title;
            }
            set
            {
                this._title = value;
            }
        }

        public long Totoal
        {
            get
            {
                return this._totoal;
            }
            set
            {
                this._totoal = value;
            }
        }

        public int Width
        {
            get
            {
                return this._width;
            }
            set
            {
                this._width = value;
            }
        }
    }
}
