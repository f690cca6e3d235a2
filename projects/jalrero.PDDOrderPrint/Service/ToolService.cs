/*
 * Keeps local base data and the database layout in step. StartUpdateBaseData runs UpdateBaseData
 * on a background thread, which pulls ship templates and then their labels changed since each
 * table's stored last-update time. Each returned DTO is copied into a new entity by matching
 * property names without regard to case, then upserted; rows flagged as deleted are removed, and
 * the table's update time is moved forward. The template step, then a template-name update, must
 * finish before labels are fetched, because an exception skips everything after it. Most other
 * methods forward one schema or data upgrade call to the tool dao.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.IService;
using jalrero.PDDOrderPrint.IDao;
using Renrafen.ApiClient.Response.Ship;
using Renrafen.ApiClient.Request.Ship;
using Renrafen.ToolBox.Common;
using Renrafen.ApiClient.Response;
using Renrafen.ApiClient.Request;
using Renrafen.ApiClient;
using System.Reflection;

namespace jalrero.PDDOrderPrint.Service
{
    public class ToolService : jalrero.PDDOrderPrint.IService.IToolService, IServiceBase
    {
        private IToolDao _dao;

        public ToolService(IToolDao dao)
        {
            this._dao = dao;
        }
        #region IToolService 成员

        /// <summary>
        /// Returns at once. The thread is a background thread, so it does not keep the process
        /// alive, and failures are only logged, never reported to the caller.
        /// </summary>
        public void StartUpdateBaseData()
        {
            Thread threadUpdateBaseData = new Thread(new ThreadStart(UpdateBaseData));
            threadUpdateBaseData.IsBackground = true;
            threadUpdateBaseData.Start();
        }

        /// <summary>
        /// This and the similar methods below each forward a single call to the tool dao with no
        /// logic of their own; what they change in the database is decided there.
        /// </summary>
        public void updateBaseDate10005()
        {
            _dao.updateBaseDate10005();
        }

        public void InsertBaseData()
        {
            _dao.InsertBaseData();
        }

        /// <summary>
        /// Waits 200 ms, then runs the template update, the name update and the label update in
        /// that order. An exception in an earlier step skips the later ones, and the finally block
        /// ends this worker thread whether or not the update succeeded.
        /// </summary>
        private void UpdateBaseData()
        {
            try
            {
                Thread.Sleep(200);
                UpdateData<ShipTemplateGetUpdateRequest, GetSysShipTemplateListResponse, SysShipTemplateDTO, Sys_shipTemplate>("sys_shipTemplate");
                _dao.UpdateShipTemplateName();//加载基础数据时,更新系统快递单模版的模版名称

                UpdateData<ShipTemplateLableGetUpdateRequest, GetSysShipTemplateLableListResponse, SysShipTemplateLableDTO, Sys_shipTemplateLable>("sys_shipTemplateLable");
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("更新快递单模版信息时出现异常", ex);
            }
            finally
            {
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// T1 is the request that yields a T2 response whose NodeList holds T3 DTOs; each DTO is
        /// copied into a new T4 entity. tableName selects the stored last-update time that makes
        /// the fetch incremental.
        /// </summary>
        private void UpdateData<T1, T2, T3, T4>(string tableName) where T1 : Renrafen.ApiClient.Request.BaseGetUpdateRequest<T2> where T2 : Renrafen.ApiClient.Response.BaseGetResponse<T3> where T3 : BaseDTO where T4 : Renrafen.CommonUtil.BaseEntity
        {
            // T1 must have a constructor taking one string argument, which receives "". Otherwise
            // Activator throws, and UpdateBaseData catches and logs it.
            T1 request = (T1)Activator.CreateInstance(typeof(T1), "");
            request.DomainName = _dao.GetLoginDomainName();
            request.IsGZip = true;
            request.Sequence = CurrentLoginUser.Sequence;
            request.StartTime = _dao.GetLastUpdateTime(tableName);
            T2 response = request.GetResponse();
            // An error reply returns before the update time is stored, so the next run asks for
            // the same range again.
            if (response.IsError)
            {
                Renrafen.CommonUtil.Log.WriteLog("更新" + tableName + "数据时出现异常" + response.ErrorMessage);
                return;
            }
            if (response.NodeList != null && response.NodeList.Count > 0)
            {
                // Property lookups are built once per call, not once per node.
                PropertyInfo[] sourcePropertys = typeof(T3).GetProperties();
                Dictionary<string, PropertyInfo> desProDic = GetPropertyInfoDic(typeof(T4));
                T4 entity = default(T4);
                int count = response.NodeList.Count;
                for (int i = 0; i < count; i++)
                {
                    entity = (T4)Activator.CreateInstance(typeof(T4));
                    CopyProperties(response.NodeList[i], sourcePropertys, entity, desProDic);
                    _dao.InsertOrUpdateEntity<T4>(entity);
                }
                // Finds the first destination property named del or isdelete in any case; the
                // dictionary keys are already lower case, e.g. "isdelete". If there is none, "" is
                // passed to the dao.
                string strdel = string.Empty;
                foreach (var kv in desProDic)
                {
                    if (kv.Key.ToLower() == "del" || kv.Key.ToLower() == "isdelete")
                    {
                        strdel = kv.Key;
                        break;
                    }
                }
                _dao.DeleteDataWhichHasDel<T4>(strdel);
                // The time is stored only after every node is upserted. Both branches store the
                // response's LastUpdateTime, so an empty result still moves the start time
                // forward.
                _dao.UpdateLastUpdateTime(tableName, Renrafen.CommonUtil.DataConvert.ToDateTime(response.LastUpdateTime));
            }
            else
            {
                _dao.UpdateLastUpdateTime(tableName, Renrafen.CommonUtil.DataConvert.ToDateTime(response.LastUpdateTime));
            }
        }

        /// <summary>
        /// Maps each lower-cased property name to its PropertyInfo, so names differing only in case
        /// collapse to the last one seen. A null type gives an empty map.
        /// </summary>
        private Dictionary<string, PropertyInfo> GetPropertyInfoDic(Type type)
        {
            Dictionary<string, PropertyInfo> desProDic = new Dictionary<string, PropertyInfo>();
            if (type != null)
            {
                PropertyInfo[] desPropertys = type.GetProperties();
                if (desPropertys != null)
                {
                    for (int i = 0; i < desPropertys.Length; i++)
                    {
                        desProDic[desPropertys[i].Name.ToLower()] = desPropertys[i];
                    }
                }
            }
            return desProDic;
        }

        /// <summary>
        /// Only source properties whose lower-cased name exists on the destination are copied; the
        /// rest are ignored. Any null argument makes the call do nothing.
        /// </summary>
        private void CopyProperties(object source, PropertyInfo[] sourcePropertys, object des, Dictionary<string, PropertyInfo> desProDic)
        {
            if (source == null || des == null || sourcePropertys == null || desProDic == null)
            {
                return;
            }
            object top = null;
            object value = null;
            string pName = null;
            for (int i = 0; i < sourcePropertys.Length; i++)
            {
                pName = sourcePropertys[i].Name.ToLower();
                if (desProDic.ContainsKey(pName))
                {
                    top = sourcePropertys[i].GetValue(source, null);
                    try
                    {
                        // A Nullable<T> destination converts to T, e.g. int 5 into an int?
                        // property converts to int. A null source value for a value-type
                        // destination makes ChangeType throw; the failure is logged and null is
                        // passed to SetValue.
                        value = Convert.ChangeType(top, Nullable.GetUnderlyingType(desProDic[pName].PropertyType) ?? desProDic[pName].PropertyType);
                    }
                    catch (Exception ex)
                    {
                        value = null;
                        Renrafen.CommonUtil.Log.WriteLog("转换数据失败，" + ex.Message);
                    }
                    desProDic[pName].SetValue(des, value, null);
                }
            }
        }

        #endregion

        public string GetUpdateSql()
        {
            return _dao.GetUpdateSql();
        }

        public void updateBaseDate10031()
        {
            _dao.updateBaseDate10031();
        }

        public void updateBaseDate10032()
        {
            _dao.updateBaseDate10032();
        }

        /// <summary>
        /// Despite the Insert name, this forwards to the dao's updateBaseDate10033.
        /// </summary>
        public void InsertBaseData10033()
        {
            _dao.updateBaseDate10033();
        }

        public void UpdateSqlofbill_order_index()
        {
            _dao.UpdateSqlofbill_order_index();
        }

        public void updateBaseDate10021()
        {
            _dao.updateBaseDate10021();
        }

        public void updateBaseDate10022()
        {
            _dao.updateBaseDate10022();
        }

        public void UpdateBaseDate10023()
        {
            _dao.UpdateBaseDate10023();
        }

        /// <summary>
        /// Like the other Insert, Create and Update forwards below, the call returns nothing, so
        /// success or failure shows only through what the dao does or throws.
        /// </summary>
        public void InsertPrintNo()
        {
            _dao.InsertPrintNo();
        }

        public void InsertDownloadTime()
        {
            _dao.InsertDownloadTime();
        }

        public void InsertColumnProperty()
        {
            _dao.InsertColumnProperty();
        }

        public void InsertColumnPrintBatchTime()
        {
            _dao.InsertColumnPrintBatchTime();
        }

        public void InsertColumnPrintPageIndex()
        {
            _dao.InsertColumnPrintPageIndex();
        }

        public void InsertField()
        {
            _dao.InsertField();
        }

        public void CreateJDTable()
        {
            _dao.CreateJDTable();
        }

        public void DefaultNums()
        {
            _dao.DefaultNums();
        }

        public void DeleteUserConfigBySection()
        {
            _dao.DeleteUserConfigBySection();
        }

        public void InsertWeight()
        {
            _dao.InsertWeight();
        }

        public void InsertColumnWeight()
        {
            _dao.InsertColumnWeight();
        }

        public void InsertOuterCode()
        {
            _dao.InsertOuterCode();
        }

        public void InsertColumnShipTime()
        {
            _dao.InsertColumnShipTime();
        }

        public void InsertShipTime()
        {
            _dao.InsertShipTime();
        }

        public void InsertColumnPrintCount()
        {
            _dao.InsertColumnPrintCount();
        }

        public void InsertPrintCount()
        {
            _dao.InsertPrintCount();
        }

        public void InsertPrintTime()
        {
            _dao.InsertPrintTime();
        }

        public void CreateRefundOrder()
        {
            _dao.CreateRefundOrder();
        }

        /// <summary>
        /// Returns the express records' ids as a list; each one can be removed with DelExpress.
        /// </summary>
        public IList<Bill_Express> GetExpressId()
        {
            return _dao.GetExpressId();
        }

        public void DelExpress(int id)
        {
            _dao.DelExpress(id);
        }

        public void InsertColumnPddDistrictId()
        {
            _dao.InsertColumnPddDistrictId();
        }

        public void InsertOrderFiled()
        {
            _dao.InsertOrderFiled();
        }

        public void InsertPddReceiverdistrictFiled()
        {
            _dao.InsertPddReceiverdistrictFiled();
        }

        public void InsertPddReceiverstreetaddressFiled()
        {
            _dao.InsertPddReceiverstreetaddressFiled();
        }

        public void InsertSFFiled()
        {
            _dao.InsertSFFiled();
        }

        public void UpdateOuterCodeLength()
        {
            _dao.UpdateOuterCodeLength();
        }

        public void UpdateEncyptDataLength()
        {
            _dao.UpdateEncyptDataLength();
        }

        public void InsertControlStateFiled()
        {
            _dao.InsertControlStateFiled();
        }

        public void InsertControlStateColumn()
        {
            _dao.InsertControlStateColumn();
        }

        /// <summary>
        /// Pairs with DelLogisticsNoCount, which deletes one logistics-number count record by the
        /// id read here.
        /// </summary>
        public IList<jalrero.PDDOrderPrint.DbEntity.Bill_LogisticsNoCount> GetLogisticsNoCountIds()
        {
            return _dao.GetLogisticsNoCountIds();
        }

        public void DelLogisticsNoCount(int id)
        {
            _dao.DelLogisticsNoCount(id);
        }

        public void UpdateTwodimensioncodeLength()
        {
            _dao.UpdateTwodimensioncodeLength();
        }

        public void InsertSFRemarkColumn()
        {
            _dao.InsertSFRemarkColumn();
        }

        public void InsertPddEncryptFiled()
        {
            _dao.InsertPddEncryptFiled();
        }

        public void CreateSkuShortName()
        {
            _dao.CreateSkuShortName();
        }

        public void InsertPromise()
        {
            _dao.InsertPromise();
        }

        public void InsertPromiseColumn()
        {
            _dao.InsertPromiseColumn();
        }

        public void CreateRemoteArea()
        {
            _dao.CreateRemoteArea();
        }

        public void CreateDistrictScreening()
        {
            _dao.CreateDistrictScreening();
        }

        public void CreateExpressReconciliation()
        {
            _dao.CreateExpressReconciliation();
        }

        /// <summary>
        /// The last forward of this group. Nothing here sets the order in which the upgrade methods
        /// run; the caller must keep it.
        /// </summary>
        public void InsertBillOrderColumn()
        {
            _dao.InsertBillOrderColumn();
        }
    }
}
