/*
 * Replaces a ComboBox's native drop-down with a pop-up panel of Label rows, styled in one of three
 * ways chosen by CType. DrawPanel must be called after CType, itemListHeight and itemListWidth are
 * set. It builds a UcCustomizePanel, lets one of the Draw methods add a Label per item, binds the
 * same list as DataSource, stores an index-to-item map in the panel's Tag and points the panel
 * back at this control. A mouse click then hosts that panel in a ToolStripDropDown below or above
 * the control and focuses the row that matches SelectedValue. Row hover, row click, the panel's
 * arrow-key handling and the close handler all share the highlight colors, the last mouse position
 * and the isKeyboard and isCursorOnComboBox flags.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Renrafen.CommonUtil;
using jalrero.ELMDDOrderPrint.View.Properties;
using jalrero.ELMDDOrderPrint.DbEntity.Enum;

namespace jalrero.ELMDDOrderPrint.View.ELMDDUserControl
{
    public class UcCustomizeComboBox : ComboBox
    {
        /// <summary>
        /// The pop-up built by DrawPanel; it stays null until then, and while it is null
        /// OnMouseClick opens nothing and the restore methods change nothing.
        /// </summary>
        private UcCustomizePanel panel;
        /// <summary>
        /// 解决闪烁问题
        /// </summary>
        private bool isCursorOnComboBox = false;
        /// <summary>
        /// Set to true by the panel when Up or Down is pressed; the drop-down's Closed handler
        /// reads it to skip the mouse-position check and then resets it to false.
        /// </summary>
        public bool isKeyboard = false;
        /// <summary>
        /// 模拟委托事件需要手动执行的按键操作
        /// </summary>
        /// <param name="bVk">键值</param>
        /// <param name="bScan">Scan</param>
        /// <param name="dwFlags">选项标志</param>
        /// <param name="dwExtraInfo">与击键相关的附加Scan</param>
        [DllImport("user32.dll")]
        private static extern void keybd_event(byte bVk, byte bScan, uint dwFlags, int dwExtraInfo);

        /// <summary>
        /// Last screen mouse position seen by a row's MouseMove handler; -1,-1 means none has been
        /// recorded yet. Rows change highlight only when the position differs, so MouseMove events
        /// raised without real movement do not move the highlight.
        /// </summary>
        private int x = -1;
        private int y = -1;
        /// <summary>
        /// Total pixel height of all rows plus border, computed by whichever Draw method DrawPanel
        /// chose and then used to size the panel.
        /// </summary>
        private int panelHeight;
        /// <summary>
        /// Maps each 0-based row index, in list order, to the bound item; DrawPanel replaces it and
        /// hands it to the panel through Tag, where Up/Down navigation uses the index to find
        /// neighbouring rows.
        /// </summary>
        private Dictionary<int, object> panelTag = new Dictionary<int, object>();
        /// <summary>
        /// Shared by every image-row Paint handler; it holds the last non-empty item name that was
        /// drawn.
        /// </summary>
        string s = string.Empty;
        /// <summary>
        /// Pixel offsets for painting image rows and owner-drawn items: images start
        /// itemImgPaddingLeft from the left, and text starts at itemPaddingLeft plus the image
        /// width.
        /// </summary>
        private int itemPaddingTop = 1;
        private int itemPaddingLeft = 4;
        private int itemImgPaddingLeft = 2;

        private ImageList imageList;
        private IContainer components;

        /// <summary>
        /// 下拉列表项的高度
        /// </summary>
        [Browsable(true)]
        public int itemListHeight
        {
            get;
            set;
        }

        /// <summary>
        /// Row width of the pop-up; a value of 0 lets DrawPanel choose 250 pixels or the control's
        /// width, whichever is larger.
        /// </summary>
        [Browsable(true)]
        public int itemListWidth
        { get; set; }

        /// <summary>
        /// Selects the row style. It decides which Draw method DrawPanel uses, how restoreStyle
        /// clears the highlight and which handler the panel runs for arrow keys, and it is read
        /// again on every hover and arrow key.
        /// </summary>
        [Browsable(true)]
        public RedrawStyleTypeEnum CType { get; set; }

        public UcCustomizeComboBox()
        {
            InitializeComponent();
        }

        public UcCustomizeComboBox(System.ComponentModel.IContainer container)
        {
            InitializeComponent();
            // Only this constructor forces DropDownList, so the text part cannot be typed into.
            this.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        /// <summary>
        /// 初始化panel下拉列表
        /// </summary>
        /// <param name="bi"></param>
        public void DrawPanel(object bi)
        {
            // Each call starts a fresh panel and a fresh index map, so calling DrawPanel again
            // replaces the old rows instead of adding to them.
            panel = new UcCustomizePanel();
            panelTag = new Dictionary<int, object>();
            panel.BackColor = Color.White;
            // Defaults: rows are 25 pixels high and 250 pixels wide, or as wide as the control
            // when it is wider; for example, a 300-pixel control gets 300-pixel rows. An explicit
            // width is kept even if it is narrower than the control.
            if (itemListHeight==0)
            {
                itemListHeight = 25;
            }
            if (itemListWidth==0)
            {
                itemListWidth = 250;
                if (itemListWidth < this.Width)
                {
                    itemListWidth = this.Width;
                }
            }
            // The list passed in must match CType: Normal and DistrictScreeningWrokCreation expect
            // List<Bean>, and WithImg expects List<BeanWithImg>. Any other type becomes null
            // through 'as', so no rows are drawn and the panel height is 2 (normal) or 4
            // (district).
            switch (CType)
            {
                case RedrawStyleTypeEnum.Normal:
                    List<Bean> list1 = bi as List<Bean>;
                    DrawItemList(list1);
                    break;
                case RedrawStyleTypeEnum.WithImg:
                    List<BeanWithImg> list2 = bi as List<BeanWithImg>;
                    DrawItemListWithImg(list2);
                    break;
                case RedrawStyleTypeEnum.DistrictScreeningWrokCreation:
                    List<Bean> list3 = bi as List<Bean>;
                    DrawDistrictScreeningList(list3);
                    break;
                default:
                    List<Bean> list4=bi as List<Bean>;
                    DrawItemList(list4);
                    break;
            }

            // Above 600 pixels the panel is capped at 600 and scrolls vertically; for example, 30
            // normal rows of 25 give 30*25+2 = 752, so the panel scrolls. The width adds 2 pixels
            // for the border.
            if (panelHeight > 600)
            {
                panel.HorizontalScroll.Maximum = 0;//2012-09-25 修复bug ComboBox展开时，滚动条显示不正常
                panel.AutoScroll = true;
                panel.Size = new Size(this.itemListWidth+2, 600);
                panel.Scroll += new ScrollEventHandler(delegate(object sender, ScrollEventArgs e)
                {
                    panel.VerticalScroll.Value = e.NewValue;
                });
            }
            else
            {
                panel.AutoScroll = false;
                panel.Size = new Size(itemListWidth + 2, panelHeight);
            }

            panel.Paint += new PaintEventHandler(delegate(object sender, PaintEventArgs e)
                {
                    ControlPaint.DrawBorder(e.Graphics, panel.ClientRectangle, Color.DarkGray, 1, ButtonBorderStyle.Solid, Color.DarkGray, 1, ButtonBorderStyle.Solid, Color.DarkGray, 1, ButtonBorderStyle.Solid, Color.DarkGray, 1, ButtonBorderStyle.Solid);
                });
            //下拉列表初始化完成，存储所有的key
            panel.Tag = panelTag;
            //触发事件的控件
            panel.uc = this;

            //解决下拉长时间后的白条与下拉列表不一样，设置主控件的高度为1
            this.DropDownHeight = 1;
        }

        /// <summary>
        /// 上下键按钮 上一个选中还原默认样式
        /// </summary>
        public void restoreStyle()
        {
            // Clears the hover or keyboard highlight from every row before another row is
            // highlighted. Normal and WithImg rows go back to black on white, while district rows
            // get their category colors back through JudgeColor.
            switch (CType)
            {
                case RedrawStyleTypeEnum.Normal:
                    restoreNormalStyle();
                    break;
                case RedrawStyleTypeEnum.WithImg:
                    restoreNormalStyle();
                    break;
                case RedrawStyleTypeEnum.DistrictScreeningWrokCreation:
                    restoreDistrictScreening();
                    break;
                default:
                    restoreNormalStyle();
                    break;
            }
        }
        /// <summary>
        /// Only direct children whose exact runtime type is Label are reset; types derived from
        /// Label are skipped by the GetType comparison.
        /// </summary>
        public void restoreNormalStyle()
        {
            if (panel != null)
            {
                foreach (Control c in panel.Controls)
                {
                    if (c.GetType() == typeof(Label))
                    {
                        (c as Label).BackColor = Color.White;
                        (c as Label).ForeColor = Color.Black;
                    }
                }
            }

        }
        /// <summary>
        /// Recolors each row by its text prefix instead of using one color, so 包含 and 排除 rows keep
        /// their colored backgrounds after losing the highlight.
        /// </summary>
        public void restoreDistrictScreening()
        {
            if (panel != null)
            {
                foreach (Control c in panel.Controls)
                {
                    if (c.GetType() == typeof(Label))
                    {
                        Label lb = c as Label;
                        JudgeColor(lb);
                    }
                }
            }
        }
        /// <summary>
        /// 开始绘制下拉列表自定义样式
        /// </summary>
        /// <param name="bi"></param>
        public void DrawItemList(List<Bean> bi)
        {
            // A null or empty list adds no rows and leaves DataSource untouched; only panelHeight
            // is updated.
            if (bi != null && bi.Count > 0)
            {
                for (int i = 0; i < bi.Count; i++)
                {
                    Label lb = new Label();
                    // Name and Tag both hold the item's Value. The panel finds a neighbouring row
                    // by Name with Controls.Find, while clicks and the pop-up's initial focus
                    // compare Tag with SelectedValue. When Values repeat, Find returns the first
                    // matching row.
                    lb.Name = bi[i].Value;
                    lb.Text = bi[i].Name;
                    lb.Tag = bi[i].Value;
                    // Rows stack from y=1 with no gaps: at height 25 they sit at 1, 26, 51 and so
                    // on.
                    lb.Location = new Point(1, itemListHeight * i+1);
                    lb.Size = new Size(itemListWidth, itemListHeight);
                    lb.Padding = new Padding(2, 3, 0, 3);
                    lb.Parent = panel;
                    lb.BackColor = Color.White;
                    lb.ForeColor = Color.Black;
                    // Hover highlight: only when the screen mouse position has changed since the
                    // last event does it clear every row, highlight this one and focus it, so that
                    // Up and Down continue from here.
                    lb.MouseMove += new MouseEventHandler(delegate(object sender1, MouseEventArgs e1)
                    {
                        int x = System.Windows.Forms.Control.MousePosition.X;
                        int y = System.Windows.Forms.Control.MousePosition.Y;
                        if ((this.x == -1 && this.y == -1) || this.x != x || this.y != y)
                        {
                            this.x = x;
                            this.y = y;
                            restoreStyle();
                            lb.BackColor = Color.Turquoise;
                            lb.ForeColor = Color.White;
                            lb.Focus();
                        }
                    });
                    lb.MouseLeave += new EventHandler(delegate(object sender1, EventArgs e1)
                    {
                    });
                    // A click selects the row's value. This handler is attached before the hide
                    // handler that OnMouseClick adds, so the value is set before the drop-down
                    // hides.
                    lb.Click += new EventHandler(delegate(object sender1, EventArgs e1)
                        {
                            this.SelectedValue = DataConvert.ToString(lb.Tag);
                        });
                    panelTag.Add(i, bi[i]);
                }
                // Binds the same list to the combo box so that the Value a row writes to
                // SelectedValue maps onto a real item; the first item starts selected.
                DataSource = bi;
                this.DisplayMember = "Name";
                this.ValueMember = "Value";
                this.SelectedIndex = 0;
            }
            // For example, 4 rows of 25 give 4*25+2 = 102, and a null list gives 2.
            panelHeight = itemListHeight * (bi == null ? 0 : bi.Count) + 2;//最下方的边框2个像素
        }

        /// <summary>
        /// 商品资料创建 全国选择列表
        /// </summary>
        /// <param name="bi"></param>
        public void DrawDistrictScreeningList(List<Bean> bi)
        {
            if (bi != null && bi.Count > 0)
            {
                for (int i = 0; i < bi.Count; i++)
                {
                    Label lb = new Label();
                    lb.Name = bi[i].Value;
                    lb.Text = bi[i].Name;
                    lb.Tag = bi[i].Value;
                    // District rows are inset 4 pixels, are 6 pixels narrower and have a 3-pixel
                    // gap between them: at height 25 they start at 3, 31 and 59.
                    lb.Location = new Point(4, (itemListHeight+3) * i + 3);
                    lb.Size = new Size(itemListWidth - 6, itemListHeight);
                    lb.Padding = new Padding(2, 3, 0, 3);
                    lb.Parent = panel;
                    //背景设置
                    //前景的设置
                    lb.BackColor = Color.White;
                    lb.ForeColor = Color.Black;
                    // Initial colors by text prefix: 包含 rows get a CornflowerBlue background and
                    // 排除 rows IndianRed, both with white text. 设置 rows stay white with blue text,
                    // and all others are gray on white.
                    Color colorBackGround = Color.White;
                    Color colorFore = Color.Gray;
                    if (lb.Text.StartsWith("包含"))
                    {
                        colorBackGround = Color.CornflowerBlue;
                        colorFore = Color.White;
                    }
                    else if (lb.Text.StartsWith("排除"))
                    {
                        colorBackGround = Color.IndianRed;
                        colorFore = Color.White;
                    }
                    else if (lb.Text.StartsWith("设置"))
                    {
                        colorFore = Color.Blue;
                    }
                    lb.BackColor = colorBackGround;
                    lb.ForeColor = colorFore;

                    // The 所有省份 row gets an extra rectangle drawn during its own paint. The
                    // rectangle is 14 pixels wide per character of text (4 characters give 56) and
                    // itemListHeight - 5 high, and it is placed at the label's location minus 2.
                    lb.Paint+=new PaintEventHandler(delegate(object sender1, PaintEventArgs e1)
                        {
                            //第1个label的特殊样式标记 长方形
                            if (lb.Text.StartsWith("所有省份"))
                            {
                                lb.BorderStyle = BorderStyle.None;
                                Rectangle rect =new Rectangle(lb.Location.X-2, lb.Location.Y-2, lb.Text.Length * 14, itemListHeight - 5);
                                ControlPaint.DrawBorder(e1.Graphics, rect, Color.DarkGray, 1, ButtonBorderStyle.Outset, Color.DarkGray, 1, ButtonBorderStyle.Outset, Color.DarkGray, 1, ButtonBorderStyle.Inset, Color.DarkGray, 1, ButtonBorderStyle.Inset);
                            }
                        });
                    lb.MouseMove += new MouseEventHandler(delegate(object sender1, MouseEventArgs e1)
                    {
                        int x = System.Windows.Forms.Control.MousePosition.X;
                        int y = System.Windows.Forms.Control.MousePosition.Y;
                        if ((this.x == -1 && this.y == -1) || this.x != x || this.y != y)
                        {
                            this.x = x;
                            this.y = y;
                            restoreStyle();
                            // 设置 rows are never highlighted on hover and only get the hand cursor;
                            // OnMouseClick later uses that cursor to skip them when choosing which
                            // row to focus.
                            if (lb.Text.StartsWith("设置"))
                            {
                                lb.Cursor = Cursors.Hand;
                            }
                            else
                            {
                                lb.BackColor = Color.Turquoise;
                                lb.ForeColor = Color.White;
                            }
                            lb.Focus();
                        }
                    });
                    lb.MouseLeave += new EventHandler(delegate(object sender1, EventArgs e1)
                    {
                    });
                    lb.Click += new EventHandler(delegate(object sender1, EventArgs e1)
                    {
                        this.SelectedValue = DataConvert.ToString(lb.Tag);
                    });
                    panelTag.Add(i, bi[i]);
                }
                DataSource = bi;
                this.DisplayMember = "Name";
                this.ValueMember = "Value";
                this.SelectedIndex = 0;
            }
            // Each district row takes its height plus 3 pixels, with 4 more added for the top
            // offset and border: 4 rows of 25 give 4*28+4 = 116.
            panelHeight = (itemListHeight + 3) * (bi == null ? 0 : bi.Count) + 4;//最下方的边框2个像素
        }

        /// <summary>
        /// 对单个对象进行判断颜色
        /// </summary>
        /// <param name="lbCurrentSelected"></param>
        public void JudgeColor(Label lbCurrentSelected)
        {
            // Reapplies the prefix colors that DrawDistrictScreeningList assigned, except that 设置
            // rows are left as they are. The panel calls this on a temporary instance, which works
            // because it depends only on its argument.
            if (lbCurrentSelected.Text.StartsWith("包含"))
            {
                lbCurrentSelected.BackColor = Color.CornflowerBlue;
                lbCurrentSelected.ForeColor = Color.White;
            }
            else if (lbCurrentSelected.Text.StartsWith("排除"))
            {
                lbCurrentSelected.BackColor = Color.IndianRed;
                lbCurrentSelected.ForeColor = Color.White;
            }
            else if (lbCurrentSelected.Text.StartsWith("设置"))
            {
            }
            else
            {
                lbCurrentSelected.BackColor = Color.White;
                lbCurrentSelected.ForeColor = Color.Gray;
            }
        }

        public void DrawItemListWithImg(List<BeanWithImg> bi)
        {
            // Switches the native list to owner drawing with MyImageComboBox_DrawItem, which draws
            // nothing until DataSourceImg has built the image list. Each call attaches the handler
            // again.
            this.DrawMode = DrawMode.OwnerDrawVariable;
            this.DrawItem += new DrawItemEventHandler(this.MyImageComboBox_DrawItem);
            if (bi != null && bi.Count > 0)
            {
                for (int i = 0; i < bi.Count; i++)
                {
                    Label lb = new Label();
                    lb.Name = bi[i].Value;
                    lb.Text = bi[i].Name;
                    lb.Tag = bi[i].Value;
                    lb.Location = new Point(1, itemListHeight * i + 1);
                    lb.Size = new Size(itemListWidth, itemListHeight);
                    lb.Padding = new Padding(2, 3, 0, 3);
                    lb.Parent = panel;
                    lb.BackColor = Color.White;
                    lb.ForeColor = Color.Black;
                    lb.Paint += new PaintEventHandler(delegate(object sender1, PaintEventArgs e1)
                        {
                            // Each paint looks the item up again by the row's Tag, so the image
                            // and text come from the list passed in; rows without an image use the
                            // 全部任务 resource.
                            Label myComboBox = sender1 as Label;
                            lb.BorderStyle=BorderStyle.None;
                            Rectangle r = lb.ClientRectangle;
                            BeanWithImg codeLib = bi.Find(p =>
                            {
                                return p.Value == DataConvert.ToString(myComboBox.Tag);
                            });
                            Image image;
                            if (codeLib != null && codeLib.Img != null)
                            {
                                image = codeLib.Img;
                            }
                            else
                            {
                                image = Properties.Resources.全部任务;
                            }

                            Size imageSize = image.Size;
                            int iLeft = r.Left + itemImgPaddingLeft;
                            int iTop = r.Top + itemPaddingTop + 2;
                            int iWidth = image.Width;
                            int iHeight = image.Height;
                            if (!string.IsNullOrEmpty(codeLib.Name))
                            {
                                s = codeLib.Name;//在枚举中 文字
                            }
                            // Navigation and clicks rely only on Name and Tag, so clearing Text
                            // here does not affect them.
                            myComboBox.Text = "";// 阻止原有操作
                            // With the default paddings the image sits at (2, 3) and the text at x
                            // = 4 + image width, y = 4; a 16-pixel image puts the text at x = 20.
                            Rectangle rectangle1 = new Rectangle(new Point(iLeft, iTop), new Size(iWidth, iHeight));
                            // 只显示图像，不显示数据集中原 "status" 字段 string DataSource 的内容
                            e1.Graphics.DrawImage(image, rectangle1);
                            e1.Graphics.DrawString(s, lb.Font, new SolidBrush(Color.Black), r.Left + itemPaddingLeft + (imageSize.Width), r.Top + itemPaddingTop + 3);
                        });
                    lb.MouseMove += new MouseEventHandler(delegate(object sender1, MouseEventArgs e1)
                    {
                        int x = System.Windows.Forms.Control.MousePosition.X;
                        int y = System.Windows.Forms.Control.MousePosition.Y;
                        if ((this.x == -1 && this.y == -1) || this.x != x || this.y != y)
                        {
                            this.x = x;
                            this.y = y;
                            restoreStyle();
                            lb.BackColor = Color.Turquoise;
                            lb.ForeColor = Color.White;
                            lb.Focus();
                        }
                    });
                    lb.MouseLeave += new EventHandler(delegate(object sender1, EventArgs e1)
                    {
                    });
                    lb.Click += new EventHandler(delegate(object sender1, EventArgs e1)
                    {
                        this.SelectedValue = DataConvert.ToString(lb.Tag);
                    });
                    panelTag.Add(i, bi[i]);
                }
                DataSource = bi;
                this.DisplayMember = "Name";
                this.ValueMember = "Value";
                this.SelectedIndex = 0;
            }
            panelHeight = itemListHeight * (bi == null ? 0 : bi.Count) + 2;//最下方的边框2个像素
        }

        /// <summary>
        /// Holds the images that MyImageComboBox_DrawItem draws; only DataSourceImg assigns it.
        /// </summary>
        private ImageList ImageList
        {
            get
            {
                return this.imageList;
            }
            set
            {
                this.imageList = value;
            }
        }

        /// <summary>
        /// 设置自定义控件的数据源
        /// </summary>
        public IList<BeanWithImg> DataSourceImg
        {
            get
            {
                return this.DataSource as IList<BeanWithImg>;
            }
            set
            {
                // Builds one 14x14 image per item in item order, so MyImageComboBox_DrawItem can
                // use image i for item i. Null items and items without an image get the 全部任务
                // resource. A null value leaves the image list empty and sets DataSource to null.
                ImageList il = new ImageList();
                il.ImageSize = new Size(14, 14);
                if (value != null)
                {//任务状态看是否根据value去相应加载图片,根据任务状态对应任务状态图片
                    for (int i = 0; i < value.Count; i++)
                    {
                        if (value[i] == null || value[i].Img==null)
                        {
                            il.Images.Add(Resources.全部任务);
                        }
                        else
                        {
                            il.Images.Add(value[i].Img);
                        }
                    }
                }
                this.ImageList = il;
                this.DataSource = value;
                this.ValueMember = "Value";
                this.DisplayMember = "Name";
            }
        }
        /// <summary>
        /// Draws one entry of the native owner-drawn list. It skips negative or out-of-range
        /// indices, then paints the background, the image at the same index, the item's ToString()
        /// text to its right and the focus rectangle. With 14-pixel images the text starts at Left
        /// + 4 + 14 = Left + 18.
        /// </summary>
        private void MyImageComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            //DrawItemEventArgs 包含与 DrawItem 事件关联的值。
            if (imageList == null)
            {
                return;
            }
            Rectangle r = e.Bounds;
            Size imageSize = imageList.ImageSize;
            Font f = this.Font;
            if (e.Index >= 0 && this.Items.Count > e.Index)
            {
                string s = this.Items[e.Index].ToString();
                StringFormat frm = new StringFormat();
                frm.Alignment = StringAlignment.Near;

                e.DrawBackground();
                int iLeft = r.Left + itemImgPaddingLeft;
                int iTop = r.Top + itemPaddingTop;
                int iWidth = imageList.Images[e.Index].Width;
                int iHeight = imageList.Images[e.Index].Height;
                Rectangle rectangle1 = new Rectangle(new Point(iLeft, iTop), new Size(iWidth, iHeight));
                // 只显示图像，不显示数据集中原 "status" 字段 string DataSource 的内容
                e.Graphics.DrawImage(imageList.Images[e.Index], rectangle1);
                // 绘制映射在数据集中的文本数据 "Name"
                e.Graphics.DrawString(s, f, new SolidBrush(e.ForeColor),
                r.Left + itemPaddingLeft + (imageSize.Width), r.Top + itemPaddingTop + 1);
                e.DrawFocusRectangle();
            }
        }

        /// <summary>
        /// 鼠标按下事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            // When the click that closed the pop-up landed on this control, the Closed handler set
            // this flag, and that click is consumed here. The flag is cleared, key code 13 is sent
            // through keybd_event with flags 0 and then 2, and no new pop-up opens.
            if (isCursorOnComboBox)
            {
                isCursorOnComboBox = false;
                keybd_event(13, 0, 0, 0);
                keybd_event(13, 0, 2, 0);
                return;
            }
            // Nothing opens until DrawPanel has built the panel. Each click wraps the panel in a
            // new host and drop-down with no margin or padding, so the pop-up takes the panel's
            // own size.
            if (panel != null)
            {
                //toolpanel 25个像素. 选中颜色全局
                ToolStripControlHost host =
                   new ToolStripControlHost(panel);
                HsToolStripDropDown toolStripDropDown = new HsToolStripDropDown();
                host.Margin = Padding.Empty;
                host.Padding = Padding.Empty;
                host.AutoSize = false;

                toolStripDropDown.Padding = Padding.Empty;
                toolStripDropDown.Items.Add(host);
                EventHandler hideHandler = new EventHandler(delegate(object sender1, EventArgs e1)
                {
                    toolStripDropDown.Hide();
                });
                // On close after mouse use, isCursorOnComboBox becomes true only when the pointer
                // lies inside the control's bounds, edges included; after keyboard use it is
                // always false. The highlight is then cleared, isKeyboard is reset for the next
                // opening and the hide handlers are removed from the rows.
                toolStripDropDown.Closed += new ToolStripDropDownClosedEventHandler(delegate(object sender, ToolStripDropDownClosedEventArgs e1)
                {
                    if (isKeyboard)
                    {
                        isCursorOnComboBox = false;
                    }
                    else
                    {
                        Rectangle rec = new Rectangle(0, 0, this.Width, this.Height);
                        Point p = this.PointToClient(Control.MousePosition);
                        if (0 <= p.X && p.X <= this.Width && 0 <= p.Y && p.Y <= this.Height)
                        {
                            isCursorOnComboBox = true;
                        }
                        else
                        {
                            isCursorOnComboBox = false;
                        }
                    }
                    //执行样式还原
                    restoreStyle();
                    isKeyboard = false;
                    foreach (Control rc in host.Control.Controls)
                    {
                        rc.Click -= hideHandler;
                    }
                });
                Point screenLocationBtn = this.PointToScreen(new Point(this.Left, this.Top));//相对于当前屏幕左边和上边,换算成屏幕坐标
                Rectangle screen = Screen.GetWorkingArea(this); //当前屏幕的大小
                // Opens upward when the control's computed screen top plus the panel height
                // exceeds the working area's height (for example, 700 + 300 > 900); otherwise it
                // opens directly below the control.
                if (screenLocationBtn.Y + panel.Height > screen.Height)
                {
                    toolStripDropDown.Show(this, 0, -panel.Height);
                }
                else
                {
                    toolStripDropDown.Show(this, 0, this.Height);
                }
                toolStripDropDown.Focus();
                // Highlights and focuses the first row whose Tag equals SelectedValue, or the
                // first row when SelectedValue is empty, skipping rows that show the hand cursor.
                // The panel's arrow keys start from this focused row, and later rows are not
                // tested once one has focus.
                bool hasFocus = false;
                foreach (Control c in panel.Controls)
                {
                    if (c.GetType() == typeof(Label))
                    {
                        if (!hasFocus)
                        {
                            Label lbCurrentSelected = c as Label;
                            if (string.IsNullOrEmpty(DataConvert.ToString(this.SelectedValue)) || DataConvert.ToString(lbCurrentSelected.Tag) == DataConvert.ToString(this.SelectedValue))
                            {
                                if (lbCurrentSelected.Cursor != Cursors.Hand)
                                {
                                    lbCurrentSelected.BackColor = Color.Turquoise;
                                    lbCurrentSelected.ForeColor = Color.White;
                                    lbCurrentSelected.Focus();
                                    hasFocus = true;
                                }
                            }
                        }
                    }
                    // Each opening adds a Click handler to every row that hides this drop-down;
                    // it is removed again when the drop-down closes.
                    c.Click += hideHandler;
                }
            }
        }

        /// <summary>
        /// When disposing explicitly, releases the component container that InitializeComponent
        /// created, then lets the base class dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }

    /// <summary>
    /// 在ToolStripDropDown上不产生闪烁
    /// </summary>
    public class HsToolStripDropDown : ToolStripDropDown
    {
        /// <summary>
        /// Adds the composited extended style to the base window parameters so that the pop-up and
        /// its child rows are painted together with double buffering.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams param = base.CreateParams;
                param.ExStyle |= 0x02000000; // Turn on WS_EX_COMPOSITED
                return param;
            }
        }
    }
}
