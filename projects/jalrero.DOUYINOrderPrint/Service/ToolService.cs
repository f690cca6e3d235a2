/*
 * Keeps the local base data, such as shipping-label templates and their widgets, in step with a
 * remote service, and forwards a set of schema and seed-data steps to IToolDao.
 * StartUpdateBaseData runs the sync on a background thread. UpdateData asks the server for rows
 * changed since the table's stored last-update time and copies each returned DTO into a database
 * entity by matching property names through reflection. It upserts each entity, purges rows
 * flagged as deleted and then stores the server's new last-update time. GetPropertyInfoDic and
 * CopyProperties supply the name matching and type conversion.
 */
using System;
using System.Collections.Generic;
using jalrero.DOUYINOrderPrint.IService;
using Renrafen.ToolBox.Common;
using jalrero.DOUYINOrderPrint.IDao;
using Renrafen.CommonUtil;
using Renrafen.ApiClient.Response;
using Renrafen.ApiClient;
using Renrafen.ApiClient.Request;
using System.Threading;
using Renrafen.ApiClient.Response.Ship;
using Renrafen.ApiClient.Request.Ship;
using System.Reflection;

namespace jalrero.DOUYINOrderPrint.Service
{
    public class ToolService : IToolService, IServiceBase
    {
          private IToolDao _dao;

          public ToolService(IToolDao dao)
        {
            this._dao = dao;
        }

        /// <summary>
        /// 后台更新基础数据，如快递单模版，快递单模版小标签
        /// </summary>
        public void StartUpdateBaseData()
        {
            // The caller returns at once, and success or failure of the sync shows only in the
            // log. IsBackground lets the process exit without waiting for this thread.
            Thread threadUpdateData = new Thread(UpdateBaseData);
            threadUpdateData.IsBackground = true;
            threadUpdateData.Start();
        }

        /// <summary>
        /// 系统初始化，插入基础数据，如快递单模版
        /// </summary>
        public void InsertBaseData()
        {
            _dao.InsertBaseData();
        }

        /// <summary>
        /// 更新基础数据
        /// </summary>
        private void UpdateBaseData()
        {
            try
            {
                // Templates are synced first, then UpdateShipTemplateName runs, then widgets.
                // Because all three share one try block, an exception in an earlier step skips the
                // later ones for this run.
                Thread.Sleep(200);
                //更新 快递单模版信息
                UpdateData<ShipTemplateGetUpdateRequest, GetSysShipTemplateListResponse, SysShipTemplateDTO, Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate>("sys_shipTemplate");
                _dao.UpdateShipTemplateName();
                //更新小标签信息
                UpdateData<ShipTemplateLableGetUpdateRequest, GetSysShipTemplateLableListResponse, SysShipTemplateLableDTO, Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplateLable>("sys_shipTemplateLable");
            }
            catch (Exception ex)
            {
                Log.WriteLog("更新快递单模版信息时出现异常", ex);
            }
            finally
            {
                Thread.CurrentThread.Abort();
            }
        }

        private void UpdateData<T1, T2, T3, T4>(string tableName)
            where T1 : BaseGetUpdateRequest<T2>
            where T2 : BaseGetResponse<T3>
            where T3 : BaseDTO
            where T4 : BaseEntity
        {
            //更新 基础数据
            T1 request = (T1)Activator.CreateInstance(typeof(T1), new object[] { "" });
            // T1 needs a constructor taking one string, since Activator.CreateInstance above
            // passes it "". The request then gets the login domain, the gzip flag, the user's
            // sequence and the start time stored for tableName.
            request.DomainName = _dao.GetLoginDomainName();
            request.IsGZip = true;
            request.Sequence = CurrentLoginUser.Sequence;
            request.StartTime = _dao.GetLastUpdateTime(tableName);
            
            T2 response = request.GetResponse();

            // On an error response nothing is written and the stored time stays, so the next run
            // asks for the same range again.
            if (response.IsError)
            {
                Log.WriteLog("更新" + tableName + "数据时出现异常" + response.ErrorMessage);
                return;
            }

            // When no rows changed, only the stored time moves forward to the server's
            // LastUpdateTime, and the delete purge is skipped.
            if (response.NodeList == null || response.NodeList.Count <= 0)
            {
                _dao.UpdateLastUpdateTime(tableName, DataConvert.ToDateTime(response.LastUpdateTime));
                return;
            }

            //最后更新时间
            System.DateTime lastUpdateTime = DataConvert.ToDateTime(response.LastUpdateTime);

            // Property lists are read once per call and reused for every row. Entity names are
            // lower-cased so that a DTO property "ID" matches an entity property "Id".
            PropertyInfo[] sourcePropertys = typeof(T3).GetProperties();
            System.Collections.Generic.Dictionary<string, PropertyInfo> desProDic = GetPropertyInfoDic(typeof(T4));
            T4 item = null;

            int len = response.NodeList.Count;
            for (int i = 0; i < len; i++)
            {
                // A new entity is created for each row, so values never carry over between rows,
                // and entity properties with no DTO counterpart keep their defaults.
                item = Activator.CreateInstance<T4>();
                CopyProperties(response.NodeList[i], sourcePropertys, item, desProDic);
                this._dao.InsertOrUpdateEntity<T4>(item);//插入或着更新
            }

            //更新已经删除的数据
            string delFiledName = string.Empty;
            // Looks for a property named del or isdelete in any letter case and uses the first
            // match in dictionary order; if there is none, an empty name is passed on.
            foreach (System.Collections.Generic.KeyValuePair<string,PropertyInfo> kv in desProDic)
            {
                if (kv.Key.ToLower() == "del" || kv.Key.ToLower() == "isdelete")
                {
                    delFiledName = kv.Key;
                    break;
                }
            }
            this._dao.DeleteDataWhichHasDel<T4>(delFiledName);//删除那些被标记为删除的数据

            //更新 该表的 最后更新时间
            _dao.UpdateLastUpdateTime(tableName, lastUpdateTime);

        }

        /// <summary>
        /// 获取某个实体中的所有属性，并且属性名小写放到 Dictionary里面
        /// </summary>
        private System.Collections.Generic.Dictionary<string, PropertyInfo> GetPropertyInfoDic(System.Type type)
        {
            System.Collections.Generic.Dictionary<string, PropertyInfo> dic = new System.Collections.Generic.Dictionary<string, PropertyInfo>();
            if (type != null)
            {
                PropertyInfo[] propertyInfos = type.GetProperties();
                if (propertyInfos != null)
                {
                    for (int i = 0; i < propertyInfos.Length; i++)
                    {
                        // Keys are lower-cased names, so two properties differing only in case
                        // collapse into one entry, with the later one kept.
                        dic[propertyInfos[i].Name.ToLower()] = propertyInfos[i];
                    }
                }
            }
            return dic;
        }

        /// <summary> 
        /// 通过反射来复制一个类的属性值到另一个类中
        /// 这里的两个类是 具有相同属性名的类，如A.Id ---> B.Id
        /// </summary> 
        /// <param name="source">要复制的属性拥有者源对象</param> 
        /// <param name="sourcePropertys">要复制的属性拥有者所有属性列表</param> 
        /// <param name="des">要复制的属性拥有者目标对象</param> 
        /// <param name="desProDic">要复制的属性拥有者中属性名和属性的映射关系</param> 
        private void CopyProperties(object source, PropertyInfo[] sourcePropertys, object des, System.Collections.Generic.Dictionary<string, PropertyInfo> desProDic)
        {
            if (source == null || des == null || sourcePropertys == null || desProDic == null)
            {
                return;
            }
            object sourceValue = null;
            object desValue = null;
            string sourceName = null;
            int len = sourcePropertys.Length;
            for (int i = 0; i < len; i++)
            {
                // Matching is case-insensitive because both sides are compared lower-cased; source
                // properties with no counterpart are skipped.
                sourceName = sourcePropertys[i].Name.ToLower();
                if (desProDic.ContainsKey(sourceName))
                {
                    sourceValue = sourcePropertys[i].GetValue(source, null);
                    try
                    {
                        // A failed conversion is logged and rethrown, so the entity is not saved
                        // and the sync time is not advanced.
                        Type desType = desProDic[sourceName].PropertyType;
                        // Nullable targets convert to their underlying type. A DTO string "5"
                        // going into an int? property is changed to int 5, while a null source
                        // value stays null without conversion.
                        Type convertType = Nullable.GetUnderlyingType(desType) ?? desType;
                        desValue = sourceValue == null ? null : Convert.ChangeType(sourceValue, convertType);
                    }
                    catch (Exception ex)
                    {
                        desValue = null;
                        Log.WriteLog("转换数据失败，" + ex.Message);
                        throw;
                    }

                    desProDic[sourceName].SetValue(des, desValue, null);
                }
            }
        }

        /// <summary>
        /// 更新sql文件
        /// </summary>
        public string GetUpdateSql()
        {
            // This method and the ones below each forward a single call to IToolDao with no logic
            // of their own, so any order among these schema and data steps is up to their callers.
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
        public void InsertBaseData10033()
        {
            // Forwards to the DAO method named updateBaseDate10033.
            _dao.updateBaseDate10033();
        }
        public void UpdateSqlofLogisticsNoCount()
        {
            _dao.UpdateSqlofLogisticsNoCount();
        }
        public void InsertColumnPrintCount()
        {
            _dao.InsertColumnPrintCount();
        }
        public void InsertPrintCount()
        {
            _dao.InsertPrintCount();
        }
        public void InsertOrderFiled()
        {
            _dao.InsertOrderFiled();
        }
        public bool CheckBillOrder(string connString)
        {
            return _dao.CheckBillOrder(connString);
        }
        public bool CheckTable(string connString)
        {
            return _dao.CheckTable(connString);
        }
        public void UpdateSqlofbill_order_index()
        {
            _dao.UpdateSqlofbill_order_index();
        }
        public void InsertColumnofbill_itemShortName()
        {
            _dao.InsertColumnofbill_itemShortName();
        }
        public void InsertPackListByorderProduct()
        {
            _dao.InsertPackListByorderProduct();
        }

        public void AddFieeld()
        {
            _dao.AddFieeld();
        }

        public void CreateDistrictScreening()
        {
            _dao.CreateDistrictScreening();
        }

        public void InsertBillOrderColumn()
        {
            _dao.InsertBillOrderColumn();
        }

        public void AddTable()
        {
            _dao.AddTable();
        }

        public void InsertBaseDataBybill_exportField()
        {
            _dao.InsertBaseDataBybill_exportField();
        }
    }
}
