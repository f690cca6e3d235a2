/*
 * Mirrors the Win32 NetBIOS ADAPTER_STATUS structure field for field, so native bytes can be
 * marshalled into it; ASTAT places it ahead of its name table.
 */
using System;
namespace Renrafen.ToolBox.Business.Presenter
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// No StructLayout attribute is needed because C# structs are sequential by default. With
    /// natural alignment the fields add up to 60 bytes, so reordering or retyping any field shifts
    /// every later offset.
    /// </summary>
    public struct ADAPTER_STATUS
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public byte[] adapter_address;
        public byte rev_major;
        public byte reserved0;
        public byte adapter_type;
        public byte rev_minor;
        public ushort duration;
        public ushort frmr_recv;
        public ushort frmr_xmit;
        public ushort iframe_recv_err;
        public ushort xmit_aborts;
        public UInt32 xmit_success;
        public UInt32 recv_success;
        public ushort iframe_xmit_err;
        public ushort recv_buff_unavail;
        public ushort t1_timeouts;
        public ushort ti_timeouts;
        public UInt32 reserved1;
        public ushort free_ncbs;
        public ushort max_cfg_ncbs;
        public ushort max_ncbs;
        public ushort xmit_buf_unavail;
        public ushort max_dgram_size;
        public ushort pending_sess;
        public ushort max_cfg_sess;
        public ushort max_sess;
        public ushort max_sess_pkt_size;
        public ushort name_count;
    }
}
