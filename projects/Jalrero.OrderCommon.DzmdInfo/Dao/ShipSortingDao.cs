/*
 * Reads and writes the bill_shipSorting table, where each row ties a district (province, city,
 * area, districtid) under a sysid to a courier company id, a company name and a priority level; it
 * also updates order rows in per-sysid databases. Most queries go through the inherited Session,
 * while the order methods open the given sysid's session through SessionHelper. A row with level
 * 0, company id 0 and an empty name is an unassigned district: SaveShipSorting creates such rows,
 * ModifyShipSorting(string) and UpdateShipSortingData return rows to that state, and the level<>0
 * queries leave them out. Several methods without a sysid argument are fixed to sysid 1, while
 * others cover every sysid. GetCompanyIds() and GetDistrictIdAndCompanyId() switch to the SysId
 * property once it holds 0 or more.
 */
using System;
using System.Collections.Generic;
using Jalrero.OrderCommon.DzmdInfo.IDao;
using Renrafen.DataUtil;
using Jalrero.OrderCommon.DzmdInfo.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using System.Data;
using System.Globalization;
using Jalrero.OrderCommon.Common;
using Renrafen.CommonUtil;

namespace Jalrero.OrderCommon.DzmdInfo.Dao
{
    public class ShipSortingDao : CommonBaseDao, IShipSortingDao
    {

        /// <summary>
        /// -1 means unset. GetCompanyIds() and GetDistrictIdAndCompanyId() use it as their sysid
        /// only when it is 0 or more, and fall back to sysid 1 otherwise. No other method reads it.
        /// </summary>
        private int _sysid = -1;
        public int SysId
        {
            get
            {
                return _sysid;
            }
            set
            {
                _sysid = value;
            }
        }


        public int SelectCount()
        {
            // Counts rows that have a courier level, across every sysid. Rows at level 0 are left
            // out.
            string sql = "select count(*) from bill_shipSorting where level <> 0";

            return DataConvert.ToInt(this.Session.ExecuteScalar(sql));
        }

        public int SelectCount(int sysid)
        {
            // Unlike the parameterless overload, this counts every row of the sysid, level-0 rows
            // included.
            string sql = "select count(*) from bill_shipSorting where  sysid=" + sysid;
                
            return DataConvert.ToInt(this.Session.ExecuteScalar(sql));
        }




        public int SelectBillCount()
        {
            // Counts all rows of every sysid, with no level filter.
            string sql = "select count(*) from bill_shipSorting";

            return DataConvert.ToInt(this.Session.ExecuteScalar(sql));
        }


        /// <summary>
        /// 获得某个省份需处理的地区数
        /// </summary>
        /// <param name="provinceName"></param>
        /// <returns></returns>
        public int GetCountByProvinceName(string provinceName)
        {
            // Fixed to sysid 1 and to rows with a nonzero level, so the province's unassigned
            // districts are not counted.
            string sql = "select count(*) from bill_shipSorting where sysid=1 and level<>0 and province='" + EscapeSql(provinceName) + "'";

            return DataConvert.ToInt(this.Session.ExecuteScalar(sql));
        }

        /// <summary>
        /// 获得某个省份需处理的地区数
        /// </summary>
        /// <param name="provinceName"></param>
        /// <returns></returns>
        public int GetCountByProvinceName(string provinceName, int sysid)
        {
            string sql = "select count(*) from bill_shipSorting where sysid=" + sysid.ToString() + " and level<>0 and province='" + EscapeSql(provinceName) + "'";

            return DataConvert.ToInt(this.Session.ExecuteScalar(sql));
        }

        /// <summary>
        /// 获得某个省份需处理的地区数
        /// </summary>
        /// <param name="provinceName"></param>
        /// <returns></returns>
        public int GetCountByNotProvinceName(string provinceName,int Companyid,int sysid)
        {
            // Counts the province's leveled rows in that sysid whose company differs from
            // Companyid. For example, if the province's districts are held by companies 3, 3 and
            // 7, a Companyid of 3 gives 1.
            string sql = "select count(*) from bill_shipSorting where sysid=" + sysid.ToString() + " and level<>0 and  shipCompanyid !=" + Companyid + " and  province='" + EscapeSql(provinceName) + "'";

            return DataConvert.ToInt(this.Session.ExecuteScalar(sql));
        }

        /// <summary>
        /// 当前最大的级别
        /// </summary>
        /// <returns></returns>
        public int GetMaxLevel()
        {
            // Takes the highest level over every sysid, not only sysid 1.
            string sql = "select max(level) from bill_shipSorting";

            return DataConvert.ToInt(this.Session.ExecuteScalar(sql));
        }

        /// <summary>
        /// 当前最大的级别
        /// </summary>
        /// <returns></returns>
        public int GetMaxLevel(int sysid)
        {
            string sql = "select max(level) from bill_shipSorting where sysid=" + sysid.ToString();

            return DataConvert.ToInt(this.Session.ExecuteScalar(sql));
        }

        /// <summary>
        /// 获得某个城市需处理的地区数
        /// </summary>
        /// <param name="cityName"></param>
        /// <returns></returns>
        public IList<Bill_shipSorting> GetCountByCityName(string cityName)
        {
            // Returns the matching rows rather than a number; the count is the list's Count.
            return this.Session.GetEntityListByWhere<Bill_shipSorting>("sysid=1 and level<>0 and city='" + EscapeSql(cityName) + "'");
        }

        /// <summary>
        /// 获得某个城市需处理的地区数
        /// </summary>
        /// <param name="cityName"></param>
        /// <returns></returns>
        public IList<Bill_shipSorting> GetCountByCityName(string cityName, int sysid)
        {
            return this.Session.GetEntityListByWhere<Bill_shipSorting>("sysid=" + sysid.ToString() + " and level<>0 and city='" + EscapeSql(cityName) + "'");
        }

        /// <summary>
        /// 获得某个城市需处理的地区数
        /// </summary>
        /// <param name="cityName"></param>
        /// <returns></returns>
        public IList<Bill_shipSorting> GetCountByNotCityName(string cityName, int Companyid, int sysid)
        {
            // Same filter as GetCountByNotProvinceName, applied to a city and returning the rows
            // themselves.
            return this.Session.GetEntityListByWhere<Bill_shipSorting>("sysid=" + sysid.ToString() + " and level<>0 and  shipCompanyid !=" + Companyid + " and  city='" + EscapeSql(cityName) + "'");
        }


        /// <summary>
        /// 根据优先级查找地区
        /// </summary>
        /// <param name="level"></param>
        /// <returns></returns>
        public IList<Bill_shipSorting> GetShipSortingsByLevel(int level)
        {
            // Fixed to sysid 1. A level of 0 returns the unassigned districts.
            return this.Session.GetEntityListByWhere<Bill_shipSorting>("level={0} and sysid=1", level);
        }

        /// <summary>
        /// 根据级别或者配送公司获得配送策略
        /// </summary>
        /// <param name="level"></param>
        /// <param name="companyId"></param>
        /// <returns></returns>
        public IList<Bill_shipSorting> GetShipSortingsByLevelandShipCompanyId(int level, int companyId)
        {
            // The OR is grouped so that the sysid=1 filter applies to both the level and the
            // company match.
            return this.Session.GetEntityListByWhere<Bill_shipSorting>("(level={0} or shipCompanyId={1}) and sysid=1", level, companyId);
        }

        /// <summary>
        /// 获得配送策略
        /// </summary>
        /// <returns></returns>
        public IList<Bill_shipSorting> GetShipSortings()
        {
            // Lists every assigned district of sysid 1; level-0 rows are skipped.
            return this.Session.GetEntityListByWhere<Bill_shipSorting>("sysid=1 and level <> 0");
        }


        public IList<Bill_shipSorting> GetShipSortingsByCompanyId(int companyId, int sysid)
        {
            // Both values are formatted into the string here, so no parameters are passed.
            return this.Session.GetEntityListByWhere<Bill_shipSorting>(String.Format("shipCompanyId={0} and sysid={1}", companyId, sysid), null);
        }

        /// <summary>
        /// 根据配送公司获得配置
        /// </summary>
        /// <param name="companyId"></param>
        /// <returns></returns>
        public IList<Bill_shipSorting> GetShipSortingsByCompanyId(int companyId)
        {
            return this.Session.GetEntityListByWhere<Bill_shipSorting>("shipCompanyId={0} and sysid=1", companyId);
        }

        /// <summary>
        /// 根据配送公司获得配置
        /// </summary>
        /// <param name="companyId"></param>
        /// <returns></returns>
        public IList<Bill_shipSorting> GetShipSortingsNotInComapnyId(int companyId)
        {
            // Also returns the unassigned rows of sysid 1, whose company id is 0, unless companyId
            // is itself 0.
            return this.Session.GetEntityListByWhere<Bill_shipSorting>("shipCompanyId <> {0} and sysid=1", companyId);
        }

        /// <summary>
        /// 根据地区编号查找地市区配送实体
        /// </summary>
        /// <param name="districtId"></param>
        /// <returns></returns>
        public Bill_shipSorting GetShipSortingsByDistrict(int districtId)
        {
            // Takes the first row found for the district in sysid 1.
            return this.Session.GetFristEntityByWhere<Bill_shipSorting>("districtid={0} and sysid=1", districtId);
        }

        /// <summary>
        /// 保存配送按规
        /// </summary>
        /// <param name="entity"></param>
        public void SaveShipSorting(DistrictEntity entity)
        {
            try
            {
                // Adds the district to sysid 1 as unassigned: level 0, an empty company name and
                // company id 0.
                string sql = "insert into bill_shipSorting(province,city,area,districtid,sysId,level,shipCompany,shipCompanyId)values('"
                    + EscapeSql(entity.province) + "','" + EscapeSql(entity.city) + "','"
                    + EscapeSql(entity.area) + "'," + entity.districtId
                    + ",1,0,'',0)";
                this.Session.ExecuteNonQuery(sql);
            }
            catch (Exception ex)
            {
                // Failures are only logged, so the caller cannot tell whether the row was added.
                Log.WriteLog("往数据表bill_shipSorting中添加基础数据出错:" + ex.Message);
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        public void ModifyShipSorting(string districtids, string shipCompany, int shipCompanyId, int level)
        {
            try
            {
                // ToIdList turns districtids into a plain integer list, so "'12', 34" becomes
                // 12,34. It throws on a part that is not a number, and that exception lands in the
                // catch below, where it is only logged.
                string sql = "update bill_shipSorting set shipCompany='" + EscapeSql(shipCompany) + "',shipCompanyId=" +
                    shipCompanyId + ",level=" + level +
                    " where districtid  in (" + ToIdList(districtids) + ") and sysid=1";
                this.Session.ExecuteNonQuery(sql);
            }
            catch (Exception ex)
            {
                Log.WriteLog("修改bill_shipSorting表出错:" + ex.Message);
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        public void ModifyShipSorting(string districtids)
        {
            try
            {
                // Returns the listed sysid 1 districts to the unassigned state. That drops them
                // from the level<>0 queries and makes them subject to the cleanup at the end of
                // AddDefauleData.
                string sql = "update bill_shipSorting set shipCompany='',shipCompanyId=0,level=0 " +
                    "where districtid  in (" + ToIdList(districtids) + ") and sysid=1";
                this.Session.ExecuteNonQuery(sql);
            }
            catch (Exception ex)
            {
                Log.WriteLog("修改bill_shipSorting表出错:" + ex.Message);
            }
        }

        public IList<Bill_shipSorting> GetShipSortingGroupByShipCompanyId()
        {
            // -1 means the overload below adds no sysid filter.
            return GetShipSortingGroupByShipCompanyId(-1);
        }


        public IList<Bill_shipSorting> GetShipSortingGroupByShipCompanyId(int sysid)
        {
            string sql_sysid = string.Empty; 

            // A negative sysid adds no filter, so companies from every sysid are grouped together.
            if (sysid >= 0)
            {
                sql_sysid = " and sysId=" + sysid;
            }


            IList<Bill_shipSorting> list = new List<Bill_shipSorting>();
            // Yields one row per distinct nonzero company id. Each id is then turned into a full
            // entity by a second query.
            string sql = "select shipcompanyid from bill_shipSorting where shipcompanyid<> 0  " + sql_sysid + "  group by shipcompanyid";

            DataTable dt = this.Session.GetDataTable(sql);

            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow item in dt.Rows)
                {
                    int shipcompanyid = DataConvert.ToInt(item["shipcompanyid"]);

                    // This is one extra query per company, and only the first row found for that
                    // company id is kept. A company whose lookup returns null is left out.
                    Bill_shipSorting billship = this.Session.GetFristEntityByWhere<Bill_shipSorting>("shipcompanyid={0}", shipcompanyid);

                    if (billship != null)
                    {
                        list.Add(billship);
                    }

                }

            }
            return list;
        }


        public void UpdateShipSortingData(int shipcompanyId)
        {
            try
            {
                // Returns every sysid 1 district of this company to the unassigned state; the IN
                // list holds just the one id.
                string sql = "update bill_shipSorting set shipCompany='',shipCompanyId=0,level=0 " +
                    "where shipCompanyId  in (" + shipcompanyId + ") and sysid=1";
                this.Session.ExecuteNonQuery(sql);
            }
            catch (Exception ex)
            {
                Log.WriteLog("修改bill_shipSorting表出错:" + ex.Message);
            }
        }


        public IList<Bill_shipSorting> GetShipSortingsWhereCompanyIsEmpty()
        {
            // Matches rows whose company name is empty, which includes the unassigned rows that
            // SaveShipSorting creates.
            return this.Session.GetEntityListByWhere<Bill_shipSorting>("shipcompany='' and sysid=1 ");
        }


        public System.Data.DataTable GetCompanyIds()
        {
            // A SysId of 0 or more overrides the fixed sysid 1 used below.
            if (_sysid >= 0)
            {
                return GetCompanyIds(SysId);
            }

            // Returns the distinct assigned company ids of sysid 1.
            string sql = "select shipCompanyId from bill_shipSorting where shipCompanyId<>0 and  sysid=1  group by shipCompanyId";

            return this.Session.GetDataTable(sql, null);
        }

        /// <summary>
        /// 查找已经配置的配送公司
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable GetCompanyIds(int sysid)
        {
            string sql = "select shipCompanyId from bill_shipSorting where shipCompanyId<>0 and sysid=" + sysid + " group by shipCompanyId";

            return this.Session.GetDataTable(sql, null);
        }

        /// <summary>
        /// 获取地区编号和配送客户表中的配送编号，用于分配地址
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable GetDistrictIdAndCompanyId()
        {
            if (_sysid >= 0)
            {
                return GetDistrictIdAndCompanyId(SysId);
            }

            DataTable dt = new DataTable();

            // Checks INFORMATION_SCHEMA for the table first. If the table is absent, the empty
            // DataTable created above is returned instead of running the query.
            string sql_1 = string.Format("select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_shipSorting'");

            if (this.Session.ExecuteScalarToInt(sql_1, null) > 0)
            {
                // districtid is returned under the name tid, so readers of this table must use
                // that column name.
                string sql = "select districtid as tid,shipcompanyid from bill_shipSorting where sysid=1";

                dt = this.Session.GetDataTable(sql, null);
            }


            return dt;
        }

        /// <summary>
        /// 获取地区编号和配送客户表中的配送编号，用于分配地址
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable GetDistrictIdAndCompanyId(int sysid)
        {
            DataTable dt = new DataTable();

            string sql_1 = string.Format("select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_shipSorting'");

            if (this.Session.ExecuteScalarToInt(sql_1, null) > 0)
            {
                // Same as the sysid 1 query in the overload above, but for the given sysid.
                // Unassigned rows come back with company id 0.
                string sql = "select districtid as tid,shipcompanyid from bill_shipSorting where sysid=" + sysid;

                dt = this.Session.GetDataTable(sql, null);
            }


            return dt;
        }

        /// <summary>
        /// 根据sysid 获取待分拣订单信息
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public System.Data.DataTable GetOrderInfoBySysId(int sysId)
        {
            // Runs against the database of the given sysid, not against this DAO's own Session.
            Session session = SessionHelper.GetSessionBySysId(sysId);

            string sql = "select ordercode,receiverDistrictID,buyerIMType from bill_order where state=1";

            return session.GetDataTable(sql, null);
        }

        public IList<Bill_orders> GetOrderInfoBySysId(int sysId, int pageSize, int pageindex)
        {
            Session session = SessionHelper.GetSessionBySysId(sysId);

            string sql_where = " state=1 ";

            // Sub-system 59 reads state 30 instead of state 1. UpdateOrderCompanyId(int) applies
            // the same rule when it clears the courier.
            if (sysId == 59)
            {
                sql_where = " state=30 ";
            }

            return session.GetEntityListByWhere<Bill_orders>(sql_where, null,
                   new string[] { "id", "ordercode", "receiverDistrictID", "buyerIMType" }, pageindex, pageSize, true);
        }

        /// <summary>
        /// 修改对应订单的配送公司
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="sql"></param>
        public void ChangeOrderBySql(int sysId, IList<string> sql, bool IsTransaction)
        {
            // The statements run on the given sysid's own database, in list order.
            Session session = SessionHelper.GetSessionBySysId(sysId);

            try
            {
                // Without a transaction, statements that already ran stay applied when a later one
                // fails. Errors are logged and rethrown, in either mode.
                if (IsTransaction)
                {
                    session.BeginTransaction();
                }

                foreach (string s in sql)
                {
                    session.ExecuteNonQuery(s);
                }

                if (IsTransaction)
                {
                    session.Commit();
                }
            }
            catch (Exception ex)
            {
                if (IsTransaction)
                {
                    session.Rollback();
                }

                Log.WriteLog("分拣策略修改子平台数据失败! sysid:" + sysId);
                Log.WriteLog(ex);
                throw;
            }

        }

        /// <summary>
        /// 根据订单 修改物流公司
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="companyId"></param>
        /// <param name="orderCode"></param>
        public void UpdateOrderCompanyId(int sysId, int companyId, string orderCode)
        {
            Session session = SessionHelper.GetSessionBySysId(sysId);

            // Writes the company id into buyerIMType for the single order code, which is quoted
            // through EscapeSql.
            string sql = "update bill_order set buyerIMType=" + companyId + " where ordercode='" + EscapeSql(orderCode) + "'";

            session.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 根据sysId 更新订单配送方式为未分配
        /// </summary>
        /// <param name="sysId"></param>
        public void UpdateOrderCompanyId(int sysId)
        {
            Session session = SessionHelper.GetSessionBySysId(sysId);

            // This clears the courier only on orders still waiting to be sorted in that
            // sub-system (state 1, or state 30 for sub-system 59).
            string sql = "update bill_order set buyerIMType=0 where state=" + (sysId == 59 ? 30 : 1);

            session.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 获得分拣数据
        /// </summary>
        /// <returns></returns>
        public IList<Bill_shipSorting> GetAllShipSortings()
        {
            // An empty filter returns every row of every sysid.
            return this.Session.GetEntityListByWhere<Bill_shipSorting>("");
        }

        /// <summary>
        /// 获得分拣数据
        /// </summary>
        /// <returns></returns>
        public IList<Bill_shipSorting> GetAllShipSortings(int sysid)
        {
            return this.Session.GetEntityListByWhere<Bill_shipSorting>(" sysid=" + sysid + " ");
        }



        /// <summary>
        /// 删除该数据库表数据
        /// </summary>
        public void DeleteShipSorting()
        {
            // The existence check lets this run before the table exists, in which case it does
            // nothing. Otherwise it deletes the rows of every sysid.
            string sql_1 = string.Format("select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_shipSorting'");

            if (this.Session.ExecuteScalarToInt(sql_1, null) > 0)
            {
                string sql = "delete from bill_shipSorting";

                this.Session.ExecuteNonQuery(sql);
            }
        }

        public void SaveShipSortingByImport(Bill_shipSorting ship)
        {
            try
            {
                string sql_1 = string.Format("select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_shipSorting'");

                if (this.Session.ExecuteScalarToInt(sql_1, null) > 0)
                {

                    // Inserts the entity as given, with its own sysid, level and company. Unlike
                    // SaveShipSorting, nothing is forced to sysid 1 or level 0.
                    string sql = "insert into bill_shipSorting(province,city,area,districtid,sysId,level,shipCompany,shipCompanyId)values('"
                        + EscapeSql(ship.Province) + "','" + EscapeSql(ship.City) + "','"
                        + EscapeSql(ship.Area) + "'," + ship.Districtid + ","
                        + ship.SysId + "," + ship.Level + ",'" + EscapeSql(ship.ShipCompany) + "'," + ship.ShipCompanyId + ")";
                    this.Session.ExecuteNonQuery(sql);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so the caller is not told that the row
                // failed.
                Log.WriteLog("往数据表bill_shipSorting中导入数据出错:" + ex.Message);
            }
        }

        /// <summary>
        /// Seeds a sysid from sysid 1. When sysId is above 1 and has no rows yet, every sysid 1 row
        /// with a company is copied to it, with levels renumbered per company. Then, whatever sysId
        /// is, the sysid 1 rows whose company id is 0 or less are deleted. Errors are logged, not
        /// rethrown.
        /// </summary>
        public void AddDefauleData(int sysId)
        {
            Session session = Session;

            try
            {
                // sysid 1 is the template and is never seeded from itself. A sysid that already
                // has rows is left as it is.
                if (sysId > 0 && sysId != 1)
                {
                    int billCounts = session.ExecuteScalarToInt(" select count(id) from  bill_shipSorting where  sysid=" + sysId, null);

                    if (billCounts <= 0)
                    {
                        IList<Bill_shipSorting> list = session.GetEntityListByWhere<Bill_shipSorting>("sysid=1 and  shipCompanyId>0", null);
                        if (list != null && list.Count > 0)
                        {
                            // Groups the template rows by company so that each company gets a
                            // single level.
                            Dictionary<int, IList<Bill_shipSorting>> dic = new Dictionary<int, IList<Bill_shipSorting>>();

                            foreach (Bill_shipSorting ship in list)
                            {
                                if (!dic.ContainsKey(ship.ShipCompanyId))
                                {
                                    dic.Add(ship.ShipCompanyId, new List<Bill_shipSorting>());
                                }

                                // Sets the target sysid on the loaded entities in memory only; the
                                // insert below writes sysId directly.
                                ship.SysId = sysId;
                                dic[ship.ShipCompanyId].Add(ship);
                            }


                            session.BeginTransaction();

                            // Levels start at 1 and rise by one per company group, in the order
                            // the dictionary yields its groups. For example, template rows for
                            // companies 4, 4 and 9 become two rows at one level and one row at the
                            // next. The template's own levels are not kept.
                            int j = 1;

                            foreach (IList<Bill_shipSorting> ships in dic.Values)
                            {

                                foreach (Bill_shipSorting i in ships)
                                {

                                    i.Level = j;

                                    string sql = @"insert into bill_shipsorting([sysid],[level],[province],[area],[shipcompanyid],[city],[shipcompany],[districtid])
                                                   values (" + sysId + "," + i.Level + ",'" + EscapeSql(i.Province) + "','" + EscapeSql(i.Area) + "'," + i.ShipCompanyId + ",'" + EscapeSql(i.City) + "','" + EscapeSql(i.ShipCompany) + "'," + i.Districtid + ");";
                                    session.ExecuteNonQuery(sql);

                                }
                                j++;
                            }

                            // All inserts for the new sysid commit together.
                            session.Commit();
                        }



                    }
                }
                // Runs whether or not seeding happened, and removes the sysid 1 rows that never
                // got a company.
                IList<Bill_shipSorting> lis = session.GetEntityListByWhere<Bill_shipSorting>("sysid=1 and  shipCompanyId<=0", null);

                if (lis != null && lis.Count > 0)
                {
                    session.BeginTransaction();
                    foreach (Bill_shipSorting i in lis)
                    {
                        session.DeleteByKey<Bill_shipSorting>(i);
                    }
                    session.Commit();
                }


            }
            catch (Exception ex)
            {
                session.Rollback();
                Log.WriteLog("分拣策略初始化错误:" + ex.Message);
            }
        }


        /// <summary>
        /// 获得已经选择配送公司的策略
        /// </summary>
        /// <param name="sysid"></param>
        /// <returns></returns>
        public IList<Bill_shipSorting> GetShipSortByNotCompanyId(int sysid)
        {
            // Returns only the rows of that sysid that have a company assigned.
            return this.Session.GetEntityListByWhere<Bill_shipSorting>(String.Format("shipCompanyId>0 and sysid={0}", sysid), null);
        }


        /// <summary>
        /// Builds the insert and delete statements with Addsql, then runs the inserts before the
        /// deletes in one transaction. It returns false after a rollback on any failure, and true
        /// otherwise, including when there was nothing to run.
        /// </summary>
        public bool SaveSort(IList<Bill_shipSorting> Arrlist, int shipcompanyid,string shipcompany, int sysid)
        {
            Session session = Session;
            try
            {
                List<string> addsqls = new List<string>();
                List<string> deletesqls = new List<string>();
                
                Addsql(Arrlist, shipcompanyid,sysid, out addsqls, out deletesqls);

                // No transaction is opened when Addsql produced no statements.
                if (addsqls.Count > 0 || deletesqls.Count > 0)
                {

                    session.BeginTransaction();

                    foreach (string sql in addsqls)
                    {
                        session.ExecuteNonQuery(sql);
                    }
                    foreach (string sql in deletesqls)
                    {
                        session.ExecuteNonQuery(sql);
                    }
                    session.Commit();
                }
            }
            catch (Exception ex)
            {
                session.Rollback();

                Log.WriteLog("保存策略失败!");
                Log.WriteLog(ex);
                return false;
            }
            return true;
        }


        /// <summary>
        /// Every statement in sqls runs in one transaction, so one failure rolls back all of them.
        /// The failure is logged and rethrown.
        /// </summary>
        public void SaveSortBysSqls(IList<string> sqls)
        {
            Session session = Session;
            try
            {
                session.BeginTransaction();

                foreach (string sql in sqls)
                {
                    session.ExecuteNonQuery(sql);
                }
                session.Commit();
            }
            catch (Exception ex)
            {
                session.Rollback();

                Log.WriteLog("保存策略失败!");
                Log.WriteLog(ex);
                throw;
            }
        }

        /// <summary>
        /// 将已经存在配送公司的进行修改其他的进行添加
        /// </summary>
        /// <param name="Arrlist"></param>
        /// <param name="shipcompanyid"></param>
        /// <returns></returns>
        private void Addsql(IList<Bill_shipSorting> Arrlist, int shipcompanyid, int sysid, out List<string> Addsqls, out List<string> deletesqls)
        {
            Addsqls = new List<string>();
            deletesqls = new List<string>();

            if (Arrlist != null && Arrlist.Count > 0)
            {
                // modifylist holds the sysid's rows already held by shipcompanyid.
                // havecompanyidlist holds every row of the sysid that has any company.
                IList<Bill_shipSorting> modifylist = Session.GetEntityListByWhere<Bill_shipSorting>("shipcompanyid =" + shipcompanyid + "  and sysid=" + sysid, null);
                IList<Bill_shipSorting> havecompanyidlist = Session.GetEntityListByWhere<Bill_shipSorting>("shipcompanyid > 0 and sysid=" + sysid, null);

                foreach (Bill_shipSorting entity in Arrlist)
                {

                    int disid = entity.Districtid;

                    // An entity with SysId -1 is a removal request. It yields a delete only when
                    // its district currently belongs to shipcompanyid in this sysid; for example,
                    // district 5 held by company 3, with shipcompanyid 3, gives a delete for
                    // district 5. The cast requires the session to return a List<T>.
                    if (entity.SysId == -1 && ((List<Bill_shipSorting>)modifylist).FindAll(item => item.Districtid == disid).Count > 0)
                    {           
                        deletesqls.Add(" delete bill_shipsorting where sysid=" + sysid + " and districtid=" + entity.Districtid);


                        continue;
                    }

                    bool isAdd = true;

                    // A district that already has any company in this sysid is not inserted again,
                    // whichever company holds it.
                    if (havecompanyidlist != null && havecompanyidlist.Count > 0)
                    {
                        foreach (Bill_shipSorting ship in havecompanyidlist)
                        {

                            if (entity.Districtid == ship.Districtid)
                            {
                                isAdd = false;
                                break;
                            }
                        }
                    }

                    // A -1 entity that did not match above arrives here and adds nothing, because
                    // its SysId is negative. The insert uses the entity's own SysId, not the sysid
                    // argument.
                    if (isAdd && entity.SysId >= 0)
                    {


                        string sql = @"insert into bill_shipsorting([sysid],[level],[province],[area],[shipcompanyid],[city],[shipcompany],[districtid])
                                                   values (" + entity.SysId + "," + entity.Level + ",'" + EscapeSql(entity.Province) + "','" + EscapeSql(entity.Area) + "'," + entity.ShipCompanyId + ",'" + EscapeSql(entity.City) + "','" + EscapeSql(entity.ShipCompany) + "'," + entity.Districtid + ");";
                      
                        Addsqls.Add(sql);
                    }


                }

            }
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Doubles single quotes, so Xi'an becomes Xi''an inside a quoted literal. Null stays
            // null, and concatenating null gives an empty string.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 将逗号分隔的地区编号转换为整数列表
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        private static string ToIdList(string ids)
        {
            // Each comma-separated part is trimmed of spaces and single quotes, empty parts are
            // skipped, and the rest are parsed as invariant-culture integers, so " '12', 34,,'5' "
            // gives 12,34,5. A non-integer part throws FormatException, an out-of-range one throws
            // OverflowException, and a null input throws NullReferenceException.
            List<string> list = new List<string>();
            foreach (string part in ids.Split(','))
            {
                string s = part.Trim().Trim('\'');
                if (s.Length == 0)
                {
                    continue;
                }
                list.Add(int.Parse(s, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture));
            }
            // An input containing no numbers gives an empty string.
            return string.Join(",", list);
        }


    }


}
