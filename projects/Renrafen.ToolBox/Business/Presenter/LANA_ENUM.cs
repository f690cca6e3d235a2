/*
 * Holds a length byte followed by 254 inline lana bytes, 255 bytes in all.
 */
namespace Renrafen.ToolBox.Business.Presenter
{
    using System.Runtime.InteropServices;

    public struct LANA_ENUM
    {
        public byte length;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 254)]
        public byte[] lana;
    }
}
