// PackageDeliveryInfo: the courier-tracking answer that OrderListService reads (message, data entries of time/context/ftime), as the other
// order tools' copies of it; no part of this tool holds it. Lowercase public fields bind to the JSON by name.
using System.Collections;

namespace jalrero.KSOrderPrint.DbEntity
{
    public class PackageDeliveryInfo
    {
        public string message;
        public string nu;
        public int ischeck;
        public string com;
        public string updatetime;
        public int status;
        public string condition;
        public int state;
        public ArrayList data;
    }
}
