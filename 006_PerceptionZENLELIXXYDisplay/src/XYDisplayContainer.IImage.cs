/*
 * Exposes the chart as an image for export. Every member hands the call straight to the embedded
 * xyDisplay control, so the bitmap, metafile rendering, physical size and office object type all
 * come from it.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using Perception.Components;
using Perception.Interfaces;

namespace Perception.ZENLELIX.XYDisplay
{
    #region /***Class XYDisplayContainer**********************************************************/
    partial class XYDisplayContainer
    {
        #region /***Method GetBitmap()**********************************************************/
        public Bitmap GetBitmap()
        {
            // Passes true to the inner display's GetBitmap; what that flag selects is decided
            // inside xyDisplay.
            return xyDisplay.GetBitmap(true);
        }
        #endregion
        #region /***Method RenderMetafile(rect,metafile)********************************************/
        public bool RenderMetafile(RectangleF ImageRectangle, Metafile metafile)
        {
            return xyDisplay.RenderMetafile(ImageRectangle, metafile);
        }
        #endregion
        #region /***Property SizeInMM********************************************************************/
        /// <summary>
        /// The size in millimetres is read from the inner display on every access and is not cached
        /// here.
        /// </summary>
        public SizeF SizeInMM
        { 
            get 
            { 
                return this.xyDisplay.SizeInMM; 
            } 
        }
        #endregion
        #region /***Property Type********************************************************************/
        public OfficeObjectType Type
        {
            get
            {
                return xyDisplay.Type;
            }
        }
        #endregion
    }
    #endregion
}
