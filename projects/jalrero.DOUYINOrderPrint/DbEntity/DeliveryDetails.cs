/*
 * Plain field holder for one tracking entry: a time, its text and a second time string.
 */
using System;

namespace jalrero.DOUYINOrderPrint.DbEntity
{
  public  class DeliveryDetails
    {
        public String time;
        public String context;
        public String ftime;
    }
}
