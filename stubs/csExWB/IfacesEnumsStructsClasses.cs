// Stand-in for the csExWB embedded-browser library: the setting enums that the shell's browser views set.
namespace IfacesEnumsStructsClasses
{
    /// <summary>
    /// 网页文字大小
    /// </summary>
    public enum TextSizeWB
    {
        Smallest = 0,
        Smaller = 1,
        Medium = 2,
        Larger = 3,
        Largest = 4
    }

    /// <summary>
    /// 双击网页时的处理
    /// </summary>
    public enum DOCHOSTUIDBLCLK
    {
        DEFAULT = 0,
        SHOWPROPERTIES = 1,
        SHOWCODE = 2
    }
}
