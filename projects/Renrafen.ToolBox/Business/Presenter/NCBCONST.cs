/*
 * Mixes sizes and command codes. NCB reads NCBNAMSZ from here, but ASTAT and LANA_ENUM hard-code
 * 30 and 254.
 */
namespace Renrafen.ToolBox.Business.Presenter
{
    public enum NCBCONST
    {
        NCBNAMSZ = 16,
        MAX_LANA = 254,
        NCBENUM = 0x37,
        NRC_GOODRET = 0x00,
        NCBRESET = 0x32,
        NCBASTAT = 0x33,
        NUM_NAMEBUF = 30
    }
}
