/*
 * Serves product category (sort), property, property-value, default-value and size data to
 * server-side callers. Most lookups go to the DAO directly. Per-sort property and property-value
 * tables are read cache-aside: on a miss the download service refreshes the local copy for that
 * sort, the DAO is read, and the table is stored in a small in-memory list. Category and property
 * conversion are delegated to SortConvertNew and PropertyConvert, which receive lookup tables that
 * are loaded once and kept in fields. Category HTML pages are downloaded to local files and reused
 * for the rest of the day. User property-name pairs are saved locally and then uploaded on a
 * background thread.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using Renrafen.ToolBox.Business.Service.ToolServer;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using System.IO;
using Renrafen.ApiClient.Response.Sort;
using Renrafen.ApiClient.Request.Sort;
using Renrafen.ApiClient;
using Renrafen.ToolBox.IService.ToolServer;
using Renrafen.ToolBox.IDao.ToolServer;
using Renrafen.DataUtil;
using System.Threading;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Service.ToolServer
{
    /// <summary>
    /// All state is held in instance fields with no locking, so callers on several threads share
    /// the same caches, lookup tables and the name-relation dictionary.
    /// </summary>
    class ProductDataService:IProductDataService, IServiceBase
    {
        /// <summary>
        /// 是否进行初始化的判断，初始化就要更新，免得 page cache 没有更新加进来的页面
        /// </summary>
        private bool _hasInitialSortUpdateState = false;
       /// <summary>
       /// 包含子属性的属性 的 缓存数据
       /// </summary>
        IList<CacheData> _cacheForPropertyWithHasChildPro = null;
        /// <summary>
        /// 属性缓存数据 
        /// </summary>
        IList<CacheData> _cacheForProperty = null;
        /// <summary>
        /// 属性内容的 缓存数据
        /// </summary>
        IList<CacheData> _cacheForPropertyValue = null;
        /// <summary>
        /// 下载或更新属性服务接口
        /// </summary>
        IDownloadOrUpdatePropertyService _downloadOrUpdatePropertyService = null;
        /// <summary>
        /// 商品数据 Dao
        /// </summary>
        IProductDataDao _productDataDao = null;
        /// <summary>
        /// 类目转换 业务对象
        /// </summary>
        SortConvertNew _sortConvertNew = null;
        /// <summary>
        /// 转换 属性 的 关键词的 从数据库取出的数据
        /// 包含了 属性名称，要转入属性名称，要转入属性名称的关键词
        /// </summary>
        DataTable _propertyKeyNameDt = null;
        /// <summary>
        /// 转换属性 子级和父级属性 的属性名称关系
        /// </summary>
        DataTable _propertyChildNameDt = null;
        /// <summary>
        /// 转换属性  内容值 的 关键词的 数据库数据
        /// 包含了 属性值，要转入属性名称，要转入的属性值的关键词
        /// </summary>
        DataTable _propertyValueKeyNameDt = null;
        /// <summary>
        /// 属性内容 间 的 转换关系 
        /// </summary>
        DataTable _propertyValueChildNameDt = null;
        /// <summary>
        /// 用户属性 中 的 属性名称对应关系 ，
        /// 一个属性名称对应 多个 属性名称，如 颜色对应颜色分类 净味对应净含量
        /// Key为属性名称，Value 为 关于属性名称 的 对应 属性 名称 列表 ，如果Key=净含量 则 对应 列表为 净味，毛重，内容量等
        /// </summary>
        Dictionary<string, IList<string>> _userPropertyNameRelDic = null;
        /// <summary>
        /// 尺码组的缓存数据信息,为类型编码和尺码数据的对应信息
        /// </summary>
        Dictionary<string, DataTable> _sizeDetailDataCache = null;
        /// <summary>
        /// 域名称
        /// </summary>
        string _dominName = string.Empty;

        /// <summary>
        /// 建立 商品数据服务对象 ，服务端运行的服务对象，前台不能直接使用
        /// </summary>
        /// <param name="productDataDao"></param>
        /// <param name="downloadOrUpdatePropertyService"></param>
        public ProductDataService(IProductDataDao productDataDao,
            IDownloadOrUpdatePropertyService downloadOrUpdatePropertyService)
        {
            // Both dependencies are kept for the life of the service; every cache miss and every
            // pass-through lookup goes through them.
            _productDataDao = productDataDao;

            _downloadOrUpdatePropertyService = downloadOrUpdatePropertyService;



            // Only these three collections are created here; the keyword and relation tables, the
            // name-relation dictionary and the SortConvertNew instance are filled on first use.
            _cacheForProperty = new List<CacheData>();
            _cacheForPropertyValue = new List<CacheData>();
            _sizeDetailDataCache = new Dictionary<string, DataTable>();
        }

        #region Cache Property Manage
        /// <summary>
        /// 设置指定的 数据到 指定的 缓存管理器中
        /// </summary>
        /// <param name="key"></param>
        /// <param name="data"></param>
        /// <param name="cacheDataList"></param>
        void SetCacheData(int key, DataTable data, IList<CacheData> cacheDataList)
        {
            // A null list means nothing is stored and no error is raised; the caller's data is
            // simply not cached.
            if (cacheDataList == null)
            {
                return;
            }

            //在这里要做两件事情，首先删除旧的 页面 缓存，最后添加进来新的缓存
            CacheData existCacheData = GetCacheDataByKey(key, cacheDataList);
            // The lookup above already counted a use and stamped the time, so an existing entry
            // gets its data replaced and its use count reset to 0, as if freshly added.
            if (existCacheData != null)
            {
                existCacheData.Data = data;
                existCacheData.UseNumber = 0;
                existCacheData.Time = DateTime.Now;
            }
            else
            {
                // Each list holds at most 50 entries: with 50 present and a new key arriving, one
                // entry is removed first, leaving 49, and the new one brings it back to 50.
                if (cacheDataList.Count >= 50)
                {
                    RemoveOnePropertyFromCache(cacheDataList);
                }
                //再次添加新的数据进入
                existCacheData = new CacheData();
                existCacheData.Key = key;
                existCacheData.Time = DateTime.Now;
                existCacheData.UseNumber = 0;
                existCacheData.Data = data;
                cacheDataList.Add(existCacheData);
            }



        }
        /// <summary>
        /// 根据指定的 key 在缓存对象中找到相应的 缓存对象
        /// </summary>
        /// <param name="key"></param>
        /// <param name="cacheDataList"></param>
        /// <returns></returns>
        CacheData GetCacheDataByKey(int key, IList<CacheData> cacheDataList)
        {
            // A null list is treated as a miss, so callers fall back to loading the data
            // themselves.
            if (cacheDataList == null)
            {
                return null;
            }
            // Linear scan; null slots are skipped and the first entry with a matching key wins.
            for (int i = 0; i < cacheDataList.Count; i++)
            {
                CacheData cacheData = cacheDataList[i];
                if (cacheData == null)
                {
                    continue;
                }
                // Every hit counts as a use and refreshes the time, including the lookup
                // SetCacheData makes before overwriting, so the eviction statistics follow all
                // reads through this method.
                if (cacheData.Key == key)
                {
                    //将计数加1
                    cacheData.UseNumber++;
                    cacheData.Time = DateTime.Now;
                    return cacheData;
                }
            }
            return null;
        }
        /// <summary>
        /// 从指定的 缓存管理器中 移除 一个数据
        /// </summary>
        /// <param name="cacheDataList"></param>
        void RemoveOnePropertyFromCache(IList<CacheData> cacheDataList)
        {
            if (cacheDataList == null)
            {
                return;
            }
            //筛选出 用的 次数最少 ，时间最不近 的 删除
            CacheData removedCacheData = null;
            // The candidate is replaced whenever the current entry has a lower use count or an
            // older time. For example, with A at 3 uses from 10:00 and B at 5 uses from 09:00, B
            // replaces A because its time is older, even though it has more uses.
            for (int i = 0; i < cacheDataList.Count; i++)
            {
                CacheData curCacheData = cacheDataList[i];
                if (removedCacheData == null)
                {
                    removedCacheData = curCacheData;
                }
                else
                {
                    if (curCacheData.UseNumber < removedCacheData.UseNumber
                        || curCacheData.Time < removedCacheData.Time)
                    {
                        removedCacheData = curCacheData;
                    }
                }
            }
            if (removedCacheData != null)
            {
                // Removes the chosen instance by reference; the list shrinks by one and the caller
                // adds the new entry afterwards.
                cacheDataList.Remove(removedCacheData);
            }

        }

        /// <summary>
        /// 根据指定的 子级 类目ID获取 对应的 包含子类目的 类目的属性，包含了字属性，从缓存中取
        /// </summary>
        /// <param name="sortId"></param>
        /// <returns></returns>
        DataTable GetPropertyWithHasChildProFromCache(int sortId)
        {
            // Returns the cached table or null on a miss; a hit also raises that entry's use
            // count.
            CacheData cacheData = GetCacheDataByKey(sortId, _cacheForPropertyWithHasChildPro);
            if (cacheData == null)
            {
                return null;
            }
            return cacheData.Data;
        }
        /// <summary>
        /// 将指定类目的  包含 子属性的类目 属性 缓存到 缓存管理器中
        /// </summary>
        /// <param name="sortId"></param>
        /// <param name="propertyDt"></param>
        void SetPropertyWithHasChildProToCache(int sortId, DataTable propertyDt)
        {
            // Stores or replaces the table under the sort id in the has-child-property list,
            // subject to the 50-entry limit.
            SetCacheData(sortId, propertyDt, _cacheForPropertyWithHasChildPro);
        }
        /// <summary>
        /// 获取指定类目的 属性，从缓存中获取
        /// </summary>
        /// <param name="sortId"></param>
        /// <returns></returns>
        DataTable GetPropertyFromCache(int sortId)
        {
            // Returns null on a miss and also when a null table was stored, so both cases lead
            // callers to reload.
            CacheData cacheData = GetCacheDataByKey(sortId, _cacheForProperty);
            if (cacheData == null)
            {
                return null;
            }
            return cacheData.Data;
        }
        /// <summary>
        /// 将指定的属性数据 设置到数据缓存中
        /// </summary>
        /// <param name="sortId"></param>
        /// <param name="propertyDt"></param>
        void SetPropertyToCache(int sortId, DataTable propertyDt)
        {
            // Stores or replaces the per-sort property table; ReDownloadSortProperty also writes
            // through here to overwrite a stale entry.
            SetCacheData(sortId, propertyDt, _cacheForProperty);
        }
        /// <summary>
        /// 从缓存管理器中 取 指定类目的 属性信息，属性关键词转换为名称，存放在 树形结构的 结构化 属性信息
        /// </summary>
        /// <param name="sortId"></param>
        /// <returns></returns>
        DataTable GetPropertyValueFromCache(int sortId)
        {
            // Returns null on a miss, which makes GetPropertyValueDtBySortId download and read
            // again.
            CacheData cacheData = GetCacheDataByKey(sortId, _cacheForPropertyValue);
            if (cacheData == null)
            {
                return null;
            }
            return cacheData.Data;
        }
        /// <summary>
        /// 将指定类目的 属性信息，属性关键词转换为名称的 结构化属性信息，放置在缓存管理器中
        /// </summary>
        /// <param name="sortId"></param>
        /// <param name="propertyValueDt"></param>
        void SetPropertyValueToCache(int sortId, DataTable propertyValueDt)
        {
            // Stores the per-sort property-value table under the sort id, evicting one entry when
            // 50 are already held.
            SetCacheData(sortId, propertyValueDt, _cacheForPropertyValue);
        }
        #endregion

        #region IProductDataService Members
        /// <summary>
        /// 获取指定 类目 带父子关系的 属性
        /// </summary>
        /// <param name="sortId"></param>
        /// <returns></returns>
        public DataTable GetPropertyDtWithHasChildProperty(int sortId)
        {

            // Cache-aside read: if nothing is cached, the local data for the sort is refreshed
            // through the download service before the DAO reads it, so the table reflects the
            // latest server state.
            DataTable dt= GetPropertyWithHasChildProFromCache(sortId);

            if (dt == null)
            {
                // The download must finish before the DAO read; reversing the order would return
                // and cache the old local rows.
                _downloadOrUpdatePropertyService.DownloadOrUpdateSysProperty(sortId);

                dt= _productDataDao.GetPropertyDtWithHasChildProperty(sortId);

                // Even a null result is stored; since the getter returns the stored Data, a null
                // entry causes the same download and read on the next call.
                SetPropertyWithHasChildProToCache(sortId,dt);
            }
            return dt;
        }
        /// <summary>
        /// 根据属性ID和属性值 获取商品默认属性值
        /// </summary>
        /// <param name="propertyId"></param>
        /// <param name="propertyValue"></param>
        /// <returns></returns>
        public Sys_productDefaultValue GetDefaultValue(int propertyId, string propertyValue)
        {
            // The property's own sort id is needed because default values are downloaded per sort;
            // an unknown property id returns null without any download.
            Sys_sysProperty sProperty = _productDataDao.GetPropertyById(propertyId);
            if (sProperty == null)
            {
                return null;
            }
            return GetProductDefaultValue(sProperty.Sortid, propertyId, propertyValue);
        }
        /// <summary>
        /// 根据属性ID和属性值 获取客户自定义属性
        /// </summary>
        /// <param name="propertyId"></param>
        /// <param name="propertyValue"></param>
        /// <returns></returns>
        public Sys_customProperty GetCustomProperty(int propertyId, string propertyValue)
        {
            // Direct DAO lookup with no caching or download step.
            return _productDataDao.GetCustomProperty(propertyId, propertyValue);
        }


        /// <summary>
        /// 根据类目Id获取该类目
        /// </summary>
        /// <param name="sortId"></param>
        /// <returns></returns>
        public Sys_sysSort GetSortById(int sortId)
        {
            // Direct DAO lookup; no cache is involved.
            return _productDataDao.GetSortById(sortId);
        }
        /// <summary>
        /// 根据系统Id和类目关键词得到类目名称
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="sortKeys"></param>
        /// <returns></returns>
        public Sys_sysSort GetSortBySysIdAndKeys(int sysId, string sortKeys)
        {
            // Direct DAO lookup by system id and category keywords.
            return _productDataDao.GetSortBySysIdAndKeys(sysId, sortKeys);
        }
        /// <summary>
        /// 根据系统Id和类目父级Id获取下属级别的类目列表
        /// 如果根节点，则请输入类目Id为0
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="parentSortId"></param>
        /// <returns></returns>
        public IList<Sys_sysSort> GetSortsByParentId(int sysId, int parentSortId)
        {
            // Direct DAO lookup; the summary says to pass 0 as the parent id for root categories.
            return _productDataDao.GetSortsByParentId(sysId, parentSortId);
        }
        /// <summary>
        /// 将指定类目转到新的系统中
        /// </summary>
        /// <param name="curSortId"></param>
        /// <param name="otherSysId"></param>
        /// <returns></returns>
        public IList<Sys_sysSort> ConvertSortToOtherSys(int curSortId, int otherSysId, string curItemName)
        {
            // Uses the single SortConvertNew kept by this service; shop id 0 is passed here, while
            // ConvertSortToOtherSysNew passes the caller's shop id.
            SortConvertNew sConvert = GetSortConvertNew();

            IList<Sys_sysSort> convertResultDataSource = sConvert.Convert(curSortId, otherSysId, curItemName, 0);

            return convertResultDataSource;
        }

        /// <summary>
        /// Same conversion as ConvertSortToOtherSys, but the caller's shop id is forwarded to
        /// SortConvertNew.Convert in place of 0.
        /// </summary>
        public IList<Sys_sysSort> ConvertSortToOtherSysNew(int curSortId, int otherSysId, string curItemName, int shopId)
        {
            SortConvertNew sConvert = GetSortConvertNew();

            IList<Sys_sysSort> convertResultDataSource = sConvert.Convert(curSortId, otherSysId, curItemName, shopId);

            return convertResultDataSource;
        }
        /// <summary>
        /// 根据类目Id获取对应的属性列表
        /// </summary>
        /// <param name="sortId"></param>
        /// <returns></returns>      
        public IList<Sys_sysProperty> GetPropertyBySortId(int sortId)
        {
            // The table comes through the property cache, which may trigger a download on a miss.
            DataTable dt = GetPropertyDtBySortId(sortId);

            return Sys_sysProperty.TransDataTableToEntityList(dt);
        }
        /// <summary>
        /// 根据类目Id一次性返回 该类目的销售属性
        /// 如返回的属性中 存在父子属性关系，在返回的结构中指定父级属性
        /// </summary>
        /// <param name="sortId"></param>
        /// <returns></returns>
        public IList<Sys_sysProperty> GetSellPropertyBySortId(int sortId)
        {
            DataTable dt = GetPropertyDtBySortId(sortId);

            // A null or empty table yields a new empty list, so callers never receive null from
            // here.
            if (dt == null || dt.Rows.Count <= 0)
            {
                return new List<Sys_sysProperty>();
            }

            // DataTable.Select filter: rows with isSellPro equal to 1 are the sale properties; the
            // basic-property methods below select 0 instead.
            DataRow[] rows = dt.Select("isSellPro=1");
            if (rows.Length == 0)
            {
                return new List<Sys_sysProperty>();
            }

            // Only the selected rows are converted; the full table is passed along, presumably for
            // its column layout.
            return Sys_sysProperty.TransDataRowsToEntityList(dt, rows);
        }
        /// <summary>
        /// 根据类目Id一次性返回 该类目的基础属性
        /// </summary>
        /// <param name="sortId"></param>
        /// <returns></returns>
        public IList<Sys_sysProperty> GetBasicPropertyBySortId(int sortId)
        {
            // Same cached table as the sale-property lookup; only the filter differs.
            DataTable dt = GetPropertyDtBySortId(sortId);

            if (dt == null || dt.Rows.Count <= 0)
            {
                return new List<Sys_sysProperty>();
            }

            // Basic properties are the rows with isSellPro equal to 0.
            DataRow[] rows = dt.Select("isSellPro=0");
            if (rows.Length == 0)
            {
                return new List<Sys_sysProperty>();
            }
            return Sys_sysProperty.TransDataRowsToEntityList(dt, rows);
        }
        /// <summary>
        /// 根据类目Id一次性返回 该类目的基础属性,但只返回顶层部分
        /// </summary>
        /// <param name="sortId"></param>
        /// <returns></returns>
        public IList<Sys_sysProperty> GetBasicPropertyBySortIdOnlyTopLevel(int sortId)
        {
            // Loads the cached per-sort table, then narrows it to top-level basic properties.
            DataTable dt = GetPropertyDtBySortId(sortId);

            if (dt == null || dt.Rows.Count <= 0)
            {
                return new List<Sys_sysProperty>();
            }
            // parentId=0 marks properties with no parent, so child properties of the basic set are
            // left out.
            DataRow[] rows = dt.Select("isSellPro=0 and parentId=0");
            if (rows.Length == 0)
            {
                return new List<Sys_sysProperty>();
            }
            return Sys_sysProperty.TransDataRowsToEntityList(dt, rows);
        }
        /// <summary>
        /// 根据父属性Id 和父属性要求的值 找到对应的属性（属性可能有父子关系）
        /// </summary>
        /// <param name="parentPropertyId"></param>
        /// <param name="parentPropertyValue"></param>
        /// <returns></returns>
        public IList<Sys_sysProperty> GetChildProperty(int parentPropertyId, string parentPropertyValue)
        {
            // The parent property's own sort decides which cached table is searched for its
            // children.
            Sys_sysProperty sysProperty = GetPropertyById(parentPropertyId);

            if (sysProperty == null)
            {
                return new List<Sys_sysProperty>();
            }

            DataTable dt = GetPropertyDtBySortId(sysProperty.Sortid);

            if (dt == null || dt.Rows.Count <= 0)
            {
                return new List<Sys_sysProperty>();
            }

            // Builds a Select filter such as parentId=12 and parentPropertyValue='red'; a null
            // value becomes an empty string and single quotes are doubled, so O'Neil is written as
            // 'O''Neil' and the expression stays valid.
            DataRow[] rows = dt.Select("parentId=" + parentPropertyId.ToString()
                 + " and parentPropertyValue='" + (parentPropertyValue ?? string.Empty).Replace("'", "''") + "'");
            if (rows.Length == 0)
            {
                return new List<Sys_sysProperty>();
            }
            return Sys_sysProperty.TransDataRowsToEntityList(dt, rows);
        }
        /// <summary>
        /// 将指定的属性转到另外类目的属性去下关联列表,根据属性名称
        /// </summary>
        /// <param name="curPropertyName"></param>
        /// <param name="otherSortId"></param>
        /// <param name="otherProParentId"></param>
        /// <param name="otherProParentValue"></param>
        /// <returns></returns>
        public IList<Sys_sysProperty> ConvertPropertyToOtherSortByProName(
            string curPropertyName, IList<string> proValueList, int otherSortId,
            int otherProParentId, string otherProParentValue)
        {
            // A null or empty name returns an empty list before any table is loaded.
            if (string.IsNullOrEmpty(curPropertyName))
            {
                return new List<Sys_sysProperty>();
            }

            // Both target-sort tables are loaded through the caches, possibly triggering
            // downloads, before the converter is built.
            DataTable otherSortPropertyDt = GetPropertyDtBySortId(otherSortId);

            DataTable otherSortPropertyValueDt = GetPropertyValueDtBySortId(otherSortId);

            // A new PropertyConvert is built on each call, but the lookup tables it receives are
            // the ones kept in fields.
            PropertyConvert pc = GetConvertProperty();

            //先去查找对应的属性
            IList<Sys_sysProperty> convertResultDataSource = pc.ConvertPropertyToOtherSortByProName(
            curPropertyName, proValueList, otherSortId, otherProParentId, otherProParentValue,
            otherSortPropertyDt, otherSortPropertyValueDt);

            //在返回的属性中，过滤掉品牌属性和非品牌属性混用的情况
            return FilterProList(curPropertyName, convertResultDataSource);
        }
        /// <summary>
        /// 将指定的属性转到另外类目的属性去下关联列表，根据属性Id 
        /// </summary>
        /// <param name="curPropertyId"></param>
        /// <param name="otherSortId"></param>
        /// <param name="otherProParentId"></param>
        /// <param name="otherProParentValue"></param>
        /// <returns></returns>
        public IList<Sys_sysProperty> ConvertPropertyToOtherSort(int curPropertyId,
            IList<string> proValueList, int otherSortId, int otherProParentId, string otherProParentValue)
        {
            // Zero or negative ids return an empty list without touching the DAO.
            if (otherSortId <= 0 || curPropertyId <= 0)
            {
                return new List<Sys_sysProperty>();
            }
            // The source property is read straight from the DAO, not from the per-sort cache.
            Sys_sysProperty curSysProperty = _productDataDao.GetPropertyById(curPropertyId);

            if (curSysProperty == null)
            {
                return new List<Sys_sysProperty>();
            }

            // Only the target sort's property and value tables are loaded; the source property's
            // own sort is not read.
            DataTable otherSortPropertyDt = GetPropertyDtBySortId(otherSortId);

            DataTable otherSortPropertyValueDt = GetPropertyValueDtBySortId(otherSortId);

            PropertyConvert pc = GetConvertProperty();

            //先去查找对应的属性
            IList<Sys_sysProperty> convertResultDataSource = pc.ConvertPropertyToOtherSort(
            curSysProperty, proValueList, otherSortId,
                otherProParentId, otherProParentValue,
            otherSortPropertyDt, otherSortPropertyValueDt);

            //在返回的属性中，过滤掉品牌属性和非品牌属性混用的情况
            return FilterProList(curSysProperty, convertResultDataSource);
        }

        /// <summary>
        /// 根据指定的 属性的品牌属性情况 过滤 目的节点品牌属性的节点
        /// </summary>
        /// <param name="curPro"></param>
        /// <param name="desProList"></param>
        /// <returns></returns>
        IList<Sys_sysProperty> FilterProList(Sys_sysProperty curPro, IList<Sys_sysProperty> desProList)
        {
            // With no source property there is nothing to compare, so the converter's list is
            // returned unchanged.
            if (curPro == null)
            {
                return desProList;
            }
            return FilterProList(curPro.Name, desProList);
        }
        /// <summary>
        /// 根据指定的 属性的品牌属性情况 过滤 目的节点品牌属性的节点
        /// </summary>
        /// <param name="curProName"></param>
        /// <param name="desProList"></param>
        /// <returns></returns>
        IList<Sys_sysProperty> FilterProList(string curProName, IList<Sys_sysProperty> desProList)
        {
            // A missing name or an empty or null list is returned as is.
            if (string.IsNullOrEmpty(curProName) || desProList == null || desProList.Count <= 0)
            {
                return desProList;
            }

            //检查当前属性是否品牌属性
            bool curProIsBrand = IsPinPai(curProName);
            // Updated for each candidate in the loop below.
            bool desProIsBrand = false;


            // The list is changed in place and the same instance is returned. After RemoveAt the
            // index is stepped back so the element moved into slot i is checked too. For example,
            // with the source named 品牌名称, the list [品牌, 颜色] becomes [品牌].
            for (int i = 0; i < desProList.Count; i++)
            {
                desProIsBrand = IsPinPai(desProList[i].Name);
                // Removes the candidate when exactly one of the two names is a brand name, so
                // brand properties map only to brand properties and non-brand only to non-brand.
                if ((curProIsBrand && !desProIsBrand) || (!curProIsBrand && desProIsBrand))
                {
                    desProList.RemoveAt(i);
                    i--;
                }
            }

            return desProList;
        }

        /// <summary>
        /// 检测属性的值是否品牌相关
        /// </summary>
        /// <param name="proName"></param>
        /// <returns></returns>
        bool IsPinPai(string proName)
        {
            // Null or empty names are never treated as brand names.
            if (string.IsNullOrEmpty(proName))
            {
                return false;
            }
            // Substring match anywhere in the name, so both 品牌 and longer names containing it
            // count as brand properties.
            if (proName.IndexOf("品牌") >= 0)
            {
                return true;
            }
            return false;
        }

        
        /// <summary>
        /// 根据属性Id获取属性
        /// </summary>
        /// <param name="propertyId"></param>
        /// <returns></returns>
        public Sys_sysProperty GetPropertyById(int propertyId)
        {
            // Direct DAO lookup with no caching.
            return _productDataDao.GetPropertyById(propertyId);

        }
        /// <summary>
        /// 根据类目和属性值关键词 得属性Id
        /// </summary>
        /// <param name="sortId"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public int GetPropertyIdByProValue(string sortId, string value)
        {
            // The sort id is passed through as a string exactly as given.
            return _productDataDao.GetPropertyIdByProValue(sortId, value);
        }
        /// <summary>
        /// 根据类目属性关键词和具体的关键词得到属性Id(当查不到父属性时)
        /// </summary>
        /// <param name="sortId"></param>
        /// <param name="value"></param>
        /// <param name="keys"></param>
        /// <returns></returns>
        public int GetPropertyIdByProKeys(string sortId, string value, string keys)
        {
            // Pass-through to the DAO; the keyword match is done there.
            return _productDataDao.GetPropertyIdByProKeys(sortId, value, keys);
        }
        /// <summary>
        /// 根据父级属性值，类目属性关键词和具体的关键词得到属性Id
        /// </summary>
        /// <param name="sortId"></param>
        /// <param name="value"></param>
        /// <param name="keys"></param>
        /// <param name="parentPropertValue"></param>
        /// <returns></returns>
        public int GetPropertyIdByParentProValue(string sortId, string value, string keys, string parentPropertValue)
        {
            // Pass-through that adds the parent property value to the keyword lookup.
            return _productDataDao.GetPropertyIdByParentProValue(sortId, value, keys, parentPropertValue);
        }


        /// <summary>
        /// 根据属性值Id获取属性值
        /// </summary>
        /// <param name="propertyValueId"></param>
        /// <returns></returns>
        public Sys_sysPropertyValue GetPropertyValueById(int propertyValueId)
        {
            // Direct DAO lookup by value id.
            return _productDataDao.GetPropertyValueById(propertyValueId);
        }
        /// <summary>
        /// 根据属性Id获取下属级的属性值列表
        /// </summary>
        /// <param name="propertyId"></param>
        /// <returns></returns>
        public IList<Sys_sysPropertyValue> GetPropertyValuesByPropertyId(int propertyId)
        {
            // The property's sort decides which cached value table is searched; an unknown
            // property gives an empty list.
            Sys_sysProperty sysPropert = _productDataDao.GetPropertyById(propertyId);
            if (sysPropert == null)
            {
                return new List<Sys_sysPropertyValue>();
            }
            DataTable dt = GetPropertyValueDtBySortId(sysPropert.Sortid);
            // Keeps only the value rows belonging to this property, e.g. propertyId=57.
            DataRow[] rows = dt.Select("propertyId=" + propertyId.ToString());
            return Sys_sysPropertyValue.TransDataRowsToEntityList(dt, rows);
        }
        /// <summary>
        /// 将指定的 类目属性值 转到 另一个属性中去
        /// </summary>
        /// <param name="curPropertyValueName">原始属性值名称</param>
        /// <param name="otherPropertyId">另一个属性Id</param>
        /// <param name="defaultValueEntity">默认属性值信息</param>
        /// <returns></returns>
        public IList<Sys_sysPropertyValue> ConvertPropertyValueToOtherProperty(string curPropertyValueName, int otherPropertyId, out Sys_productDefaultValue defaultValueEntity)
        {
            // The out value is set to null first so that early return paths still leave it
            // assigned.
            defaultValueEntity = null;
            Sys_sysProperty sysProperty = _productDataDao.GetPropertyById(otherPropertyId);
            if (sysProperty == null)
            {
                return new List<Sys_sysPropertyValue>();
            }
            // Conversion targets the sort that owns the target property, so that sort's tables are
            // loaded.
            int otherSortId = sysProperty.Sortid;
            DataTable otherSortPropertyDt = GetPropertyDtBySortId(otherSortId);

            DataTable otherSortPropertyValueDt = GetPropertyValueDtBySortId(otherSortId);

            // The converter also receives the download service and DAO, which it may use during
            // the value conversion.
            PropertyConvert pc = GetConvertProperty();

            //先去查找对应的属性
            return pc.ConvertPropertyValueToOtherProperty(
            curPropertyValueName, sysProperty,
                otherSortPropertyDt, otherSortPropertyValueDt,
                out defaultValueEntity);
        }

        /// <summary>
        /// 转换类目到 其它系统类目，同时返回一个缺省系统类目
        /// </summary>
        /// <param name="curSortId"></param>
        /// <param name="otherSysId"></param>
        /// <param name="defaultSortId"></param>
        /// <returns>最后转换的类目Id</returns>
        public IList<Sys_sysSort> TryConvertSortToOtherSys(int curSortId, int otherSysId, string curItemName, out int defaultSortId)
        {
            // Stays 0 when the conversion finds nothing; otherwise it becomes the id of the first
            // result.
            defaultSortId = 0;

            SortConvertNew sConvert = GetSortConvertNew();
            // Shop id 0 is passed, as in ConvertSortToOtherSys.
            IList<Sys_sysSort> convertResultDataSource = sConvert.Convert(curSortId, otherSysId, curItemName, 0);

            if (convertResultDataSource.Count > 0)
            {
                defaultSortId = convertResultDataSource[0].Id;
            }

            return convertResultDataSource;

        }

        /// <summary>
        /// 重新下载类目属性
        /// </summary>
        /// <param name="sortId"></param>
        public void ReDownloadSortProperty(int sortId)
        {
            // The download service reports whether a fresh download happened.
            bool download=_downloadOrUpdatePropertyService.ReDownloadSortProperty(sortId);
            if (download)
            {
                // Only after a successful download is the property table reread and written over
                // the cached entry; the property-value cache is not touched here.
                DataTable dt = _productDataDao.GetPropertyDtBySortId(sortId);
                SetPropertyToCache(sortId,dt);
            }
        }
        #endregion


        #region Private


        /// <summary>
        /// 获取类目转换实例
        /// </summary>
        /// <returns></returns>
        SortConvertNew GetSortConvertNew()
        {
            // One SortConvertNew is created per service and reused by all conversions.
            if (_sortConvertNew != null)
            {
                return _sortConvertNew;
            }

            // Built with the same DAO the service uses.
            _sortConvertNew = new SortConvertNew(_productDataDao);

            return _sortConvertNew;
        }

        /// <summary>
        /// 获取属性转换服务
        /// </summary>
        /// <returns></returns>
        PropertyConvert GetConvertProperty()
        {
            // Each table and the name-relation dictionary is loaded from the DAO only on first use
            // and then shared by every converter built afterwards.
            DataTable propertyKeyNameDt = GetPropertyKeyNameDt();

            DataTable propertyChildNameDt = GetPropertyChildNameDt();

            DataTable propertyValueKeyNameDt = GetPropertyValueKeyNameDt();

            DataTable propertyValueChildNameDt = GetPropertyValueChildNameDt();

            Dictionary<string, IList<string>> userPropertyNameRelDic = GetUserPropertyNameRelDic();

            PropertyConvert pc = new PropertyConvert(
                        propertyKeyNameDt,
                        propertyChildNameDt,
                        propertyValueKeyNameDt,
                        propertyValueChildNameDt,
                        userPropertyNameRelDic,
                        _downloadOrUpdatePropertyService, _productDataDao
                   );
            return pc;
        }

        /// <summary>
        /// 获取指定属性ID的  指定属性值对应的 默认值 
        /// </summary>
        /// <param name="proId"></param>
        /// <param name="proValue"></param>
        /// <returns></returns>
        Sys_productDefaultValue GetProductDefaultValue(int sortId, int proId, string proValue)
        {
            Sys_productDefaultValue ret = null;

            // With no property id or an empty value, nothing is downloaded and null is returned.
            if (proId > 0 && !string.IsNullOrEmpty(proValue))
            { //对该类目的属性和默认属性值进行了下载
                // Defaults for the whole sort are brought up to date before the single value is
                // looked up.
                _downloadOrUpdatePropertyService.DownloadOrUpdatePropertyDefaultValue(sortId);

                ret = _productDataDao.GetProductDefaultValue(proId, proValue);
            }
            return ret;
        }
        /// <summary>
        /// 根据类目Id获取 到属性名称 为基础的 属性值 的 表
        /// </summary>
        /// <param name="sortId"></param>
        /// <returns></returns>
        public DataTable GetPropertyValueDtBySortId(int sortId)
        {
            // Same cache-aside pattern as GetPropertyDtBySortId, but using the property-value
            // list.
            DataTable dt= GetPropertyValueFromCache(sortId);
            if (dt == null)
            {
                //获取服务器的 更新数据
                _downloadOrUpdatePropertyService.DownloadOrUpdateSysProperty(sortId);
                //数据库中的数据
                dt= _productDataDao.GetPropertyValueDtBySortId(sortId);

                // Stored even when the DAO returns null, in which case the next call reloads.
                SetPropertyValueToCache(sortId,dt);
            }
            return dt;
        }

        /// <summary>
        /// 获取属性关键词名称对应的 Dt
        /// </summary>
        /// <returns></returns>
        DataTable GetPropertyKeyNameDt()
        {
            // Loaded once; if the DAO returns null the field stays null and the next call tries
            // again.
            if (_propertyKeyNameDt == null)
            {
                _propertyKeyNameDt = _productDataDao.GetPropertyKeyNameDt();
            }
            return _propertyKeyNameDt;
        }
        /// <summary>
        /// 获取属性 子级 和父级之间的属性名称对应关系
        /// </summary>
        /// <returns></returns>
        DataTable GetPropertyChildNameDt()
        {
            // Loaded once per service and handed to every PropertyConvert.
            if (_propertyChildNameDt == null)
            {
                _propertyChildNameDt = _productDataDao.GetPropertyChildNameDt();
            }
            return _propertyChildNameDt;
        }
        /// <summary>
        /// 获取属性值 子级 和父级的 属性值名称对应关系
        /// </summary>
        /// <returns></returns>
        DataTable GetPropertyValueChildNameDt()
        {
            // Loaded on first use only; later changes in the database are not picked up by this
            // instance.
            if (_propertyValueChildNameDt == null)
            {
                _propertyValueChildNameDt = _productDataDao.GetPropertyValueChildNameDt();
            }
            return _propertyValueChildNameDt;
        }
        /// <summary>
        /// 获取属性值（要转入属性的属性值）,名称
        /// </summary>
        /// <returns></returns>
        DataTable GetPropertyValueKeyNameDt()
        {
            // Same once-only load as the other keyword tables.
            if (_propertyValueKeyNameDt == null)
            {
                _propertyValueKeyNameDt = _productDataDao.GetPropertyValueKeyNameDt();
            }
            return _propertyValueKeyNameDt;
        }


        /// <summary>
        /// 获取指定类目的属性，属性关键词转换为 属性名称
        /// </summary>
        /// <param name="sortId"></param>
        /// <returns></returns>
        public DataTable GetPropertyDtBySortId(int sortId)
        {
            // Cache-aside read shared by most property lookups in this class.
            DataTable dt= GetPropertyFromCache(sortId);
            if (dt == null)
            {
                //获取服务器的 更新数据
                _downloadOrUpdatePropertyService.DownloadOrUpdateSysProperty(sortId);
                //从数据库中获取属性
                dt= _productDataDao.GetPropertyDtBySortId(sortId);

                SetPropertyToCache(sortId,dt);
            }
            return dt;
        }
        #endregion
        #region ExtraMethod
        /// <summary>
        /// Name-based conversion goes straight to the shared SortConvertNew with no cache or
        /// download step.
        /// </summary>
        public IList<Sys_sysSort> ConvertSortToOtherSysBySortName(string curSortName, string curSortPath, string curItemName, int otherSysId)
        {
            SortConvertNew sConvert = GetSortConvertNew();

            return sConvert.ConvertSortToOtherSysBySortName(curSortName, curSortPath, curItemName, otherSysId);
        }

        /// <summary>
        /// Direct DAO lookup by property id and value text.
        /// </summary>
        public Sys_sysPropertyValue GetPropertyValueByPropertyIdAndValue(int propertyId, string propertyValue)
        {
            return _productDataDao.GetPropertyValueByPropertyIdAndValue(propertyId, propertyValue);
        }
        /// <summary>
        /// 根据类目Id获取该类目的属性HTML文件
        /// </summary>
        /// <param name="sysSortId"></param>
        /// <returns></returns>
        public string GetSortPropertyUrl(int sysSortId, int propertyType)
        {
            // Non-positive ids get about:blank, not the local blank page returned at the end.
            if (sysSortId <= 0)
                return @"about:blank";

            // On the first call for this service instance, the stored HTML update state is reset
            // once in the database, so pages recorded earlier are downloaded again.
            if (!_hasInitialSortUpdateState)
            {
                _hasInitialSortUpdateState = true;
                _productDataDao.InitialPropertyHtmlUpdateState();
            }

            // Stays null unless a usable local file is found or downloaded.
            string tempFileUrl = null;
            //要下载的 文件的名称
            string downedFileName = GetSortHtmlFileName(sysSortId, propertyType);

            //判断本地数据库是否 存在记录
            //如果存在记录：Updatestate=1 并且Modifytime为今天 直接返回地址
            Sys_sortHtml sysSortHtml = _productDataDao.GetSortHtml(sysSortId, propertyType);

            //本地存在更新情况
            if (sysSortHtml != null &&
                sysSortHtml.Updatestate == 1 &&
                sysSortHtml.Modifytime >= DateTime.Today)
            {
                // A local page is reused only when the record says it was updated today and the
                // file is still on disk; a missing file leads to a new download.
                if (File.Exists(downedFileName))
                {
                    tempFileUrl = downedFileName;
                }
            }

            // Reached when there is no record, it is not from today, or the file is gone.
            if (string.IsNullOrEmpty(tempFileUrl))
            {
                //如果没有记录、不是今天更新或本地文件不存在：
                //判断是否有该类目属性：如果没有则忽略
                Sys_sysSort sysSort = _productDataDao.GetSortById(sysSortId);

                // Sorts unknown to the local database are not downloaded and fall through to the
                // blank page.
                if (sysSort != null)
                {
                    // For example, sort 1203 with type 1 requests the service url followed by
                    // ?sortId=1203&pageType=1.
                    string url = _productDataDao.GetPropertyServiceUrl() + "?sortId=" + sysSortId.ToString() + "&pageType=" + propertyType.ToString();

                    //下载
                    HttpFileDownloader.DownloadFile(url,downedFileName);

                    // Success is judged only by the file existing afterwards; the downloader's own
                    // outcome is not checked here.
                    if (File.Exists(downedFileName))
                    {
                        //将当日更新记录保存到数据库
                        _productDataDao.InsertOrUpdateSortHtml(sysSortId, propertyType);

                        // Today's update is recorded before the path is used, so later calls today
                        // can reuse the file.
                        tempFileUrl = downedFileName;
                    }
                }
            }

            // The caller gets a uniquely named copy, not the shared downloaded file.
            if (!string.IsNullOrEmpty(tempFileUrl))
            {
                return GetNewFileName(sysSortId, tempFileUrl);
            }

            // Fallback when no page could be found or downloaded.
            return AppConfig.CurrentDomainDirectory + "Html\\Sort\\blank.html";
        }
        /// <summary>
        /// 获取类目属性Html的文件名称
        /// </summary>
        /// <param name="sysSortId"></param>
        /// <param name="propertyType"></param>
        /// <returns></returns>
        string GetSortHtmlFileName(int sysSortId, int propertyType)
        {
            //获取要定位的 文件的本地地址
            string downDir = AppConfig.CurrentDomainDirectory + "Html\\Sort\\";
            // For example, sort 15 with type 0 maps to Html\Sort\15.html, and any nonzero type
            // maps to Html\Sort\15_sell.html.
            string downedFileName = downDir + sysSortId.ToString();
            if (propertyType == 0)
            {
                downedFileName += ".html";
            }
            else
            {
                downedFileName += "_sell.html";
            }
            return downedFileName;
        }
        /// <summary>
        /// 获取新的临时文件名，如果使用原来的文件名，在点击过多时同一个文件被同时调用会产生冲突
        /// </summary>
        /// <param name="sortId"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        string GetNewFileName(int sortId, string fileName)
        {
            // Starts as the original path, so any failure below still returns a usable file.
            string newFileName = fileName;
            try
            {
                FileInfo fInfo = new FileInfo(fileName);

                string fileNamePart = fInfo.Name;
                // The extension is stripped only when .html appears after the first character.
                if (fileNamePart.LastIndexOf(".html") > 0)
                {
                    fileNamePart = fileNamePart.Substring(0, fileNamePart.LastIndexOf(".html"));
                }

                Random rnd = new Random();

                // For example, 15.html copied at 14:05:09 with a random value of 123456 becomes
                // 15140509123456.html.
                fileNamePart = fileNamePart + DateTime.Now.ToString("HHmmss") + rnd.Next().ToString() + ".html";

                newFileName = fInfo.DirectoryName + "\\" + fileNamePart;


                // Overwrites an existing copy with the same name; copies are not removed here.
                File.Copy(fileName, newFileName, true);
            }
            catch (System.Exception ex)
            {
                // Errors are logged and the original file is returned below.
                Log.WriteLog(ex);
            }
            // The copy is returned only when it actually exists on disk.
            if (File.Exists(newFileName))
            {
                return newFileName;
            }
            return fileName;
        }

        #region DeleteWhenDelete
        /// <summary>
        /// 将属性的对应存在的相互关系放置到 属性名称对应字典中去
        /// </summary>
        /// <param name="proName1"></param>
        /// <param name="proName2"></param>
        void SaveUserPropertyNameRelToCache(string proName1, string proName2)
        {//将 proName2 存为对proName1 的对应关系
            // Stores the pair in both directions, so looking up either name finds the other;
            // duplicates are not added twice.
            IList<string> proName1RelList = null;
            // Expects the dictionary to be created already; callers run
            // InitialUserPropertyNameRelDic first.
            if ((_userPropertyNameRelDic.ContainsKey(proName1)))
            {
                proName1RelList = _userPropertyNameRelDic[proName1];
            }
            else
            {
                proName1RelList = new List<string>();
                _userPropertyNameRelDic[proName1] = proName1RelList;
            }
            if (proName1RelList.Contains(proName2) == false)
            {
                proName1RelList.Add(proName2);
            }

            // A name paired with itself is stored once, in its own list.
            if (proName1 == proName2)
            {//如果相同则返回，以免还要处理第二次
                return;
            }


            // Mirror step: proName1 is added to proName2's list.
            IList<string> proName2RelList = null;
            //再将 proName2 对应的 列表中 相关列表中 保存 proName1 对应关系
            if (_userPropertyNameRelDic.ContainsKey(proName2))
            {
                proName2RelList = _userPropertyNameRelDic[proName2];
            }
            else
            {
                proName2RelList = new List<string>();
                _userPropertyNameRelDic[proName2] = proName2RelList;
            }
            if (proName2RelList.Contains(proName1) == false)
            {
                proName2RelList.Add(proName1);
            }

        }

        /// <summary>
        /// 将用户属性名称对应关系放置到 缓存中
        /// </summary>
        void InitialUserPropertyNameRelDic()
        {
            // Built only once; later pairs are added through SaveUserPropertyNameRelToCache.
            if (_userPropertyNameRelDic != null)
            {
                return;
            }
            _userPropertyNameRelDic
                = new Dictionary<string, IList<string>>();
            // Each row is one pair from the proName1 and proName2 columns, stored both ways.
            DataTable dt = _productDataDao.GetUserPropertyNameRelDt();

            string proName1 = string.Empty;
            string proName2 = string.Empty;

            for (int rowIndex = 0; rowIndex < dt.Rows.Count; rowIndex++)
            {
                proName1 = DataConvert.ToString(dt.Rows[rowIndex]["proName1"]);
                proName2 = DataConvert.ToString(dt.Rows[rowIndex]["proName2"]);

                this.SaveUserPropertyNameRelToCache(proName1, proName2);
            }
        }

        /// <summary>
        /// 获取用户属性名称对应关系
        /// 在客户端服务程序中使用，用于转换属性的名称
        /// </summary>
        /// <returns></returns>
        Dictionary<string, IList<string>> GetUserPropertyNameRelDic()
        {
            // Makes sure the dictionary is loaded, then returns the same shared instance that
            // converters read.
            this.InitialUserPropertyNameRelDic();
            return _userPropertyNameRelDic;
        }
        #endregion
        /// <summary>
        /// 根据系统Id获取 相应的 类目关键词列表
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public DataTable GetSortDtBySysId(int sysId, string fieldNames)
        {
            // Direct DAO read; the field list is passed through as given.
            return _productDataDao.GetSortDtBySysId(sysId, fieldNames);
        }

        /// <summary>
        /// 保存用户属性名称对应关系，主要用于属性转换，如 品牌-评牌名称
        /// </summary>
        /// <param name="dicUserPropertyNameRel"></param>
        public void SaveUserPropertyNameRel(Dictionary<string, IList<string>> dicUserPropertyNameRel)
        {
            // A null or empty dictionary saves nothing and starts no upload.
            if (dicUserPropertyNameRel == null || dicUserPropertyNameRel.Count <= 0)
            {
                return;
            }
            IList<Sys_userPropertyNameRel> userPropertyNameRelList = new List<Sys_userPropertyNameRel>();

            foreach (KeyValuePair<string, IList<string>> pair in dicUserPropertyNameRel)
            {
                // Keys that are empty or have no values are skipped, and so are empty values
                // below.
                if (string.IsNullOrEmpty(pair.Key) || pair.Value == null || pair.Value.Count <= 0)
                {
                    continue;
                }
                for (int i = 0; i < pair.Value.Count; i++)
                {
                    if (string.IsNullOrEmpty(pair.Value[i]))
                    {
                        continue;
                    }
                    Sys_userPropertyNameRel nameRel= new Sys_userPropertyNameRel();

                    // New rows start as not uploaded, not deleted and unchecked, stamped with the
                    // current time and the logged-in user name.
                    nameRel.Checkstate = 0;
                    nameRel.Del = 0;
                    nameRel.Isupload = 0;
                    nameRel.Modifytime = DateTime.Now;
                    nameRel.Proname1	= pair.Key;
                    nameRel.Proname2	= pair.Value[i];
                    nameRel.Uploaduser = CurrentLoginUser.UserName;

                    userPropertyNameRelList.Add(nameRel);

                    // The dictionary is loaded from the database before the new pair is added, so
                    // stored pairs and new pairs end up together in memory.
                    this.InitialUserPropertyNameRelDic();
                    this.SaveUserPropertyNameRelToCache(nameRel.Proname1, nameRel.Proname2);

                }
            }

            if (userPropertyNameRelList.Count > 0)
            {
                // Rows are written locally before the upload starts, so they are kept even if the
                // upload fails.
                _productDataDao.SaveUserPropertyNameRel(userPropertyNameRelList);

                //开启另一线程，上传更改的数据
                try
                {
                    // A background thread does not keep the process running; it receives the same
                    // list instance, which it updates and saves again. Failures to start are
                    // ignored.
                    Thread th = new Thread(new ParameterizedThreadStart(BeginUploadUseOtherThread));
                    th.IsBackground = true;
                    th.Start(userPropertyNameRelList);
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// 在另外一个线程中开始上传属性对应关系
        /// </summary>
        /// <param name="parm"></param>
        void BeginUploadUseOtherThread(Object parm)
        {
            try
            {
                // Anything other than a non-empty list of these rows ends the upload with nothing
                // done.
                IList<Sys_userPropertyNameRel> conList = parm as IList<Sys_userPropertyNameRel>;
                if (conList == null || conList.Count <= 0)
                {
                    return;
                }
                for (int i = 0; i < conList.Count; i++)
                {
                    // One request per pair; success sets Isupload to 1, while a failure is logged
                    // and leaves it at 0.
                    UploadUserPropertyNameRelResponse response = this.UploadUserPropertyRel(conList[i].Proname1, conList[i].Proname2);
                    if (!response.IsError)
                    {
                        conList[i].Isupload = 1;
                    }
                    else
                    {
                        Log.WriteLog("上传属性对应关系出错1," + response.ErrorMessage + response.ErrorCode);
                    }
                    // The time is updated whether or not the upload succeeded.
                    conList[i].Modifytime = DateTime.Now;
                }
                // All rows are saved again so their upload flags and times are stored.
                this._productDataDao.SaveUserPropertyNameRel(conList);
            }
            catch (Exception ex)
            {
                Log.WriteLog("上传属性对应关系出错", ex);
            }
            finally
            {
                Thread.CurrentThread.Abort();
            }
        }
        /// <summary>
        /// 上传用户品牌对应关系
        /// </summary>
        /// <param name="propertyName1"></param>
        /// <param name="propertyName2"></param>
        /// <returns></returns>
        private UploadUserPropertyNameRelResponse UploadUserPropertyRel(string propertyName1, string propertyName2)
        {
            // The domain is read from configuration on first use and kept in the field.
            if (string.IsNullOrEmpty(this._dominName))
            {
                this._dominName = AppConfig.GetConfig("AppConfig", "Domain", "Login");
            }

            // The request is built with the stored domain; the pair and the current user's
            // sequence are set on it before the call.
            UploadUserPropertyNameRelRequest request = new UploadUserPropertyNameRelRequest(this._dominName);

            request.PropertyName1 = propertyName1;
            request.PropertyName2 = propertyName2;
            request.Sequence = CurrentLoginUser.Sequence;
            // Synchronous call; the calling thread waits for the response.
            return request.GetResponse();
        }

        /// <summary>
        /// 获取尺码类型信息通过类型编码
        /// </summary>
        /// <param name="typeCode">类型编码</param>
        /// <returns></returns>
        public Sys_sizeGroupType GetSizeGroupTypeByTypeCode(string typeCode, int sysId)
        {
            // Direct DAO lookup by type code and system id.
            return _productDataDao.GetSizeGroupTypeByTypeCode(typeCode, sysId);
        }

        /// <summary>
        /// 获取指定尺码类型对应的所有尺码组
        /// </summary>
        /// <param name="typeCode"></param>
        /// <returns></returns>
        public IList<Sys_sizeGroup> GetSizeGroupListByTypeCode(string typeCode, int sysId)
        {
            // Direct DAO lookup; no size cache is involved.
            return _productDataDao.GetSizeGroupListByTypeCode(typeCode, sysId);
        }
        public Sys_sizeGroup GetSizeGroupByGroupOnlineID(string typeCode, string groupOnlineID, int sysId)
        {
            // Direct DAO lookup; the size-detail cache is not used here.
            return _productDataDao.GetSizeGroupByGroupOnlineID(typeCode, groupOnlineID, sysId);
        }
        public Sys_sizeDetail GetSizeDetailBySizeValue(string sizeValue, string typeCode, int sysId)
        {
            // Uses the cached size table for this type code and system.
            DataTable dt=this.GetSizeDetailTableByTypeCode(typeCode, sysId);

            // A missing, empty or column-less table returns null.
            if (dt==null ||dt.Rows.Count<=0 || dt.Columns.Count<=0)
            {
                return null;
            }

            // The size value goes through DbUtil.OerateSpecialChar before being placed in quotes
            // in the filter.
            DataRow[] rows = dt.Select("SizeValue='" + DbUtil.OerateSpecialChar(sizeValue) + "'");

            if (rows == null || rows.Length==0)
            {
                return null;
            }

            // Only the first matching row is used; each column is copied into the entity by column
            // name.
            Sys_sizeDetail sizeDetail = new Sys_sizeDetail();


            foreach (DataColumn dtColumn in dt.Columns)
            {
                sizeDetail.EntityCustom.SetValue(dtColumn.ColumnName, rows[0][dtColumn]);
            }

            return sizeDetail;
        }
        /// <summary>
        /// Returns null, not an empty list, when there is no table or no matching row.
        /// </summary>
        public IList<Sys_sizeDetail> GetSizeDetailListByGroupOnlineID(string typeCode, string groupOnlineID, int sysId)
        {
            DataTable dt = this.GetSizeDetailTableByTypeCode(typeCode, sysId);

            if (dt == null || dt.Rows.Count <= 0 || dt.Columns.Count <= 0)
            {
                return null;
            }

            // Quotes are doubled and null is treated as empty, as in GetChildProperty.
            DataRow[] rows = dt.Select("GroupOnlineID='" + (groupOnlineID ?? string.Empty).Replace("'", "''") + "'");

            if (rows == null || rows.Length == 0)
            {
                return null;
            }

            IList<Sys_sizeDetail> sizeDetailList = new List<Sys_sizeDetail>();
            Sys_sizeDetail sizeDetail=null;
            // Each matching row becomes its own entity, with all columns copied by name.
            for (int i = 0; i < rows.Length;i++ )
            {
                sizeDetail = new Sys_sizeDetail();
                foreach (DataColumn dtColumn in dt.Columns)
                {
                    sizeDetail.EntityCustom.SetValue(dtColumn.ColumnName, rows[i][dtColumn]);
                }
                sizeDetailList.Add(sizeDetail);
            }

            return sizeDetailList;
        }
        /// <summary>
        /// 获取指定类型编码的类型标签信息
        /// </summary>
        /// <param name="typeCode"></param>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public DataTable GetSizeDetailTableByTypeCode(string typeCode, int sysId)
        {
            // This cache is keyed by sysId and typeCode together, with no size limit. A null
            // result from the DAO is stored and returned as well.
            string cacheKey = sysId.ToString() + "|" + typeCode;
            // For example, sysId 2 with type code A1 uses the key 2|A1, so the same code under
            // another system is cached separately.
            if (_sizeDetailDataCache.ContainsKey(cacheKey))
            {
                return _sizeDetailDataCache[cacheKey];
            }
            DataTable dt = _productDataDao.GetSizeDetailTableByTypeCode(typeCode, sysId);
            _sizeDetailDataCache[cacheKey] = dt;
            return _sizeDetailDataCache[cacheKey];
        }

        #endregion
        /// <summary>
        /// 缓存属性数据
        /// </summary>
        class CacheData
        {
            /// <summary>
            /// 缓存数据的 键值
            /// </summary>
            public int Key;
            /// <summary>
            /// 属性数据
            /// </summary>
            public DataTable Data;
            /// <summary>
            /// 数据的时间，最后一次使用的时间
            /// </summary>
            public DateTime Time;
            /// <summary>
            /// 数据的使用次数
            /// </summary>
            public int UseNumber;
        }

    }
}
