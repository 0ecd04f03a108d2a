/*
 * Declares the container's outward events and forwards refresh, auto-scale, post-load and dynamic
 * menu and toolbar status calls to the inner display. OnSizeChanged also invalidates the sidebar
 * so its title bar repaints at the new size.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Design;
using Perception.Interfaces;
using Perception.Components;

namespace Perception.ZENLELIX.XYDisplay
{
    partial class XYDisplayContainer
    {
        #region /***Events *********************************************************/
        public event EventHandler DeleteRequested;
        public event EventHandler RebuildDynamicMenuRequested;
        public event EventHandler ToolItemsUpdated;
        public event EventHandler UserNameChanged;
        #endregion
        #region /***Control *********************************************************/
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Passing true also invalidates the sidebar's child controls.
            this.pnlSidebar.Invalidate(true);
        }
        #endregion
        #region /***Refresh *********************************************************/

        public void RefreshDrawing()
        {
            this.xyDisplay.RefreshDrawing();
        }
        #endregion

        #region IXYDisplay Members

        #region /***Method AutoScale()**************************************************/
        public void AutoScale()
        {
            this.xyDisplay.AutoScale();
        }
        #endregion
        #region /***Method AutoScaleX()************************************************/
        /// <summary>
        /// AutoScaleX and AutoScaleY are the targets of the X and Y auto-scale menu items and
        /// toolbar buttons.
        /// </summary>
        public void AutoScaleX()
        {
            this.xyDisplay.AutoScaleX();
        }
        #endregion
        #region /***Method AutoScaleY()************************************************/
        public void AutoScaleY()
        {
            this.xyDisplay.AutoScaleY();
        }

        #endregion
        #endregion
        #region /***Buttons*******************************************************/
        public void PostLoad()
        {
            this.xyDisplay.PostLoad();
        }
        /// <summary>
        /// Both status updates go to the inner display, while GetDynamicToolBar returns the items
        /// of this container's own toolStrip1.
        /// </summary>
        public void UpdateDynamicMenuStatus()
        {
            this.xyDisplay.UpdateDynamicMenuStatus();
        }
        public void UpdateDynamicToolBarStatus()
        {
            this.xyDisplay.UpdateDynamicToolBarStatus();
        }
        #endregion
    }

}
