/*
 * Pairs an adapter status block with 30 name entries. At 60 bytes plus 30 entries of 18 bytes
 * each, it marshals to 600 bytes.
 */
namespace Renrafen.ToolBox.Business.Presenter
{
    using System.Runtime.InteropServices;
    using Renrafen.ToolBox.Business.Presenter;

    [StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
    public struct ASTAT
    {
        public ADAPTER_STATUS adapt;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        public NAME_BUFFER[] NameBuff;
    }
}
