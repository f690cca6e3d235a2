// SysHelper: the system id of this tool's shops that its presenters read (ManageShortTitlePresenter's shop list); no part of this tool
// holds it (the other order tools' copies, e.g. part 154's, say the same).
namespace jalrero.TalvoVia.Common
{
    public class SysHelper
    {
        /// <summary>
        /// 当前系统（返利网，网店表的 sysid 34）：本工具的网店
        /// </summary>
        public static int CurrSysId = 34;
    }
}
