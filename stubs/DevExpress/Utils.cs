// Stand-in for DevExpress WinForms (Utils, LookAndFeel, Skins, skin packs), written from the program's callers.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>三态布尔值</summary>
    public enum DefaultBoolean
    {
        True,
        False,
        Default
    }

    /// <summary>垂直对齐</summary>
    public enum VertAlignment
    {
        Default,
        Top,
        Center,
        Bottom
    }

    /// <summary>外观开关：记录哪些外观值生效</summary>
    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseImage { get; set; }
        public bool UseTextOptions { get; set; }
    }

    /// <summary>文字排列选项</summary>
    public class TextOptions
    {
        private readonly AppearanceObject _owner;
        private VertAlignment _vAlignment;

        internal TextOptions(AppearanceObject owner)
        {
            _owner = owner;
        }

        public VertAlignment VAlignment
        {
            get { return _vAlignment; }
            set { _vAlignment = value; _owner.RaiseChanged(); }
        }

        /// <summary>换算成 WinForms 的内容对齐</summary>
        internal ContentAlignment ToContentAlignment(ContentAlignment fallback)
        {
            if (_vAlignment == VertAlignment.Default)
            {
                return fallback;
            }
            int col = fallback.ToString().EndsWith("Center") ? 1 : fallback.ToString().EndsWith("Right") ? 2 : 0;
            int row = _vAlignment == VertAlignment.Top ? 0 : _vAlignment == VertAlignment.Bottom ? 2 : 1;
            return (ContentAlignment)(1 << (row * 4 + col));
        }
    }

    /// <summary>
    /// 外观：字体、前景色、背景色、图片。设置后立即交给所属控件（若有）应用。
    /// </summary>
    public class AppearanceObject
    {
        private readonly Action<AppearanceObject> _apply;
        private Font _font;
        private Color _foreColor = Color.Empty;
        private Color _backColor = Color.Empty;
        private Image _image;

        public AppearanceObject()
            : this(null)
        {
        }

        public AppearanceObject(Action<AppearanceObject> apply)
        {
            _apply = apply;
            Options = new AppearanceOptions();
            TextOptions = new TextOptions(this);
        }

        public AppearanceOptions Options { get; private set; }

        public TextOptions TextOptions { get; private set; }

        public Font Font
        {
            get { return _font ?? Control.DefaultFont; }
            set { _font = value; RaiseChanged(); }
        }

        public Color ForeColor
        {
            get { return _foreColor; }
            set { _foreColor = value; RaiseChanged(); }
        }

        public Color BackColor
        {
            get { return _backColor; }
            set { _backColor = value; RaiseChanged(); }
        }

        public Image Image
        {
            get { return _image; }
            set { _image = value; RaiseChanged(); }
        }

        internal void RaiseChanged()
        {
            if (_apply != null)
            {
                _apply(this);
            }
        }

        /// <summary>把外观值套到 WinForms 控件上（控件不支持的值忽略）</summary>
        internal static void ApplyTo(Control control, AppearanceObject appearance)
        {
            if (control == null)
            {
                return;
            }
            if (appearance._font != null)
            {
                control.Font = appearance._font;
            }
            if (!appearance._foreColor.IsEmpty)
            {
                control.ForeColor = appearance._foreColor;
            }
            if (!appearance._backColor.IsEmpty)
            {
                try
                {
                    control.BackColor = appearance._backColor;
                }
                catch (ArgumentException)
                {
                    // 控件不支持透明背景时保持原色
                }
            }
        }
    }
}

namespace DevExpress.Utils.Menu
{
    /// <summary>能在控件上某处弹出的下拉内容（下拉按钮用）</summary>
    public interface IDXDropDownControl
    {
        void Show(Control control, System.Drawing.Point pos);
    }
}

namespace DevExpress.Utils.Win
{
    /// <summary>可弹出的控件</summary>
    public interface IPopupControl
    {
    }
}

namespace DevExpress.Utils.Drawing
{
    /// <summary>绘制对象的状态</summary>
    public enum ObjectState
    {
        Normal
    }
}

namespace DevExpress.LookAndFeel
{
    /// <summary>外观风格</summary>
    public enum LookAndFeelStyle
    {
        Flat,
        Skin
    }

    /// <summary>
    /// 用户外观设置：只记下风格与皮肤名，WinForms 上不改变绘制。
    /// </summary>
    public class UserLookAndFeel
    {
        private static readonly UserLookAndFeel _default = new UserLookAndFeel();

        public static UserLookAndFeel Default
        {
            get { return _default; }
        }

        public LookAndFeelStyle Style { get; set; } = LookAndFeelStyle.Skin;

        public string SkinName { get; set; } = string.Empty;

        public bool UseDefaultLookAndFeel { get; set; } = true;

        public bool UseWindowsXPTheme { get; set; }
    }

    /// <summary>外观辅助</summary>
    public static class LookAndFeelHelper
    {
        /// <summary>默认外观变了：重绘打开的窗体（WinForms 没有皮肤，重绘后样子不变）</summary>
        public static void ForceDefaultLookAndFeelChanged()
        {
            foreach (Form form in Application.OpenForms)
            {
                form.Invalidate(true);
            }
        }
    }
}

namespace DevExpress.Skins
{
    /// <summary>皮肤管理：窗体皮肤的开关只记下状态</summary>
    public static class SkinManager
    {
        public static bool AllowFormSkins { get; private set; }

        public static void EnableFormSkins()
        {
            AllowFormSkins = true;
        }

        public static void DisableFormSkins()
        {
            AllowFormSkins = false;
        }
    }
}

namespace DevExpress.UserSkins
{
    /// <summary>附加皮肤包的注册（WinForms 上没有皮肤，注册即完成）</summary>
    public static class BonusSkins
    {
        public static void Register()
        {
        }
    }

    /// <summary>Office 皮肤包的注册</summary>
    public static class OfficeSkins
    {
        public static void Register()
        {
        }
    }
}
