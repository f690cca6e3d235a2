// Stand-in for DevExpress WinForms (XtraEditors controls), written from the program's callers; each control is the matching WinForms control.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>标签自动调整大小的方式</summary>
    public enum LabelAutoSizeMode
    {
        Default,
        None,
        Horizontal,
        Vertical
    }

    /// <summary>控件共用的小工具：悬停提示、边框换算</summary>
    internal static class EditorTools
    {
        private static ToolTip _toolTip;

        /// <summary>给控件设上悬停提示</summary>
        internal static void SetToolTip(Control control, string text)
        {
            if (_toolTip == null)
            {
                _toolTip = new ToolTip();
            }
            _toolTip.SetToolTip(control, text);
        }

        internal static System.Windows.Forms.BorderStyle ToWinBorder(BorderStyles style)
        {
            switch (style)
            {
                case BorderStyles.NoBorder:
                    return System.Windows.Forms.BorderStyle.None;
                case BorderStyles.Style3D:
                    return System.Windows.Forms.BorderStyle.Fixed3D;
                default:
                    return System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }
    }

    /// <summary>窗体</summary>
    public class XtraForm : Form
    {
        public XtraForm()
        {
            Appearance = new AppearanceObject(a => AppearanceObject.ApplyTo(this, a));
        }

        public AppearanceObject Appearance { get; private set; }
    }

    /// <summary>用户控件</summary>
    public class XtraUserControl : UserControl
    {
        public XtraUserControl()
        {
            LookAndFeel = new UserLookAndFeel();
            Appearance = new AppearanceObject(a => AppearanceObject.ApplyTo(this, a));
        }

        public UserLookAndFeel LookAndFeel { get; private set; }

        public AppearanceObject Appearance { get; private set; }

        /// <summary>
        /// A control with its own scaling mode scales its contents to its font as it is made; when its window then scales, .NET scales its
        /// bounds with the window, size too, while Mono moves it only, leaving it the size its window gave it in design units (its right-hand
        /// buttons cut off).
        /// </summary>
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified == BoundsSpecified.Location && AutoScaleMode != AutoScaleMode.Inherit ? BoundsSpecified.All : specified);
        }
    }

    /// <summary>消息框：用 WinForms 消息框提问并返回回答</summary>
    public static class XtraMessageBox
    {
        public static DialogResult Show(string text)
        {
            return MessageBox.Show(text);
        }

        public static DialogResult Show(string text, string caption)
        {
            return MessageBox.Show(text, caption);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            return MessageBox.Show(text, caption, buttons);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return MessageBox.Show(text, caption, buttons, icon, defaultButton);
        }
    }

    /// <summary>按钮基类</summary>
    public class BaseButton : Button
    {
        private BorderStyles _buttonStyle;
        private bool _allowFocus = true;
        private string _toolTip;

        public BaseButton()
        {
            Appearance = new AppearanceObject(a => AppearanceObject.ApplyTo(this, a));
            UseVisualStyleBackColor = true;
        }

        public AppearanceObject Appearance { get; private set; }

        /// <summary>边框风格：平面风格对应 WinForms 的 Flat</summary>
        public BorderStyles ButtonStyle
        {
            get { return _buttonStyle; }
            set
            {
                _buttonStyle = value;
                switch (value)
                {
                    case BorderStyles.NoBorder:
                        FlatStyle = FlatStyle.Flat;
                        FlatAppearance.BorderSize = 0;
                        break;
                    case BorderStyles.UltraFlat:
                    case BorderStyles.Simple:
                        FlatStyle = FlatStyle.Flat;
                        FlatAppearance.BorderColor = SystemColors.ControlDark;
                        break;
                    default:
                        FlatStyle = FlatStyle.Standard;
                        break;
                }
            }
        }

        /// <summary>为 false 时按钮不获得焦点</summary>
        public bool AllowFocus
        {
            get { return _allowFocus; }
            set
            {
                _allowFocus = value;
                SetStyle(ControlStyles.Selectable, value);
                TabStop = value;
            }
        }

        public string ToolTip
        {
            get { return _toolTip; }
            set
            {
                _toolTip = value;
                EditorTools.SetToolTip(this, value);
            }
        }

        /// <summary>图片放在文字左边</summary>
        public new Image Image
        {
            get { return base.Image; }
            set
            {
                base.Image = value;
                ImageAlign = ContentAlignment.MiddleLeft;
                TextImageRelation = TextImageRelation.ImageBeforeText;
            }
        }
    }

    /// <summary>普通按钮</summary>
    public class SimpleButton : BaseButton
    {
    }

    /// <summary>下拉按钮：点击时在按钮下方弹出 DropDownControl</summary>
    public class DropDownButton : SimpleButton
    {
        public DropDownButton()
        {
            ShowArrowButton = true;
        }

        public IDXDropDownControl DropDownControl { get; set; }

        /// <summary>是否显示箭头（WinForms 按钮上不画箭头）</summary>
        public bool ShowArrowButton { get; set; }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (DropDownControl != null)
            {
                DropDownControl.Show(this, new Point(0, Height));
            }
        }
    }

    /// <summary>标签</summary>
    public class LabelControl : Label
    {
        private LabelAutoSizeMode _autoSizeMode;
        private string _toolTip;

        public LabelControl()
        {
            Appearance = new AppearanceObject(ApplyAppearance);
            AutoSize = true;
            BackColor = Color.Transparent;
        }

        public AppearanceObject Appearance { get; private set; }

        /// <summary>None 时大小固定；Vertical 时宽度固定、文字换行</summary>
        public LabelAutoSizeMode AutoSizeMode
        {
            get { return _autoSizeMode; }
            set
            {
                _autoSizeMode = value;
                AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal;
            }
        }

        public string ToolTip
        {
            get { return _toolTip; }
            set
            {
                _toolTip = value;
                EditorTools.SetToolTip(this, value);
            }
        }

        private void ApplyAppearance(AppearanceObject a)
        {
            AppearanceObject.ApplyTo(this, a);
            TextAlign = a.TextOptions.ToContentAlignment(TextAlign);
        }
    }

    /// <summary>单行文本编辑器</summary>
    public class TextEdit : TextBox, IEditorOwner
    {
        private readonly RepositoryItemTextEdit _properties;
        private string _toolTip;

        public TextEdit()
        {
            _properties = CreateProperties();
            _properties.Owner = this;
        }

        /// <summary>子类换成自己的设置类型</summary>
        protected virtual RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemTextEdit();
        }

        public RepositoryItemTextEdit Properties
        {
            get { return _properties; }
        }

        /// <summary>编辑值即文字</summary>
        public object EditValue
        {
            get { return Text; }
            set { Text = value == null || value == DBNull.Value ? string.Empty : Convert.ToString(value); }
        }

        public string ToolTip
        {
            get { return _toolTip; }
            set
            {
                _toolTip = value;
                EditorTools.SetToolTip(this, value);
            }
        }

        public event EventHandler EditValueChanged;

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (EditValueChanged != null)
            {
                EditValueChanged(this, e);
            }
        }

        /// <summary>把设置应用到文本框</summary>
        protected virtual void ApplyProperties()
        {
            ReadOnly = _properties.ReadOnly;
            MaxLength = _properties.MaxLength > 0 ? _properties.MaxLength : 32767;
            PasswordChar = _properties.PasswordChar;
            if (_properties.BorderStyle != BorderStyles.Default)
            {
                BorderStyle = EditorTools.ToWinBorder(_properties.BorderStyle);
            }
            AppearanceObject.ApplyTo(this, _properties.Appearance);
        }

        void IEditorOwner.ApplyProperties()
        {
            ApplyProperties();
        }
    }

    /// <summary>多行文本编辑器</summary>
    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            Multiline = true;
            ScrollBars = ScrollBars.Vertical;
        }

        protected override RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemMemoEdit();
        }

        public new RepositoryItemMemoEdit Properties
        {
            get { return (RepositoryItemMemoEdit)base.Properties; }
        }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            ScrollBars = Properties.ScrollBars;
        }
    }

    /// <summary>勾选框</summary>
    public class CheckEdit : CheckBox, IEditorOwner
    {
        private string _caption = string.Empty;

        public CheckEdit()
        {
            Properties = new RepositoryItemCheckEdit();
            Properties.Owner = this;
        }

        public RepositoryItemCheckEdit Properties { get; private set; }

        /// <summary>编辑值即勾选状态</summary>
        public object EditValue
        {
            get { return Checked; }
            set
            {
                bool b;
                if (value is bool)
                {
                    Checked = (bool)value;
                }
                else if (value == null || value == DBNull.Value)
                {
                    Checked = false;
                }
                else if (bool.TryParse(Convert.ToString(value), out b))
                {
                    Checked = b;
                }
                else
                {
                    Checked = Convert.ToString(value) != "0";
                }
            }
        }

        /// <summary>设置变了才改：调用方直接改过的 Text 不被旧标题盖掉</summary>
        void IEditorOwner.ApplyProperties()
        {
            if (Properties.Caption != _caption)
            {
                _caption = Properties.Caption;
                Text = _caption;
            }
            AutoCheck = !Properties.ReadOnly;
            AppearanceObject.ApplyTo(this, Properties.Appearance);
        }
    }

    /// <summary>下拉框</summary>
    public class ComboBoxEdit : ComboBox, IEditorOwner
    {
        private bool _readOnly;

        public ComboBoxEdit()
        {
            Properties = new RepositoryItemComboBox(new ComboBoxItemCollection(Items));
            Properties.Owner = this;
        }

        public RepositoryItemComboBox Properties { get; private set; }

        void IEditorOwner.ApplyProperties()
        {
            DropDownStyle = Properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            if (Properties.ReadOnly != _readOnly)
            {
                // 下拉框没有只读状态：只读时不可用
                _readOnly = Properties.ReadOnly;
                Enabled = !_readOnly;
            }
            AppearanceObject.ApplyTo(this, Properties.Appearance);
        }
    }

    /// <summary>查找编辑器：从数据源中选值，显示 DisplayMember，取 ValueMember</summary>
    public class LookUpEdit : ComboBox, IEditorOwner
    {
        private object _boundSource;
        private bool _readOnly;

        public LookUpEdit()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            Properties = new RepositoryItemLookUpEdit();
            Properties.Owner = this;
        }

        public RepositoryItemLookUpEdit Properties { get; private set; }

        /// <summary>编辑值：选中行的 ValueMember 值</summary>
        public object EditValue
        {
            get
            {
                if (SelectedIndex < 0)
                {
                    return null;
                }
                return string.IsNullOrEmpty(ValueMember) ? SelectedItem : SelectedValue;
            }
            set
            {
                if (value == null || value == DBNull.Value)
                {
                    SelectedIndex = -1;
                }
                else if (string.IsNullOrEmpty(ValueMember))
                {
                    SelectedItem = value;
                }
                else
                {
                    SelectedValue = value;
                }
            }
        }

        void IEditorOwner.ApplyProperties()
        {
            MaxDropDownItems = Math.Max(1, Properties.DropDownRows);
            if (Properties.ReadOnly != _readOnly)
            {
                // 下拉框没有只读状态：只读时不可用
                _readOnly = Properties.ReadOnly;
                Enabled = !_readOnly;
            }
            if (!ReferenceEquals(_boundSource, Properties.DataSource) || DisplayMember != Properties.DisplayMember || ValueMember != Properties.ValueMember)
            {
                _boundSource = Properties.DataSource;
                DataSource = null;
                DisplayMember = Properties.DisplayMember;
                ValueMember = Properties.ValueMember;
                DataSource = Properties.DataSource;
            }
        }
    }

    /// <summary>数字编辑器</summary>
    public class SpinEdit : NumericUpDown, IEditorOwner
    {
        private const decimal Unbounded = 999999999m;

        public SpinEdit()
        {
            Properties = new RepositoryItemSpinEdit();
            Properties.Owner = this;
            Minimum = -Unbounded;
            Maximum = Unbounded;
            DecimalPlaces = 2;
        }

        public RepositoryItemSpinEdit Properties { get; private set; }

        public object EditValue
        {
            get { return Value; }
            set { Value = value == null || value == DBNull.Value ? 0m : Convert.ToDecimal(value); }
        }

        void IEditorOwner.ApplyProperties()
        {
            bool unbounded = Properties.MaxValue == 0m && Properties.MinValue == 0m;
            decimal min = unbounded ? -Unbounded : Properties.MinValue;
            decimal max = unbounded ? Unbounded : Math.Max(Properties.MaxValue, min);
            Minimum = Math.Min(Minimum, min);
            Maximum = max;
            Minimum = min;
            int places = Properties.Mask.DecimalPlaces;
            DecimalPlaces = !Properties.IsFloatValue ? 0 : places >= 0 ? places : 2;
            ReadOnly = Properties.ReadOnly;
            InterceptArrowKeys = !Properties.ReadOnly;
        }
    }

    /// <summary>图片编辑器</summary>
    public class PictureEdit : PictureBox
    {
        public PictureEdit()
        {
            Properties = new RepositoryItemPictureEdit();
        }

        public RepositoryItemPictureEdit Properties { get; private set; }
    }

    /// <summary>分组框</summary>
    public class GroupControl : GroupBox, ISupportInitialize
    {
        /// <summary>边框风格（分组框总带边框）</summary>
        public BorderStyles BorderStyle { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>面板</summary>
    public class PanelControl : Panel, ISupportInitialize
    {
        private BorderStyles _borderStyle;

        public PanelControl()
        {
            Appearance = new AppearanceObject(a => AppearanceObject.ApplyTo(this, a));
            LookAndFeel = new UserLookAndFeel();
            BorderStyle = BorderStyles.Default;
        }

        public AppearanceObject Appearance { get; private set; }

        public UserLookAndFeel LookAndFeel { get; private set; }

        public new BorderStyles BorderStyle
        {
            get { return _borderStyle; }
            set
            {
                _borderStyle = value;
                base.BorderStyle = EditorTools.ToWinBorder(value);
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>列表框</summary>
    public class ListBoxControl : ListBox, ISupportInitialize
    {
        /// <summary>第 index 项（绑定数据源时为数据行）</summary>
        public object GetItem(int index)
        {
            return index >= 0 && index < Items.Count ? Items[index] : null;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
