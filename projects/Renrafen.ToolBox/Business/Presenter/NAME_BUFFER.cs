/*
 * One 18-byte name entry: 16 inline name bytes, a number byte and a flags byte. ASTAT holds 30 of
 * these entries.
 */
namespace Renrafen.ToolBox.Business.Presenter
{
    using System.Runtime.InteropServices;

    public struct NAME_BUFFER
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] name;
        public byte name_num;
        public byte name_flags;
    }
}
