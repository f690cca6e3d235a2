/*
 * Pulls base data from remote services into local tables on a background thread, one requested
 * data type at a time, and reports progress and completion through two events. StartUpdate hands
 * the type list to UpdateBaseData, which sends each type to a per-type routine. Those routines
 * read the stored last-update time for a table, fetch what changed since then, write or delete
 * local rows through the DAO, and store the server's new update time. Progress lives in four
 * shared int fields: the worker writes them, and FireToolBaseDataProgressChangedThreadSafe takes a
 * snapshot of them and passes it through ToolServer.InvokeLabel. The _inExc flag ties Stop, the
 * per-type loop and the one-time finish notification together.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace Renrafen.ToolBox.Service
{
    /// <summary>
    /// 基础数据服务
    /// </summary>
    class ToolBaseDataService : BaseServiceForDataUpdate, Renrafen.ToolBox.IService.IToolBaseDataService, Renrafen.ToolBox.Common.IServiceBase
    {
        #region--字段--
        
        /// <summary>
        /// DAO used to read and store per-table last-update times, insert or update entities,
        /// delete rows and get the login domain name.
        /// </summary>
        private Renrafen.ToolBox.IDao.IToolBaseDataDao _sysBaseDataDao = null; //基础数据操作

        /// <summary>
        /// Set true when the worker starts. Cleared by Stop or by the first finish notification.
        /// The loop checks it before each type, and the finish notification only fires while it is
        /// still true.
        /// </summary>
        private bool _inExc = false;      //是否在执行中

        /// <summary>
        /// Outer progress: _mainMaxValue is the number of requested types, and _mainCurValue is how
        /// many of them have been processed so far.
        /// </summary>
        private int _mainMaxValue = 0;    //主要更新任务的最大值（即要更新多少项）
        private int _mainCurValue = 0;    //主要更新任务的当前值（即已更新完了多少项）

        /// <summary>
        /// Inner progress for the type being processed. The max is reset to 100 per type, and each
        /// routine moves _curTaskValue within the slice of 0..100 it is given.
        /// </summary>
        private int _curTaskMaxValue = 0; //当前更新任务的最大值
        private int _curTaskValue = 0;    //当前更新任务的值

        #endregion

        #region--ctor--

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="toolBaseDataDao"></param>
        public ToolBaseDataService(Renrafen.ToolBox.IDao.IToolBaseDataDao toolBaseDataDao)
        {
            // Every update routine below depends on this DAO.
            _sysBaseDataDao = toolBaseDataDao;
        }

        #endregion

        #region--IToolBaseDataService Members--

        /// <summary>
        /// Returns at once; the list goes to UpdateBaseData as the thread parameter. Nothing here
        /// looks at InExc, so each call starts another worker thread.
        /// </summary>
        public void StartUpdate(IList<Tool.ToolBaseDataTypeEnum> listBaseDataType)
        {
            Thread thd = new Thread(new ParameterizedThreadStart(this.UpdateBaseData));
                // As a background thread, the worker does not keep the process alive when the
                // application exits.
                thd.IsBackground = true;
            thd.Start(listBaseDataType);
        }

        /// <summary>
        /// 更新数据是否处于执行中
        /// </summary>
        public bool InExc
        {
            get
            {
                // The worker sets the flag on its own thread, so the flag can still read false
                // right after StartUpdate returns.
                return _inExc;
            }
        }

        /// <summary>
        /// 更新进度发生变化（线程可能不安全）
        /// </summary>
        /// <param name="mainMaxValue">主要更新任务的最大值（即要更新多少项）</param>
        /// <param name="mainCurValue">主要更新任务的当前值（即已更新完了多少项）</param>
        /// <param name="curTaskMaxValue">当前更新任务的最大值</param>
        /// <param name="curTaskValue">当前更新任务的值</param>
        /// <param name="curProgressInfo">当前进度提示信息</param>
        public event Renrafen.ToolBox.IService.ToolBaseDataProgressChangedEventHanlder ToolBaseDataProgressChanged;

        /// <summary>
        /// 更新进度已完成
        /// </summary>
        /// <param name="suc">是否成功完成</param>
        /// <param name="errMsg">如果不成功的话，错误提示。成功则此项返回null</param>
        public event Renrafen.ToolBox.IService.ToolBaseDataProgressFinishEventHanlder ToolBaseDataProgressFinish;

        /// <summary>
        /// 停止更新
        /// </summary>
        public void Stop()
        {
            // Only clears the flag. A type already being processed runs to its end, and the loop
            // breaks before the next type. Because FireToolBaseDataProgressFinishThreadSafe needs
            // the flag to be true, a stopped run raises no finish event.
            _inExc = false;
        }
        #endregion

        #region--数据更新相关--

        #region--更新基础数据--

        /// <summary>
        /// 更新基础数据
        /// </summary>
        private void UpdateBaseData(object objBaseDataType)
        {
            try
            {
                // Must be set before any finish call, otherwise the finish notification is
                // skipped.
                this._inExc = true;

                //等一段时间，免得数据刚显示更新列表界面就关闭了导致报异常
                System.Threading.Thread.Sleep(200);

                // A null argument, or one that is not an IList of the enum, ends up as an empty
                // list. The run then reports success at once with zero items.
                IList<Tool.ToolBaseDataTypeEnum> listBaseDataType = null;
                if (objBaseDataType != null)
                {
                    listBaseDataType = objBaseDataType as IList<Tool.ToolBaseDataTypeEnum>;
                }

                if (listBaseDataType == null)
                {
                    listBaseDataType = new List<Tool.ToolBaseDataTypeEnum>();
                }

                //需要考虑更新数据的排队顺序。因为使用到了基础数据，所以这些数据都必须先更新完

                _mainMaxValue = listBaseDataType.Count;
                // Types are handled in list order; the caller decides which base data gets updated
                // first.
                _mainCurValue = 0;

                foreach (Tool.ToolBaseDataTypeEnum typeEnum in listBaseDataType)
                {
                    // Checked once per type, not inside the per-type routines.
                    if (!this._inExc)
                    {
                        break;
                    }

                    // Each type gets a fresh 0..100 scale that its routine splits between its
                    // tables.
                    _curTaskMaxValue = 100;
                    _curTaskValue = 0;
                    // Raised before the type runs. _mainCurValue still counts only finished types,
                    // so the progress text names the type about to run, e.g. item 1 of 3.
                    FireToolBaseDataProgressChangedThreadSafe();

                    // UpdateToolBaseData catches and logs its own exceptions, so a failing type
                    // neither stops the loop nor reaches the catch below.
                    this.UpdateToolBaseData(typeEnum);

                    _mainCurValue++;
                }

                // Reports success only if the flag is still true, i.e. no Stop and no earlier
                // finish call.
                FireToolBaseDataProgressFinishThreadSafe(true, null);
            }
            catch (System.Exception exp)
            {
                // Reached for exceptions outside the per-type handler, such as ones thrown by
                // progress handlers run through Invoke.
                FireToolBaseDataProgressFinishThreadSafe(false, "基础数据更新出现异常");

                Renrafen.CommonUtil.Log.WriteLog(exp);

            }
            finally
            {
                // Ends the worker thread after the finish or error notification has been raised.
                System.Threading.Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// 更新所有系统用到的基础数据（主要是去通用服务直接更新而不必确定已登录的情况）
        /// </summary>
        private void UpdateToolBaseData(Tool.ToolBaseDataTypeEnum typeEnum)
        {
            try
            {
                switch (typeEnum)
                {
                    // None is accepted and does nothing, but still counts as one processed item.
                    case Renrafen.ToolBox.Tool.ToolBaseDataTypeEnum.None:
                        break;

                    case Renrafen.ToolBox.Tool.ToolBaseDataTypeEnum.PrdSort:
                        this.UpdatePrdSort();
                        break;

                    case Renrafen.ToolBox.Tool.ToolBaseDataTypeEnum.ShipInfo:
                        this.UpdateShipInfo();
                        break;
                        
                    case Renrafen.ToolBox.Tool.ToolBaseDataTypeEnum.AmazonBrowseNode:
                        this.UpdateAmazonBrowseNode();
                        break;
                    
                    default:
                        // Any other enum value throws; the catch below logs it, and the loop goes
                        // on to the next type.
                        throw new Exception("未实现" + typeEnum.ToString() + "数据的更新");
                }
            }
            catch (Exception ex)
            {
                // Failures are logged only; no finish event with an error is raised from here.
                Renrafen.CommonUtil.Log.WriteLog("更新基础数据" + typeEnum.ToString() + "时出现异常", ex);
            }
        }

        #region--亚马逊基础数据

        /// <summary>
        /// 更新亚马逊市场
        /// </summary>
        private void UpdateAmazonBrowseNode()
        {
            #region--now update
            //参考UpdateShipInfo()

            this.UpdateData<Renrafen.ApiClient.Request.Amazon.AmazonBrowseNodeGetUpdateRequest, Renrafen.ApiClient.Response.Amazon.GetAmazonBrowseNodeListResponse,
                Renrafen.ApiClient.Response.Amazon.AmazonBrowseNodeDTO, Renrafen.ToolBox.DbEntity.Amazon_browseNode>("amazon_browseNode", 0, _curTaskMaxValue);
            #endregion
        }
        #endregion

        #region--物流接口数据

        /// <summary>
        /// 更新物流接口结果数据
        /// </summary>
        private void UpdateShipInfo()
        {
            // The 100-point slice is split into three: 100 / 3 = 33, so the tables cover 0..33,
            // 33..66 and 66..99, and the bar ends at 99, not 100.
            int curTaskMaxValue = _curTaskMaxValue / 3;
            // The three tables are fetched one after another; each UpdateData call logs its own
            // error response and returns, so a failed table does not skip the next.
            this.UpdateData<Renrafen.ApiClient.Request.Ship.SysShipCompanyGetUpdateRequest, Renrafen.ApiClient.Response.Ship.GetSysSysShipCompanyListResponse,
                Renrafen.ApiClient.Response.Ship.SysSysShipCompanyDTO, Renrafen.ToolBox.DbEntity.Sys_sysShipCompany>("sys_sysShipCompany", 0, curTaskMaxValue);

            this.UpdateData<Renrafen.ApiClient.Request.Ship.ShipCompanyGetUpdateRequest, Renrafen.ApiClient.Response.Ship.GetSysShipCompanyListResponse,
                Renrafen.ApiClient.Response.Ship.SysShipCompanyDTO, Renrafen.ToolBox.DbEntity.Sys_shipCompany>("sys_shipCompany", curTaskMaxValue, curTaskMaxValue);

            this.UpdateData<Renrafen.ApiClient.Request.Ship.ShipCompanyRelGetUpdateRequest, Renrafen.ApiClient.Response.Ship.GetSysShipCompanyRelListResponse,
                Renrafen.ApiClient.Response.Ship.SysShipCompanyRelDTO, Renrafen.ToolBox.DbEntity.Sys_shipCompanyRel>("sys_shipCompanyRel", curTaskMaxValue*2, curTaskMaxValue);
        }
        #endregion

        #region--产品类目相关基础数据
    
        /// <summary>
        /// 更新产品分类
        /// </summary>
        private void UpdatePrdSort()
        {
            // Same 33-point split as UpdateShipInfo, but only the third step reports progress. The
            // bar stays at 0 during the first two tables, then moves within 66..99.
            int curTaskMaxValue = _curTaskMaxValue / 3;
            // Each call catches its own exceptions, so a failure on sys_sysSort still lets
            // sys_prdSortRel run.
            this.UpdateDataFromPropertyService("sys_sysSort");
            this.UpdateDataFromPropertyService("sys_prdSortRel");
            
            this.UpdateUserSortRelData(curTaskMaxValue * 2, curTaskMaxValue);
        }

        /// <summary>
        /// 如果表在属性服务器上有记录，则按照通用的数据更新方式（暂限cube中的数据更新）
        /// </summary>
        /// <param name="tableName"></param>
        private void UpdateDataFromPropertyService(string tableName)
        {
            try
            {

                // The update is incremental: the server is asked only for changes since the stored
                // time.
                DateTime startTime = _sysBaseDataDao.GetLastUpdateTime(tableName);
                string rs = Renrafen.ApiClient.NetShop.NetShopService.UpdateBaseData(
                    Renrafen.ToolBox.Common.CurrentLoginUser.Sequence, startTime, tableName);

                // Throws when the response starts with "error:". The catch below then skips saving
                // and leaves the stored time unchanged, so the next run asks again from the same
                // point.
                OpeResult(rs);

                DateTime nextStartTime = this.OperateDownloadData(rs);
                // The stored time moves forward only after the downloaded rows have been saved.
                _sysBaseDataDao.UpdateLastUpdateTime(tableName, nextStartTime);
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("更新" + tableName + "失败", ex);
            }
        }

        /// <summary>
        /// 操作在网络上下载的数据
        /// </summary>
        /// <param name="rs"></param>
        /// <returns></returns>
        private DateTime OperateDownloadData(string rs)
        {
            System.Xml.XmlDocument xDoc = new System.Xml.XmlDocument();
            // Expects an XML document with a root element; input that is not XML throws out to the
            // caller's catch.
            xDoc.LoadXml(rs);
            System.Xml.XmlNode curNode = null;

            Renrafen.CommonUtil.XmlGetter xGet = new Renrafen.CommonUtil.XmlGetter(xDoc);
            // Each child of root is read; only the ones named data (any case) carry rows.
            System.Xml.XmlNode[] listNode = xGet.GetSelectedNodeChildren("root");

            if (listNode == null || listNode.Length == 0)
            {
                // With no children, the local current time is returned and becomes the next start
                // time.
                return DateTime.Now;//无数据
            }

            string tableName = null;
            string[] fieldName = null;

            IList<Renrafen.CommonUtil.BaseEntity> listEntity = new List<Renrafen.CommonUtil.BaseEntity>();

            for (int i = 0; i < listNode.Length; i++)
            {
                curNode = listNode[i];
                if (curNode.Name.ToLower() != "data")
                {
                    continue;
                }

                // tableName and fieldName are required on each data node; a missing attribute
                // throws. fieldName is a pipe-separated column list, e.g. "id|name|del".
                tableName = curNode.Attributes["tableName"].Value;
                fieldName = curNode.Attributes["fieldName"].Value.Split(new char[] { '|' });

                // The same list is passed by ref for every data node, so entities from all nodes
                // are saved together afterwards.
                Renrafen.ToolBox.Business.Service.CommonUpdateDataService.OperateUpdateData(tableName, fieldName, curNode.InnerText, ref listEntity);
            }

            SaveDownloadData(listEntity);

            //找出del对应的字段名并根据该字段删除本地已经删除了的数据库记录
            string isDelKey = string.Empty;
            // Only the tableName and fieldName of the last data node are used here. With
            // "id|name|del", isDelKey becomes "del" (lower-cased, trimmed).
            if (tableName != null && fieldName != null)
            {
                for (int n = 0; n < fieldName.Length; n++)
                {
                    if (fieldName[n] != null && (fieldName[n].ToLower().Trim() == "del" || fieldName[n].ToLower().Trim() == "isdelete"))
                    {
                        isDelKey = fieldName[n].ToLower().Trim();
                        break;
                    }
                }
            }

            if (!string.IsNullOrEmpty(isDelKey))
            {
                // The delete is run only when a del or isdelete column was found.
                _sysBaseDataDao.DeleteDataWhichHasDel(tableName, isDelKey);
            }

            // The root.updateTime text becomes the next start time; if that node is missing this
            // line throws.
            curNode = xGet.GetSelectedNode("root.updateTime");

            string strNextStartTime = curNode.InnerText;

            return Renrafen.CommonUtil.DataConvert.ToDateTime(strNextStartTime);
        }

        /// <summary>
        /// 保存下载下来的数据
        /// </summary>
        /// <param name="listEntity"></param>
        private void SaveDownloadData(IList<Renrafen.CommonUtil.BaseEntity> listEntity)
        {
            //save to local
            if (listEntity == null || !(listEntity.Count > 0))
            {
                // Null or empty lists write nothing.
                return;
            }

            for (int n = 0; n < listEntity.Count; n++)
            {
                // One DAO call per entity, all as BaseEntity.
                _sysBaseDataDao.InsertOrUpdateEntity<Renrafen.CommonUtil.BaseEntity>(listEntity[n]);
            }
        }
        
        /// <summary>
        /// 操作错误消息
        /// </summary>
        /// <param name="rs"></param>
        private void OpeResult(string rs)
        {
            // Null or empty responses are treated as no error.
            if (rs == null || !(rs.Length > 0))
            {
                return;
            }

            // Only a response that begins with "error:" counts as an error; the marker anywhere
            // else is ignored.
            if (rs.IndexOf("error:") != 0)
            {
                return;
            }

            // The rest of the response becomes the exception message, e.g. "error:timeout" throws
            // "timeout".
            string errMsg = rs.Substring(rs.IndexOf("error:") + "error:".Length);
            if (errMsg != null)
                throw new Exception(errMsg);
        }
        
        /// <summary>
        /// 更新用户分类关系数据
        /// </summary>
        /// <param name="startCurValue">起始当前进度值</param>
        /// <param name="allowMaxValue">允许占用的最大进度值</param>
        private void UpdateUserSortRelData(int startCurValue, int allowMaxValue)
        {
            //用这种方式处理，要求以前的用户必须要初始化了才能成功
            bool isHasInitial = Renrafen.CommonUtil.DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "UserSortRel", "hasInitial", "false"));
            // The config value defaults to "false". The first time, the local user-sort relation
            // rows are cleared and the flag is set, so later runs skip the clear.
            if (!isHasInitial)
            {
                _sysBaseDataDao.ClearUserSortRel();
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "UserSortRel", "hasInitial", "true");
            }
            
            string tableName = "sys_userSortRel";
            Renrafen.ApiClient.Request.SortMapping.UserSortRelGetListRequest req
                = new Renrafen.ApiClient.Request.SortMapping.UserSortRelGetListRequest(_sysBaseDataDao.GetLoginDomainName());
            // The domain name goes both to the constructor and to the property.
            req.DomainName = _sysBaseDataDao.GetLoginDomainName();
            req.IsGZip = true;
            req.Sequence = Renrafen.ToolBox.Common.CurrentLoginUser.Sequence;
            // Like the other updates, this asks only for changes since the stored time for
            // sys_userSortRel.
            req.StartTime = _sysBaseDataDao.GetLastUpdateTime(tableName);

            Renrafen.ApiClient.Response.SortMapping.UserSortRelGetListResponse rs = req.GetResponse();
            // Moves to the middle of the slice before processing: start 66, span 33 gives 66 + 16
            // = 82.
            _curTaskValue = startCurValue + allowMaxValue / 2;//防止突然条变动大，故先给空间的一半
            FireToolBaseDataProgressChangedThreadSafe();

            // On an error response the slice is filled and logged, and the stored time stays
            // unchanged, so the same range is requested next run.
            if (rs.IsError)
            {
                Renrafen.CommonUtil.Log.WriteLog("更新" + tableName + "数据时出现异常" + rs.ErrorMessage);
                _curTaskValue = startCurValue + allowMaxValue;
                FireToolBaseDataProgressChangedThreadSafe();
                return;
            }

            // With no rows the slice is still filled, and the stored time still moves to the
            // server's LastUpdateTime.
            if (rs.UserSortRelList == null || !(rs.UserSortRelList.Count > 0))
            {
                _curTaskValue = startCurValue + allowMaxValue;
                FireToolBaseDataProgressChangedThreadSafe();
                _sysBaseDataDao.UpdateLastUpdateTime(tableName, Renrafen.CommonUtil.DataConvert.ToDateTime(rs.LastUpdateTime));
                return;//无数据
            }

            // Property lists are built once, before the loop, and reused for every row.
            System.Reflection.PropertyInfo[] propList
                = typeof(Renrafen.ApiClient.Response.SortMapping.UserSortRelDTO).GetProperties();
            Dictionary<string, System.Reflection.PropertyInfo> dictDbProps
                = GetPropertyInfoDic(typeof(Renrafen.ToolBox.DbEntity.Sys_userSortRel));

            Renrafen.ToolBox.DbEntity.Sys_userSortRel userSortRelEntity = null;
            Renrafen.ApiClient.Response.SortMapping.UserSortRelDTO userSortRelDTO = null;
            int rsListCount = rs.UserSortRelList.Count;

            int curValue = 0;
            string key = string.Empty;

            for (int i = 0; i < rsListCount; i++)
            {
                userSortRelDTO = rs.UserSortRelList[i];

                // Rows with Del == 1 are deleted locally by Id; all other rows are copied into a
                // new entity and inserted or updated.
                if (userSortRelDTO.Del == 1)
                {
                    _sysBaseDataDao.DeleteDataByKey<Renrafen.ToolBox.DbEntity.Sys_userSortRel>(userSortRelDTO.Id.ToString());
                }
                else
                {
                    userSortRelEntity = new Renrafen.ToolBox.DbEntity.Sys_userSortRel();
                    this.CopyProperties(rs.UserSortRelList[i], propList, userSortRelEntity, dictDbProps);
                    _sysBaseDataDao.InsertOrUpdateEntity<Renrafen.ToolBox.DbEntity.Sys_userSortRel>(userSortRelEntity);
                }

                curValue = i + 1;

                // The slice is spread over the rows: start 66, span 33, 3 rows gives 77, 88, then
                // 99 after the last row.
                _curTaskValue = Renrafen.CommonUtil.DataConvert.ToInt(startCurValue + ((double)curValue) / rsListCount * allowMaxValue);
                FireToolBaseDataProgressChangedThreadSafe();
            }

            // Stored only after every row has been handled; an exception inside the loop leaves
            // the old time in place.
            _sysBaseDataDao.UpdateLastUpdateTime(tableName, Renrafen.CommonUtil.DataConvert.ToDateTime(rs.LastUpdateTime));
        }

        /// <summary>
        /// 通用方法，更新数据（共5个类必须更新时的方法，这5个类都必须拥有TableName属性，故用此方法更新时必须确保已封装好此属性）
        /// </summary>
        /// <typeparam name="T1">请求类型（也必须是BaseGetUpdateRequest为参数的子类）</typeparam>
        /// <typeparam name="T2">响应类型（也必须是BaseGetUpdateResponse为参数的子类）</typeparam>
        /// <typeparam name="T3">数据条目类型（也必须是BaseDTO为参数的子类）</typeparam>
        /// <typeparam name="T4">数据库实体类型（也必须是BaseEntity为参数的子类）</typeparam>
        /// <param name="tableName">表名</param>
        /// <param name="startCurValue">当前起始进度</param>
        /// <param name="allowMaxValue">当前允许分配的最大进度</param>
        private void UpdateData<T1, T2, T3, T4>(string tableName, int startCurValue, int allowMaxValue)
            where T1 : Renrafen.ApiClient.Request.BaseGetUpdateRequest<T2>
            where T2 : Renrafen.ApiClient.Response.BaseGetResponse<T3>
            where T3 : Renrafen.ApiClient.BaseDTO
            where T4 : Renrafen.CommonUtil.BaseEntity
        {

            // T1 must have a public constructor that takes one string; it gets an empty string,
            // and the domain is set through the property instead.
            T1 req = (T1)Activator.CreateInstance(typeof(T1), new object[] { "" });
            req.DomainName = _sysBaseDataDao.GetLoginDomainName();
            req.IsGZip = true;
            req.Sequence = Renrafen.ToolBox.Common.CurrentLoginUser.Sequence;
            // This start time makes the request incremental per table name.
            req.StartTime = _sysBaseDataDao.GetLastUpdateTime(tableName);

            T2 rs = req.GetResponse();
            // Moves to the middle of the slice, e.g. start 33, span 33 gives 49.
            _curTaskValue = startCurValue + allowMaxValue / 2;//防止突然条变动大，故先给空间的一半
            FireToolBaseDataProgressChangedThreadSafe();

            // On an error response the slice is filled and logged, and the stored time is not
            // moved, so the same range is fetched next run.
            if (rs.IsError)
            {
                Renrafen.CommonUtil.Log.WriteLog("更新" + tableName + "数据时出现异常" + rs.ErrorMessage);
                _curTaskValue = startCurValue + allowMaxValue;
                FireToolBaseDataProgressChangedThreadSafe();
                return;
            }

            // An empty result still fills the slice and moves the stored time to the server's
            // LastUpdateTime.
            if (rs.NodeList == null || !(rs.NodeList.Count > 0))
            {
                _curTaskValue = startCurValue + allowMaxValue;
                FireToolBaseDataProgressChangedThreadSafe();
                _sysBaseDataDao.UpdateLastUpdateTime(tableName, Renrafen.CommonUtil.DataConvert.ToDateTime(rs.LastUpdateTime));
                return;//无数据
            }

            System.Reflection.PropertyInfo[] propList = typeof(T3).GetProperties();
            Dictionary<string, System.Reflection.PropertyInfo> dictDbProps = GetPropertyInfoDic(typeof(T4));

            T4 entity = default(T4);
            T3 dto = default(T3);
            int rsListCount = rs.NodeList.Count;

            int curValue = 0;
            for (int i = 0; i < rsListCount; i++)
            {
                // T4 needs a public parameterless constructor; every row gets a new entity.
                entity = Activator.CreateInstance<T4>();
                dto = rs.NodeList[i];
                // Fills the entity from the DTO using the property lists built once above.
                CopyProperties(rs.NodeList[i], propList, entity, dictDbProps);
                _sysBaseDataDao.InsertOrUpdateEntity<T4>(entity);

                curValue = i + 1;

                // Same proportional progress as the user-sort routine: start 0, span 33, 2 rows
                // gives 17 then 33 (rounded by DataConvert.ToInt).
                _curTaskValue = Renrafen.CommonUtil.DataConvert.ToInt(startCurValue + ((double)curValue) / rsListCount * allowMaxValue);
                FireToolBaseDataProgressChangedThreadSafe();
            }

            //找出is_del对应的键并根据该键值删除本地已经删除了的数据库记录
            string isDelKey = string.Empty;
            // Looks for the first entity property named del or isdelete, in any case; isDelKey
            // keeps the property's own casing.
            foreach (KeyValuePair<string, System.Reflection.PropertyInfo> item in dictDbProps)
            {
                if (item.Key.ToLower() == "del" || item.Key.ToLower() == "isdelete")
                {
                    isDelKey = item.Key;
                    break;
                }
            }
            // Called even when no such property exists, in which case the key stays string.Empty.
            _sysBaseDataDao.DeleteDataWhichHasDel<T4>(isDelKey);

            _sysBaseDataDao.UpdateLastUpdateTime(tableName, Renrafen.CommonUtil.DataConvert.ToDateTime(rs.LastUpdateTime));
        }
        #endregion

        #region--辅助方法--

        /// <summary>
        /// 更新进度已完成
        /// </summary>
        /// <param name="suc">是否成功完成</param>
        /// <param name="errMsg">如果不成功的话，错误提示。成功则此项返回null</param>
        private void FireToolBaseDataProgressFinish(bool suc, string errMsg)
        {
            // Raises the event on the calling thread; with no subscribers nothing happens.
            if (this.ToolBaseDataProgressFinish != null)
            {
                ToolBaseDataProgressFinish(suc, errMsg);
            }
        }

        /// <summary>
        /// 执行更新完成委托的线程安全类（此类没有处理线程安全，使用时自行加线程安全控制）
        /// </summary>
        private delegate void FireToolBaseDataProgressFinishDel(bool suc, string errMsg);

        /// <summary>
        /// 更新完成（线程安全）
        /// </summary>
        /// <param name="suc"></param>
        /// <param name="errMsg"></param>
        private void FireToolBaseDataProgressFinishThreadSafe(bool suc, string errMsg)
        {
            // Clearing the flag first makes this fire at most once per run. It also means InExc
            // already reads false while the handlers run.
            if (_inExc)
            {
                _inExc = false;//lock(this) 不行哦

                // When InvokeLabel reports InvokeRequired, the call is marshaled through its
                // Invoke, which waits until the handlers return.
                if (Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.InvokeRequired)//当运行在多线程的环境时需要做转化
                {
                    FireToolBaseDataProgressFinishDel del = this.FireToolBaseDataProgressFinish;
                    // The argument array must match the delegate signature: bool first, then
                    // string.
                    Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.Invoke(del, new object[] { suc, errMsg });
                }
                else
                {
                    FireToolBaseDataProgressFinish(suc, errMsg);
                }
            }
        }
            
        /// <summary>
        /// 更新当前任务信息发生变化
        /// </summary>
        /// <param name="mainMaxValue">主要更新任务的最大值（即要更新多少项）</param>
        /// <param name="mainCurValue">主要更新任务的当前值（即已更新完了多少项）</param>
        /// <param name="curTaskMaxValue">当前更新任务的最大值</param>
        /// <param name="curTaskValue">当前更新任务的值</param>
        /// <param name="curProgressInfo">当前进度提示信息</param>
        private void FireToolBaseDataProgressChanged(int mainMaxValue, int mainCurValue, int curTaskMaxValue, int curTaskValue, string curProgressInfo)
        {
            // Raises the event on the calling thread; with no subscribers nothing happens.
            if (ToolBaseDataProgressChanged != null)
            {
                ToolBaseDataProgressChanged(mainMaxValue, mainCurValue, curTaskMaxValue, curTaskValue, curProgressInfo);
            }
        }

        /// <summary>
        /// 执行当前更新进度发生变化委托的线程安全类（此类没有处理线程安全，使用时自行加线程安全控制）
        /// </summary>
        private delegate void FireToolBaseDataProgressChangedDel(int mainMaxValue, int mainCurValue, int curTaskMaxValue, int curTaskValue, string curProgressInfo);

        /// <summary>
        /// 引发进度发生变化委托（线程安全）
        /// </summary>
        private void FireToolBaseDataProgressChangedThreadSafe()
        {
            //因后面要传5个参数进去并且经常调用，估每次都进行线程安全动态创建委托性能不能接受，故需创建5个变量来充当参数
            int mainMaxValue = _mainMaxValue;
            // The fields are copied into locals, so all five values handed to Invoke come from the
            // same moment even if the worker changes the fields later.
            int mainCurValue = _mainCurValue;
            int curTaskMaxValue = _curTaskMaxValue;
            int curTaskValue = _curTaskValue;
            // Built from the same shared fields at the same moment as the numbers.
            string curProgressInfo = this.GetCurProgressInfo();

            if (Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.InvokeRequired)//当运行在多线程的环境时需要做转化
            {
                FireToolBaseDataProgressChangedDel del = this.FireToolBaseDataProgressChanged;
                // Invoke waits for the progress handlers, so the worker pauses on every progress
                // update.
                Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.Invoke(del, new object[] { mainMaxValue, mainCurValue, curTaskMaxValue, curTaskValue, curProgressInfo });
            }
            else
            {
                FireToolBaseDataProgressChanged(mainMaxValue, mainCurValue, curTaskMaxValue, curTaskValue, curProgressInfo);
            }
        }

        /// <summary>
        /// 获取当前进度信息
        /// </summary>
        /// <returns></returns>
        private string GetCurProgressInfo()
        {
            // _mainCurValue + 1 names the type being processed: with 3 types and 0 finished it
            // reads item 1 of 3.
            return "共" + _mainMaxValue.ToString() + "项基础数据需要更新，当前正更新第" + (_mainCurValue + 1).ToString() + "项";
        }
        #endregion

        #endregion
        #endregion
    }
}
