/*
 * Runs a picture move over a set of items and builds the category lists shown for each target
 * picture space. Start hands the item dictionary to a background thread running PicMove. PicMove
 * resets the shared counters, resolves the per-space IPicMoveBaseService, then starts one
 * MoveItemContentPic thread per item, with at most three running at once, counted by the
 * lock-guarded _threadCount. Each worker raises PicMoveChanged before and after calling the base
 * service, and updates the success/error counters and the urgent-error flag, which stops further
 * starts. Once the worker count drains to zero, PicMoveEnded fires; UI events are marshalled
 * through ToolServer.InvokeLabel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using jalrero.ToTaoBaoDataPackage.DbEntity;
using jalrero.ToTaoBaoDataPackage.IDao;
using jalrero.ToTaoBaoDataPackage.IService;
using NetDimension.Weibo;
using NetDimension.Weibo.Entities.shortUrl;
using Open.Zcm;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.ToTaoBaoDataPackage.Service
{
	/// <summary>
	/// Per-run state lives in instance fields that PicMove resets, so one instance drives one move
	/// at a time; only _shopPicSortDownload and _lockObj are static and shared by all instances.
	/// </summary>
	public class PicMoveService : IPicMoveService, IServiceBase
	{
		/// <summary>
		/// 是否正在处理中
		/// </summary>
		private bool _inExc = false;
		/// <summary>
		/// When set through SetPicMoveService, GetPicMoveService returns this instead of looking a
		/// service up by name.
		/// </summary>
		private IPicMoveBaseService _picMoveBaseService = null;
		private IPicMoveDao _picMoveDao = null;
		/// <summary>
		/// Number of finished items shown in the progress text; reset by Start and incremented by
		/// each worker only while InExc is true.
		/// </summary>
		private int _curIndex = 0;
		/// <summary>
		/// Set by a worker when the base service reports an urgent error; PicMove then stops
		/// starting new workers and passes the flag and _urgentErrInfo to PicMoveEnded.
		/// </summary>
		private bool _urgentErrOccor = false;
		private int _successCount = 0, _errorCount = 0;
		/// <summary>
		/// _picMoveEntity and _service are set by PicMove before any worker starts, and every
		/// worker reads them.
		/// </summary>
		private PicMoveViewEntity _picMoveEntity = null;
		private IPicMoveBaseService _service = null;
		OAuth _oAuth = null;
		private int _totalCount = 0;
		/// <summary>
		/// Shop ids whose category data has already been refreshed in this process, so each shop is
		/// refreshed once. The list is shared by the TaoBaoSpace and PaiPai paths, so a shop
		/// refreshed through one path is skipped by the other.
		/// </summary>
		private static IList<int> _shopPicSortDownload = null;

		/// <summary>
		/// Static, so every instance serializes its _threadCount updates on the same lock.
		/// </summary>
		private static object _lockObj = new object();


		/// <summary>
		/// Number of running workers: incremented when a worker starts and decremented in its
		/// finally. PicMove's throttle and drain loops poll it through ThreadCount.
		/// </summary>
		private int _threadCount = 0;
		private int ThreadCount
		{
			get
			{
				return _threadCount;
			}
		}
		private void IntialThread()
		{
			lock (_lockObj)
			{
				_threadCount = 0;
			}
		}
		private void AddThread()
		{
			lock (_lockObj)
			{
				_threadCount = _threadCount + 1;
			}
		}
		/// <summary>
		/// Clamps at zero so that an extra decrement cannot leave the count negative.
		/// </summary>
		private void RemoveThread()
		{
			lock (_lockObj)
			{
				_threadCount = _threadCount - 1;
				if (_threadCount < 0)
				{
					_threadCount = 0;
				}
			}
		}

		/// <summary>
		/// Passed by ref to every base-service PicMove call, so photos moved for one item are
		/// visible to later items of the same run; PicMove replaces it with a new list at each
		/// run's start.
		/// </summary>
		private List<Bean> _movedPhotos = new List<Bean>();
		private string _urgentErrInfo = string.Empty;

		public PicMoveService(IPicMoveDao picMoveDao)
		{
			// OAuth client built once per instance and used only by VerifyUserNameAndToken.
			_oAuth = new OAuth("YOUR_WEIBO_APP_KEY", "YOUR_WEIBO_APP_SECRET", "http://www.picmover.example");
			_picMoveDao = picMoveDao;
			// The static list is created by the first instance and kept by all later ones.
			if (_shopPicSortDownload == null)
			{
				_shopPicSortDownload = new List<int>();
			}
		}

		/// <summary>
		/// Looks the service up through ObjectGetter on each access. MoveItemContentPic uses it
		/// only as a non-null check; the actual move goes through _service.
		/// </summary>
		public IPicMoveBaseService PicMoveBaseService
		{
			get
			{
				return ObjectGetter.GetService<IPicMoveBaseService>();
			}
		}

		/// <summary>
		/// Returns the injected service when one was set; otherwise it looks one up by the enum
		/// member's name, so Yupoo looks up the name "Yupoo".
		/// </summary>
		public IPicMoveBaseService GetPicMoveService(PicMoveViewEntity.PicSpaceTypeEnum picMoveBaseServiceEnum)
		{
			if (_picMoveBaseService == null)
			{
				return ObjectGetter.GetServiceByName<IPicMoveBaseService>(picMoveBaseServiceEnum.ToString());
			}
			else
			{
				return _picMoveBaseService;
			}
		}

		public void SetPicMoveService(IPicMoveBaseService picMoveBaseService)
		{
			_picMoveBaseService = picMoveBaseService;
		}

		/// <summary>
		/// 搬家进度改变事件
		/// </summary>
		public event PicMoveChanged PicMoveChanged;
		/// <summary>
		/// 搬家完成事件
		/// </summary>
		public event PicMoveEnded PicMoveEnded;
		/// <summary>
		/// 总进度改变事件
		/// </summary>
		public event CheckProgressChanged ProgressChanged;

		/// <summary>
		/// With picSpace 0, the choice follows sysId: 2 gives a PaiPai entry, 1 gives a TaoBaoSpace
		/// entry, and any other value gives both Yupoo and ZhaoCaiMao. A Yupoo or ZhaoCaiMao
		/// picSpace returns just that one entry; any other nonzero value returns an empty list.
		/// </summary>
		public IList<Bean> GetPicSpaceTypes(int sysId, int picSpace)
		{
			IList<Bean> listBeans = new List<Bean>();
			//获取淘宝空间和拍拍相册选项
			if (picSpace == 0)
			{
				if (sysId == 2)
				{
					picSpace = (int)PicMoveViewEntity.PicSpaceTypeEnum.PaiPai;
					listBeans.Add(new Bean("拍拍相册", picSpace.ToString()));
				}
				else if (sysId == 1)
				{
					picSpace = (int)PicMoveViewEntity.PicSpaceTypeEnum.TaoBaoSpace;
					listBeans.Add(new Bean("淘宝图片空间", picSpace.ToString()));
				}
				else
				{
					picSpace = (int)PicMoveViewEntity.PicSpaceTypeEnum.Yupoo;
					listBeans.Add(new Bean("又拍图片空间", picSpace.ToString()));
					picSpace = (int)PicMoveViewEntity.PicSpaceTypeEnum.ZhaoCaiMao;
					listBeans.Add(new Bean("招财猫图片空间", picSpace.ToString()));
				}
			}
			//获取又拍图片空间
			else if (picSpace == (int)PicMoveViewEntity.PicSpaceTypeEnum.Yupoo)
			{
				listBeans.Add(new Bean("又拍图片空间", picSpace.ToString()));
			}
			//获取招财猫图片空间
			else if (picSpace == (int)PicMoveViewEntity.PicSpaceTypeEnum.ZhaoCaiMao)
			{
				listBeans.Add(new Bean("招财猫图片空间", picSpace.ToString()));
			}
			return listBeans;
		}

		/// <summary>
		/// Maps each item the DAO returns to a NotMove row, in the DAO's order. A null or empty id
		/// list, or a null DAO result, gives an empty list.
		/// </summary>
		public IList<PicMoveItemViewEntity> GetPicMoveItems(IList<int> itemIds)
		{
			IList<PicMoveItemViewEntity> picMoveItems = new List<PicMoveItemViewEntity>();
			if (itemIds == null || itemIds.Count <= 0)
			{
				return picMoveItems;
			}
			IList<Sp_item> sp_items = _picMoveDao.GetItemList(itemIds);
			if (sp_items == null)
			{
				return picMoveItems;
			}
			for (int i = 0; i < sp_items.Count; i++)
			{
				PicMoveItemViewEntity itemEntity = new PicMoveItemViewEntity();
				itemEntity.ItemId = sp_items[i].Id;
				itemEntity.ItemName = sp_items[i].Name;
				itemEntity.ModifyText = "编辑";
				itemEntity.MovedMsg = string.Empty;
				itemEntity.MoveState = PicMoveItemViewEntity.MoveStateEnum.NotMove;
				itemEntity.RegainMoveText = string.Empty;
				itemEntity.RemoveText = "移除";
				itemEntity.SuccessMoveCount = 0;
				itemEntity.FailedMoveCount = 0;
				picMoveItems.Add(itemEntity);
			}
			return picMoveItems;
		}

		/// <summary>
		/// Appends one root entry whose name and value are the same text; the PaiPai path uses it
		/// when the shop has no category by that name.
		/// </summary>
		private void AddPaipaiDefaultSpaceSort(PicSpaceInfoViewEntity viewEntity)
		{
			if (viewEntity == null)
			{
				return;
			}
			if (viewEntity.PicCategories == null)
			{
				viewEntity.PicCategories = new List<Bean>();
			}
			Bean picSpace = new Bean();
			picSpace.Name = "根目录";
			picSpace.Value = "根目录";
			viewEntity.PicCategories.Add(picSpace);
		}
		/// <summary>
		/// 通过parentCatId获取PictureCatList中的子项列表
		/// </summary>
		/// <param name="categoryParentId"></param>
		/// <returns></returns>
		private IList<Sys_pictureCategory> GetChildCatByParentCatId(IList<Sys_pictureCategory> listCat, string categoryParentId)
		{
			IList<Sys_pictureCategory> listReturn = new List<Sys_pictureCategory>();
			if (listCat == null || listCat.Count <= 0)
			{
				return listReturn;
			}

			for (int i = 0; i < listCat.Count; i++)
			{
				if (listCat[i].Categoryparentid == categoryParentId)
				{
					listReturn.Add(listCat[i]);
				}
			}
			return listReturn;
		}


		/// <summary>
		/// 获取子分类相对于父类的级数图标
		/// </summary>
		/// <param name="levels"></param>
		/// <returns></returns>
		private string GetLevelsChar(int levels)
		{
			if (levels - 1 <= 0)
			{
				return "└";
			}
			if (levels == 1)
			{
				return " " + GetLevelsChar(levels - 1);
			}
			return "   " + GetLevelsChar(levels - 1);
		}

		/// <summary>
		/// 根据图片分类集合，获取PicSpaceInfoViewEntity的分类集合
		/// </summary>
		/// <returns></returns>
		private void SetPicSpaceInfo(PicSpaceInfoViewEntity viewEntity, IList<Sys_pictureCategory> listCat, string categoryParentId, int levels)
		{
			if (viewEntity == null || viewEntity.PicCategories == null)
			{
				return;
			}
			IList<Sys_pictureCategory> listChildCat = GetChildCatByParentCatId(listCat, categoryParentId);
			for (int i = 0; i < listChildCat.Count; i++)
			{
				if (categoryParentId == "0")
				{
					viewEntity.PicCategories.Add(new Bean(listChildCat[i].Categoryname, listChildCat[i].Categoryid));
				}
				else
				{
					viewEntity.PicCategories.Add(new Bean(GetLevelsChar(levels) + listChildCat[i].Categoryname, listChildCat[i].Categoryid));
				}
				SetPicSpaceInfo(viewEntity, listCat, listChildCat[i].Categoryid, levels + 1);
			}
		}
		
		/// <summary>
		/// 获取淘宝图片空间
		/// </summary>
		/// <returns></returns>
		private PicSpaceInfoViewEntity GetTaobaoSpaceInfo(int shopId)
		{
			PicSpaceInfoViewEntity viewEntity = new PicSpaceInfoViewEntity();
			viewEntity.PicSpaceType = PicMoveViewEntity.PicSpaceTypeEnum.TaoBaoSpace;
			viewEntity.PicCategories = new List<Bean>();
			viewEntity.PicCategories.Add(new Bean("默认分类", "0"));
			viewEntity.IntroduceInfo = "图片搬家将会把商品描述中的图片复制到淘宝图片空间中,同时把图片链接地址替换成淘宝图片空间地址。";
			viewEntity.CanBuyNewSpace = string.Empty;
			viewEntity.SpaceUsedInfo = string.Empty;

			if (shopId <= 0)
			{
				return viewEntity;
			}

			Sys_shop sys_shop = ToolServer.ShopData.GetShopById(shopId);
			if (sys_shop == null)
			{
				return viewEntity;
			}

			// The picture categories are refreshed from the remote shop once per shop per process;
			// later calls read the stored list.
			if (!_shopPicSortDownload.Contains(shopId))
			{
				ToolServer.ShopData.RefreshPictureCategory(shopId);
				_shopPicSortDownload.Add(shopId);
			}

			IList<Sys_pictureCategory> listPictureCategories = ToolServer.ShopData.GetPictureCategoryList(shopId);
			if (listPictureCategories == null || listPictureCategories.Count <= 0)
			{
				return viewEntity;
			}

			SetPicSpaceInfo(viewEntity, listPictureCategories, "0", 1);

			return viewEntity;
		}

		/// <summary>
		/// 获取拍拍相册
		/// </summary>
		/// <returns></returns>
		private PicSpaceInfoViewEntity GetPaipaiSpaceInfo(int shopId)
		{
			PicSpaceInfoViewEntity viewEntity = new PicSpaceInfoViewEntity();
			viewEntity.PicSpaceType = PicMoveViewEntity.PicSpaceTypeEnum.PaiPai;
			viewEntity.PicCategories = new List<Bean>();
			viewEntity.IntroduceInfo = "图片搬家将会把商品描述中的图片复制到拍拍相册中,同时把图片链接地址替换成拍拍相册地址。";
			viewEntity.CanBuyNewSpace = string.Empty;
			viewEntity.SpaceUsedInfo = string.Empty;

			if (shopId <= 0)
			{
				return viewEntity;
			}

			Sys_shop sys_shop = ToolServer.ShopData.GetShopById(shopId);
			if (sys_shop == null)
			{
				return viewEntity;
			}

			// This path refreshes the shop's base data rather than only its picture categories,
			// and records the shop in the same shared list.
			if (!_shopPicSortDownload.Contains(shopId))
			{
				ToolServer.ShopData.RefreshShopBaseData(shopId);
				_shopPicSortDownload.Add(shopId);
			}

			IList<Sys_pictureCategory> listPictureCategories = ToolServer.ShopData.GetPictureCategoryList(shopId);
			if (listPictureCategories == null || listPictureCategories.Count <= 0)
			{
				this.AddPaipaiDefaultSpaceSort(viewEntity);
				return viewEntity;
			}
			bool hasRootCategory = false;
			for (int i = 0; i < listPictureCategories.Count; i++)
			{
				if (listPictureCategories[i].Categoryname == "根目录")
				{
					hasRootCategory = true;
					break;
				}
			}
			if (!hasRootCategory)
			{
				this.AddPaipaiDefaultSpaceSort(viewEntity);
			}

			SetPicSpaceInfo(viewEntity, listPictureCategories, "0", 1);

			return viewEntity;
		}

		/// <summary>
		/// 获取又拍图片空间
		/// </summary>
		/// <returns></returns>
		private PicSpaceInfoViewEntity GetYupooPicSpaceInfo()
		{
			PicSpaceInfoViewEntity viewEntity = new PicSpaceInfoViewEntity();
			viewEntity.PicSpaceType = PicMoveViewEntity.PicSpaceTypeEnum.Yupoo;
			viewEntity.PicCategories = new List<Bean>();
			List<Open.Yp.Response.Album> listAlbums = ToolServer.Youp.YpAlbumsGetList();
			if (listAlbums != null && listAlbums.Count > 0)
			{
				for (int i = 0; i < listAlbums.Count; i++)
				{
					Bean itemBean = new Bean();
					itemBean.Name = listAlbums[i].Title;
					itemBean.Value = listAlbums[i].Id;
					viewEntity.PicCategories.Add(itemBean);
				}
			}
			else
			{
				Bean itemBean = new Bean();
				itemBean.Name = "您未登陆，不能获取相册";
				itemBean.Value = "又拍未登陆";
				viewEntity.PicCategories.Add(itemBean);
			}
			viewEntity.IntroduceInfo = "图片搬家将会把商品描述中的图片复制到又拍图片空间中,同时把图片链接地址替换成又拍图片空间地址。";
			viewEntity.SpaceUsedInfo = string.Empty;
			viewEntity.CanBuyNewSpace = string.Empty;
			return viewEntity;
		}

		/// <summary>
		/// 获取招财猫图片空间
		/// </summary>
		/// <returns></returns>
		private PicSpaceInfoViewEntity GetZcmPicSpaceInfo()
		{
			PicSpaceInfoViewEntity viewEntity = new PicSpaceInfoViewEntity();
			viewEntity.PicSpaceType = PicMoveViewEntity.PicSpaceTypeEnum.ZhaoCaiMao;
			viewEntity.PicCategories = new List<Bean>();
			IList<Dir> listDirs = ZcmService.GetPicDirs();
			if (listDirs != null && listDirs.Count > 0)
			{
				foreach (Dir itemDir in listDirs)
				{
					Bean itemBean = new Bean();
					itemBean.Name = itemDir.ShowText;
					itemBean.Value = itemDir.FullPath;
					viewEntity.PicCategories.Add(itemBean);
				}
			}
			else
			{
				Bean itemBean = new Bean();
				itemBean.Name = "您未登陆，不能获取相册";
				itemBean.Value = "招财猫未登陆";
				viewEntity.PicCategories.Add(itemBean);
			}
			viewEntity.IntroduceInfo = "图片搬家将会把商品描述中的图片复制到招财猫图片空间中,同时把图片链接地址替换成招财猫图片空间地址。";
			viewEntity.SpaceUsedInfo = string.Empty;
			viewEntity.CanBuyNewSpace = string.Empty;
			return viewEntity;
		}

		/// <summary>
		/// Any space type other than TaoBaoSpace, PaiPai or Yupoo falls through to ZhaoCaiMao;
		/// shopId is used only by the first two.
		/// </summary>
		public PicSpaceInfoViewEntity GetPicCategoryInfo(PicMoveViewEntity.PicSpaceTypeEnum picSpaceType, int shopId)
		{
			//淘宝图片空间
			if (picSpaceType == PicMoveViewEntity.PicSpaceTypeEnum.TaoBaoSpace)
			{
				return GetTaobaoSpaceInfo(shopId);
			}
			//拍拍相册
			else if (picSpaceType == PicMoveViewEntity.PicSpaceTypeEnum.PaiPai)
			{
				return GetPaipaiSpaceInfo(shopId);
			}
			//又拍图片空间
			else if (picSpaceType == PicMoveViewEntity.PicSpaceTypeEnum.Yupoo)
			{
				return GetYupooPicSpaceInfo();
			}
			//招财猫图片空间
			else
			{
				return GetZcmPicSpaceInfo();
			}
		}

		/// <summary>
		/// Returns at once; the move runs on a background thread, so the process can exit without
		/// waiting for it. _totalCount is taken from the dictionary here, before PicMove checks it
		/// for null or empty.
		/// </summary>
		public void Start(IDictionary<int, string> itemIdToNames, PicMoveViewEntity picMoveEntity)
		{
			_curIndex = 0;
			_totalCount = itemIdToNames.Count;
			PicMoveInfo picMoveInfo = new PicMoveInfo();
			picMoveInfo.itemIdToNames = itemIdToNames;
			picMoveInfo.picMoveEntity = picMoveEntity;
			System.Threading.Thread thrPicMove = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(PicMove));
			thrPicMove.IsBackground = true;
			thrPicMove.Start(picMoveInfo);
		}

		/// <summary>
		/// Only clears the flag. Running workers finish their current item; PicMove starts no more
		/// and skips PicMoveEnded because it checks _inExc before raising it.
		/// </summary>
		public void StopMove()
		{
			_inExc = false;
		}

		/// <summary>
		/// An unknown item returns sysId 1 with shopId 0.
		/// </summary>
		public int GetSysId(int itemId, out int shopId)
		{
			shopId = 0;
			IList<int> itemIds = new List<int>();
			itemIds.Add(itemId);
			IList<Sp_item> sp_items = _picMoveDao.GetItemList(itemIds);
			if (sp_items == null || sp_items.Count <= 0)
			{
				return 1;
			}
			shopId = sp_items[0].Shopid;
			return sp_items[0].Sysid;
		}

		#region 进度条输出

		/// <summary>
		/// 设置当前进度,线程安全
		/// </summary>
		/// <param name="curValue">当前进度值</param>
		/// <param name="curTaskInfo">当前任务信息</param>
		private void SetCurrentProgressSafe(int curValue, string curTaskInfo)
		{
			// Progress handlers run on the UI thread: off that thread the call is marshalled
			// synchronously through InvokeLabel.
			if (ToolServer.InvokeLabel.InvokeRequired)
			{
				SetCurrentProgressDel fs = new SetCurrentProgressDel(SetCurrentProgress);
				ToolServer.InvokeLabel.Invoke(fs, curValue, curTaskInfo);
			}
			else
			{
				SetCurrentProgress(curValue, curTaskInfo);
			}
		}
		private delegate void SetCurrentProgressDel(int curValue, string curTaskInfo);
		/// <summary>
		/// 设置当前任务进度
		/// </summary>
		/// <param name="curValue">当前进度值</param>
		/// <param name="curTaskInfo">当前任务信息</param>
		private void SetCurrentProgress(int curValue, string curTaskInfo)
		{
			if (ProgressChanged != null)
			{
				ProgressChanged(curValue, curTaskInfo);
			}
		}

		#endregion

		/// <summary>
		/// Worker for one item; obj is the boxed KeyValuePair of item id and name passed by
		/// PicMove. It counts itself in _threadCount for its whole lifetime.
		/// </summary>
		private void MoveItemContentPic(object obj)
		{
			AddThread();
			try
			{
				KeyValuePair<int, string> mechItem = (KeyValuePair<int, string>)(obj);
				// If either the resolved service or the run entity is null, no row event is
				// raised; the finally still advances the progress.
				if (PicMoveBaseService != null && _picMoveEntity != null)
				{
					if (_movedPhotos == null)
					{
						_movedPhotos = new List<Bean>();
					}
					//如果返回null，表示没有搬家；如果返回空，表示出错
					PicMoveItemViewEntity picMenuItem = new PicMoveItemViewEntity();
					try
					{
						picMenuItem.ItemId = mechItem.Key;
						picMenuItem.ItemName = mechItem.Value;
						picMenuItem.MovedMsg = string.Empty;
						picMenuItem.ModifyText = "编辑";
						picMenuItem.MoveState = PicMoveItemViewEntity.MoveStateEnum.InMove;
						picMenuItem.RegainMoveText = "";
						picMenuItem.RemoveText = "移除";
						picMenuItem.SuccessMoveCount = 0;
						picMenuItem.FailedMoveCount = 0;
						// Shows the row as InMove before the possibly slow base-service call.
						FireProgressChangedThreadSafe(picMenuItem);
						// The service's result replaces the row. A null result is sent to
						// PicMoveChanged as null and counted as an error.
						picMenuItem = _service.PicMove(mechItem, _picMoveEntity, ref _movedPhotos);
						FireProgressChangedThreadSafe(picMenuItem);
						// Only MoveSuccess counts as a success; every other state, including null,
						// adds to _errorCount.
						if (picMenuItem != null && picMenuItem.MoveState == PicMoveItemViewEntity.MoveStateEnum.MoveSuccess)
						{
							_successCount++;
						}
						else
						{
							_errorCount++;
							if (picMenuItem != null && picMenuItem.UrgentErrOccor)
							{
								_urgentErrOccor = true;
								_urgentErrInfo = picMenuItem.UrgentErrInfo;
							}
						}
					}
					catch
					{
						// An exception from the service or the events is reported as a MoveError
						// row offering a retry, without rethrowing.
						_errorCount++;
						picMenuItem.ItemId = mechItem.Key;
						picMenuItem.ItemName = mechItem.Value;
						picMenuItem.MovedMsg = "出现异常错误";
						picMenuItem.ModifyText = "编辑";
						picMenuItem.MoveState = PicMoveItemViewEntity.MoveStateEnum.MoveError;
						picMenuItem.RegainMoveText = "重新搬家";
						picMenuItem.RemoveText = "移除";
						picMenuItem.SuccessMoveCount = 0;
						picMenuItem.FailedMoveCount = 0;
						FireProgressChangedThreadSafe(picMenuItem);
					}
				}
			}
			catch (Exception ex)
			{
				try
				{
					Log.WriteLog("图片搬家失败", ex);
				}
				catch
				{
				}
			}
			finally
			{
				// Progress advances only while the run is active. For example, with 10 items and
				// _curIndex now 4, the text reports 10 total, 4 moved and 6 remaining.
				if (InExc)
				{
					_curIndex++;
					string curInfo = "共 " + _totalCount + " 条商品,已搬家 " + _curIndex + " 条，剩余 " + (_totalCount - _curIndex) + "条!";
					SetCurrentProgressSafe(_curIndex, curInfo);
				}
				// The decrement comes before the thread ends itself, so PicMove's drain loop sees
				// this worker as finished.
				RemoveThread();
				System.Threading.Thread.CurrentThread.Abort();
			}
		}

		/// <summary>
		/// Coordinator that runs on the thread started by Start; info is the PicMoveInfo built
		/// there.
		/// </summary>
		private void PicMove(object picMoveInfo)
		{
			PicMoveInfo info = picMoveInfo as PicMoveInfo;
			IDictionary<int, string> itemIdToNames = info.itemIdToNames;
			_inExc = true;
			try
			{
				if (itemIdToNames == null || itemIdToNames.Count <= 0)
				{
					return;
				}
				_picMoveEntity = info.picMoveEntity;
				_movedPhotos = new List<Bean>();
				_urgentErrOccor = false;
				_urgentErrInfo = string.Empty;
				_successCount = 0;
				_errorCount = 0;
				// Resolved once per run from the chosen photo space type, then shared by all
				// workers.
				_service = GetPicMoveService(_picMoveEntity.PhotoSpaceType);
				int sysId = 1;
				int shopId = 0;
				// Only the first entry's shop is looked up; the loop exits after one pass.
				foreach (KeyValuePair<int, string> item in itemIdToNames)
				{
					shopId = _picMoveDao.GetItemShopId(item.Key, out sysId);
					break;
				}
				if (shopId > 0)
				{
					Sys_shop sys_shop = ToolServer.ShopData.GetShopById(shopId);
					if (sys_shop != null)
					{
						// Stores the chosen space type and category per shop, keyed like "shop_42"
						// for shop 42, and only when the shop exists.
						ToolServer.ConfigData.SetUserConfig("AppConfig", "SpaceType", "shop_" + shopId, ((int)_picMoveEntity.PhotoSpaceType).ToString());
						ToolServer.ConfigData.SetUserConfig("AppConfig", "SpaceCategary", "shop_" + shopId, _picMoveEntity.PicCategoryId);
					}
				}
				IntialThread();
				// At most three workers run at once; the loop checks the count once a second and
				// also exits the wait on stop or an urgent error.
				int maxThread = 3;
				foreach (KeyValuePair<int, string> item in itemIdToNames)
				{
					while (ThreadCount >= maxThread && InExc && !_urgentErrOccor)
					{
						System.Threading.Thread.Sleep(1000);
					}
					// On stop or an urgent error the remaining items are never started.
					if (!InExc || _urgentErrOccor)
					{
						break;
					}
					System.Threading.Thread thrPicMove = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(MoveItemContentPic));
					thrPicMove.IsBackground = true;
					thrPicMove.Start(item);
				}
				//等待所有任务结束
				System.Threading.Thread.Sleep(1000);
				while (ThreadCount > 0)
				{
					System.Threading.Thread.Sleep(1000);
				}
				// PicMoveEnded fires only if StopMove was not called, so a stopped run raises no
				// end event.
				if (_inExc)
				{
					_inExc = false;
					FirePicMoveEndedThreadSafe(_successCount, _errorCount, _urgentErrOccor, _urgentErrInfo);
				}
			}
			catch (Exception ex)
			{
				Log.WriteLog(ex);
				if (_inExc)
				{
					_inExc = false;
					FirePicMoveEndedThreadSafe(_successCount, _errorCount, _urgentErrOccor, _urgentErrInfo);
				}
			}
			finally
			{
				// Ends the thread only when it is not the UI thread, so a direct call from the UI
				// thread returns normally.
				if (ToolServer.InvokeLabel.InvokeRequired)
				{
					System.Threading.Thread.CurrentThread.Abort();
				}
			}
		}

		/// <summary>
		/// 是否正在处理中
		/// </summary>
		public bool InExc
		{
			get
			{
				return _inExc;
			}
		}

		#region 搬家完成事件

		/// <summary>
		/// 触发搬家完成事件
		/// </summary>
		private void FirePicMoveEnded(int successCount, int failCount, bool urgentErrOccor, string urgentErrInfo)
		{
			if (PicMoveEnded != null)
			{
				PicMoveEnded(successCount, failCount, urgentErrOccor, urgentErrInfo);
			}
		}

		/// <summary>
		/// 触发搬家完成事件,线程安全
		/// </summary>
		private delegate void FirePicMoveEndedDelegate(int successCount, int failCount, bool urgentErrOccor, string urgentErrInfo);
		/// <summary>
		/// Marshals to the UI thread like the progress helpers; any exception from a handler is
		/// logged and swallowed.
		/// </summary>
		private void FirePicMoveEndedThreadSafe(int successCount, int failCount, bool urgentErrOccor, string urgentErrInfo)
		{
			try
			{
				if (ToolServer.InvokeLabel.InvokeRequired)
				{
					FirePicMoveEndedDelegate de = new FirePicMoveEndedDelegate(FirePicMoveEnded);
					ToolServer.InvokeLabel.Invoke(de, successCount, failCount, urgentErrOccor, urgentErrInfo);
				}
				else
				{
					FirePicMoveEnded(successCount, failCount, urgentErrOccor, urgentErrInfo);
				}
			}
			catch (Exception ex)
			{
				Log.WriteLog(ex);
			}
		}

		#endregion

		#region 进度改变事件

		private void FireProgressChanged(PicMoveItemViewEntity picMoveItem)
		{
			if (PicMoveChanged != null)
			{
				PicMoveChanged(picMoveItem);
			}
		}

		/// <summary>
		/// 搬家进度改变事件,线程安全
		/// </summary>
		private delegate void FirePicMoveChangedDelegate(PicMoveItemViewEntity picMoveItem);
		/// <summary>
		/// Used by workers for every row state change; handler exceptions are logged, not rethrown
		/// into the worker.
		/// </summary>
		private void FireProgressChangedThreadSafe(PicMoveItemViewEntity picMoveItem)
		{
			try
			{
				if (ToolServer.InvokeLabel.InvokeRequired)
				{
					FirePicMoveChangedDelegate de = new FirePicMoveChangedDelegate(FireProgressChanged);
					ToolServer.InvokeLabel.Invoke(de, picMoveItem);
				}
				else
				{
					FireProgressChanged(picMoveItem);
				}
			}
			catch (Exception ex)
			{
				Log.WriteLog(ex);
			}
		}
		#endregion

		#region 微博授权码
		//验证微博授权
		public bool VerifyUserNameAndToken(string weiboUsername, string weiboToken)
		{
			bool isTrue = _oAuth.ClientLoginTopassport(weiboUsername, weiboToken, null);
			if (isTrue)
			{
				try
				{
					Client client = new Client(_oAuth);
					IEnumerable<Url> items = client.API.ShortUrl.Shorten(new string[] { "http://images.picmover.example/imgextra/sample/demo-picture.jpg" });
					if (items != null)
					{
						foreach (Url item in items)
						{
							if (!item.Result || item.LongUrl.Length == item.ShortUrl.Length)
							{
								isTrue = false;
							}
						}
					}
					else
					{
						isTrue = false;
					}
				}
				catch (Exception ex)
				{
					if (ex.Message == "缺少source参数(appkey)")
					{
						Log.WriteLog(ex);
						isTrue = false;
					}
					else
					{
						isTrue = true;
					}
				}
			}
			return isTrue;
		}

		///授权码获取Token
		public string GetTokenToCode(string code)
		{
			string tokenString = null;
			try
			{
				if (!string.IsNullOrEmpty(code))
				{
					String tokenUrl = "https://api.weibo.com/oauth2/access_token?client_id=YOUR_WEIBO_APP_KEY&client_secret=YOUR_WEIBO_APP_SECRET&grant_type=authorization_code&redirect_uri=http://www.picmover.example";
					String postData = "code=" + code;
					byte[] bytTemp = System.Text.Encoding.UTF8.GetBytes(postData);
					CookieContainer _cookieContainer = new CookieContainer();
					HttpWebRequest request = WebRequest.Create(tokenUrl) as HttpWebRequest;
					System.Text.Encoding encoding = System.Text.Encoding.GetEncoding("gb2312");
					request.Method = "POST";
					request.KeepAlive = false;
					request.AllowAutoRedirect = true;
					request.ContentType = "application/x-www-form-urlencoded";
					request.UserAgent = null;
					request.CookieContainer = _cookieContainer;
					request.ContentLength = bytTemp.Length;
					Stream outStream = request.GetRequestStream();
					outStream.Write(bytTemp, 0, bytTemp.Length);
					outStream.Close();
					HttpWebResponse response = request.GetResponse() as HttpWebResponse;
					Stream inputStream = response.GetResponseStream();
					StreamReader streamReader = new StreamReader(inputStream, System.Text.Encoding.UTF8);
					tokenString = streamReader.ReadToEnd();
					streamReader.Close();
				}
			}
			catch (Exception ex)
			{
				Log.WriteLog("获取用户授权码出现异常", ex);
			}
			return tokenString;
		}
		#endregion

		/// <summary>
		/// Pass-through to the DAO.
		/// </summary>
		public IList<Sp_item> GetItemList(IList<int> itemIds)
		{
			return _picMoveDao.GetItemList(itemIds);
		}

		/// <summary>
		/// Pass-through to the DAO for one item's content.
		/// </summary>
		public Sp_itemContent GetItemContent(int itemId)
		{
			return _picMoveDao.GetItemContent(itemId);
		}
	}
}
