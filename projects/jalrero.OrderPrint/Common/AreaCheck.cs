// AreaCheck: whether an order's address lies in a remote area (偏远地区) that the user has set, for the order list's highlight and print filter
// (no part holds it; written from OrderListView's calls and Bill_remoteArea / the special-address setting).
using System;
using System.Collections.Generic;
using jalrero.OrderPrint.DbEntity;

namespace jalrero.OrderPrint.Common
{
    public static class AreaCheck
    {
        /// <summary>
        /// True when the switch given (highLight or printFilter, "1"/"true" = on) is on and the address names one of the special
        /// addresses or the most exact place (district, else city, else province) of one of the remote areas.
        /// </summary>
        public static bool CheckRemoteArea(string highLight, string printFilter, string specialAddress, IList<Bill_remoteArea> remoteAreaList, string address)
        {
            string flag = (highLight ?? string.Empty) + (printFilter ?? string.Empty);
            if ((flag != "1" && !flag.Equals("true", StringComparison.OrdinalIgnoreCase)) || string.IsNullOrEmpty(address))
            {
                return false;
            }
            foreach (string special in (specialAddress ?? string.Empty).Split(new[] { ',', '，', ';', '；', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (special.Trim().Length > 0 && address.Contains(special.Trim()))
                {
                    return true;
                }
            }
            foreach (Bill_remoteArea area in remoteAreaList ?? new List<Bill_remoteArea>())
            {
                string place = !string.IsNullOrEmpty(area.DistrictName) ? area.DistrictName : !string.IsNullOrEmpty(area.CityName) ? area.CityName : area.ProvinceName;
                if (!string.IsNullOrEmpty(place) && address.Contains(place))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
