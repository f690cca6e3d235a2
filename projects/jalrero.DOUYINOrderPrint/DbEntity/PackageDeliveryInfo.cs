/*
 * Public-field container for a tracking result. data is an untyped ArrayList, so its element type
 * is not fixed here.
 */
using System.Collections;

namespace jalrero.DOUYINOrderPrint.DbEntity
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
