/*
 * Builds the data for viewing one tool: its details and platform images come from the local DAOs,
 * and its user questions and their reply status come from the remote user service. GetToolByCode
 * turns the stored product record into a ToolViewEntity, converting the picture bytes into an
 * Image and loading one image per platform the tool supports. GetProductAsks maps each remote
 * ProductAsk to a ProductAskViewEntity and builds its reply text through GetReContent.
 */
using System.Collections.Generic;
using System.Drawing;
using Renrafen.ApiClient;
using Renrafen.ApiClient.Service;
using Renrafen.ToolBox.Entity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.Service
{
    class ViewToolService : IService.IViewToolService, IServiceBase
    {
        private IDao.IViewToolDao _viewToolDao = null;
        private IDao.IFindToolDao _findToolDao = null;
        public ViewToolService(IDao.IViewToolDao viewToolDao, IDao.IFindToolDao findToolDao)
        {
            this._viewToolDao = viewToolDao;
            this._findToolDao = findToolDao;
        }

        /// <summary>
        /// 获取工具对象
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public ViewEntity.ToolViewEntity GetToolByCode(string code)
        {
            Tool_productsInfo tool = _viewToolDao.GetToolByCode(code);
            // An unknown code yields null rather than an empty entity.
            if (tool == null) return null;

            ViewEntity.ToolViewEntity viewTool = new ViewEntity.ToolViewEntity();
            viewTool.Code = tool.Code;
            viewTool.Name = tool.Name;
            viewTool.Img = ImageUtil.ConvertBytesToImg(tool.Pic);
            // The platform images are loaded by tool code through the find DAO, not taken from the
            // product record.
            viewTool.SysImgs = GetSysImgs(viewTool.Code);
            viewTool.ToolInfo = tool;
            return viewTool;
        }

        /// <summary>
        /// 获取工具类型
        /// </summary>
        /// <param name="toolCode"></param>
        /// <returns></returns>
        public string GetToolSorts(string toolCode)
        {
            return this._viewToolDao.GetToolProductSorts(toolCode);
        }

        /// <summary>
        /// 获取工具的评论
        /// </summary>
        /// <param name="toolCode"></param>
        /// <returns></returns>
        public IList<Renrafen.ToolBox.ViewEntity.ProductAskViewEntity> GetProductAsks(string toolCode)
        {
            IList<Renrafen.ToolBox.ViewEntity.ProductAskViewEntity> asks = new List<Renrafen.ToolBox.ViewEntity.ProductAskViewEntity>();
            
            // The current login's Sequence identifies the user. A null response and a failed one
            // both yield an empty list rather than null, and only a failed response is logged,
            // together with its error message.
            GetProductAsksResponse res = Renrafen.ApiClient.Service.UserService.GetProductAsks(CurrentLoginUser.Sequence, toolCode);
            if (res != null && res.IsOk)
            {
                if (res.ProductAsks != null)
                {
                    Renrafen.ToolBox.ViewEntity.ProductAskViewEntity item = null;
                    Renrafen.ApiClient.Service.ProductAsk ask = null;
                    for (int i = 0; i < res.ProductAsks.Length; i++)
                    {
                        ask = res.ProductAsks[i];
                        item = new Renrafen.ToolBox.ViewEntity.ProductAskViewEntity();
                        item.Content = ask.Content;
                        item.CrtDate = ask.CrtDate;
                        item.Title = ask.Title;
                        item.UserName = ask.UserName;
                        item.ReContent = this.GetReContent(ask);
                        asks.Add(item);
                    }
                }
            }
            else if(res!=null)
            {
                Log.WriteLog("获取工具评论信息出现异常，"+res.ErrorMessage);
            }

            return asks;
        }

        private string GetReContent(ProductAsk ask)
        {
            if (ask == null) return "";
            string reContent = "";
            // Reply text priority: an administrator reply comes first, then IsCheck 1 gives "已回复",
            // then IsDone 1 gives "已解决". Points are appended in every case; for example, IsDone 1
            // with SendPoints 20 gives 已解决(赠送20积分), and with no status the text is just (赠送20积分).
            if (!string.IsNullOrEmpty(ask.ReContent))
            {
                reContent = "管理员回复：" + ask.ReContent;
            }
            else if (ask.IsCheck == 1)
            {
                reContent = "已回复";
            }
            else if (ask.IsDone == 1)
            {
                reContent = "已解决";
            }
            if (ask.SendPoints > 0)
            {
                reContent +="("+"赠送" + ask.SendPoints + "积分)";
            }

            return reContent;
        }

        /// <summary>
        /// 获取平台图片
        /// </summary>
        /// <param name="toolCode">工具编码</param>
        /// <returns></returns>
        private IList<Image> GetSysImgs(string toolCode)
        {
            IList<Image> retList = new List<Image>();
            IList<Tool_SysInfo> sys = _findToolDao.GetToolSysInfo(toolCode);
            // One image per platform record, in the order the DAO returns them; an empty DAO list
            // gives an empty image list.
            for (int i = 0; i < sys.Count; i++)
            {
                retList.Add(Renrafen.ToolBox.Tool.ToolServer.GetSysImg(sys[i].Sysid));
            }
            return retList;
        }
    }
}
