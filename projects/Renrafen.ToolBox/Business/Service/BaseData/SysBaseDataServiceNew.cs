/*
 * Downloads base-data tables page by page and writes them into the local database through
 * ISysBaseDataDao. For each table it reads the stored last update time and id, sends them in a
 * compressed-reply BaseDataListGetRequest, and decodes the returned text with OperateReturnStr.
 * OperateDownloadData then builds entities from the XML, saves them and deletes flagged rows. Only
 * after a successful call are the server's returned time and id stored, and the method calls
 * itself again while another page is reported. A failed call is logged and leaves the stored
 * markers untouched.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.Tool;
using System.Linq;

namespace Renrafen.ToolBox.Business.Service.BaseData
{
    /// <summary>
    /// 更新系统提供的基础信息：品牌、类目、物流、属性、属性值、地区
    /// </summary>
    internal class SysBaseDataServiceNew
    {
        /// <summary>
        /// Reads the sync markers and the login domain, and writes entities; every method here goes
        /// through it.
        /// </summary>
        private ISysBaseDataDao _sysBaseDataDao = null;

        /// <summary>
        /// 更新系统提供的基础信息：品牌、类目、物流、属性、属性值、地区
        /// </summary>
        /// <param name="sysBaseDataDao">ISysBaseDataDao</param>
        internal SysBaseDataServiceNew(ISysBaseDataDao sysBaseDataDao)
        {
            _sysBaseDataDao = sysBaseDataDao;
        }

        /// <summary>
        /// Syncs one property-name table by its literal name; a null or empty name does nothing.
        /// </summary>
        private void UpdatePropertyKeyName(string tableName)
        {
            if (String.IsNullOrEmpty(tableName))
            {
                return;
            }

            String loginDomain = _sysBaseDataDao.GetLoginDomainName();
            DateTime lastUpdateTime = _sysBaseDataDao.GetLastUpdateTime(tableName);
            // A table whose stored time is below the hard-coded cutoff borrows the PropertyKeyName
            // type's stored time instead; the id still comes from the table itself.
            if (lastUpdateTime < new DateTime(2000, 1, 2))
            {
                lastUpdateTime = _sysBaseDataDao.GetLastUpdateTime(SysBaseDataTypeEnum.PropertyKeyName);
            }

            BaseDataListGetResponse response = null;

            BaseDataListGetRequest request = new BaseDataListGetRequest(loginDomain);
            request.LastUpdateId = _sysBaseDataDao.GetLastUpdateId(tableName);
            request.LastUpdateTime = lastUpdateTime.ToString("yyyy-MM-dd HH:mm:ss.fff");
            request.TableName = tableName;
            request.NeedZip = true;
            string status = request.Execute(out response);

            if (String.IsNullOrEmpty(status) && response != null)
            {
                string sysReturnStr = OperateReturnStr(response.BaseData);
                if (!String.IsNullOrEmpty(sysReturnStr))
                {
                    Boolean isUpdate = true;
                    // isUpdate is false only when the time used for the request, after the
                    // fallback above, is still below the cutoff.
                    if (lastUpdateTime < new DateTime(2000, 1, 2))
                    {
                        isUpdate = false;
                    }
                    OperateDownloadData(sysReturnStr, isUpdate);
                }

                // The markers take the server's returned values even when BaseData came back
                // empty.
                _sysBaseDataDao.UpdateLastUpdateTime(tableName, DataConvert.ToDateTime(response.LastUpdateTime));
                _sysBaseDataDao.UpdateLastUpdateId(tableName, response.LastUpdateId);

                // Each further page is a nested call, so the call depth grows by one per page
                // until HasNextPage is false.
                if (response.HasNextPage)
                {
                    UpdatePropertyKeyName(tableName);
                }
            }
            else
            {
                Renrafen.CommonUtil.Log.WriteLog("更新表“" + tableName + "”数据失败，" + status);
            }
        }

        /// <summary>
        /// Runs the four property-name tables in order. A failed request is only logged, so the
        /// next table still runs, but an exception rethrown by OperateDownloadData stops the
        /// remaining tables.
        /// </summary>
        private void UpdatePropertyKeyName()
        {
            UpdatePropertyKeyName("Sys_propertyKeyName");
            UpdatePropertyKeyName("Sys_propertyChildName");
            UpdatePropertyKeyName("Sys_propertyValueKeyName");
            UpdatePropertyKeyName("Sys_propertyValueChildName");
        }

        /// <summary>
        /// 更新系统下载的基础数据
        /// </summary>
        /// <param name="baseDataTypeEnum">数据类型</param>
        public void UpdateBaseData(SysBaseDataTypeEnum baseDataTypeEnum)
        {
            // PropertyKeyName is split into its four tables instead of being requested under the
            // enum name.
            if (baseDataTypeEnum == SysBaseDataTypeEnum.PropertyKeyName)
            {
                UpdatePropertyKeyName();

                return ;
            }

            String loginDomain = _sysBaseDataDao.GetLoginDomainName();

            //【平台】基础数据，最后更新时间
            DateTime lastUpdateTime = _sysBaseDataDao.GetLastUpdateTime(baseDataTypeEnum);

            //查询平台数据
            BaseDataListGetResponse response = null;

            BaseDataListGetRequest request = new BaseDataListGetRequest(loginDomain);
            request.LastUpdateId = _sysBaseDataDao.GetLastUpdateId(baseDataTypeEnum);
            request.LastUpdateTime = lastUpdateTime.ToString("yyyy-MM-dd HH:mm:ss.fff");
            request.TableName = baseDataTypeEnum.ToString();
            request.NeedZip = true;
            string status = request.Execute(out response);

            if (String.IsNullOrEmpty(status) && response != null)
            {
                string sysReturnStr = OperateReturnStr(response.BaseData);
                if (!String.IsNullOrEmpty(sysReturnStr))
                {
                    Boolean isUpdate = true;
                    if (lastUpdateTime < new DateTime(2000, 1, 2))
                    {
                        isUpdate = false;
                    }
                    OperateDownloadData(sysReturnStr, isUpdate);
                }

                _sysBaseDataDao.UpdateLastUpdateTime(baseDataTypeEnum, DataConvert.ToDateTime(response.LastUpdateTime));
                _sysBaseDataDao.UpdateLastUpdateId(baseDataTypeEnum, response.LastUpdateId);

                if (response.HasNextPage)
                {
                    UpdateBaseData(baseDataTypeEnum);
                }
            }
            else
            {
                Renrafen.CommonUtil.Log.WriteLog("更新表“" + baseDataTypeEnum.ToString() + "”数据失败，" + status);
            }
        }

        /// <summary>
        /// 操作下载的数据。如果基础数据为空，则会报错
        /// </summary>
        /// <param name="rs">下载的字符串</param>
        /// <param name="update">是更新</param>
        private void OperateDownloadData(string rs, Boolean update)
        {
            //保存实体
            IList<BaseEntity> listEntity = new List<BaseEntity>();

            XmlDocument dom = new XmlDocument();
            // With no XmlResolver set, loading does not fetch external DTDs or entities.
            dom.XmlResolver = null;
            XmlNode xmlNodeRoot = null;
            XmlGetter xmlGetter = null;

            try
            {
                //载入xml
                dom.LoadXml(rs);
                xmlGetter = new XmlGetter(dom);

                //获取到所有数据集合
                XmlNode[] xmlNodeRootChildArray = xmlGetter.GetSelectedNodeChildren("root");
                if (null == xmlNodeRootChildArray || xmlNodeRootChildArray.Length == 0)
                    return;

                string tableName = null;
                string[] fieldNameAry = null;
                string deleteFieldName = string.Empty;

                //遍历集合
                for (int i = 0; i < xmlNodeRootChildArray.Length; i++)
                {
                    xmlNodeRoot = xmlNodeRootChildArray[i];

                    if (xmlNodeRoot.Name.ToLower() != ("Data").ToLower())
                        continue;

                    // A Data element missing the tableName or fieldName attribute throws
                    // NullReferenceException here, and the catch below logs and rethrows it.
                    tableName = xmlNodeRoot.Attributes["tableName"].Value;
                    fieldNameAry = xmlNodeRoot.Attributes["fieldName"].Value.Split('|');

                    // 属性
                    if (SysDataUpdateUtil.IsEntityName(tableName))
                    {
                        // Parses the element text into entities appended to listEntity, but only
                        // for table names that SysDataUpdateUtil recognises.
                        SysDataUpdateUtil.OperateUpdateData(tableName, fieldNameAry, xmlNodeRoot.InnerText, ref listEntity, 0, 0);
                    }

                    // Array Contains is an exact, case-sensitive match, and 'del' is checked
                    // first. deleteFieldName is not reset per element, so it keeps the last match
                    // from any Data element, while tableName holds the last element's name.
                    if (fieldNameAry.Contains("del"))
                    {
                        deleteFieldName = "del";
                    }
                    else if (fieldNameAry.Contains("isdelete"))
                    {
                        deleteFieldName = "isdelete";
                    }
                }

                // Case-sensitive check against the last Data element's table name. Each district
                // entity reuses the existing row id matched by sysid and districtCode, or else
                // gets the next number above the table's current maximum. With a maximum of 100
                // and three entities where only the first exists (id 7), the ids become 7, 101 and
                // 102.
                if (tableName == "sys_sysdistrict")
                {
                    //SysDistrict特殊处理
                    int maxId = _sysBaseDataDao.GetTableMaxId("sys_sysdistrict");
                    foreach (var entity in listEntity)
                    {
                        int sysId = DataConvert.ToInt(entity.EntityCustom["sysid"]);
                        string districtCode = DataConvert.ToString(entity.EntityCustom["districtCode"]);
                        // Single quotes in districtCode are doubled so the value stays inside the
                        // SQL string literal.
                        int id = DataConvert.ToInt(_sysBaseDataDao.GetExecuteScalarToString("select id from  sys_sysDistrict where sysid=" + sysId + "  and districtCode='" + (districtCode ?? string.Empty).Replace("'", "''") + "'"));
                        if (id <= 0)
                        {
                            maxId++;
                        }
                        entity.EntityCustom["id"] = id > 0 ? id : maxId;
                    }
                }

                SaveDownloadData(listEntity);

                //删除数据
                if (listEntity.Count > 0 && !string.IsNullOrEmpty(tableName) && !string.IsNullOrEmpty(deleteFieldName))
                {
                    // Runs only when this download produced entities and a field named del or
                    // isdelete was seen; the table used is the last Data element's.
                    _sysBaseDataDao.DeleteDataWhichHasDel(tableName, deleteFieldName);
                }
            }
            catch (Exception ex)
            {
               
                // A duplicate-value-in-unique-index message gets one more SaveDownloadData pass
                // over the same entities; if that succeeds, the method returns without the delete
                // step. Any other error, or a second failure, is logged with the first 2000
                // characters of the XML, and the original exception is rethrown.
                if (null != ex.Message && ex.Message.IndexOf("无法将重复值插入唯一索引中") >= 0
                    && listEntity.Count > 0
                    && null != xmlGetter)
                {
                    try
                    {                        
                        SaveDownloadData(listEntity);
                    }
                    catch (Exception exIn)
                    {
                        Log.WriteLog("处理下载系统信息时出现异常", exIn);
                        if (rs != null && rs.Length > 2000)
                            rs = rs.Substring(0, 2000);

                        Log.WriteLog("处理下载系统信息时出现异常,属性串：" + rs);

                        throw ex;
                    }
                }
                else
                {
                    Log.WriteLog("处理下载系统信息时出现异常", ex);
                    if (rs != null && rs.Length > 2000)
                        rs = rs.Substring(0, 2000);

                    Log.WriteLog("处理下载系统信息时出现异常,属性串：" + rs);

                    throw ex;
                }
            }
        }

        /// <summary>
        /// 通用的插入数据(按照数据库跌类型，分别操作)。实体类和数据库表名必须要一致
        /// </summary>
        /// <param name="listEntity">要保存到数据库的List</param>
        private void InsertDownloadData(IList<BaseEntity> listEntity)
        {
            if (listEntity == null || !(listEntity.Count > 0))
            {
                return;
            }

            // Groups entities by their runtime type. A group of under 200 goes through InsertList,
            // and a larger one through InsertListQuickly with the type name as the table name.
            // With 150 of one type and 500 of another, the first uses InsertList and the second
            // InsertListQuickly.
            IEnumerable<IGrouping<Type, BaseEntity>> groupTablesIn = listEntity.GroupBy(e => e.GetType());

            foreach (var groupTable in groupTablesIn)
            {
                List<BaseEntity> listTableData = groupTable.ToList();

                if (listTableData.Count < 200)
                {
                    _sysBaseDataDao.InsertList(listTableData);
                }
                else
                {
                    _sysBaseDataDao.InsertListQuickly(listTableData, groupTable.Key, groupTable.Key.Name);
                }
            }
        }

        private void SaveDownloadData(IList<BaseEntity> listEntity)
        {
            if (listEntity == null || !(listEntity.Count > 0))
            {
                return;
            }

            // Saves entities one at a time, in list order, through InsertOrUpdateEntity; a null or
            // empty list is a no-op.
            for (int i = 0; i < listEntity.Count; i++)
            {
                _sysBaseDataDao.InsertOrUpdateEntity(listEntity[i]);
            }
        }

        /// <summary>
        /// 处理返回值
        /// </summary>
        /// <param name="reStr"></param>
        /// <returns></returns>
        private String OperateReturnStr(String reStr)
        {
            if (String.IsNullOrEmpty(reStr))
            {
                return String.Empty;
            }
            else if (reStr.StartsWith("gzip:"))
            {
                // A 'gzip:' prefix marks gzip-compressed Base64: the prefix is removed and the
                // rest is decompressed. Text without the prefix is decoded as plain Base64.
                reStr = reStr.Substring("gzip:".Length);
                return GZipUtil.GZipDecompressString(reStr);
            }
            else
            {
                return Base64.FromBase64(reStr);
            }
        }
    }
}
