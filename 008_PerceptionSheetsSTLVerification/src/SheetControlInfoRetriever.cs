using System;

namespace Perception.Sheets.STLVerification
{
    /// <summary>
    /// Class to retrieve sheet information for the diagnosis
    /// </summary>
    public class SheetControlInfoRetriever : ISheetInfoRetriever
    {
        /// <summary>
        /// Get the information of this Sheet Control.
        /// </summary>
        /// <param name="item">the informatio item</param>
        /// <param name="Information">the outputted Information</param>
        /// <returns>the type of the Information</returns>
        public Type GetInformation(InformationItem item, out object Information)
        {
            //Check for the description of this sheet
            if (item == InformationItem.Description)
            {
                //Fill up the description
                Information = Properties.Resources.IDS_SHEET_DESCRIPTION;
            }
            else
            {
                // Any item other than the description gets a plain object, so the returned type is
                // System.Object.
                Information = new object();             
            }
            // The type reported is the runtime type of the value that was filled in.
            return Information.GetType();
        }
    }
}
