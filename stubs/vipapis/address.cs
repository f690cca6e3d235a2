// Stand-in for the Vipshop (VPH) open-platform client SDK (vipapis): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace vipapis.address
{
    /// <summary>Is_Show_GAT：是否包含港澳台</summary>
    public enum Is_Show_GAT
    {
        /// <summary>全部</summary>
        ALL = 0,
    }

    /// <summary>ProvinceWarehouse：省份与仓库的对应</summary>
    public class ProvinceWarehouse
    {
    }

    /// <summary>AddressServiceHelper：地址服务的客户端</summary>
    public class AddressServiceHelper
    {
        /// <summary>AddressServiceClient：地址服务客户端，经当前线程的调用上下文调用网关</summary>
        public class AddressServiceClient
        {
            /// <summary>查询省份与仓库的对应</summary>
            public List<ProvinceWarehouse> getProvinceWarehouse(Is_Show_GAT is_show_gat)
            {
                JObject args = new JObject();
                args["is_show_gat"] = is_show_gat.ToString();
                return Invoker.ToResult<List<ProvinceWarehouse>>(Invoker.Invoke("vipapis.address.AddressService", "getProvinceWarehouse", "1.0.0", args));
            }
        }
    }
}
