/*
 * Supplies sheet metadata through ISheetInformationProvider: a name and icon read from the project
 * resources, a preferred sheet index of -1, and a creatable flag; the class holds no fields.
 */
using System.Drawing;

namespace Perception.Sheets.STLVerification
{

    public class SheetControlInfoProvider : ISheetInformationProvider
    {
        public string Name
        {
            get
            {
                return Properties.Resources.IDS_USERNAME;
            }
        }

        public Icon Icon
        {
            get
            {
                return Properties.Resources.SheetIcon;
            }
        }

        public int PreferredSheetIndex
        {
            get
            {
                // This is a fixed value that no instance state changes.
                return -1;
            }
        }

        public ManuallyCreateType ManuallyCreatable
        {
            get
            {
                return ManuallyCreateType.Creatable;
            }
        }
    }
}
