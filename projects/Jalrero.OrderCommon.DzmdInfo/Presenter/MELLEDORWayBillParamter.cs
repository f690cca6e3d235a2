/*
 * Holds the data for one waybill request: two Hashtables that stay null until assigned, and an
 * order-number-to-sub-waybill map that each instance creates empty.
 */
using System.Collections;
using System.Collections.Generic;

namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
   public class MELLEDORWayBillParamter
   {
       /// <summary>
       /// 拣货单
       /// </summary>
       public Hashtable hash;
       /// <summary>
       /// key：orderno；value：子单号
       /// </summary>
       public Dictionary<string, string> subWayBillNoDic = new Dictionary<string, string>();
       /// <summary>
       /// 拣货联
       /// </summary>
       public Hashtable packinglistHT;
   }
}
