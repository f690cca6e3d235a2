// Services of the e-waybill module that part 140 registers (Register/ServiceRegister.cs) and calls, and no part holds, written from their interfaces (IService/).
using System.Collections.Generic;
using System.Data;
using Jalrero.OrderCommon.DzmdInfo.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IDao;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Renrafen.ToolBox.Common;

namespace Jalrero.OrderCommon.DzmdInfo.Service
{
    /// <summary>
    /// Split-print records of the orders printed in several parcels.
    /// </summary>
    public class SplitRecordService : ISplitRecordService, IServiceBase
    {
        private readonly ISplitRecordDao _dao;

        public SplitRecordService(ISplitRecordDao dao)
        {
            this._dao = dao;
        }

        public Bill_SplitRecord GetSplitRecord(string orderCode, string waybillCode, string printType)
        {
            return _dao.GetSplitRecord(orderCode, waybillCode, printType);
        }

        public IList<Bill_SplitRecord> GetSplitRecordList(string orderCode, string printType)
        {
            return _dao.GetSplitRecordList(orderCode, printType);
        }

        public void InsertOrUpdate(Bill_SplitRecord record)
        {
            _dao.InsertOrUpdate(record);
        }

        public Bill_SplitRecord GetSplitRecord(string orderCode, string printType)
        {
            return _dao.GetSplitRecord(orderCode, printType);
        }
    }

    /// <summary>
    /// Ship sorting: which courier each receiver district's orders go to, per platform (bill_shipSorting), and the orders sorted by it.
    /// </summary>
    public class ShipSortingService : IShipSortingService, IServiceBase
    {
        private readonly IShipSortingDao _dao;

        public ShipSortingService(IShipSortingDao dao)
        {
            this._dao = dao;
        }

        public IList<Bill_shipSorting> GetShipSortings()
        {
            return _dao.GetShipSortings();
        }

        public IList<Bill_shipSorting> GetShipSortingsByCompanyId(int companyId)
        {
            return _dao.GetShipSortingsByCompanyId(companyId);
        }

        public IList<Bill_shipSorting> GetShipSortingsByLevel(int level)
        {
            return _dao.GetShipSortingsByLevel(level);
        }

        public IList<Bill_shipSorting> GetShipSortingsNotInComapnyId(int companyId)
        {
            return _dao.GetShipSortingsNotInComapnyId(companyId);
        }

        public Bill_shipSorting GetShipSortingsByDistrict(int districtId)
        {
            return _dao.GetShipSortingsByDistrict(districtId);
        }

        public int SelectCount()
        {
            return _dao.SelectCount();
        }

        public int SelectBillCount()
        {
            return _dao.SelectBillCount();
        }

        public IList<Bill_shipSorting> GetShipSortingsByLevelandShipCompanyId(int level, int companyId)
        {
            return _dao.GetShipSortingsByLevelandShipCompanyId(level, companyId);
        }

        public void SaveShipSorting(DistrictEntity entity)
        {
            _dao.SaveShipSorting(entity);
        }

        public void ModifyShipSorting(string districtids, string shipCompany, int shipCompanyId, int level)
        {
            _dao.ModifyShipSorting(districtids, shipCompany, shipCompanyId, level);
        }

        public void ModifyShipSorting(string districtids)
        {
            _dao.ModifyShipSorting(districtids);
        }

        public IList<Bill_shipSorting> GetShipSortingGroupByShipCompanyId()
        {
            return _dao.GetShipSortingGroupByShipCompanyId();
        }

        public void UpdateShipSortingData(int shipcompanyId)
        {
            _dao.UpdateShipSortingData(shipcompanyId);
        }

        public int GetCountByProvinceName(string provinceName)
        {
            return _dao.GetCountByProvinceName(provinceName);
        }

        public IList<Bill_shipSorting> GetCountByCityName(string cityName)
        {
            return _dao.GetCountByCityName(cityName);
        }

        public int GetMaxLevel()
        {
            return _dao.GetMaxLevel();
        }

        /// <summary>
        /// The program's couriers, those with sorting rules and those without (the setting view's courier list, where a courier
        /// without rules gets a new strategy).
        /// </summary>
        public List<Bean> GetCompanyIds()
        {
            List<Bean> data = new List<Bean>();
            foreach (Sys_shipCompany company in ToolServer.BaseData.GetShipCompanyList())
            {
                data.Add(new Bean { Name = company.Name, Value = company.Id.ToString() });
            }
            return data;
        }

        public IList<Bill_shipSorting> GetShipSortingsWhereCompanyIsEmpty()
        {
            return _dao.GetShipSortingsWhereCompanyIsEmpty();
        }

        public DataTable GetDistrictIdAndCompanyId()
        {
            return _dao.GetDistrictIdAndCompanyId();
        }

        public DataTable GetOrderInfoBySysId(int sysId)
        {
            return _dao.GetOrderInfoBySysId(sysId);
        }

        public void UpdateOrderCompanyId(int sysId, int companyId, string orderCode)
        {
            _dao.UpdateOrderCompanyId(sysId, companyId, orderCode);
        }

        public IList<Bill_shipSorting> GetAllShipSortings()
        {
            return _dao.GetAllShipSortings();
        }

        public void DeleteShipSorting()
        {
            _dao.DeleteShipSorting();
        }

        public void SaveShipSortingByImport(Bill_shipSorting ship)
        {
            _dao.SaveShipSortingByImport(ship);
        }

        public void UpdateOrderCompanyId(int sysId)
        {
            _dao.UpdateOrderCompanyId(sysId);
        }

        public int GetCountByProvinceName(string provinceName, int sysid)
        {
            return _dao.GetCountByProvinceName(provinceName, sysid);
        }

        public int GetMaxLevel(int sysid)
        {
            return _dao.GetMaxLevel(sysid);
        }

        public IList<Bill_shipSorting> GetCountByCityName(string cityName, int sysid)
        {
            return _dao.GetCountByCityName(cityName, sysid);
        }

        public bool SaveSort(IList<Bill_shipSorting> Arrlist, int shipcompanyid, string shipcompany, int sysid)
        {
            return _dao.SaveSort(Arrlist, shipcompanyid, shipcompany, sysid);
        }

        public DataTable GetDistrictIdAndCompanyId(int sysid)
        {
            return _dao.GetDistrictIdAndCompanyId(sysid);
        }

        public IList<Bill_shipSorting> GetShipSortingsByCompanyId(int companyId, int sysid)
        {
            return _dao.GetShipSortingsByCompanyId(companyId, sysid);
        }

        /// <summary>
        /// Sorts the platform's waiting orders again: each order takes the courier of its receiver district's rule, or none.
        /// </summary>
        public void ChangeSysOrderBuyerIMType(int sysid)
        {
            Dictionary<int, int> companyByDistrict = new Dictionary<int, int>();
            foreach (DataRow dr in _dao.GetDistrictIdAndCompanyId(sysid).Rows)
            {
                companyByDistrict[DataConvert.ToInt(dr["tid"])] = DataConvert.ToInt(dr["shipcompanyid"]);
            }
            const int pageSize = 500;
            for (int page = 1; ; page++)
            {
                IList<Bill_orders> orders = _dao.GetOrderInfoBySysId(sysid, pageSize, page);
                foreach (Bill_orders order in orders)
                {
                    int companyId;
                    companyByDistrict.TryGetValue(order.Receiverdistrictid, out companyId);
                    if (order.Buyerimtype != companyId)
                    {
                        _dao.UpdateOrderCompanyId(sysid, companyId, order.Ordercode);
                    }
                }
                if (orders.Count < pageSize)
                {
                    break;
                }
            }
        }

        public int SelectCount(int sysid)
        {
            return _dao.SelectCount(sysid);
        }

        public IList<Bill_shipSorting> GetAllShipSortings(int sysid)
        {
            return _dao.GetAllShipSortings(sysid);
        }

        /// <summary>
        /// Keeps the imported rules under the given platform.
        /// </summary>
        public void SaveImportData(IList<Bill_shipSorting> list, int sysid)
        {
            foreach (Bill_shipSorting ship in list)
            {
                ship.SysId = sysid;
                _dao.SaveShipSortingByImport(ship);
            }
        }

        /// <summary>
        /// Removes a courier's rules of one platform, through the dao's save, where a rule marked with SysId -1 is removed.
        /// </summary>
        public void DeleteSort(int shipcompanyid, int sysid)
        {
            IList<Bill_shipSorting> rules = _dao.GetShipSortingsByCompanyId(shipcompanyid, sysid);
            List<Bill_shipSorting> removed = new List<Bill_shipSorting>();
            foreach (Bill_shipSorting rule in rules)
            {
                removed.Add(new Bill_shipSorting { Districtid = rule.Districtid, SysId = -1 });
            }
            _dao.SaveSort(removed, shipcompanyid, string.Empty, sysid);
        }

        public IList<Bill_shipSorting> GetCountByNotCityName(string cityName, int Companyid, int sysid)
        {
            return _dao.GetCountByNotCityName(cityName, Companyid, sysid);
        }

        public int GetCountByNotProvinceName(string provinceName, int Companyid, int sysid)
        {
            return _dao.GetCountByNotProvinceName(provinceName, Companyid, sysid);
        }

        public IList<Bill_shipSorting> GetShipSortingGroupByShipCompanyId(int sysid)
        {
            return _dao.GetShipSortingGroupByShipCompanyId(sysid);
        }

        public void AddDefauleData(int sysId)
        {
            _dao.AddDefauleData(sysId);
        }
    }
}
