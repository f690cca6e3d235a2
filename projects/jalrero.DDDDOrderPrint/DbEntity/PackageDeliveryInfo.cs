/*
 * A plain holder of public fields for one package's delivery record, with the tracking entries
 * kept in an untyped ArrayList.
 */
using System;
using System.Xml.Serialization;
using System.Collections;

namespace jalrero.DDDDOrderPrint.DbEntity
{
    public class PackageDeliveryInfo
    {
        public String message;

        public string nu;

        public int ischeck;

        public String com;

        public String updatetime;

        public int status;

        public String condition;

        public int state;

        public ArrayList data;
    }
}
