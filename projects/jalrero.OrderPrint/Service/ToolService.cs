/*
 * Keeps local template tables in step with a remote service and forwards schema and base-data
 * maintenance calls to IToolDao. StartUpdateBaseData launches a background thread that runs three
 * steps in order: sync shipping templates, rename templates through the DAO, then sync template
 * labels. Each sync asks the server for rows changed since the table's stored last update time. It
 * copies every returned DTO into a new entity by matching property names without regard to case,
 * upserts each entity, purges rows flagged as deleted, and finally stores the server's new
 * timestamp.
 */
using System;
using System.Collections.Generic;
using jalrero.OrderPrint.IDao;
using System.Threading;
using jalrero.OrderPrint.IService;
using System.Reflection;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;

namespace jalrero.OrderPrint.Service
{
    ///<summary>
    ///工具类业务逻辑
    ///</summary>
    public class ToolService : IToolService, IServiceBase
    {
        ///<summary>
        ///数据访问接口
        ///</summary>
        IToolDao _dao;

        public ToolService(IToolDao dao)
        {
            this._dao = dao;
        }

        /// <summary>
        /// 开始更新基础数据
        /// </summary>
        public void StartUpdateBaseData()
        {
            // The worker is a background thread, so it does not keep the process alive at exit.
            // StartUpdateBaseData returns at once without waiting for the sync.
            Thread thread = new Thread(UpdateBaseData);
            thread.IsBackground = true;
            thread.Start();
        }

        public void updateBaseDate10089()
        {
            _dao.updateBaseDate10089();
        }

        public void updateBaseDate10086()
        {
            _dao.updateBaseDate10086();
        }

        public void InsertBaseData()
        {
            _dao.InsertBaseData();
        }

        /// <summary>
        /// 更新基础数据的具体方法
        /// </summary>
        void UpdateBaseData()
        {
            try
            {
                // Pauses 200 ms before the first request. The three steps then run one after
                // another on this thread.
                Thread.Sleep(200);
                UpdateData<Renrafen.ApiClient.Request.Ship.ShipTemplateGetUpdateRequest, Renrafen.ApiClient.Response.Ship.GetSysShipTemplateListResponse, Renrafen.ApiClient.Response.Ship.SysShipTemplateDTO, Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate>("sys_shipTemplate");

                // Runs between the two syncs: after the template rows are current and before their
                // labels are fetched.
                _dao.UpdateShipTemplateName();

                UpdateData<Renrafen.ApiClient.Request.Ship.ShipTemplateLableGetUpdateRequest, Renrafen.ApiClient.Response.Ship.GetSysShipTemplateLableListResponse, Renrafen.ApiClient.Response.Ship.SysShipTemplateLableDTO, Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplateLable>("sys_shipTemplateLable");
            }
            catch (Exception ex)
            {
                // An exception skips the remaining steps and is only logged. Any table already
                // synced keeps its new data and timestamp.
                Log.WriteLog("更新快递单模版信息时出现异常", ex);
            }
            finally
            {
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// 更新某个表的方法
        /// </summary>
        private void UpdateData<T1, T2, T3, T4>(string tableName)
            where T1 : Renrafen.ApiClient.Request.BaseGetUpdateRequest<T2>
            where T2 : Renrafen.ApiClient.Response.BaseGetResponse<T3>
            where T3 : Renrafen.ApiClient.BaseDTO
            where T4 : BaseEntity
        {
            //创建获取更新数据的请求
            T1 request = (T1)Activator.CreateInstance(typeof(T1), "");

            // The request is built through a constructor that takes one string argument, so each
            // T1 needs such a constructor. It then carries the login domain, gzip, the user's
            // sequence and the table's last sync time as StartTime, so only newer rows come back.
            request.DomainName = _dao.GetLoginDomainName();
            request.IsGZip = true;
            request.Sequence = CurrentLoginUser.Sequence;
            request.StartTime = _dao.GetLastUpdateTime(tableName);

            //调用获取更新数据的接口
            T2 response = request.GetResponse();
            // On an error response nothing is written and the stored time stays put, so the next
            // run asks for the same range again.
            if (response.IsError)
            {
                Log.WriteLog("更新" + tableName + "数据时出现异常" + response.ErrorMessage);
                return;
            }

            // With no changed rows the timestamp still advances to the server's LastUpdateTime, so
            // later runs do not re-request the same empty range.
            if (response.NodeList == null || response.NodeList.Count <= 0)
            {
                _dao.UpdateLastUpdateTime(tableName, DataConvert.ToDateTime(response.LastUpdateTime));
                return;
            }

            int length = 0;
            //接口返回对象的字段
            PropertyInfo[] sourcePropertys = typeof(T3).GetProperties();

            // Destination properties are keyed by lowercase name, so a DTO property called
            // ShipName fills an entity property called Shipname.
            Dictionary<string, PropertyInfo> desDic = GetPropertyInfoDic(typeof(T4));

            T4 entity = null;
            length = response.NodeList.Count;
            // Each node becomes a fresh entity and is upserted on its own, so 50 changed rows
            // cause 50 InsertOrUpdateEntity calls.
            for (int i = 0; i < length; i++)
            {
                entity = Activator.CreateInstance<T4>();
                CopyProperties(response.NodeList[i], sourcePropertys, entity, desDic);
                _dao.InsertOrUpdateEntity(entity);
            }

             string delstate = string.Empty;
             // Looks for a deletion-flag property named del or isdelete in any casing. The first
             // match found while enumerating the dictionary is used, and its lowercase key is what
             // the purge receives.
             foreach (KeyValuePair<string, System.Reflection.PropertyInfo> k in desDic)
             {
                 if (k.Key.ToLower() == "del" || k.Key.ToLower() == "isdelete")
                 {
                     delstate = k.Key;
                     break;
                 }
             }

            //删除DEL="1"的记录
            _dao.DeleteDataWhichHasDel<T4>(delstate);


            //结束的时间保存下来
            _dao.UpdateLastUpdateTime(tableName, DataConvert.ToDateTime(response.LastUpdateTime));
        }

        #region 属性的复制方法

        /// <summary>
        /// 获取某个类型的属性的集合
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private Dictionary<string, System.Reflection.PropertyInfo> GetPropertyInfoDic(Type type)
        {
            // A later property replaces an earlier one whose name differs only by case, so each
            // lowercase name maps to one PropertyInfo. A null type yields an empty dictionary.
            Dictionary<string, System.Reflection.PropertyInfo> temDic = new Dictionary<string, System.Reflection.PropertyInfo>();
            if (type != null)
            {
                PropertyInfo[] tempPropertys = type.GetProperties();
                if (tempPropertys != null)
                {
                    for (int i = 0; i < tempPropertys.Length; i++)
                    {
                        temDic[tempPropertys[i].Name.ToLower()] = tempPropertys[i];
                    }
                }
            }

            return temDic;
        }

        /// <summary>
        /// 按属性名复制属性值
        /// </summary>
        /// <param name="source"></param>
        /// <param name="sourcePropertys"></param>
        /// <param name="des"></param>
        /// <param name="desProDic"></param>
        private void CopyProperties(object source, PropertyInfo[] sourcePropertys, object des, System.Collections.Generic.Dictionary<string, System.Reflection.PropertyInfo> desProDic)
        {
            // Any null argument turns the copy into a no-op, leaving the new entity with its
            // default values.
            if (source == null || des == null || sourcePropertys == null || desProDic == null)
            {
                return;
            }
            object tempValue = null;
            object convertValue = null;
            string tempStr = null;
            for (int i = 0; i < sourcePropertys.Length; i++)
            {
                // Names are lowercased to match the keys built by GetPropertyInfoDic. Source
                // properties without a matching destination are skipped.
                tempStr = sourcePropertys[i].Name.ToLower();

                //如果属性在字典中
                if (desProDic.ContainsKey(tempStr))
                {
                    tempValue = sourcePropertys[i].GetValue(source, null);

                    try
                    {
                        // Converts to the underlying type when the destination is Nullable, so a
                        // source string "12" can fill an int? property with 12.
                        convertValue = Convert.ChangeType(tempValue, Nullable.GetUnderlyingType(desProDic[tempStr].PropertyType) ?? desProDic[tempStr].PropertyType);
                    }
                    catch (Exception ex)
                    {
                        // A failed conversion is logged and null is passed to SetValue in its
                        // place. The loop then goes on to the next property.
                        convertValue = null;
                        Log.WriteLog("转换数据失败，" + ex.Message);
                    }
                    desProDic[tempStr].SetValue(des, convertValue, null);
                }
            }
        }
        #endregion

        /// <summary>
        /// This method and each one after it passes straight through to a single IToolDao call and
        /// adds nothing, so their effects and the order they run in are set by callers and the DAO.
        /// </summary>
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

        public void updateBaseDateInvoiceName()
        {
            _dao.updateBaseDateInvoiceName();
        }


        public void InsertBaseData10033()
        {
            _dao.updateBaseDate10033();
        }

        public void UpdateSqlofbill_order_index()
        {
            _dao.UpdateSqlofbill_order_index();
        }

        public void UpdateSqlofLogisticsNoCount()
        {
            _dao.UpdateSqlofLogisticsNoCount();
        }

        public void DefaultNums()
        {
            _dao.DefaultNums();
        }

        public void InsertPrintNo()
        {
            _dao.InsertPrintNo();
        }

        public void DeleteUserConfigBySection()
        {
            _dao.DeleteUserConfigBySection();
        }

        public void InsertThreePlFiled()
        {
            _dao.InsertThreePlFiled();
        }

        public void InsertThreePlShowFiled()
        {
            _dao.InsertThreePlShowFiled();
        }

        public void deleteDefaultDelivery()
        {
            _dao.deleteDefaultDelivery();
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

        public void InsertTimingPromiseFiled()
        {
            _dao.InsertTimingPromiseFiled();
        }

        public void InsertTimingPromiseShowFiled()
        {
            _dao.InsertTimingPromiseShowFiled();
        }

        public void InsertSFFiled()
        {
            _dao.InsertSFFiled();
        }

        public void UpdateTwodimensioncodeLength()
        {
            _dao.UpdateTwodimensioncodeLength();
        }

        public void InsertReceiverName()
        {
            _dao.InsertReceiverName();
        }

        public void AddOrUpdateTableStructure()
        {
            _dao.AddOrUpdateTableStructure();
        }

        public void CreateDistrictScreening()
        {
            _dao.CreateDistrictScreening();
        }


        public void InsertBillOrderColumn()
        {
            _dao.InsertBillOrderColumn();
        }


        public void CreateRemoteArea()
        {
            _dao.CreateRemoteArea();
        }

        public void CreateSkuShortName()
        {
            _dao.CreateSkuShortName();
        }

        public void InsertColumnWeight()
        {
            _dao.InsertColumnWeight();
        }

        public void CreateDeliveryMapping()
        {
            _dao.CreateDeliveryMapping();
        }
    }
}
