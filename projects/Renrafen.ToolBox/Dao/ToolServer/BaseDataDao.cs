/*
 * Reads shared reference data (enum items, addresses, districts and shipping companies) for
 * several systems, and maps an item from one system to its counterpart in another through relation
 * tables. Address and enum lookups filter two DataTables that are loaded once per instance and
 * then kept. Each table holds only non-deleted rows for the system ids that GetSysIdsWhichInUse
 * gathers. The remaining lookups query the database on every call. GetLastUpdateTime and
 * UpdateLastUpdateTime read and write a per-table timestamp record.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.DataUtil;
using Renrafen.DataUtil.Sql;
using System.Data;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.IDao.ToolServer;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.Dao.ToolServer
{
    internal class BaseDataDao : BaseDao, IBaseDataDao
    {
        #region  私有

        /// <summary>
        /// Comma-joined ids of non-deleted systems, filled on first use; an empty result is not
        /// cached, so the query runs again on the next call.
        /// </summary>
        private string _sysIds = string.Empty;

        private string GetSysIdsWhichInUse()
        {
            // The ids come from Sys_sysInfo rows with del=0, ordered by id, and are joined without
            // quotes so the list can be spliced as-is into an SQL in (...) clause.
            if (string.IsNullOrEmpty(_sysIds))
            {
                string whereStr = "del=0";
                object[] parm = new object[] { 0};
                IList<Sys_sysInfo> sysInfos = Session.GetEntityListByWhere<Sys_sysInfo>(whereStr, parm, "id");
                _sysIds = Sys_sysInfo.ConnectValuesWithChar(sysInfos, "id", WrapCharType.NoneQuotationMark, false);
            }

            return _sysIds;
        }

        /// <summary>
        /// Cached address rows, loaded on first access and kept for the life of this instance, so
        /// database changes made after loading are not seen by the in-memory lookups that read this
        /// table.
        /// </summary>
        private DataTable _addressDt = null;

        /// <summary>
        /// 获取平台地址表
        /// </summary>
        private DataTable AddressDt
        {
            get
            {
                if (_addressDt == null)
                {
                    string sysIds = GetSysIdsWhichInUse();
                    string whereStr = "del=0";
                    // With no system ids the filter stays del=0, and every non-deleted address row
                    // is loaded regardless of system.
                    if (!string.IsNullOrEmpty(sysIds))
                    {
                        whereStr += " and sysid in (" + sysIds + ")";
                    }
                    _addressDt = Session.GetDataTable<Sys_sysAddress>(whereStr, null);
                }
                return _addressDt;
            }
        }

        /// <summary>
        /// Cached enum item rows, loaded and kept the same way as the address table, with the same
        /// fallback when no system ids exist.
        /// </summary>
        private DataTable _enumDt = null;

        /// <summary>
        /// 获取平台枚举表
        /// </summary>
        private DataTable EnumDt
        {
            get
            {
                if (_enumDt == null)
                {
                    string sysIds = GetSysIdsWhichInUse();
                    string whereStr = "del=0";
                    if (!string.IsNullOrEmpty(sysIds))
                    {
                        whereStr += " and sysid in (" + sysIds + ")";
                    }

                    _enumDt = Session.GetDataTable<Sys_sysEnumItem>(whereStr, null);
                }
                return _enumDt;
            }
        }

        #endregion

        #region IBaseDataDao 成员

        public IList<Sys_sysEnumItem> GetEnumItemByCode(int sysId, string enumCode)
        {
            // Filters the cached enum table in memory with DataTable.Select; for example, sysId 3
            // and code X give the filter sysid=3 and enumTypeCode='X', with the code first passed
            // through DbUtil.OerateSpecialChar. The matched rows go through GetNewDt before
            // conversion to entities.
            DataTable dt = EnumDt;
            DataRow[] drs = dt.Select("sysid="+sysId.ToString()+" and enumTypeCode='"+DbUtil.OerateSpecialChar(enumCode)+"'");
            DataTable newDt = GetNewDt(dt, drs);
            return Sys_sysEnumItem.TransDataTableToEntityList(newDt);
        }

        public IList<Sys_sysEnumItem> ConvertEnumItemToOtherSys(string enumCode, int sysId, string enumItemValue, int otherSysId)
        {
            // Maps an enum value from sysId to otherSysId. e1 is the source item (system, code,
            // value), r2 links it to a shared enumItemId, and r1 links that same shared id to item
            // e in the target system. Placeholders fill in order, so {0} is otherSysId and {3} is
            // sysId. Several target items linked to one shared id are all returned.
            string sql = @"select e.* from sys_sysEnumItem e
                    inner join sys_enumitemRel r1 on r1.sysEnumItemId=e.id and r1.del=0
                    inner join sys_enumitemRel r2 on r1.enumItemId=r2.enumItemId and r2.del=0
                    inner join sys_sysEnumItem e1 on r2.sysEnumItemId=e1.id and e1.del=0
                    where e.sysid={0} and e1.enumTypeCode={1} and e1.[value]={2} and e1.sysId={3}";
            DataTable dt = Session.GetDataTable(sql,new object[] {otherSysId,enumCode,enumItemValue,sysId});
            return Sys_sysEnumItem.TransDataTableToEntityList(dt);
        }

        public    Sys_sysDistrict GetDistrictByCode(int sysId, string districtCode)
        {
            string whereStr = string.Empty;
            object[] parm = null;

            // Exact code match within the system; only the first matching non-deleted district is
            // returned.
            whereStr = "sysid={0} and districtcode={1} and del=0";
            parm = new object[] { sysId, districtCode };
        
            return Session.GetFristEntityByWhere<Sys_sysDistrict>(whereStr, parm);
        }

        public IList<Sys_sysDistrict> GetDistrictByParentName(int sysId, string parentDistrictName)
        {
            string whereStr = string.Empty;
            object[] parm = null;

            // An empty parent name selects the system's top-level districts (parentId=0);
            // otherwise the parent column is matched as a contains pattern, so 'Lake' also matches
            // 'West Lake'.
            if (string.IsNullOrEmpty(parentDistrictName))
            {
                whereStr = "sysid={0} and del=0 and parentId=0";
                parm = new object[] { sysId };
            }
            else
            {
                whereStr = "sysid={0} and parent like '%" + DbUtil.OerateSpecialChar(parentDistrictName) + "%' and del=0";
                parm = new object[] { sysId};
            }

            return Session.GetEntityListByWhere<Sys_sysDistrict>(whereStr, parm);
        }

        public IList<Sys_district> GetDistrictByParentLorraroName(string lorraroParentDistrictName)
        {
            string whereStr = string.Empty;
            object[] parm = null;

            // Same two cases as GetDistrictByParentName, but over the shared Sys_district table,
            // with no system filter and no parameters.
            if (string.IsNullOrEmpty(lorraroParentDistrictName))
            {
                whereStr = "del=0 and parentId=0";
                parm = null;
            }
            else
            {
                whereStr = "parent like '%" + DbUtil.OerateSpecialChar(lorraroParentDistrictName) + "%' and del=0";
                parm = null;
            }

            return Session.GetEntityListByWhere<Sys_district>(whereStr, parm);
        }

        public Sys_sysDistrict GetDistrictByName(int sysId, string districtName)
        {
            string whereStr = string.Empty;
            object[] parm = null;
            // Contains match on the name; when several districts match, only the first one is
            // returned, while GetDistrictListByName returns them all.
            whereStr = "sysid={0} and district like '%" + DbUtil.OerateSpecialChar(districtName) + "%' and del=0";
            parm = new object[] { sysId };

            return Session.GetFristEntityByWhere<Sys_sysDistrict>(whereStr, parm);
        }

        public IList<Sys_sysDistrict> GetDistrictWhereSql(string sqlwhere,params object[] parm)
        {
            // The caller's where text and parameters pass through unchanged, with no del or system
            // condition added.
            return Session.GetEntityListByWhere<Sys_sysDistrict>(sqlwhere, parm);
        }

        public IList<Sys_sysDistrict> GetDistrictListByName(int sysId, string districtName)
        {
            string whereStr = string.Empty;
            object[] parm = null;
            whereStr = "sysid={0} and district like '%" + DbUtil.OerateSpecialChar(districtName) + "%' and del=0";
            parm = new object[] { sysId };

            return Session.GetEntityListByWhere<Sys_sysDistrict>(whereStr, parm);
        }

        public IList<Sys_sysDistrict> GetDistrictByParentId(int sysId, int parentId)
        {
            string whereStr = string.Empty;
            object[] parm = null;
            whereStr = "sysid={0} and parentId={1} and del=0";
            parm = new object[] { sysId, parentId};

            return Session.GetEntityListByWhere<Sys_sysDistrict>(whereStr, parm);

        }


        public Sys_sysDistrict GetDistrictById(int districtId)
        {
            string whereStr = string.Empty;
            object[] parm = null;
            // Matches on id alone, with no del or sysid condition.
            whereStr = "id={0}";
            parm = new object[] { districtId };

            return Session.GetFristEntityByWhere<Sys_sysDistrict>(whereStr, parm);
        }

        public Sys_district GetDistrictByLorraroCode(string lorraroDistrictCode)
        {
            string whereStr = string.Empty;
            object[] parm = null;
            // Matches the shared district code alone, with no del condition.
            whereStr = "districtCode={0}";
            parm = new object[] { lorraroDistrictCode };

            return Session.GetFristEntityByWhere<Sys_district>(whereStr, parm);
        }

        public IList<Sys_sysDistrict> ConvertDistrictToSysId(string lorraroDistrictCode,int sysId)
        {
            // Maps a shared district code to the target system's districts: d is the shared row,
            // r1 links it to system rows s, and only non-deleted rows and links count. Several
            // rows come back when several system districts link to the same shared district.
            string sql = @"select s.* from sys_sysdistrict s
                inner join sys_districtRel r1 on r1.sys_sysDistrict_id=s.id and r1.del=0
                inner join sys_district d on r1.sys_district_id=d.id and d.del=0
                where s.del=0 and d.districtCode={0} and s.sysid={1}";
            DataTable dt = Session.GetDataTable(sql,new object[] {lorraroDistrictCode,sysId});
            return Sys_sysDistrict.TransDataTableToEntityList(dt);
        }

        public void InsertToSysDistrict(Sys_sysDistrict district)
        {
            // Inserts or updates by key. Any failure is caught and only a fixed message is logged,
            // so the caller gets no exception and cannot tell whether the row was saved.
            try
            {
                Session.InsertOrUpdateByKey(district);

            }
            catch (Exception)
            {
                Log.WriteLog("添加拼多多地址库失败");
             
            }
           
        }

        public int GetMaxCountBySysDistrict()
        {
            // Returns the highest id in sys_sysdistrict, not a row count.
            string sql = "select max(id) from  sys_sysdistrict";
            return Session.ExecuteScalarToInt(sql);
        }

        public IList<Sys_sysShipCompany> GetSysShipCompanyInfo(int sysId)
        {
            string whereStr = "sysid={0} and del=0";
            object[] parm = new object[] { sysId };

            return Session.GetEntityListByWhere<Sys_sysShipCompany>(whereStr, parm);
        }

        /// <summary>
        /// Queries the database directly rather than the cached address table, so rows added after
        /// the cache loaded are found here.
        /// </summary>
        public   Sys_sysAddress GetAddressBySysIdAndCode(int sysId, string addressCode)
        {
            string whereStr = "sysid={0} and addrCode={1} and del=0";
            object[] parm = new object[] { sysId, addressCode };

            return Session.GetFristEntityByWhere<Sys_sysAddress>(whereStr, parm);
        }

        public    Sys_sysAddress GetAddressBySysIdAndName(int sysId, string addressName)
        {
            // A null or empty name returns null without touching the cache.
            if (string.IsNullOrEmpty(addressName))
            {
                return null;
            }

            DataTable dt = AddressDt;
            // Exact name match in the cached table. Only the first matching row is converted, so
            // duplicate names resolve to whichever row DataTable.Select returns first.
            DataRow[] drs = dt.Select("sysid=" + sysId.ToString()+" and address='"+DbUtil.OerateSpecialChar(addressName)+"'");
            if (drs.Length == 0)
            {
                return null;
            }

            DataTable newDt = GetNewDt(dt, drs[0]);
            IList<Sys_sysAddress> addrList = Sys_sysAddress.TransDataTableToEntityList(newDt);
            if (addrList.Count > 0)
            {
                return addrList[0];
            }

            return null;
        }

        public  IList<Sys_sysAddress> GetAddressBySysIdAndParentCode(int sysId, string parentCode)
        {
            // The parent code is resolved to its row id in the cached table, then that row's
            // children are listed. An empty or unknown code leaves parentId at 0, so the call
            // returns the system's top-level addresses rather than an empty list.
            int parentId = 0;
            if (!string.IsNullOrEmpty(parentCode))
            {
                DataTable dt = AddressDt;
                DataRow[] drs = dt.Select("sysid=" + sysId.ToString() + " and addrCode='" + DbUtil.OerateSpecialChar(parentCode) + "'");
                if (drs.Length > 0)
                {
                    parentId = DataConvert.ToInt(drs[0]["id"]);
                }
            }

            return GetAddressBySysIdAndParentId(sysId, parentId);
        }

        public    IList<Sys_sysAddress> GetAddressBySysIdAndParentId(int sysId, int parentId)
        {
            DataTable dt = AddressDt;
            // In-memory filter of the cached table by system and parent id.
            DataRow[] drs = dt.Select("sysid=" + sysId.ToString() + " and parentId=" + parentId.ToString());
            DataTable newDt = GetNewDt(dt, drs);
            return Sys_sysAddress.TransDataTableToEntityList(newDt);
        }

        public   string GetEnumItemName(int sysId, string enumCode, string enumValue)
        {
            DataTable dt = EnumDt;
            // Matches system, code and value exactly in the cached table; an unmatched triple
            // yields string.Empty, never null.
            DataRow[] drs = dt.Select("sysid=" + sysId.ToString() + " and enumTypeCode='" + DbUtil.OerateSpecialChar(enumCode) + "' and value='" + DbUtil.OerateSpecialChar(enumValue) + "'");
            if (drs.Length > 0)
            {
                return DataConvert.ToString(drs[0]["enumItemName"]);
            }

            return string.Empty;
        }

        public   Sys_sysAddress ConvertAddressToOtherSys(int sysId, string addressCode, bool isProvince, int otherSysId)
        {
            // Source and target rows must both sit at the same level: 3 when isProvince is true, 4
            // otherwise. For example, isProvince false binds 4 to both {3} and {4}. The join
            // passes through a shared addrId, and only the first mapped row (or null) is returned.
            int addressLevel = 4;
            if (isProvince)
            {
                addressLevel = 3;
            }
            string sql = @"select a.* from sys_sysAddress a
                        inner join sys_addressRel r1 on r1.sysAddrId=a.id and r1.del=0
                        inner join sys_addressRel r2 on r1.addrId=r2.addrId and r2.del=0
                        inner join sys_sysAddress a1 on a1.id=r2.sysAddrId and a1.del=0
                        where a1.sysid={0} and a1.addrCode={1} and a.sysid={2} and a1.levels={3} and a.levels={4}";

            DataTable dt = Session.GetDataTable(sql,new object[]{sysId,addressCode,otherSysId,addressLevel,addressLevel});
            IList<Sys_sysAddress> addrList = Sys_sysAddress.TransDataTableToEntityList(dt);
            if (addrList.Count > 0)
            {
                return addrList[0];
            }

            return null;
        }

        public   IList<Sys_shipCompany> GetShipCompanyList()
        {
            string whereStr = "del=0";
            return Session.GetEntityListByWhere<Sys_shipCompany>(whereStr, null);
        }

        public   Sys_shipCompany GetShipCompanyById(int shipCompanyId)
        {
            return Session.GetEntityByKey<Sys_shipCompany>(shipCompanyId);
        }

        public    Sys_shipCompany ConvertShipCompanyBySysIdAndName(int sysId, string shipCompanyName)
        {
            // Finds the shared shipping company in two steps: first through the system's own
            // company names, matched as contains and linked by the relation table, then by a
            // contains match on the shared names.
            string sql = @"select c.* from sys_shipCompany c
                            inner join sys_shipCompanyRel r on c.id=r.shipCompanyId and r.del=0
                            inner join sys_sysShipCompany s on s.id=r.sysShipCompanyId and s.del=0
                            where s.sysid={0} and s.name like '%" + DbUtil.OerateSpecialChar(shipCompanyName) + "%' and c.del=0";
            DataTable dt = Session.GetDataTable(sql,new object[] {sysId});
            IList<Sys_shipCompany> shipList = Sys_shipCompany.TransDataTableToEntityList(dt);
            if (shipList.Count <= 0)
            {
                // Fallback when nothing is mapped: the shared table is searched by name directly,
                // returning the first hit or null.
                sql = "select * from sys_shipCompany where del=0 and name like '%" + DbUtil.OerateSpecialChar(shipCompanyName) + "%'";
                dt = Session.GetDataTable(sql, null);
                shipList = Sys_shipCompany.TransDataTableToEntityList(dt);
                if (shipList.Count <= 0)
                {
                    return null;
                }

                return shipList[0];
            }
            else
            {
                // With several mapped companies, the method prefers one whose shared name contains
                // the searched text, ignoring case. Searching 'exp' with mapped names 'Alpha' and
                // 'Beta Express' returns 'Beta Express'; if none contains the text, the first row
                // is used.
                if(shipList.Count>1)
                {
                    for (int i = 0; i < shipList.Count; i++)
                    {
                        if(string.IsNullOrEmpty(shipList[i].Name))
                        {
                            continue;
                        }

                        if(shipList[i].Name.IndexOf(shipCompanyName,StringComparison.OrdinalIgnoreCase)<0)
                        {
                            continue;
                        }

                        return shipList[i];
                    }
                }

                return shipList[0];
            }
        }

        public    Sys_sysShipCompany ConvertShipCompanyBySysId(int shipCompanyId, int sysId)
        {
            // Reverse mapping from a shared company id to the system's own company; the joins
            // carry no del conditions, and only the first row is returned.
            string sql = @"select s.* from sys_sysShipCompany s
                            inner join sys_shipCompanyRel r on s.id=r.sysShipCompanyId
                            where r.shipCompanyId={0} and s.sysId={1}";
            DataTable dt = Session.GetDataTable(sql,new object[]{shipCompanyId,sysId});
            IList<Sys_sysShipCompany> shipList = Sys_sysShipCompany.TransDataTableToEntityList(dt);
            if (shipList.Count <= 0)
            {
                return null;
            }

            return shipList[0];
        }

        public   DateTime GetLastUpdateTime(string tableName)
        {
            // Picks the newest record (highest id) of data type 1 for the table. With no record
            // the method returns 1 January 2000; the DateTime.Now initial value is overwritten in
            // both branches.
            string whereStr = "dataType={0} and tableName={1} order by id desc";
            object[] parm = new object[] { 1, tableName };
            Sys_dataUpdateInfo updateInfo = Session.GetFristEntityByWhere<Sys_dataUpdateInfo>(whereStr, parm);
            DateTime lastDate = DateTime.Now;
            if (updateInfo == null)
            {
                lastDate = new DateTime(2000, 1, 1);
            }
            else
            {
                lastDate = updateInfo.Updatetime;
            }

            return lastDate;
        }

        public   void UpdateLastUpdateTime(string tableName, DateTime lastUpdateTime)
        {
            string whereStr = "dataType={0} and tableName={1} order by id desc";
            object[] parm = new object[] { 1, tableName };
            // Uses the same lookup as GetLastUpdateTime, so the newest record for the table is the
            // one changed; a new data type 1 record is inserted only when none exists yet.
            Sys_dataUpdateInfo updateInfo = Session.GetFristEntityByWhere<Sys_dataUpdateInfo>(whereStr, parm);

            if (updateInfo == null)
            {
                updateInfo = new Sys_dataUpdateInfo();
                updateInfo.Datatype = 1;
                updateInfo.Tablename = tableName;
                updateInfo.Updatetime = lastUpdateTime;
                Session.Insert(updateInfo);
            }
            else
            {
                updateInfo.Updatetime = lastUpdateTime;
                Session.UpdateByKey(updateInfo);
            }
        }

        public    Sys_shipCompany ConvertShipCompanyBySysIdAndValue(int sysId, string sysShipCompanyValue)
        {
            // Like ConvertShipCompanyBySysIdAndName, but with an exact match on the system
            // company's value and no fallback: no mapping gives null, and several mappings give
            // the first.
            string sql = @"select c.* from sys_shipCompany c
                            inner join sys_shipCompanyRel r on c.id=r.shipCompanyId and r.del=0
                            inner join sys_sysShipCompany s on s.id=r.sysShipCompanyId and s.del=0
                            where s.sysid={0} and s.value = '" + DbUtil.OerateSpecialChar(sysShipCompanyValue) + "' and c.del=0";
            DataTable dt = Session.GetDataTable(sql, new object[] { sysId });
            IList<Sys_shipCompany> shipList = Sys_shipCompany.TransDataTableToEntityList(dt);
            if (shipList.Count <= 0)
            {
                return null;
            }

            return shipList[0];
        }

        #endregion
    }
}
