/*
 * Holds live package tracking data in public fields, with no logic.
 */
using System.Collections;

namespace jalrero.SelveFenOrderPrint.DbEntity
{
    /// <summary>
    /// 物流实时信息封装实体
    /// </summary>
   public class PackageDeliveryInfo
   {
         public string message;

         public string nu;

         public int ischeck;
  
         public string com;
  
         public string updatetime;

         public int  status;

         public string  condition;

         public int state;

         /// <summary>
         /// An untyped ArrayList, so callers must cast each element themselves.
         /// </summary>
         public ArrayList data;
     
   }
}
