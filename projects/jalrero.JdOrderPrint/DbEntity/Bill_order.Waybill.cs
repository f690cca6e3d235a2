// Bill_order, the e-waybill half: the fields that the print presenter, its views and the e-waybill module's answers (Bill_orders) set
// and read on an order (no part holds them for this tool; after the DYDD tool's Bill_order). Only ppCod is a column of bill_order
// (UpdateDbSql, 1.00.02); the others live with the order in memory between the fetch of an e-waybill and its print.
using System;
using Renrafen.CommonUtil;

namespace jalrero.JdOrderPrint.DbEntity
{
    public partial class Bill_order
    {
        /// <summary>
        /// A copy with its own field store (the print presenter splits a package order into copies and keeps the list it was given).
        /// </summary>
        public new Bill_order Clone()
        {
            return new Bill_order { entityCus = this.entityCus.Clone() };
        }

        public DateTime AcceptingDate
        {
            get { return DataConvert.ToDateTime(this.entityCus["acceptingDate"]); }
            set { this.entityCus["acceptingDate"] = value; }
        }

        public string AcceptingUnit
        {
            get { return DataConvert.ToString(this.entityCus["acceptingUnit"]); }
            set { this.entityCus["acceptingUnit"] = value; }
        }

        public string BuyerShopName
        {
            get { return DataConvert.ToString(this.entityCus["buyerShopName"]); }
            set { this.entityCus["buyerShopName"] = value; }
        }

        public bool CN_IsFenxiao
        {
            get { return DataConvert.ToBoolean(this.entityCus["cN_IsFenxiao"]); }
            set { this.entityCus["cN_IsFenxiao"] = value; }
        }

        public bool CN_IsJoin
        {
            get { return DataConvert.ToBoolean(this.entityCus["cN_IsJoin"]); }
            set { this.entityCus["cN_IsJoin"] = value; }
        }

        public int CN_ShopID
        {
            get { return DataConvert.ToInt(this.entityCus["cN_ShopID"]); }
            set { this.entityCus["cN_ShopID"] = value; }
        }

        public string CardNumber
        {
            get { return DataConvert.ToString(this.entityCus["cardNumber"]); }
            set { this.entityCus["cardNumber"] = value; }
        }

        public string CityCode
        {
            get { return DataConvert.ToString(this.entityCus["cityCode"]); }
            set { this.entityCus["cityCode"] = value; }
        }

        /// <summary>The delivery time under the name the print code reads; the same column as Deliverytime.</summary>
        public DateTime DeliveryTime
        {
            get { return DataConvert.ToDateTime(this.entityCus["deliverytime"]); }
            set { this.entityCus["deliverytime"] = value; }
        }

        public string EncryptedData
        {
            get { return DataConvert.ToString(this.entityCus["encryptedData"]); }
            set { this.entityCus["encryptedData"] = value; }
        }

        public string EndStation
        {
            get { return DataConvert.ToString(this.entityCus["endStation"]); }
            set { this.entityCus["endStation"] = value; }
        }

        public string ErrorMsg
        {
            get { return DataConvert.ToString(this.entityCus["errorMsg"]); }
            set { this.entityCus["errorMsg"] = value; }
        }

        public string ExpressOperationMode
        {
            get { return DataConvert.ToString(this.entityCus["expressOperationMode"]); }
            set { this.entityCus["expressOperationMode"] = value; }
        }

        public string HTKYDestAddress
        {
            get { return DataConvert.ToString(this.entityCus["hTKYDestAddress"]); }
            set { this.entityCus["hTKYDestAddress"] = value; }
        }

        public string HTKYServiceType
        {
            get { return DataConvert.ToString(this.entityCus["hTKYServiceType"]); }
            set { this.entityCus["hTKYServiceType"] = value; }
        }

        public decimal InsuredAmount
        {
            get { return DataConvert.ToDecimal(this.entityCus["insuredAmount"]); }
            set { this.entityCus["insuredAmount"] = value; }
        }

        public int IsPackage
        {
            get { return DataConvert.ToInt(this.entityCus["isPackage"]); }
            set { this.entityCus["isPackage"] = value; }
        }

        public string IsvUrl
        {
            get { return DataConvert.ToString(this.entityCus["isvUrl"]); }
            set { this.entityCus["isvUrl"] = value; }
        }

        public int ItemNums
        {
            get { return DataConvert.ToInt(this.entityCus["itemNums"]); }
            set { this.entityCus["itemNums"] = value; }
        }

        public decimal ItemPrice
        {
            get { return DataConvert.ToDecimal(this.entityCus["itemPrice"]); }
            set { this.entityCus["itemPrice"] = value; }
        }

        public string JDPackgeNum
        {
            get { return DataConvert.ToString(this.entityCus["jDPackgeNum"]); }
            set { this.entityCus["jDPackgeNum"] = value; }
        }

        public int JDPromiseType
        {
            get { return DataConvert.ToInt(this.entityCus["jDPromiseType"]); }
            set { this.entityCus["jDPromiseType"] = value; }
        }

        public int JDTransType
        {
            get { return DataConvert.ToInt(this.entityCus["jDTransType"]); }
            set { this.entityCus["jDTransType"] = value; }
        }

        public string JdLogisticsNo
        {
            get { return DataConvert.ToString(this.entityCus["jdLogisticsNo"]); }
            set { this.entityCus["jdLogisticsNo"] = value; }
        }

        public string JoinArea
        {
            get { return DataConvert.ToString(this.entityCus["joinArea"]); }
            set { this.entityCus["joinArea"] = value; }
        }

        public string JoinCity
        {
            get { return DataConvert.ToString(this.entityCus["joinCity"]); }
            set { this.entityCus["joinCity"] = value; }
        }

        public string JoinDetailAddress
        {
            get { return DataConvert.ToString(this.entityCus["joinDetailAddress"]); }
            set { this.entityCus["joinDetailAddress"] = value; }
        }

        public string JoinProvince
        {
            get { return DataConvert.ToString(this.entityCus["joinProvince"]); }
            set { this.entityCus["joinProvince"] = value; }
        }

        public string MonthAccount
        {
            get { return DataConvert.ToString(this.entityCus["monthAccount"]); }
            set { this.entityCus["monthAccount"] = value; }
        }

        public string PPCod
        {
            get { return DataConvert.ToString(this.entityCus["ppCod"]); }
            set { this.entityCus["ppCod"] = value; }
        }

        public string PackageCenterCode
        {
            get { return DataConvert.ToString(this.entityCus["packageCenterCode"]); }
            set { this.entityCus["packageCenterCode"] = value; }
        }

        public string PackageCenterName
        {
            get { return DataConvert.ToString(this.entityCus["packageCenterName"]); }
            set { this.entityCus["packageCenterName"] = value; }
        }

        public string PrintConfig
        {
            get { return DataConvert.ToString(this.entityCus["printConfig"]); }
            set { this.entityCus["printConfig"] = value; }
        }

        public int PrintPageIndex
        {
            get { return DataConvert.ToInt(this.entityCus["printPageIndex"]); }
            set { this.entityCus["printPageIndex"] = value; }
        }

        public string ReCityCode
        {
            get { return DataConvert.ToString(this.entityCus["reCityCode"]); }
            set { this.entityCus["reCityCode"] = value; }
        }

        public string Road
        {
            get { return DataConvert.ToString(this.entityCus["road"]); }
            set { this.entityCus["road"] = value; }
        }

        public string RouteCode
        {
            get { return DataConvert.ToString(this.entityCus["routeCode"]); }
            set { this.entityCus["routeCode"] = value; }
        }

        public string SFPromptArea
        {
            get { return DataConvert.ToString(this.entityCus["sFPromptArea"]); }
            set { this.entityCus["sFPromptArea"] = value; }
        }

        public DateTime SFSendTime
        {
            get { return DataConvert.ToDateTime(this.entityCus["sFSendTime"]); }
            set { this.entityCus["sFSendTime"] = value; }
        }

        public string SFServiceTypeC
        {
            get { return DataConvert.ToString(this.entityCus["sFServiceTypeC"]); }
            set { this.entityCus["sFServiceTypeC"] = value; }
        }

        public string SFServiceTypeE
        {
            get { return DataConvert.ToString(this.entityCus["sFServiceTypeE"]); }
            set { this.entityCus["sFServiceTypeE"] = value; }
        }

        public string STODesteAddress
        {
            get { return DataConvert.ToString(this.entityCus["sTODesteAddress"]); }
            set { this.entityCus["sTODesteAddress"] = value; }
        }

        public string SellShopName
        {
            get { return DataConvert.ToString(this.entityCus["sellShopName"]); }
            set { this.entityCus["sellShopName"] = value; }
        }

        public string ShippingBranchCode
        {
            get { return DataConvert.ToString(this.entityCus["shippingBranchCode"]); }
            set { this.entityCus["shippingBranchCode"] = value; }
        }

        public string ShippingBranchName
        {
            get { return DataConvert.ToString(this.entityCus["shippingBranchName"]); }
            set { this.entityCus["shippingBranchName"] = value; }
        }

        public string Signature
        {
            get { return DataConvert.ToString(this.entityCus["signature"]); }
            set { this.entityCus["signature"] = value; }
        }

        public string SiteName
        {
            get { return DataConvert.ToString(this.entityCus["siteName"]); }
            set { this.entityCus["siteName"] = value; }
        }

        public string StartStation
        {
            get { return DataConvert.ToString(this.entityCus["startStation"]); }
            set { this.entityCus["startStation"] = value; }
        }

        public string TemplateUrl
        {
            get { return DataConvert.ToString(this.entityCus["templateUrl"]); }
            set { this.entityCus["templateUrl"] = value; }
        }

        public string Ver
        {
            get { return DataConvert.ToString(this.entityCus["ver"]); }
            set { this.entityCus["ver"] = value; }
        }

        public decimal Weight
        {
            get { return DataConvert.ToDecimal(this.entityCus["weight"]); }
            set { this.entityCus["weight"] = value; }
        }

        public string ZTOSiteName
        {
            get { return DataConvert.ToString(this.entityCus["zTOSiteName"]); }
            set { this.entityCus["zTOSiteName"] = value; }
        }

        public string destinationCrossCodeAndTabletrolleyCode
        {
            get { return DataConvert.ToString(this.entityCus["destinationCrossCodeAndTabletrolleyCode"]); }
            set { this.entityCus["destinationCrossCodeAndTabletrolleyCode"] = value; }
        }

        public string originalCrossCodeAndTabletrolleyCode
        {
            get { return DataConvert.ToString(this.entityCus["originalCrossCodeAndTabletrolleyCode"]); }
            set { this.entityCus["originalCrossCodeAndTabletrolleyCode"] = value; }
        }
    }
}
