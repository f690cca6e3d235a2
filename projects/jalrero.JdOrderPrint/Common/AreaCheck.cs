// AreaCheck: whether a receiver's address lies in a remote area (the areas and special addresses that RemoteAreaSetView keeps), which the
// order list marks and leaves out of printing; no part holds it, written from OrderListView's calls.
using System;
using System.Collections.Generic;
using jalrero.JdOrderPrint.DbEntity;

namespace jalrero.JdOrderPrint.Common
{
    public static class AreaCheck
    {
        /// <summary>
        /// 地址是否属于偏远地区：地址含某一偏远地区的省市区名，或含特殊地址中的某一项（以逗号分隔）
        /// </summary>
        /// <param name="highLight">高亮前缀（未用于判断）</param>
        /// <param name="printFilter">打印时的查询条件（未用于判断）</param>
        public static bool CheckRemoteArea(string highLight, string printFilter, string specialAddress, IList<Bill_remoteArea> remoteAreaList, string address)
        {
            if (string.IsNullOrEmpty(address))
            {
                return false;
            }
            if (remoteAreaList != null)
            {
                foreach (Bill_remoteArea area in remoteAreaList)
                {
                    string name = area.ProvinceName + area.CityName + area.DistrictName;
                    if (!string.IsNullOrEmpty(name) && address.Replace(" ", "").Contains(name))
                    {
                        return true;
                    }
                }
            }
            if (!string.IsNullOrEmpty(specialAddress))
            {
                foreach (string word in specialAddress.Split(new[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (address.Contains(word.Trim()))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
