/*
 * Downloads or incrementally updates a category's platform properties and property default values
 * from NetShopService, stores them through IDownloadOrUpdatePropertyDao, and records for each
 * category the time of its last successful sync. The public entry points skip categories already
 * handled in this instance, take a lock, then run the worker either directly when
 * InvokeLabel.InvokeRequired is true or inside ExcuteUseProgessBar otherwise; the object[]
 * overloads unpack the delegate arguments. A worker runs a full download when no sync record
 * exists (or a re-download is forced) and otherwise an update from the stored time, trying the
 * network call up to four times. OperateDownloadData parses the XML reply, saves typed records,
 * turns deletion records into delete statements and returns root.updateTime for the sync record.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Renrafen.CommonUtil;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ApiClient.NetShop;
using Renrafen.ToolBox.IService.ToolServer;
using Renrafen.ToolBox.IDao.ToolServer;
using Renrafen.ToolBox.Business.Service;

namespace Renrafen.ToolBox.Service.ToolServer
{
    /// <summary>
    /// 下载或者更新属性的服务
    /// </summary>
    class DownloadOrUpdatePropertyService:BaseServiceForDataUpdate,IDownloadOrUpdatePropertyService, IServiceBase
    {
        /// <summary>
        /// 已经进行了商家特有属性和自定义数据更新的类目列表(使用于当前程序)
        /// </summary>
        private IList<int> sortListWhichUpdateProperty = null;

        /// <summary>
        /// 已经进行了属性默认值更新的类目列表(使用于当前程序)
        /// </summary>
        private IList<int> sortListWhichUpdateDefaultValue = null;

        /// <summary>
        /// _lockObj1 guards property syncs (DownloadOrUpdateSysProperty and ReDownloadSortProperty)
        /// and _lockObj2 guards default-value syncs. Both locks are static, so they serialize work
        /// across all instances, while the category lists they protect belong to each instance.
        /// </summary>
        private static object _lockObj1 = new object();
        private static object _lockObj2 = new object();

        private IDownloadOrUpdatePropertyDao _dao = null;
        /// <summary>
        /// Both category lists start empty, so a new instance syncs each category once more on its
        /// first request.
        /// </summary>
        public DownloadOrUpdatePropertyService(IDownloadOrUpdatePropertyDao dao)
        {
            this.sortListWhichUpdateProperty = new List<int>();
            this.sortListWhichUpdateDefaultValue = new List<int>();
            _dao = dao;
        }

        /// <summary>
        /// 下载平台特有属性到本地
        /// </summary>
        /// <param name="sysSortId">系统的类目Id</param>
        public void DownloadOrUpdateSysProperty(int sysSortId)
        {
            // Unlocked fast path: a category already synced successfully in this instance returns
            // at once, without a lock or a network call.
            if (sortListWhichUpdateProperty.Contains(sysSortId))
            {
                return;
            }
            lock (_lockObj1)
            {
                // Checked again under the lock, because another caller may have finished syncing
                // the same category while this one waited.
                if (sortListWhichUpdateProperty.Contains(sysSortId))
                {
                    return;
                }
                // When InvokeRequired is true the worker runs directly on the current thread;
                // otherwise ExcuteUseProgessBar runs it with a title and an argument array.
                if (InvokeLabel.InvokeRequired)
                {
                    this.DownloadOrUpdateSysPropertyInternal(sysSortId, false);
                }
                else
                {
                    // The array must match the object[] overload: element 0 is the category id,
                    // element 1 the reDownload flag. Passing false means an update from the stored
                    // time when a record exists.
                    ExcuteUseProgessBar.Excute("更新类目属性", new ExcuteDelegate(this.DownloadOrUpdateSysPropertyInternal), new object[] { sysSortId, false });
                }
            }
        }


        /// <summary>
        /// 下载平台特有属性的默认值到本地
        /// </summary>
        /// <param name="sysSortId">系统的类目Id</param>
        public void DownloadOrUpdatePropertyDefaultValue(int sysSortId)
        {
            // Same fast-path and double-check pattern as the property sync, but with its own list
            // and lock, so property and default-value syncs do not block each other.
            if (sortListWhichUpdateDefaultValue.Contains(sysSortId))
            {
                return;
            }
            lock (_lockObj2)
            {
                if (sortListWhichUpdateDefaultValue.Contains(sysSortId))
                {
                    return;
                }
                if (InvokeLabel.InvokeRequired)
                {
                    this.DownloadOrUpdatePropertyDefaultValueInternal(sysSortId);
                }
                else
                {
                    // Only the category id is passed, because the default-value worker has no
                    // re-download option.
                    ExcuteUseProgessBar.Excute("更新类目属性默认值", new ExcuteDelegate(this.DownloadOrUpdatePropertyDefaultValueInternal), new object[] { sysSortId });
                }
            }

        }



        /// <summary>
        /// 重新下载类目的属性
        /// </summary>
        /// <param name="sortId">类目Id</param>
        /// <returns>是否成功</returns>
        public bool ReDownloadSortProperty(int sortId)
        {

            // Uses the same lock as DownloadOrUpdateSysProperty, so a re-download never
            // interleaves with a normal property sync.
            lock (_lockObj1)
            {
                try
                {
                    // Removing the id first means that if this attempt fails, the category stays
                    // unlisted and a later DownloadOrUpdateSysProperty call tries it again.
                    sortListWhichUpdateProperty.Remove(sortId);
                    if (InvokeLabel.InvokeRequired)
                    {
                        // true forces a full download and makes OperateDownloadData delete the
                        // category's existing properties before saving the new ones.
                        this.DownloadOrUpdateSysPropertyInternal(sortId, true);
                    }
                    else
                    {
                        ExcuteUseProgessBar.Excute("重新下载类目的属性", new ExcuteDelegate(this.DownloadOrUpdateSysPropertyInternal), new object[] { sortId, true });
                    }
                    // The Internal methods swallow download failures after their retries; the
                    // category is listed again only when this download succeeded.
                    return sortListWhichUpdateProperty.Contains(sortId);
                }
                catch (Exception ex)
                {
                    // Reached only by exceptions that escape the worker, such as from reading or
                    // saving the sync record; download errors are already handled inside the
                    // retrying methods.
                    Renrafen.CommonUtil.Log.WriteLog("重新下载类目" + sortId.ToString() + "的属性时出现异常", ex);
                    return false;
                }
            }
        }


        /// <summary>
        /// 下载或者更新平台特有属性的默认值到本地
        /// </summary>
        /// <param name="parms">传递的参数</param>
        private object DownloadOrUpdatePropertyDefaultValueInternal(params object[] parms)
        {
            // Every path returns null; the object return type and the params array exist to fit
            // ExcuteDelegate.
            if (parms == null || parms.Length == 0)
            {
                return null;
            }
            int sysSortId = DataConvert.ToInt(parms[0]);
            DownloadOrUpdatePropertyDefaultValueInternal(sysSortId);
            return null;
        }


        /// <summary>
        /// 下载或者更新平台特有属性的默认值到本地
        /// </summary>
        /// <param name="sysSortId">系统的类目Id</param>
        private void DownloadOrUpdatePropertyDefaultValueInternal(int sysSortId)
        {
            bool success = false;
            DateTime lastUpdateTime = DateTime.MinValue;
            DateTime thisUpdateTime = DateTime.MinValue;
            // The second argument 1 selects the default-value record; the property sync uses 0 for
            // the same category, so both records exist side by side.
            Sys_downloadPropertyInfo propertyInfo = _dao.GetDownloadPropertyInfo(sysSortId, 1);
            if (propertyInfo == null)
            {
                // No record yet: fetch everything for the category, with the retry counter
                // starting at 0.
                success = this.DownloadPropertyDefValue(sysSortId, 0, out thisUpdateTime);
            }
            else
            {
                // A record exists: ask only for changes after the time saved at the last success.
                lastUpdateTime = propertyInfo.Latestupdatetime;
                success = this.UpdatePropertyDefValue(sysSortId, lastUpdateTime, 0, out thisUpdateTime);
            }
            // On failure nothing is recorded, so the category stays unlisted and the stored time
            // is unchanged; the next call starts again from the same point.
            if (success)
            {
                // Guarded so that repeated successes do not add the id twice.
                if (!sortListWhichUpdateDefaultValue.Contains(sysSortId))
                {
                    sortListWhichUpdateDefaultValue.Add(sysSortId);
                }
                if (propertyInfo == null)
                {
                    // New record with Sorttype 1, matching the value used in the lookup above so
                    // the next call finds it.
                    propertyInfo = new Sys_downloadPropertyInfo();
                    propertyInfo.Downloadstate = 1;
                    propertyInfo.Latestupdatetime = thisUpdateTime;
                    propertyInfo.Modifytime = DateTime.Now;
                    propertyInfo.Sortid = sysSortId;
                    propertyInfo.Sorttype = 1;
                    propertyInfo.Updatestate = 1;
                }
                else
                {
                    propertyInfo.Downloadstate = 1;
                    // Latestupdatetime takes the time returned by OperateDownloadData, which is
                    // the server's root.updateTime, or the local time when the reply had no root
                    // children. Modifytime is always the local time.
                    propertyInfo.Latestupdatetime = thisUpdateTime;
                    propertyInfo.Modifytime = DateTime.Now;
                    propertyInfo.Updatestate = 1;
                }
                _dao.SaveDownloadPropertyInfo(propertyInfo);
            }
        }

        /// <summary>
        /// 下载或者更新平台特有属性到本地
        /// </summary>
        /// <param name="parms">传递的参数</param>
        private object DownloadOrUpdateSysPropertyInternal(params object[] parms)
        {
            // Callers must supply both elements: element 0 is the category id and element 1 the
            // reDownload flag.
            if (parms == null || parms.Length == 0)
            {
                return null;
            }

            int sysSortId = DataConvert.ToInt(parms[0]);
            bool reDownload = DataConvert.ToBoolean(parms[1]);
            this.DownloadOrUpdateSysPropertyInternal(sysSortId, reDownload);
            return null;
        }

        /// <summary>
        /// 下载或者更新平台特有属性到本地
        /// </summary>
        /// <param name="sysSortId">系统的类目Id</param>
        private void DownloadOrUpdateSysPropertyInternal(int sysSortId, bool reDownload)
        {
            // A category id of zero or less is ignored: nothing is fetched, listed or recorded.
            if (sysSortId <= 0)
            {
                return;
            }
            bool success = false;
            DateTime lastUpdateTime = DateTime.MinValue;
            DateTime thisUpdateTime = DateTime.MinValue;
            // Sorttype 0 identifies the property record, as opposed to the default-value record.
            Sys_downloadPropertyInfo propertyInfo = _dao.GetDownloadPropertyInfo(sysSortId, 0);
            // reDownload takes the full-download path even when a record exists, so the stored
            // time is not used.
            if (propertyInfo == null || reDownload)
            {
                success = this.DownloadSysProperty(sysSortId, reDownload, 0, out thisUpdateTime);
            }
            else
            {
                lastUpdateTime = propertyInfo.Latestupdatetime;
                success = this.UpdateSysProperty(sysSortId, lastUpdateTime, 0, out thisUpdateTime);
            }
            if (success)
            {
                if (!sortListWhichUpdateProperty.Contains(sysSortId))
                {
                    sortListWhichUpdateProperty.Add(sysSortId);
                }
                if (propertyInfo == null)
                {
                    propertyInfo = new Sys_downloadPropertyInfo();
                    propertyInfo.Downloadstate = 1;
                    propertyInfo.Latestupdatetime = thisUpdateTime;
                    propertyInfo.Modifytime = DateTime.Now;
                    propertyInfo.Sortid = sysSortId;
                    // Sorttype 0 matches the lookup above, so the next call takes the update path.
                    propertyInfo.Sorttype = 0;
                    propertyInfo.Updatestate = 1;
                }
                else
                {
                    propertyInfo.Downloadstate = 1;
                    propertyInfo.Latestupdatetime = thisUpdateTime;
                    propertyInfo.Modifytime = DateTime.Now;
                    propertyInfo.Updatestate = 1;
                }
                // The record is saved only after the data itself has been stored. If the process
                // stops before this line, the old time remains and the next run fetches the same
                // changes again.
                _dao.SaveDownloadPropertyInfo(propertyInfo);

            }
        }

        /// <summary>
        /// 下载平台特有属性的默认值
        /// </summary>
        /// <param name="sysSortId">系统类目Id</param>
        /// <param name="retryNum">重试次数</param>
        /// <param name="thisUpdateTime">此次更新的时间</param>
        private bool DownloadPropertyDefValue(int sysSortId, int retryNum, out DateTime thisUpdateTime)
        {
            // An out parameter must be assigned on every path; when all attempts fail, MinValue is
            // returned together with false.
            thisUpdateTime = DateTime.MinValue;
            bool success = false;
            try
            {
                // A failure in the call, in OpeResult's error check or in OperateDownloadData
                // lands in the catch and counts as one attempt.
                string rs = NetShopService.DownloadPropertyDefValueBySysSortId(CurrentLoginUser.Sequence, sysSortId);
                this.OpeResult(rs);
                thisUpdateTime = this.OperateDownloadData(rs, false, sysSortId);
                success = true;

            }
            catch (Exception ex)
            {
                // retryNum starts at 0, so attempts run with 0, 1, 2 and 3, four in all. Only the
                // fourth failure is logged, and then false is returned.
                if (retryNum < 3)
                {
                    retryNum++;
                    // The recursive call's return value and out time become this call's, so the
                    // caller sees the result of the last attempt.
                    return this.DownloadPropertyDefValue(sysSortId, retryNum, out thisUpdateTime);
                }
                else
                {
                    Renrafen.CommonUtil.Log.WriteLog("下载类目" + sysSortId.ToString() + "的属性默认值数据时出现异常", ex);
                }
            }
            return success;
        }

        /// <summary>
        /// 根据此次属性的修改时间更新属性默认值
        /// </summary>
        /// <param name="sysSortId">系统类目Id</param>
        /// <param name="lastUpdateTime">最近的属性更新时间</param>
        /// <param name="retryNum">重试次数</param>
        /// <param name="thisUpdateTime">此次更新的时间</param>
        private bool UpdatePropertyDefValue(int sysSortId, DateTime lastUpdateTime, int retryNum, out DateTime thisUpdateTime)
        {
            thisUpdateTime = DateTime.MinValue;
            bool success = false;
            try
            {
                // The server is asked only for default values changed after lastUpdateTime.
                string rs = NetShopService.UpdatePropertyDefValueBySysSortId(CurrentLoginUser.Sequence, lastUpdateTime, sysSortId);
                this.OpeResult(rs);
                // false: an incremental update never clears existing data first.
                thisUpdateTime = this.OperateDownloadData(rs, false, sysSortId);
                success = true;

            }
            catch (Exception ex)
            {
                if (retryNum < 3)
                {
                    retryNum++;
                    return this.UpdatePropertyDefValue(sysSortId, lastUpdateTime, retryNum, out thisUpdateTime);
                }
                else
                {
                    Renrafen.CommonUtil.Log.WriteLog("更新类目" + sysSortId.ToString() + "的属性默认值数据时出现异常", ex);
                }
            }

            return success;
        }


        /// <summary>
        /// 从服务器下载此次的系统属性
        /// </summary>
        /// <param name="sysSortId">系统类目Id</param>
        /// <param name="redownload">是否需要重新下载</param>
        /// <param name="retryNum">重试次数</param>
        /// <param name="thisUpdateTime">此次更新的时间</param>
        private bool DownloadSysProperty(int sysSortId, bool redownload, int retryNum, out DateTime thisUpdateTime)
        {
            thisUpdateTime = DateTime.MinValue;
            bool success = false;

            try
            {
                string rs = NetShopService.DownloadPropertyBySysSortId(CurrentLoginUser.Sequence, sysSortId);
                this.OpeResult(rs);
                // redownload is passed through; when it is true, OperateDownloadData deletes the
                // category's old properties after parsing and before saving.
                thisUpdateTime = this.OperateDownloadData(rs, redownload, sysSortId);
                success = true;

            }
            catch (Exception ex)
            {
                if (retryNum < 3)
                {
                    retryNum++;
                    // Same retry scheme as above: up to four attempts, with only the last failure
                    // logged.
                    return this.DownloadSysProperty(sysSortId, redownload, retryNum, out thisUpdateTime);
                }
                else
                {
                    Renrafen.CommonUtil.Log.WriteLog("下载类目" + sysSortId.ToString() + "的属性数据时出现异常", ex);
                }
            }

            return success;
        }

        /// <summary>
        /// 根据此次属性的修改时间获取最近的更新数据
        /// </summary>
        /// <param name="sysSortId">系统类目Id</param>
        /// <param name="lastUpdateTime">最近的属性更新时间</param>
        /// <param name="retryNum">重试次数</param>
        /// <param name="thisUpdateTime">此次更新的时间</param>
        private bool UpdateSysProperty(int sysSortId, DateTime lastUpdateTime, int retryNum, out DateTime thisUpdateTime)
        {
            thisUpdateTime = DateTime.MinValue;
            bool success = false;
            try
            {
                // Requests only the property changes made after lastUpdateTime.
                string rs = NetShopService.UpdatePropertyBySysSortId(CurrentLoginUser.Sequence, lastUpdateTime, sysSortId);
                this.OpeResult(rs);
                thisUpdateTime = this.OperateDownloadData(rs, false, sysSortId);
                success = true;

            }
            catch (Exception ex)
            {
                if (retryNum < 3)
                {
                    retryNum++;
                    return this.UpdateSysProperty(sysSortId, lastUpdateTime, retryNum, out thisUpdateTime);
                }
                else
                {
                    Renrafen.CommonUtil.Log.WriteLog("更新类目" + sysSortId.ToString() + "的属性数据时出现异常", ex);
                }
            }
            return success;
        }


        /// <summary>
        /// 处理下载结果
        /// </summary>
        /// <param name="rs">下载出来的数据</param>
        private void OpeResult(string rs)
        {
            // A reply that begins with the literal prefix error: becomes an exception carrying the
            // rest of the text; for example, error:abc throws with the message abc, which the
            // retry logic treats like a network failure. Any other reply, including null, empty
            // text or error: appearing later in the text, passes on to parsing.
            if (rs != null && rs.Length > 0)
            {
                if (rs.IndexOf("error:") == 0)
                {
                    string msg = rs.Substring(rs.IndexOf("error:") + "error:".Length);
                    if (msg != null)
                    {
                        throw new Exception(msg);
                    }
                }
            }
        }



        /// <summary>
        /// 保存实体数据到本地
        /// </summary>
        /// <param name="listEntity">实体列表</param>
        private void SaveDownloadData(IList<BaseEntity> listEntity)
        {
            // A null or empty list does nothing.
            if (listEntity == null || listEntity.Count <= 0)
            {
                return;
            }


            BaseEntity entity = null;
            for (int i = 0; i < listEntity.Count; i++)
            {
                entity = listEntity[i];
                // Dispatch by runtime type: the first matching type wins, each entity is saved at
                // most once, and entities of other types are skipped without notice.
                if (entity is Sys_sysProperty)
                {
                    _dao.InsertOrUpdateProperty(entity as Sys_sysProperty);
                    continue;
                }
                if (entity is Sys_sysPropertyValue)
                {
                    _dao.InsertOrUpdatePropertyValue(entity as Sys_sysPropertyValue);
                    continue;
                }
                if (entity is Sys_customProperty)
                {
                    _dao.InsertOrUpdateCustomProperty(entity as Sys_customProperty);
                    continue;
                }
                if (entity is Sp_sysSortLog)
                {
                    _dao.InsertOrUpdateSysSortLog(entity as Sp_sysSortLog);
                    continue;
                }
                if (entity is Sys_prdPropertyRel)
                {
                    _dao.InsertOrUpdatePropertyRel(entity as Sys_prdPropertyRel);
                    continue;
                }
                if (entity is Sys_productDefaultValue)
                {
                    _dao.InsertOrUpdatePropertyDefValue(entity as Sys_productDefaultValue);
                    continue;
                }
            }
        }


        /// <summary>
        /// 保存实体数据到本地
        /// </summary>
        /// <param name="listEntityCus">实体列表</param>
        private void SaveDownloadData(IList<EntityCustom> listEntityCus)
        {
            // A null or empty list does nothing; otherwise only deletion records are used here.
            if (listEntityCus == null || listEntityCus.Count <= 0)
            {
                return;
            }
            IList<string> listSql = new List<string>();
            EntityCustom entity = null;
            string tempEntityName = string.Empty;
            string sql = string.Empty;
            for (int i = 0; i < listEntityCus.Count; i++)
            {
                entity = listEntityCus[i];
                // Names are lower-cased before matching, so Sys_SysPropertyDel and
                // sys_syspropertydel select the same branch; names that do not end in del are
                // ignored.
                tempEntityName = entity.Name.ToLower();
                if (tempEntityName.EndsWith("del"))
                {
                    sql = string.Empty;
                    if (tempEntityName == "sys_syspropertydel")
                    {
                        // Each statement is built from integer fields read with GetInt; for
                        // example, sysPropertyId 42 gives delete from sys_sysproperty where id=42.
                        sql = "delete from sys_sysproperty where id=" + entity.GetInt("sysPropertyId").ToString();
                    }
                    else if (tempEntityName == "sys_prdpropertydel")
                    {
                        sql = "delete from sys_prdproperty where id=" + entity.GetInt("prdpropertyId").ToString();
                    }
                    else if (tempEntityName == "sys_prdpropertyreldel")
                    {
                        // Relation rows have no single id, so a row is deleted only when both of
                        // its ids match.
                        sql = "delete from sys_prdpropertyrel where sysProId=" + entity.GetInt("sysProId").ToString()
                    + " and prdProId=" + entity.GetInt("prdProId").ToString();
                    }
                    else if (tempEntityName == "sys_syspropertyvaluedel")
                    {
                        sql = "delete from sys_syspropertyvalue where id=" + entity.GetInt("sysPropertyValueId").ToString();
                    }
                    else if (tempEntityName == "sys_prdpropertyvaluedel")
                    {
                        sql = "delete from sys_prdpropertyvalue where id=" + entity.GetInt("prdPropertyValueId").ToString();
                    }
                    else if (tempEntityName == "sys_prdpropertyvaluereldel")
                    {
                        sql = "delete from sys_prdpropertyvaluerel where prdProValueId=" + entity.GetInt("prdProValueId").ToString()
                    + " and sysProValueId=" + entity.GetInt("sysProValueId").ToString();
                    }
                    else if (tempEntityName == "sys_productdefaultvaluedel")
                    {
                        sql = "delete from sys_productdefaultvalue where id=" + entity.GetInt("productDefaultValueId").ToString();
                    }

                    // A name that ends in del but matches none of the branches leaves sql empty
                    // and is dropped.
                    if (!string.IsNullOrEmpty(sql))
                    {
                        listSql.Add(sql);
                    }

                }

            }



            if (listSql != null && listSql.Count >= 0)
            {
                // All collected statements go to the DAO in a single call.
                _dao.DeleteDataBySql(listSql);
            }


        }



        /// <summary>
        /// 处理下载的属性或者属性默认值数据
        /// </summary>
        /// <param name="rs">下载的属性或者属性默认值数据</param>
        /// <param name="reDownload">是否需要删除以前的属性和属性内容</param>
        /// <param name="sysSortId">类目Id，如果reDownload为false可以不用传</param>
        /// <returns>此次更新的时间</returns>
        private DateTime OperateDownloadData(string rs, bool reDownload, int sysSortId)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, the parser does not fetch external resources, such as DTDs,
                // that the reply may reference.
                doc.XmlResolver = null;
                XmlNode node = null;
                doc.LoadXml(rs);
                XmlGetter getter = new XmlGetter(doc);
                // Works on the children of the root element. A reply with none is treated as
                // having nothing to change and is stamped with the local current time.
                XmlNode[] nodes = getter.GetSelectedNodeChildren("root");
                if (nodes == null || nodes.Length == 0)
                {
                    return System.DateTime.Now;
                }
                string tableName = null;
                string[] fieldsName = null;
                IList<BaseEntity> listEntity = new List<BaseEntity>();
                IList<EntityCustom> listEntityCus = new List<EntityCustom>();
                for (int i = 0; i < nodes.Length; i++)
                {
                    node = nodes[i];
                    // Only data children carry records; other children, such as updateTime, are
                    // skipped here.
                    if (node.Name.ToLower() != "data")
                    {
                        continue;
                    }
                    // Each data node gives its target in tableName and its columns in fieldName,
                    // joined by |; for example, id|name gives two field names. A missing attribute
                    // throws here and ends the whole parse.
                    tableName = node.Attributes["tableName"].Value;
                    fieldsName = node.Attributes["fieldName"].Value.Split('|');
                    // Known entity names are parsed into typed BaseEntity objects. Anything else
                    // becomes an EntityCustom, which is used only for deletions.
                    if (CommonUpdateDataService.IsEntityName(tableName))
                    {
                        CommonUpdateDataService.OperateUpdateData(tableName, fieldsName, node.InnerText, ref listEntity);
                    }
                    else
                    {
                        CommonUpdateDataService.OperateUpdateData(tableName, fieldsName, node.InnerText, ref listEntityCus);
                    }

                }
                //判断是否需要清空该类目的属性
                if (reDownload)
                {
                    // The clearing runs after the whole reply has been parsed, so a reply that
                    // fails to parse throws before any local data is deleted.
                    _dao.DeletePropertyAndValue(sysSortId);
                }


                // The typed inserts and updates run before the deletion statements from the custom
                // list.
                this.SaveDownloadData(listEntity);
                this.SaveDownloadData(listEntityCus);



                // A missing updateTime node or an unreadable date throws into the catch below,
                // even though the data above has already been saved.
                node = getter.GetSelectedNode("root.updateTime");
                string updateTime = node.InnerText;
                return Convert.ToDateTime(updateTime);


            }
            catch (Exception ex)
            {
                // Logs the error and the first 2000 characters of the reply at most, then rethrows
                // so the calling method counts this as a failed attempt.
                Renrafen.CommonUtil.Log.WriteLog("处理下载属性时出现异常", ex);
                if (rs != null && rs.Length > 2000)
                    rs = rs.Substring(0, 2000);
                Renrafen.CommonUtil.Log.WriteLog("处理下载属性时出现异常,属性串：" + rs);
                throw ex;
            }
        }



    }
}
