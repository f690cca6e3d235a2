/*
 * A plain data holder with two settable strings, printTime and printIndex, and no behavior.
 */
using System.Drawing.Printing;
using jalrero.RenrafenCommonUtil;

namespace jalrero.SoldaFen.DbEntity.ViewEntity
{
    public class OrderMissedViewEntity
    {
        public string printTime { get; set; }
        public string printIndex { get; set; }
    }
}
