/*
 * Holds one share record as plain auto-properties with no store, conversion or checks. The
 * quantities and the print time are strings, and Isstop, SysId and Id are ints. The token,
 * password and app key values are kept here as ordinary strings.
 */
namespace Jalrero.OrderCommon.Common.DbEntity
{
    public class DZMDShareInfo
    {
        public int Id { get; set; }

        public string Mallid { get; set; }

        public string Mallname { get; set; }

        public string Sszgusername { get; set; }

        public string PhoneNum { get; set; }

        public string Wdid { get; set; }

        public string Kdcode { get; set; }

        /// <summary>
        /// The quantity values are strings, so any sum or comparison of remaining, used and total
        /// counts must parse them first. Nothing here keeps them consistent with one another.
        /// </summary>
        public string Surplusquantity { get; set; }

        public string Usedquantity { get; set; }

        public string Totalquantity { get; set; }

        public string Province { get; set; }

        public string City { get; set; }

        public string District { get; set; }

        public string Street { get; set; }

        public string Detailaddress { get; set; }

        /// <summary>
        /// This is an int, not a bool, so any value may be stored and callers decide what counts as
        /// stopped.
        /// </summary>
        public int Isstop { get; set; }

        public int SysId { get; set; }

        public string Token { get; set; }

        public string ReflushToken { get; set; }

        public string WDPassword { get; set; }

        public string WDUsername { get; set; }

        public string Appkey { get; set; }

        public string RecoverQuantity { get; set; }

        public string RecoverQuantityTotal { get; set; }

        public string PrintTime { get; set; }
    }
}
