/*
 * Exposes system records from the injected service and turns them into display entries. Each entry
 * pairs a system's name and Id string with an icon looked up by Id. It holds no state besides the
 * service reference.
 */
using System.Collections.Generic;
using System.Drawing;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Service.ToolServer;
using Renrafen.ToolBox.IService.ToolServer;
using Renrafen.ToolBox.Presenter;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Presenter.ToolServer
{
    /// <summary>
    /// 系统数据
    /// </summary>
    class SysData : ISysData
    {
        #region 变量
        /// <summary>
        /// 系统数据接口
        /// </summary>
        private ISysDataService _service = null;
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public SysData(ISysDataService service)
        {
            this._service = service;
        }
        #endregion

        #region ISysData 成员
        /// <summary>
        /// 获取系统集合
        /// </summary>
        /// <returns>系统集合</returns>
        public IList<Sys_sysInfo> GetSysInfos()
        {
            return _service.GetSysInfos();
        }

        /// <summary>
        /// 根据系统标识获取系统实体
        /// </summary>
        /// <returns>系统实体</returns>
        public Sys_sysInfo GetSysInfoById(int sysId)
        {
            return _service.GetSysInfoById(sysId);
        }

        /// <summary>
        /// 获取系统BeanImgs集合
        /// </summary>
        /// <returns>BeanWithImgs集合</returns>
        public IList<BeanWithImg> GetSysInfoBeanImgs()
        {
            IList<BeanWithImg> list = new List<BeanWithImg>();
            IList<Sys_sysInfo> sysInfos = _service.GetSysInfos();
            BeanWithImg bean = null;
            Image img = null;

            // The icon lookup passes only the Id, while the shop lists also pass a mall flag. An
            // empty service list gives an empty result, and a non-null list is required because
            // Count is read directly.
            for (int i = 0; i < sysInfos.Count; i++)
            {
                img = Renrafen.ToolBox.Tool.ToolServer.GetSysImg(sysInfos[i].Id);
                bean = new BeanWithImg(sysInfos[i].Name, sysInfos[i].Id.ToString(), img);
                list.Add(bean);
            }

            return list;
        }
        #endregion
    }
}
