/*
 * Declares the about-dialog view, which opens with a version string and a site URL.
 */
using Renrafen.ToolBox.Common;
using System;

namespace Renrafen.ToolBox.IView
{
    interface IAboutView : IViewBase
    {
        void ShowUseDialog(String version, String sitUrl);
    }
}
