/*
 * Mirrors the Win32 NetBIOS control block: command and return-code bytes, a native buffer pointer
 * and its length, two 16-byte names, and a 10-byte reserve.
 */
using System;
namespace Renrafen.ToolBox.Business.Presenter
{
    /// <summary>
    /// Its size depends on pointer width. With 4-byte IntPtr fields it is 64 bytes; with 8-byte
    /// pointers, padding before each pointer brings it to 88 bytes.
    /// </summary>
    public struct NCB
    {
        public byte ncb_command;
        public byte ncb_retcode;
        public byte ncb_lsn;
        public byte ncb_num;
        public IntPtr ncb_buffer;
        public ushort ncb_length;
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = (int)NCBCONST.NCBNAMSZ)]
        public byte[] ncb_callname;
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = (int)NCBCONST.NCBNAMSZ)]
        public byte[] ncb_name;
        public byte ncb_rto;
        public byte ncb_sto;
        public IntPtr ncb_post;
        public byte ncb_lana_num;
        public byte ncb_cmd_cplt;
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 10)]
        public byte[] ncb_reserve;
        public IntPtr ncb_event;
    }
}
