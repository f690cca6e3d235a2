// ComRegisterState: no part of this tool holds it; written after the Amazon tool's ComRegisterState (projects/jalrero.AmazonOrderPrint), the tool its files follow.
// ComRegisterState under this tool's namespace, where its print views look for it: hands on to the order module's check (Jalrero.OrderCommon.Common.ComRegisterState).
namespace jalrero.TalvoVia.Common
{
    public class ComRegisterState
    {
        public static bool GetComRegisterState(string regKeyName)
        {
            return Jalrero.OrderCommon.Common.ComRegisterState.GetComRegisterState(regKeyName);
        }
    }
}
