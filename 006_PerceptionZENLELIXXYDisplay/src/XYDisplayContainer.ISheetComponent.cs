/*
 * Implements the sheet-component contract. IsActive is a plain stored flag, Enter re-exposes the
 * control's own Enter event, and ShowPropertiesDialog opens the modal settings form.
 */
using System;
using System.Windows.Forms;
using Perception.Components;
using Perception.Common;
using Perception.Interfaces;

namespace Perception.ZENLELIX.XYDisplay
{
    #region /***Class XYDisplayContainer**********************************************************/
    partial class XYDisplayContainer
    {
        #region /***IsActive*********************************************************************/
        bool ISheetComponent.IsActive
        {
            get;
            set;
        }
        #endregion
        #region /***Enter*********************************************************************/
        event EventHandler ISheetComponent.Enter
        {
            add
            {
                this.Enter += value;
            }
            remove
            {
                this.Enter -= value;
            }
        }
        #endregion
        public void ShowPropertiesDialog()
        {
            // The form receives this container and the data-sources flag in its constructor; the
            // envelope and trace-drawing tabs are hidden afterwards, before the form is shown.
            XYPropertiesForm dlg = new XYPropertiesForm(this, this.m_bShowDataSourcesTab);
            if (this.m_bShowEnvelopesTab == false)
            {
                dlg.HideEnvelopeTab();
            }
            if (this.m_bShowTraceDrawingsProperties == false)
            {
                dlg.HideTraceDrawing();
            }
            // ShowDialog with this as owner blocks until the form closes.
            dlg.ShowDialog(this);
        }
    }
    #endregion
}
