// ComRegisterState under this tool's namespace, where its print views look for it: hands on to the order module's check (Jalrero.OrderCommon.Common.ComRegisterState).
namespace jalrero.JdOrderPrint.Common
{
    public class ComRegisterState
    {
        public static bool GetComRegisterState(string regKeyName)
        {
            return Jalrero.OrderCommon.Common.ComRegisterState.GetComRegisterState(regKeyName);
        }
    }
}
