/*
 * Runs the duplicate-item check one item at a time. Each step runs in a new ThreadGroup that is
 * given the list and an index, and each step starts the next one. The item lists come from the
 * data access object. Each step reports progress and asks whether the item already exists in the
 * shop. Matches are collected in a list that every step shares. When the index passes the end, the
 * service raises CheckFinished with that list. Stop clears a flag so that the chain ends at the
 * next step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.UploadItemStep.IService;
using Renrafen.Tool.ComModule.UploadItemStep.IDao;
using Renrafen.Common;
namespace Renrafen.Tool.ComModule.UploadItemStep.Service
{
    /// <summary>
    /// C2C重复产品检测服务类
    /// </summary>
    public class ItemRepeatedCheckBarService : CommonBaseService, IItemRepeatedCheckBarService
    {
        private IItemRepeatedCheckBarDao _itemRepeatedCheckBarDao = null;
        /// <summary>
        /// C2C重复产品检测服务类
        /// </summary>
        public ItemRepeatedCheckBarService(IItemRepeatedCheckBarDao itemRepeatedCheckBarDao)
        {
            _itemRepeatedCheckBarDao = itemRepeatedCheckBarDao;
            RegisterDao(_itemRepeatedCheckBarDao);
        }
        /// <summary>
        /// 是否仍在检测。
        /// </summary>
        private bool _isContinueCheck = true;

        #region IItemRepeatedCheckBarService 成员

        public bool isContinueCheck
        {
            get
            {
                return _isContinueCheck;
            }
            set
            {
                _isContinueCheck = value;
            }
        }
        /// <summary>
        /// 检测完成事件。
        /// </summary>
        public event CheckFinished CheckFinished;
        /// <summary>
        /// 进度条改变事件。
        /// </summary>
        public event CheckProgressChanged ProgressChanged;
        /// <summary>
        /// 获得需要检测的产品列表。
        /// </summary>
        /// <param name="taskId">任务ID</param>
        /// <returns></returns>
        public IList<Renrafen.Tool.ComModule.UploadItemStep.ViewEntity.CheckRepeatSpitemViewEntity> NeedCheckRepeatSpitemList(int taskId)
        {
            return _itemRepeatedCheckBarDao.NeedCheckRepeatSpitemList(taskId);
        }
        /// <summary>
        /// 检测需要检测的产品列表。
        /// </summary>
        /// <param name="needCheckRepeatSpitemList"></param>
        public void CheckRepeatSpitemList(IList<Renrafen.Tool.ComModule.UploadItemStep.ViewEntity.CheckRepeatSpitemViewEntity> needCheckRepeatSpitemList)
        {
            // The flag is reset so that a check started after an earlier Stop runs again.
            _isContinueCheck = true;
            ThreadGroup tgDownItems = new ThreadGroup(CheckRepeatSpitemListThreadFunction);
            IList<Renrafen.Tool.ComModule.UploadItemStep.ViewEntity.CheckRepeatSpitemViewEntity> allRepeatSpitemList = new List<Renrafen.Tool.ComModule.UploadItemStep.ViewEntity.CheckRepeatSpitemViewEntity>();
            // The chain starts at index 1, and each step reads the item at index minus one.
            tgDownItems.Start(needCheckRepeatSpitemList, allRepeatSpitemList, 1);
        }
        /// <summary>
        /// 检测需要检测的产品列表的线程方法。
        /// </summary>
        /// <param name="paramlist">线程执行的参数</param>
        private void CheckRepeatSpitemListThreadFunction(params Object[] paramlist)
        {
            IList<Renrafen.Tool.ComModule.UploadItemStep.ViewEntity.CheckRepeatSpitemViewEntity> needCheckRepeatSpitemList = paramlist[0] as IList<Renrafen.Tool.ComModule.UploadItemStep.ViewEntity.CheckRepeatSpitemViewEntity>;
            IList<Renrafen.Tool.ComModule.UploadItemStep.ViewEntity.CheckRepeatSpitemViewEntity> allRepeatSpitemList = paramlist[1] as IList<Renrafen.Tool.ComModule.UploadItemStep.ViewEntity.CheckRepeatSpitemViewEntity>;
            // An empty list ends the chain at once without raising CheckFinished.
            if (needCheckRepeatSpitemList.Count < 1 || paramlist[2] == null)
            {
                return;
            }
            int count = needCheckRepeatSpitemList.Count;
            int index = int.Parse(paramlist[2].ToString());
            // For 3 items, indexes 1 to 3 each check one item and index 4 takes the else branch
            // that raises CheckFinished.
            if (index <= count)
            {
                if (_isContinueCheck)
                {
                    //进度条事件
                    if (ProgressChanged != null)
                    {
                        // Reported before the lookup, so "1/3" shows while the first item is still
                        // being checked.
                        ProgressChanged(index, index + "/" + count);
                    }
                    //请求产品。
                    Renrafen.Tool.ComModule.UploadItemStep.ViewEntity.CheckRepeatSpitemViewEntity needCheckRepeatSpitem = needCheckRepeatSpitemList[index - 1];
                    // On a match the data access object has already filled in the item's online
                    // details, so the list stores the enriched entity.
                    if (_itemRepeatedCheckBarDao.ItemIsExistInShop(needCheckRepeatSpitem))
                    {
                        allRepeatSpitemList.Add(needCheckRepeatSpitem);
                    }
                    ThreadGroup tgDownItems = new ThreadGroup(CheckRepeatSpitemListThreadFunction);
                    // The next step starts only after this item's lookup returns, so items are
                    // checked strictly in order.
                    tgDownItems.Start(needCheckRepeatSpitemList, allRepeatSpitemList, index + 1);
                }
            }
            else
            {
                CheckFinished(allRepeatSpitemList);
            }

        }

        /// <summary>
        /// 停止检测
        /// </summary>
        public void Stop()
        {
            _isContinueCheck = false;
        }

        #endregion


    }
}
