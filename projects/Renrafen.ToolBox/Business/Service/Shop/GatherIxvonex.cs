/*
 * Subclass of BaseGather built with the value 7. Its timer tick defers to the base tick only while
 * inOperate is false, and inOperate and exInOtherThread are its only state of its own.
 */
using System;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Ixvonex.Api.Request;
using Ixvonex.Api.Response;
using Ixvonex.Api;
using Renrafen.ToolBox.Tool.Engine.Operater;

namespace Renrafen.ToolBox.Business.Service.Shop
{
    internal class GatherIxvonex : BaseGather
    {
        private bool inOperate = false;
        private Exception exInOtherThread = null;

        public GatherIxvonex()
            : base(7)
        {
        }

        protected override void VtTimerTick()
        {
            if (inOperate)
            {
                try
                {
                }
                catch (Exception ex)
                {
                    exInOtherThread = ex;
                    inOperate = false;
                }
            }
            else
            {
                // The base tick runs only when no operation is marked as in progress.
                base.VtTimerTick();
            }
        }
    }
}
