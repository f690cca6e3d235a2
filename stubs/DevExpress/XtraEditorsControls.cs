// Stand-in for DevExpress WinForms (XtraEditors.Controls, Repository, Mask), written from the program's callers.
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>边框风格</summary>
    public enum BorderStyles
    {
        Default,
        NoBorder,
        Simple,
        UltraFlat,
        Style3D
    }

    /// <summary>编辑器按钮的预定义种类</summary>
    public enum ButtonPredefines
    {
        Glyph,
        Combo
    }

    /// <summary>文本框部分的编辑方式</summary>
    public enum TextEditStyles
    {
        Standard,
        DisableTextEditor
    }

    /// <summary>编辑器上的按钮</summary>
    public class EditorButton
    {
        public EditorButton()
            : this(ButtonPredefines.Combo)
        {
        }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        public ButtonPredefines Kind { get; set; }
    }

    /// <summary>编辑器按钮集合</summary>
    public class EditorButtonCollection : System.Collections.ObjectModel.Collection<EditorButton>
    {
        public void AddRange(EditorButton[] buttons)
        {
            foreach (EditorButton b in buttons)
            {
                Add(b);
            }
        }
    }

    /// <summary>按钮按下事件的参数</summary>
    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button)
        {
            Button = button;
        }

        public EditorButton Button { get; private set; }
    }

    /// <summary>下拉框的项目集合：读写所属下拉框的 Items</summary>
    public class ComboBoxItemCollection
    {
        private readonly IList _inner;

        internal ComboBoxItemCollection(IList inner)
        {
            _inner = inner;
        }

        public void AddRange(object[] items)
        {
            foreach (object item in items)
            {
                _inner.Add(item);
            }
        }
    }

    /// <summary>查找编辑器下拉中的一列</summary>
    public class LookUpColumnInfo
    {
        public LookUpColumnInfo()
        {
            Visible = true;
        }

        public LookUpColumnInfo(string fieldName, string caption)
            : this()
        {
            FieldName = fieldName;
            Caption = caption;
        }

        public string FieldName { get; set; }

        public string Caption { get; set; }

        public bool Visible { get; set; }
    }

    /// <summary>查找列集合</summary>
    public class LookUpColumnInfoCollection : System.Collections.ObjectModel.Collection<LookUpColumnInfo>
    {
    }
}

namespace DevExpress.XtraEditors.Mask
{
    /// <summary>掩码设置</summary>
    public class MaskProperties
    {
        private readonly Action _changed;
        private string _editMask = string.Empty;

        internal MaskProperties(Action changed)
        {
            _changed = changed;
        }

        public string EditMask
        {
            get { return _editMask; }
            set { _editMask = value ?? string.Empty; Changed(); }
        }

        /// <summary>数字掩码（如 n0、f2、0.00）要求的小数位；不是数字掩码时为 -1</summary>
        internal int DecimalPlaces
        {
            get
            {
                string m = _editMask.Trim();
                if (m.Length == 0)
                {
                    return -1;
                }
                char c = char.ToLowerInvariant(m[0]);
                if ((c == 'n' || c == 'f' || c == 'c' || c == 'd' || c == 'p') && (m.Length == 1 || char.IsDigit(m[1])))
                {
                    int places;
                    return m.Length > 1 && int.TryParse(m.Substring(1), out places) ? places : (c == 'd' ? 0 : 2);
                }
                int dot = m.IndexOf('.');
                if (m.IndexOfAny(new[] { '0', '#' }) >= 0)
                {
                    return dot < 0 ? 0 : m.Length - dot - 1;
                }
                return -1;
            }
        }

        private void Changed()
        {
            if (_changed != null)
            {
                _changed();
            }
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    using DevExpress.XtraEditors.Controls;

    /// <summary>编辑器把 Properties 的值应用到自身</summary>
    internal interface IEditorOwner
    {
        void ApplyProperties();
    }

    /// <summary>编辑器设置的基类</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        private bool _readOnly;
        private BorderStyles _borderStyle;
        private int _initCount;

        public RepositoryItem()
        {
            Appearance = new AppearanceObject(a => Apply());
        }

        internal IEditorOwner Owner { get; set; }

        public string Name { get; set; }

        public AppearanceObject Appearance { get; private set; }

        public bool ReadOnly
        {
            get { return _readOnly; }
            set { _readOnly = value; Apply(); }
        }

        public BorderStyles BorderStyle
        {
            get { return _borderStyle; }
            set { _borderStyle = value; Apply(); }
        }

        public void BeginInit()
        {
            _initCount++;
        }

        public void EndInit()
        {
            if (_initCount > 0)
            {
                _initCount--;
            }
            Apply();
        }

        /// <summary>通知所属编辑器重新应用设置</summary>
        protected void Apply()
        {
            if (Owner != null && _initCount == 0)
            {
                Owner.ApplyProperties();
            }
        }
    }

    /// <summary>文本编辑器设置</summary>
    public class RepositoryItemTextEdit : RepositoryItem
    {
        private int _maxLength;
        private char _passwordChar;
        private string _nullText = string.Empty;

        public RepositoryItemTextEdit()
        {
            Mask = new MaskProperties(Apply);
        }

        public int MaxLength
        {
            get { return _maxLength; }
            set { _maxLength = value; Apply(); }
        }

        public char PasswordChar
        {
            get { return _passwordChar; }
            set { _passwordChar = value; Apply(); }
        }

        public string NullText
        {
            get { return _nullText; }
            set { _nullText = value ?? string.Empty; Apply(); }
        }

        public MaskProperties Mask { get; private set; }
    }

    /// <summary>多行文本编辑器设置</summary>
    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        private ScrollBars _scrollBars = ScrollBars.Vertical;

        public ScrollBars ScrollBars
        {
            get { return _scrollBars; }
            set { _scrollBars = value; Apply(); }
        }
    }

    /// <summary>带按钮的编辑器设置</summary>
    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private TextEditStyles _textEditStyle;

        public RepositoryItemButtonEdit()
        {
            Buttons = new EditorButtonCollection();
        }

        public EditorButtonCollection Buttons { get; private set; }

        public TextEditStyles TextEditStyle
        {
            get { return _textEditStyle; }
            set { _textEditStyle = value; Apply(); }
        }
    }

    /// <summary>下拉框设置；Items 与所属下拉框的项目是同一份</summary>
    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        internal RepositoryItemComboBox(ComboBoxItemCollection items)
        {
            Items = items;
        }

        public ComboBoxItemCollection Items { get; private set; }
    }

    /// <summary>数字编辑器设置</summary>
    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        private bool _isFloatValue = true;
        private decimal _maxValue;
        private decimal _minValue;

        public bool IsFloatValue
        {
            get { return _isFloatValue; }
            set { _isFloatValue = value; Apply(); }
        }

        /// <summary>最大值；与最小值同为 0 时不限</summary>
        public decimal MaxValue
        {
            get { return _maxValue; }
            set { _maxValue = value; Apply(); }
        }

        public decimal MinValue
        {
            get { return _minValue; }
            set { _minValue = value; Apply(); }
        }
    }

    /// <summary>查找编辑器设置：数据源与显示/取值字段</summary>
    public class RepositoryItemLookUpEdit : RepositoryItemButtonEdit
    {
        private object _dataSource;
        private string _displayMember = string.Empty;
        private string _valueMember = string.Empty;
        private int _dropDownRows = 7;

        public RepositoryItemLookUpEdit()
        {
            Columns = new LookUpColumnInfoCollection();
        }

        public LookUpColumnInfoCollection Columns { get; private set; }

        public object DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; Apply(); }
        }

        public string DisplayMember
        {
            get { return _displayMember; }
            set { _displayMember = value ?? string.Empty; Apply(); }
        }

        public string ValueMember
        {
            get { return _valueMember; }
            set { _valueMember = value ?? string.Empty; Apply(); }
        }

        public int DropDownRows
        {
            get { return _dropDownRows; }
            set { _dropDownRows = value; Apply(); }
        }
    }

    /// <summary>勾选框设置</summary>
    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string _caption = string.Empty;

        public string Caption
        {
            get { return _caption; }
            set { _caption = value ?? string.Empty; Apply(); }
        }
    }

    /// <summary>图片编辑器设置</summary>
    public class RepositoryItemPictureEdit : RepositoryItem
    {
        /// <summary>是否显示右键菜单（WinForms 的图片框没有该菜单）</summary>
        public bool ShowMenu { get; set; } = true;
    }

    /// <summary>滑块的样式</summary>
    public enum ScrollThumbStyle
    {
        ArrowDownRight
    }

    /// <summary>缩放滑块设置</summary>
    public class RepositoryItemZoomTrackBar : RepositoryItem
    {
        public ScrollThumbStyle ScrollThumbStyle { get; set; }
    }

    /// <summary>编辑器设置集合（工具条管理器持有）</summary>
    public class RepositoryItemCollection : System.Collections.ObjectModel.Collection<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items)
        {
            foreach (RepositoryItem item in items)
            {
                Add(item);
            }
        }
    }
}
