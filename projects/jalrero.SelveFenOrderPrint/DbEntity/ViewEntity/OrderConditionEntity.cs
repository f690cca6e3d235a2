/*
 * Holds order search conditions: shop and system ids, a state string, a create-or-update string, a
 * start and end time, order codes, a search-by-code flag and isWeiOrder. The class has no logic.
 */
using System;

namespace jalrero.SelveFenOrderPrint.DbEntity.ViewEntity
{
    public class OrderConditionEntity
    {
        public int ShopId
        {
            get;
            set;
        }

        public int SysId
        {
            get;
            set;
        }

        public string State
        {
            get;
            set;
        }

        public string CreateOrUpdate
        {
            get;
            set;
        }

        public DateTime StartTime
        {
            get;
            set;
        }

        /// <summary>
        /// Nothing here checks that EndTime falls after StartTime.
        /// </summary>
        public DateTime EndTime
        {
            get;
            set;
        }

        public string OrderCodes
        {
            get;
            set;
        }

        public bool IsSearchByCode
        {
            get;
            set;
        }

        public int isWeiOrder
        {
            get;
            set;
        }
    }
}
