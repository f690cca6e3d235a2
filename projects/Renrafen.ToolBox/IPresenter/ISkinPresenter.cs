/*
 * Declares a skin presenter with Start and Stop, a change by skin code, a SkinChanged event and a
 * getter for the current skin's back file.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Skin.ViewEntity;
using System;
namespace Renrafen.ToolBox.IPresenter
{
    internal interface ISkinPresenter : IPresenterBase
    {
        void Start();

        void OnChangeSkin(string skinCode);

        void StartChangeSkin();

        void Stop();

        event EventHandler SkinChanged;
        string GetCurSkinBackFile();
    }
}
