/*
 * Supplies an IRegisterBase implementation for the item-check module whose AddRegister receives an
 * Autofac ContainerBuilder and returns without adding any registrations to it.
 */
using Autofac;
using Autofac.Builder;
using Renrafen.Tool.ComModule.ItemCheck.IPresenter;
using Renrafen.Tool.ComModule.ItemCheck.Presenter;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.ItemCheck.IControl;
using Renrafen.Tool.ComModule.ItemCheck.View;
using Renrafen.Tool.ComModule.ItemCheck.Control;

namespace Renrafen.Tool.ComModule.ItemCheck.Register
{
    public class ViewRegister: IRegisterBase 
    {

        #region IRegisterBase Members

        public void AddRegister(ContainerBuilder builder)
        {
        }
        #endregion
    }
}
