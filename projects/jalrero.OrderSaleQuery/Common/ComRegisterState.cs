// ComRegisterState under this tool's namespace, where its print views look for it (no part of this tool holds it): hands on to the order module's check (Jalrero.OrderCommon.Common.ComRegisterState), after projects/jalrero.PDDOrderPrint/Common/ComRegisterState.cs.
namespace jalrero.OrderSaleQuery.Common
{
    public class ComRegisterState
    {
        public static bool GetComRegisterState(string regKeyName)
        {
            return Jalrero.OrderCommon.Common.ComRegisterState.GetComRegisterState(regKeyName);
        }
    }
}
