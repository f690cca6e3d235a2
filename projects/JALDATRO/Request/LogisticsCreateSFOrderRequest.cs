/*
 * Places an order with a courier. The caller fills order, package, size and weight fields plus
 * three lists of CargoDetail, ServiceList and ContactInfoList objects. GetParameters turns each
 * list into JSON array text by joining MELLEDORUtil.GetSortJson output for its elements, then adds
 * those arrays and the scalar fields to one dictionary. The three helper classes only hold data
 * and are serialized element by element. Path and method are "/logistics/createSFOrder" and
 * "logistics.createSFOrder".
 */
using System;
using System.Collections.Generic;
using JALDATRO.Common;
using JALDATRO.Response;
using Newtonsoft.Json;

namespace JALDATRO.Request
{
    /// <summary>
    /// 顺丰下单接口
    /// </summary>
    public class LogisticsCreateSFOrderRequest : IDYXDRequest<LogisticsCreateSFOrderResponse>
    {
        public string order_id { get; set; }

        public string pack_id { get; set; }

        public List<CargoDetail> cargo_details { get; set; }

        public List<ServiceList> service_list { get; set; }

        public List<ContactInfoList> contact_info_list { get; set; }

        public int pay_method { get; set; }

        public long express_type_id { get; set; }

        public long parcel_qty { get; set; }

        public string total_weight { get; set; }

        public int is_sign_back { get; set; }

        public string remark { get; set; }

        public string total_length { get; set; }

        public string total_width { get; set; }

        public string total_height { get; set; }

        public string volume { get; set; }

        public int user_id { get; set; }

        public string order_channel { get; set; }

        public IDictionary<string, string> GetParameters()
        {
            // Each list goes through the same steps: start with "[", append every element's JSON
            // followed by a comma, then trim commas from the ends and close with "]". Two cargo
            // items a and b give "[a," then "[a,b," then "[a,b]". A null or empty list leaves the
            // text empty, not "[]".
            string Sboject = string.Empty;

            if (this.cargo_details != null && this.cargo_details.Count > 0)
            {
                Sboject = "[";
                foreach (CargoDetail impa in this.cargo_details)
                {
                    string substr = MELLEDORUtil.GetSortJson(impa);
                    Sboject = Sboject + substr + ",";
                }
                // Trim(',') drops the trailing comma left by the loop; the leading "[" keeps it
                // from touching the start.
                Sboject = Sboject.Trim(',') + "]";
            }
            string Sboject2 = string.Empty;
            if (this.service_list != null && this.service_list.Count > 0)
            {
                Sboject2 = "[";
                foreach (ServiceList impa in this.service_list)
                {
                    string substr = MELLEDORUtil.GetSortJson(impa);
                    Sboject2 = Sboject2 + substr + ",";
                }
                Sboject2 = Sboject2.Trim(',') + "]";
            }

            string Sboject3 = string.Empty;
            if (this.contact_info_list != null && this.contact_info_list.Count > 0)
            {
                Sboject3 = "[";
                foreach (ContactInfoList impa in this.contact_info_list)
                {
                    string substr = MELLEDORUtil.GetSortJson(impa);
                    Sboject3 = Sboject3 + substr + ",";
                }
                Sboject3 = Sboject3.Trim(',') + "]";
            }
            MELLEDORDictionary parameters = new MELLEDORDictionary();
            parameters.Add("order_id", this.order_id);
            parameters.Add("pack_id", this.pack_id);
            // The three array texts are added whatever their content, so a missing list is sent as
            // an empty string.
            parameters.Add("cargo_details", Sboject);
            parameters.Add("service_list", Sboject2);
            parameters.Add("contact_info_list", Sboject3);
            // The int and long fields below are always added and are 0 when unset; weight, size
            // and volume are strings the caller formats.
            parameters.Add("pay_method", this.pay_method);
            parameters.Add("express_type_id", this.express_type_id);
            parameters.Add("parcel_qty", this.parcel_qty);
            parameters.Add("total_weight", this.total_weight);
            parameters.Add("is_sign_back", this.is_sign_back);
            parameters.Add("remark", this.remark);
            parameters.Add("total_length", this.total_length);
            parameters.Add("total_width", this.total_width);
            parameters.Add("total_height", this.total_height);
            parameters.Add("volume", this.volume);
            parameters.Add("user_id", this.user_id);
            parameters.Add("order_channel", this.order_channel);
            return parameters;
        }

        public string GetApiName()
        {
            return "/logistics/createSFOrder";
        }

        public string GetMethod()
        {
            return "logistics.createSFOrder";
        }
    }

    /// <summary>
    /// One cargo line; count is a long, and the other fields are strings in whatever format the
    /// caller supplies.
    /// </summary>
    public class CargoDetail
    {
        
        public string name { get; set; }
        public string currency { get; set; }
        public long count { get; set; }
        public string unit { get; set; }
        public string amount { get; set; }
        public string weight { get; set; }
        public string source_area { get; set; }
    }

    /// <summary>
    /// A named service with up to five value slots, all strings.
    /// </summary>
    public class ServiceList
    {
        public string name { set; get; }
        public string value { set; get; }
        public string value1 { set; get; }
        public string value2 { set; get; }
        public string value3 { set; get; }
        public string value4 { set; get; }
    }

    /// <summary>
    /// One contact entry; contact_type is an int, and the rest are text fields for the party and
    /// its address.
    /// </summary>
    public class ContactInfoList
    {
        public int contact_type { get; set; }
        public string biz_company { get; set; }
        public string contact { set; get; }
        public string tel { set; get; }
        public string mobile { set; get; }
        public string country { set; get; }
        public string province { set; get; }
        public string city { set; get; }
        public string county { set; get; }
        public string address { set; get; }
    }

}
