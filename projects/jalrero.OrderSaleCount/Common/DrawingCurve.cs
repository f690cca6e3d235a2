/*
 * Renders a one- or two-series chart into a Bitmap with GDI+, either as smoothed lines with
 * markers or as vertical bars for the first series. CreatBitmap drives the work: InitMap makes a
 * fresh canvas and draws the title, SetFltSlice draws six grid lines above a bold baseline,
 * SetSlice writes X labels and Y scale values, then DrawingLine or DrawingRangle plots the data.
 * Every step shares the bmp and gph fields and scales its offsets by Fontproportion and
 * FontProportionHeight, which are the ratios of the current size to 965 by 280. getYSlice turns
 * each series' maximum into the value of one grid step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using Renrafen.CommonUtil;

namespace jalrero.OrderSaleCount.Common
{
    public class DrawingCurve
    {
        /// <summary>
        /// Replaced on every InitMap or NoDataBitmap call. The bitmap CreatBitmap returns is this
        /// object, and gph draws into it.
        /// </summary>
        private Bitmap bmp = null;//画布
        private Graphics gph = null;//画图
        
        #region 变量属性
        private string _title = "";//图表标题
        private string _Yname1 = "";//Y轴坐标1名称
        private string _Yname2 = "";//Y轴坐标2名称
        private string _Xname = "";//X轴坐标
        private float[] _dataNum1=null;//数据数字1
        private float[] _dataNum2=null;//数据数字2
        private string[] _XSlice=null;//x轴切片
        /// <summary>
        /// These are cached scale steps. YSlice1 and YSlice2 recompute them from the data on each
        /// read and keep the last value when the series is null or empty, which is 0 until one is
        /// first computed.
        /// </summary>
        private int _YSlice1;//y轴切片
        private int _YSlice2;//y轴切片
        /// <summary>
        /// The default size equals the 965 by 280 reference used by the proportion properties, so
        /// both ratios start at 1.00 and every hard-coded offset applies unscaled.
        /// </summary>
        private int _width = 965;//宽
        private int _heigth = 280;//高
        private float _fltXSlice = 40f;//X轴切片距离
        /// <summary>
        /// Pixel distance between grid lines. Six of them make the plot height, so at the default
        /// 26 the top line sits 156 pixels above the baseline.
        /// </summary>
        private float _fltYSlice = 26f;//Y轴切片距离
        private string _datastr1="";//数据1详细说明
        private string _datastr2="";//数据2详细说明
        private Color _backColor = Color.White;//图片背景色
        private Color _lineColor1 = Color.Black;//表的颜色  红，绿，蓝
        private Color _lineColor2 = Color.Blue;//表的颜色  红，绿，蓝
        /// <summary>
        /// Collects a CurvePoint (position and "description:value" text) for each plotted line
        /// point. It is created once per instance and only added to, so points from earlier
        /// CreatBitmap calls stay in it.
        /// </summary>
        private IList<CurvePoint> _pointList = new List<CurvePoint>();//二维坐标点集
        /// <summary>
        /// Null is stored and returned as an empty string, so InitMap can call Contains, IndexOf
        /// and Substring on the title without a null check.
        /// </summary>
        public string Title
        {
            get
            {
                if (string.IsNullOrEmpty(_title))
                { return ""; }
                return _title;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                { _title = ""; }
                else
                {
                    _title = value;
                }
            }
        }
        public string Yname1
        {
            get
            {
                if (string.IsNullOrEmpty(_Yname1))
                { return ""; }
                return _Yname1;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                { _Yname1 = ""; }
                else
                {
                    _Yname1 = value;
                }
            }
        }
        public string Yname2
        {
            get
            {
                if (string.IsNullOrEmpty(_Yname2))
                { return ""; }
                return _Yname2;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                { _Yname2 = ""; }
                else
                {
                    _Yname2 = value;
                }
            }
        }
        public string Xname
        {
            get
            {
                if (string.IsNullOrEmpty(_Xname))
                { return ""; }
                return _Xname;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                { _Xname = ""; }
                else
                {
                    _Xname = value;
                }
            }
        }
        public float[] DataNum1
        {
            get
            {
                return _dataNum1;
            }
            set
            {
                _dataNum1 = value;
            }
        }
        public float[] DataNum2
        {
            get
            {
                return _dataNum2;
            }
            set
            {
                _dataNum2 = value;
            }
        }
        /// <summary>
        /// The setter raises values under 100 to 100, but the getter then raises anything under 400
        /// to 400 and writes that back. The width actually used is therefore never below 400:
        /// setting 300 yields 400 and a Fontproportion of 0.41.
        /// </summary>
        public int Width
        {
            get
            {
                if (_width < 400)
                { _width = 400; }
                return _width;
            }
            set
            {
                if (value < 100)
                { value = 100; }
                _width = value;
            }
        }
        /// <summary>
        /// Uses the same two-stage floor as Width. Values under 100 become 100 on set, and reads
        /// lift anything under 200 to 200.
        /// </summary>
        public int Heigth
        {
            get
            {
                if (_heigth < 200)
                { _heigth = 200; }
                return _heigth;
            }
            set
            {
                if (value < 100)
                { value = 100; }
                _heigth = value;
            }
        }
        public string[] XSlice
        {
            get
            {
                return _XSlice;
            }
            set
            {
                _XSlice = value;
            }
        }
        /// <summary>
        /// Takes the largest value after DataConvert.ToInt, starting from 0 so negative values
        /// never raise the maximum, and turns it into a step with getYSlice. For data {40, 130, 95}
        /// the maximum 130 gives 130 / 6 = 21, so the step is 25 and the left axis reads 0 to 150.
        /// </summary>
        public int YSlice1
        {
            get
            {
                if (DataNum1 != null && DataNum1.Length > 0)
                {
                    int maxValue = 0;//单个最大值
                    for (int i = 0; i < DataNum1.Length; i++)
                    {
                        maxValue = maxValue > DataConvert.ToInt(DataNum1[i]) ? maxValue : DataConvert.ToInt(DataNum1[i]);
                    }
                    _YSlice1 = getYSlice(maxValue);
                }
                return _YSlice1;
            }
        }
        /// <summary>
        /// Same rule for the second series. SetSlice treats a value above zero as the signal to
        /// draw the right-hand scale, and getYSlice returns at least 5 once DataNum2 has any
        /// element.
        /// </summary>
        public int YSlice2
        {
            get
            {
                if (DataNum2 != null && DataNum2.Length > 0)
                {
                    int maxValue = 0;//最大值
                    for (int i = 0; i < DataNum2.Length; i++)
                    {
                        maxValue = maxValue > DataConvert.ToInt(DataNum2[i]) ? maxValue : DataConvert.ToInt(DataNum2[i]);
                    }
                    _YSlice2 = getYSlice(maxValue);
                }
                return _YSlice2;
            }
        }
        public float fltXSlice
        {
            get
            {
                return _fltXSlice;
            }
            set
            {
                _fltXSlice = value;
            }
        }
        /// <summary>
        /// The setter multiplies by Fontproportion at the time of the call, so Width must be set
        /// first. With Width 1930 the ratio is 2.00 and setting 26 stores 52; the default 26 is
        /// never scaled.
        /// </summary>
        public float fltYSlice
        {
            get
            {
                return _fltYSlice;
            }
            set
            {
                _fltYSlice = value * this.Fontproportion;
            }
        }
        /// <summary>
        /// An empty or null value falls back to fixed placeholder text on both get and set, so the
        /// legends and the "description:value" messages always get some text.
        /// </summary>
        public string Datastr1
        {
            get
            {
                if (string.IsNullOrEmpty(_datastr1))
                {
                    _datastr1 = "数据1说明";
                }
                return _datastr1;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "数据1说明";
                }
                _datastr1 = value;
            }
        }
        public string Datastr2
        {
            get
            {
                if (string.IsNullOrEmpty(_datastr2))
                {
                    _datastr2 = "数据2说明";
                }
                return _datastr2;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "数据2说明";
                }
                _datastr2 = value;
            }
        }
        public Color BackColor
        {
            get
            {
                return _backColor;
            }
            set
            {
                _backColor = value;
            }
        }
        public Color LineColor1
        {
            get
            {
                return _lineColor1;
            }
            set
            {
                _lineColor1 = value;
            }
        }
        public Color LineColor2
        {
            get
            {
                return _lineColor2;
            }
            set
            {
                _lineColor2 = value;
            }
        }
        /// <summary>
        /// Width divided by 965, rounded to two decimals in decimal arithmetic. It scales
        /// horizontal offsets and font sizes; Width 1200 gives 1.24.
        /// </summary>
        public float Fontproportion
        {
            get
            {
                return (float)Math.Round((decimal)this.Width / 965, 2);
            }
        }
        /// <summary>
        /// Heigth divided by 280, rounded the same way. It scales vertical offsets such as the
        /// baseline at Heigth - 40 * this ratio, which is 240 at the default size.
        /// </summary>
        public float FontProportionHeight
        {
            get
            {
                return (float)Math.Round((decimal)this.Heigth / 280, 2);
            }
        }
        #endregion
        /// <summary>
        /// 设置切片范围
        /// </summary>
        private void SetFltSlice()
        {

            Pen pen = new Pen(Color.Black, 0.5f);
            Pen pen1 = new Pen(Color.Black, 1.5f);
            pen.DashStyle = DashStyle.Solid;

            float x = DataConvert.ToInt(60 * this.Fontproportion);
            for (int i = 0; i < XSlice.Length; i++)
            {
                x += (Width - 90 * this.Fontproportion) / XSlice.Length;
            }
            float y = this.Heigth - 40 * this.FontProportionHeight;
            // The loop starts at the baseline and skips i = 0, so the thin pen draws six lines at
            // one to six steps above it (214 down to 84 at the default size). The baseline itself
            // is drawn afterwards with the thicker pen.
            for (int i = 0; i <= 6; i++)
            {
                if (i != 0)
                { gph.DrawLine(pen, 55 * this.Fontproportion, y, this.Width - 40 * this.Fontproportion, y); }
                y -= fltYSlice;
            }
            // Thick baseline over the same horizontal span as the grid, from 55 to Width - 40
            // scaled pixels.
            gph.DrawLine(pen1, 55 * this.Fontproportion, this.Heigth - 40 * this.FontProportionHeight, this.Width - 40 * this.Fontproportion, this.Heigth - 40 * this.FontProportionHeight);
        }
        /// <summary>
        /// 设置切片
        /// </summary>
        private void SetSlice()
        {
            Font fontSmall = new Font("Arial", 7f * this.Fontproportion, FontStyle.Regular);

            float x = DataConvert.ToInt(60 * this.Fontproportion);
            // More than seven X labels are drawn slanted by 25 degrees about their own start
            // point. Seven or fewer are drawn level and shifted 5 scaled pixels left.
            if (XSlice.Length > 7)
            {
                for (int i = 0; i < XSlice.Length; i++)
                {
                    // Each slanted label is drawn in its own frame: translate to the label
                    // position, rotate, draw at origin 0,0, then reset the transform before the
                    // next one.
                    gph.TranslateTransform(x, this.Heigth - 35 * this.FontProportionHeight);  // translate to where you want to rotate  
                    gph.RotateTransform(25, MatrixOrder.Prepend);    // apply the rotation to counterclockwise here  
                    gph.DrawString(XSlice[i], fontSmall, Brushes.Black, 0, 0);    // draw string  
                    gph.ResetTransform();
                    // Labels advance by (Width - 80 * ratio) / count, the same step the plotting
                    // methods use, so label i lines up with data point i. At the default width
                    // with 12 labels the step is 73.75 pixels.
                    x += (Width - 80 * this.Fontproportion) / XSlice.Length;
                }
            }
            else
            {
                for (int i = 0; i < XSlice.Length; i++)
                {
                    gph.DrawString(XSlice[i], fontSmall, Brushes.Black, x - 5 * this.Fontproportion, this.Heigth - 35 * this.FontProportionHeight);
                    x += (Width - 80 * this.Fontproportion) / XSlice.Length;
                }
            }
            gph.DrawString(Xname, fontSmall, Brushes.Black, this.Width - 40 * this.Fontproportion, this.Heigth - 40 * this.FontProportionHeight);//X轴量纲

            // The left scale puts "0" at the baseline, then six values YSlice1, 2 * YSlice1 up to
            // 6 * YSlice1, each one grid step higher. Each label is right-aligned against x = 55
            // by subtracting its measured width; with a step of 25 the labels read 25 through 150.
            float y = this.Heigth - 40 * this.FontProportionHeight - fltYSlice;
            string zeroLabel = "0";
            int yval = YSlice1;
            gph.DrawString("0", fontSmall, Brushes.Black, 55 * this.Fontproportion - gph.MeasureString(zeroLabel, fontSmall).Width, this.Heigth - 45 * this.FontProportionHeight);
            for (int i = 0; i < 6; i++)
            {
                gph.DrawString(yval.ToString(), fontSmall, Brushes.Black, 55 * this.Fontproportion - gph.MeasureString(yval.ToString(), fontSmall).Width, y - 5 * this.FontProportionHeight);
                y -= (int)fltYSlice;
                yval += YSlice1;
            }
            // Axis names go 20 pixels above the top grid line, at y 64 on the default canvas. The
            // first name sits on the left in LineColor1, and the second is right-aligned at the
            // right margin in LineColor2.
            if (!String.IsNullOrEmpty(Yname1))
            { gph.DrawString(Yname1, fontSmall, new SolidBrush(this.LineColor1), DataConvert.ToInt(55 * this.Fontproportion), this.Heigth - 40 * this.FontProportionHeight - (6 * fltYSlice + 20)); }
            if (!String.IsNullOrEmpty(Yname2))
            { gph.DrawString(Yname2, fontSmall, new SolidBrush(this.LineColor2), (this.Width - 40 * this.Fontproportion) - gph.MeasureString(Yname2, fontSmall).Width, this.Heigth - 40 * this.FontProportionHeight - (6 * fltYSlice + 20)); }
            // The right-hand scale for the second series is left-aligned at Width - 40 scaled
            // pixels and uses the same six-step spacing as the left scale, counting in YSlice2
            // units.
            if (YSlice2 > 0)//判断第二数字数组中的数据
            {
                int yval2 = YSlice2;
                float y2 = this.Heigth - 40 * this.FontProportionHeight - fltYSlice;
                gph.DrawString("0", fontSmall, Brushes.Black, this.Width - 40 * this.Fontproportion, this.Heigth - 45 * this.FontProportionHeight);
                for (int i = 0; i < 6; i++)
                {
                    gph.DrawString(yval2.ToString(), fontSmall, Brushes.Black, this.Width - 40 * this.Fontproportion, y2 - 5 * this.FontProportionHeight);
                    y2 -= (int)fltYSlice;
                    yval2 += YSlice2;
                }
            }
        }
        /// <summary>
        /// 初始化画布
        /// </summary>
        private void InitMap()
        {
            // A new bitmap and Graphics are made on each call, so every CreatBitmap starts from a
            // blank white canvas of the current size.
            bmp = new Bitmap(this.Width, this.Heigth);
            gph = Graphics.FromImage(bmp);
            gph.Clear(Color.White);
            gph.SmoothingMode = SmoothingMode.HighQuality;
            gph.FillRectangle(Brushes.White, 0, 0, this.Width, this.Heigth);
            //图表标题否则绘制颜色
            Brush brush1 = new SolidBrush(Color.DodgerBlue);
            Brush brush2 = new SolidBrush(this.LineColor2);
            Font fontlarge = new Font("宋体", 10f * this.Fontproportion, FontStyle.Bold);
            Font fontsmall = new Font("宋体", 9f * this.Fontproportion, FontStyle.Regular);
            // A title containing both parentheses is split at the first "(". The part before it is
            // centred in bold at y 20, and the rest, from "(" to the end, is centred below it in
            // the smaller font and LineColor2. For "Sales(last 30 days)" the two lines are "Sales"
            // and "(last 30 days)".
            if (this.Title.Contains("(") && this.Title.Contains(")"))
            {
                int x = (int)((this.Width - gph.MeasureString(this.Title.Substring(0, this.Title.IndexOf("(")), fontlarge).Width) / 2);
                gph.DrawString(this.Title.Substring(0, this.Title.IndexOf("(")), fontlarge, brush1, new PointF(x, 20f));
                x = (int)((this.Width - gph.MeasureString(this.Title.Substring(this.Title.IndexOf("("), this.Title.Length-this.Title.IndexOf("(")), fontsmall).Width) / 2);
                // The second line sits at 23 plus the height of the whole title measured in the
                // bold font.
                gph.DrawString(this.Title.Substring(this.Title.IndexOf("("), this.Title.Length - this.Title.IndexOf("(")), fontsmall, brush2, new PointF(x, 23f + gph.MeasureString(Title, fontlarge).Height));
            }
            else
            {
                //绘制标题
                int x = (int)((this.Width - gph.MeasureString(this.Title, fontlarge).Width) / 2);
                gph.DrawString(this.Title, fontlarge, brush1, new PointF(x, 15 * this.FontProportionHeight));
            }
        }
        /// <summary>
        /// 绘制线段，双线段暂不支持虚线
        /// </summary>
        private void DrawingLine()
        {
            Pen pen = new Pen(this.LineColor1, 1f);
            Pen pen1 = new Pen(this.LineColor2, 1f);
            Font fontSmall = new Font("Arial", 6f * this.Fontproportion, FontStyle.Regular);
            Font fontMed = new Font("宋体", 7f * this.Fontproportion, FontStyle.Regular);
            //计算说明的文本长度
            float width = 0f;
            // The legend width comes from whichever description has more characters (a tie picks
            // Datastr2), measured in fontMed. Every legend item is placed that far left of the
            // right margin so the longer text fits.
            if (this.Datastr1.Length > this.Datastr2.Length)
            {
                width = gph.MeasureString(this.Datastr1, fontMed).Width;
            }
            else
            {
                width = gph.MeasureString(this.Datastr2, fontMed).Width;
            }
            //进行坐标图绘制
            if (DataNum1 != null && DataNum1.Length > 0)
            {
                float[] yPointsarray = new float[DataNum1.Length];//二维坐标y轴值
                for (int i = 0; i < DataNum1.Length; i++)
                {
                    // Negative values are treated as missing and placed on the baseline. Other
                    // values map to the baseline minus value * fltYSlice / YSlice1, since the
                    // sixes cancel. With a step of 25 and fltYSlice 26, a value of 100 sits 104
                    // pixels up, at y 136 on the default canvas.
                    if (DataNum1[i] < 0)//空数据
                        yPointsarray[i] = this.Heigth - 40 * this.FontProportionHeight - 0;
                    else
                        yPointsarray[i] = this.Heigth - 40 * this.FontProportionHeight - DataNum1[i] * (fltYSlice * 6 / (YSlice1 * 6));
                }
                //判断点数，根据数据绘制
                Point[] points = new Point[DataNum1.Length];
                // Points start 60 scaled pixels from the left and use the same spacing as the X
                // labels.
                float x = 60 * this.Fontproportion;
                for (int i = 0; i < DataNum1.Length; i++)
                {
                    // The Point array the curve needs takes integer coordinates from
                    // DataConvert.ToInt, while the CurvePoint keeps the float values.
                    points[i].X = DataConvert.ToInt(x);
                    points[i].Y = DataConvert.ToInt(yPointsarray[i]);
                    //画数据点
                    Rectangle rec = new Rectangle(points[i].X - 2, points[i].Y - 2, 5, 5);
                    // A 5 by 5 circle, offset by 2 so it centres on the point, marks each value.
                    gph.DrawEllipse(pen, rec);
                    gph.FillEllipse(new SolidBrush(this.LineColor1), rec);
                    //保存坐标点信息
                    CurvePoint curvePoint = new CurvePoint();
                    curvePoint.X = x;
                    curvePoint.Y = yPointsarray[i];
                    curvePoint.Message = Datastr1 + ":" + DataNum1[i].ToString();
                    // Each line point is recorded here, which is how the caller of CreatBitmap
                    // gets each point's position and "description:value" text.
                    _pointList.Add(curvePoint);
                    x += (Width - 80 * this.Fontproportion) / DataNum1.Length;
                }
                // DrawCurve needs at least two points, so a single value shows only its marker. A
                // tension of 0.1 keeps the curve close to straight segments between points.
                if (points.Length > 1)
                { gph.DrawCurve(pen, points, 0.1f); }//计算每条曲线每两个切片之间的距离
                // Series 1 legend: a short line, a circle and the description in the first legend
                // row, around y 30 scaled pixels.
                gph.DrawLine(pen, this.Width - 60 * this.Fontproportion - width, 30 * this.FontProportionHeight, this.Width - 45 * this.Fontproportion - width, 30 * this.FontProportionHeight);
                Rectangle rec1 = new Rectangle(Width - DataConvert.ToInt(52 * this.Fontproportion) - (int)width, DataConvert.ToInt(28 * this.FontProportionHeight), 5, 5);
                gph.DrawEllipse(pen, rec1);
                gph.FillEllipse(new SolidBrush(this.LineColor1), rec1);
                //绘制线描述
                gph.DrawString(Datastr1, fontMed, new SolidBrush(this.LineColor1), this.Width - 40 * this.Fontproportion - width, 25 * this.FontProportionHeight);
            }
            if (DataNum2 != null && DataNum2.Length > 0)
            {
                float[] yPointsarray = new float[DataNum2.Length];//二维坐标y轴值
                for (int i = 0; i < DataNum2.Length; i++)
                {
                    // Zero and negative values of the second series go to the baseline. This
                    // series is scaled by YSlice2, so it follows the right-hand axis.
                    if (DataNum2[i] <= 0)//空数据
                        yPointsarray[i] = this.Heigth - 40 * this.FontProportionHeight - 0;
                    else
                        yPointsarray[i] = this.Heigth - 40 * this.FontProportionHeight - DataNum2[i] * (fltYSlice * 6 / (YSlice2 * 6));
                }
                //判断点数，根据数据绘制
                Point[] points = new Point[DataNum2.Length];

                float x = 60 * this.Fontproportion;
                for (int i = 0; i < DataNum2.Length; i++)
                {
                    //计算点位置
                    points[i].X = DataConvert.ToInt(x);
                    points[i].Y = DataConvert.ToInt(yPointsarray[i]);
                    //画数据点
                    Point[] point2 = new Point[3];
                    // Each marker is a small triangle with its apex 5 pixels above the point and
                    // its base corners 5 pixels left and right, 3 pixels below.
                    point2[0].X = points[i].X;
                    point2[0].Y = points[i].Y - 5;
                    point2[1].X = points[i].X - 5;
                    point2[1].Y = points[i].Y + 3;
                    point2[2].X = points[i].X + 5;
                    point2[2].Y = points[i].Y + 3;
                    FillMode fillmode = FillMode.Winding; //使用非零环绕规则判断多边形内部
                    gph.FillPolygon(new SolidBrush(this.LineColor2), point2, fillmode);//使用正三角形可能会导致点崩溃，特别按比例放大时
                    //保存坐标点信息
                    CurvePoint curvePoint = new CurvePoint();
                    curvePoint.X = x;
                    curvePoint.Y = yPointsarray[i];
                    curvePoint.Message = Datastr2 + ":" + DataNum2[i].ToString();
                    _pointList.Add(curvePoint);
                    x += (Width - 80 * this.Fontproportion) / DataNum2.Length;
                }
                if (points.Length > 1)
                { gph.DrawCurve(pen1, points, 0.1f); }//计算每条曲线每两个切片之间的距离
                // When series 1 has a legend, series 2 uses a second row around y 40. Otherwise it
                // takes the first row around y 30.
                if (DataNum1 != null && DataNum1.Length > 0)
                {
                    gph.DrawLine(pen1, this.Width - 60 * this.Fontproportion - width, 40 * this.FontProportionHeight, this.Width - 45 * this.Fontproportion - width, 40 * this.FontProportionHeight);
                    //为了和线属性区分，另外绘制三角形
                    Point[] point1 = new Point[3];
                    point1[0].X = Width - DataConvert.ToInt(51 * this.Fontproportion) - (int)width;
                    point1[0].Y = DataConvert.ToInt(35 * this.FontProportionHeight);
                    point1[1].X = Width - DataConvert.ToInt(46 * this.Fontproportion) - (int)width;
                    point1[1].Y = DataConvert.ToInt(42 * this.FontProportionHeight);
                    point1[2].X = Width - DataConvert.ToInt(56 * this.Fontproportion) - (int)width;
                    point1[2].Y = DataConvert.ToInt(42 * this.FontProportionHeight);
                    FillMode fillmode1 = FillMode.Winding; //使用非零环绕规则判断多边形内部
                    gph.FillPolygon(new SolidBrush(this.LineColor2), point1, fillmode1);//使用正三角形可能会导致点崩溃，特别按比例放大时
                    //绘制线描述
                    gph.DrawString(Datastr2, fontMed, new SolidBrush(this.LineColor2), this.Width - 40 * this.Fontproportion - width, 35 * this.FontProportionHeight);
                }
                else
                {
                    gph.DrawLine(pen1, this.Width - 60 * this.Fontproportion - width, 30 * this.FontProportionHeight, this.Width - 45 * this.Fontproportion - width, 30 * this.FontProportionHeight);
                    //为了和线属性区分，另外绘制三角形
                    Point[] point1 = new Point[3];
                    point1[0].X = Width - DataConvert.ToInt(51 * this.Fontproportion) - (int)width;
                    point1[0].Y = DataConvert.ToInt(25 * this.FontProportionHeight);
                    point1[1].X = Width - DataConvert.ToInt(46 * this.Fontproportion) - (int)width;
                    point1[1].Y = DataConvert.ToInt(32 * this.FontProportionHeight);
                    point1[2].X = Width - DataConvert.ToInt(56 * this.Fontproportion) - (int)width;
                    point1[2].Y = DataConvert.ToInt(32 * this.FontProportionHeight);
                    FillMode fillmode1 = FillMode.Winding; //使用非零环绕规则判断多边形内部
                    gph.FillPolygon(new SolidBrush(this.LineColor2), point1, fillmode1);//使用正三角形可能会导致点崩溃，特别按比例放大时
                    //绘制线描述
                    gph.DrawString(Datastr2, fontMed, new SolidBrush(this.LineColor2), this.Width - 40 * this.Fontproportion - width, 25 * this.FontProportionHeight);
                }
            }
        }
        /// <summary>
        /// 绘制矩形竖状柱子，双柱子暂不支持,暂时无坐标点保存方式
        /// </summary>
        private void DrawingRangle()
        {
            Pen pen = new Pen(this.LineColor1, 2f);
            Font fontSmall = new Font("Arial", 9f * this.Fontproportion, FontStyle.Regular);
            Font fontMed = new Font("宋体", 10f * this.Fontproportion, FontStyle.Regular);
            //计算说明的文本长度
            float width = 0f;
            if (this.Datastr1.Length > this.Datastr2.Length)
            {
                width = gph.MeasureString(this.Datastr1, fontMed).Width;
            }
            else
            {
                width = gph.MeasureString(this.Datastr2, fontMed).Width;
            }
            // Bars are drawn only for DataNum1. DataNum2 matters here only through the legend
            // width, and no CurvePoint entries are recorded.
            if (DataNum1 != null && DataNum1.Length > 0)
            {
                float[] yPointsarray = new float[DataNum1.Length];//二维坐标y轴值
                for (int i = 0; i < DataNum1.Length; i++)
                {
                    if (DataNum1[i] < 0)//空数据
                        yPointsarray[i] = this.Heigth - 40 * this.FontProportionHeight - 0;
                    else
                        yPointsarray[i] = this.Heigth - 40 * this.FontProportionHeight - DataNum1[i] * (fltYSlice * 6 / (YSlice1 * 6));
                }
                Point[] points = new Point[DataNum1.Length];
                float x = DataConvert.ToInt(60 * this.Fontproportion);
                for (int i = 0; i < DataNum1.Length; i++)
                {
                    //计算点位置
                    points[i].X = DataConvert.ToInt(x);
                    points[i].Y = DataConvert.ToInt(yPointsarray[i]);
                    // Bar height uses the same value * fltYSlice / YSlice1 scale as the bar top,
                    // truncated to int, so each bar runs from its top down to about the baseline.
                    // A value of 100 with a step of 25 gives a 104-pixel bar.
                    int highY = (int)((float)DataNum1[i] * (fltYSlice * 6 / (YSlice1 * 6)));
                    // Bars narrow from 20 to 10 scaled pixels when there are more than 15 X
                    // labels. They start at the point's x, so each bar extends to the right of its
                    // label.
                    if (this.XSlice.Length > 15)
                    { gph.FillRectangle(new SolidBrush(this.LineColor1), x, yPointsarray[i], 10f * this.Fontproportion, highY); }
                    else
                    { gph.FillRectangle(new SolidBrush(this.LineColor1), x, yPointsarray[i], 20f * this.Fontproportion, highY); }
                    // The value is printed 15 pixels above the bar top, in a font sized by the
                    // width ratio.
                    gph.DrawString(DataNum1[i].ToString(), new Font("Arial", 7f * this.Fontproportion, FontStyle.Regular), Brushes.Black, x, yPointsarray[i] - 15f);
                    x += (Width - 80 * this.Fontproportion) / DataNum1.Length;
                }
                //绘制线描述
                gph.DrawRectangle(pen, this.Width - 40 * this.Fontproportion - width, 35 * this.FontProportionHeight, 10, 5);
                gph.FillRectangle(new SolidBrush(this.LineColor1), this.Width - 40 * this.Fontproportion - width, 35 * this.FontProportionHeight, 10, 5);
                gph.DrawString(Datastr1, fontMed, new SolidBrush(this.LineColor1), this.Width - 30 * this.Fontproportion - width, 32 * this.FontProportionHeight);
            }
        }
        /// <summary>
        /// 根据线数据类型，获取柱子类图形
        /// </summary>
        /// <param name="drawType">图表类型</param>
        /// <returns></returns>
        public Bitmap CreatBitmap(int drawType, ref IList<CurvePoint> pointList)
        {
            // InitMap must run first because it creates the gph the later steps draw on, and the
            // axes are drawn before the data so points and bars paint over the grid. drawType 0
            // gives a line chart and 1 a bar chart; XSlice must be set for both. Any other value
            // leaves only the title.
            InitMap();
            if (drawType == 0)
            {
                //设置切面
                SetFltSlice();
                SetSlice();
                //绘制曲线
                DrawingLine();
            }
            else if (drawType == 1)
            {
                //设置切面
                SetFltSlice();
                SetSlice();
                //绘制柱状图
                DrawingRangle();
            }
            // pointList is pointed at this instance's own list object. The caller therefore sees
            // points from earlier calls too, and later calls keep adding to the list the caller
            // holds.
            pointList=this._pointList;
            return bmp;
        }
        /// <summary>
        /// 计算y轴的切片
        /// </summary>
        /// <param name="maxValue"></param>
        /// <returns></returns>
        private int getYSlice(int maxValue)
        {
            // Picks a step so that six steps cover the maximum, using maxValue / 6 with integer
            // division. Steps go up by 5 to 50, then by 50, 500 and 5000. A max of 20 gives 3, so
            // the step is 5 and the axis reaches 30. A max of 700 gives 116, which falls in (100,
            // 150], so the step is 150 and the axis reaches 900. A maxValue of 0 still gives 5, so the
            // scale never divides by zero when a series has data.
            int slice = 100;
            int i = 1;
            while (true)
            {
                //step1: 5~30
                if (i == 1)
                {
                    if (maxValue / 6 <= i * 5)
                    {
                        slice = i * 5;
                        break;
                    }
                }
                //step2: 30~100
                else if (i <= 10)
                {
                    // For i from 2 to 10 the quotient band is ((i-1)*5, i*5]; a quotient of 21
                    // stops at i = 5 with a step of 25.
                    if (maxValue / 6 > (i - 1) * 5 && maxValue / 6 <= i * 5)
                    {
                        slice = i * 5;
                        break;
                    }
                }
                //step3: 100~1000
                else if (i <= 20)
                {
                    // For i from 11 to 20 the band is ((i-10)*50, (i-9)*50], covering quotients 51
                    // to 550 with steps from 100 to 550. The next band starts again at 500, so
                    // quotients 501 to 550 are taken here first.
                    if (maxValue / 6 > (i - 10) * 50 && maxValue / 6 <= (i - 9) * 50)
                    {
                        slice = (i - 9) * 50;
                        break;
                    }
                }
                //step4: 1000~10000
                else if (i <= 30)
                {
                    // i from 21 to 30 gives steps from 1000 to 5500 in 500s. From i = 31 on, the
                    // step grows by 5000 per pass with no upper bound, so the loop ends for every
                    // input.
                    if (maxValue / 6 > (i - 20) * 500 && maxValue / 6 <= (i - 19) * 500)
                    {
                        slice = (i - 19) * 500;
                        break;
                    }
                }
                //step5: 10000~
                else if (i > 30)
                {
                    if (maxValue / 6 > (i - 30) * 5000 && maxValue / 6 <= (i - 29) * 5000)
                    {
                        slice = (i - 29) * 5000;
                        break;
                    }
                }
                else
                {
                    break;
                }
                i++;
            }
            return slice;
        }
        /// <summary>
        /// 获取显示为nodata的图表
        /// </summary>
        /// <returns></returns>
        public Bitmap NoDataBitmap()
        {
            // Works like InitMap but draws only the title, centred at y 15 scaled pixels, with no
            // split at "(", no axes and no data. It also replaces bmp and gph.
            bmp = new Bitmap(this.Width, this.Heigth);
            gph = Graphics.FromImage(bmp);
            gph.Clear(Color.White);
            gph.SmoothingMode = SmoothingMode.HighQuality;
            gph.FillRectangle(Brushes.White, 0, 0, this.Width, this.Heigth);
            //图表标题否则绘制颜色
            Brush brush1 = new SolidBrush(Color.DodgerBlue);
            SolidBrush redBrush = new SolidBrush(Color.DarkGreen);
            Font fontL = new Font("宋体", 10 * this.Fontproportion, FontStyle.Bold);
            Font fontM = new Font("宋体", 9 * this.Fontproportion, FontStyle.Regular);
            //绘制标题
            int x = (int)((this.Width - gph.MeasureString(Title, fontL).Width) / 2);
            gph.DrawString(this.Title, fontL, brush1, new PointF(x, 15 * this.FontProportionHeight));
            return bmp;
        }
    }
}
