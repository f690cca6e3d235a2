// LogisticsState: the logistics states by which the express-check dialog (BillOrderExpressCheckView) tests an order's expressState (the values
// of LogisticsStateEnum, HelpEnum, part 210); no KS part holds it: this tool's copy of the AliC2M order tool's enum of the same name.
namespace jalrero.KSOrderPrint.DbEntity
{
    public enum LogisticsState
    {
        Travel1 = 0,
        Gathre = 1,
        Doubt = 2,
        Signin = 3,
        Signin_exception = 4,
        Send = 5,
        Send_Retrace = 6,
        Travel2 = 7,
        Travel3 = 8
    }
}
