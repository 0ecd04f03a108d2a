/*
 * Supplies the calculator sheet's display name and icon from resources, a fixed preferred index of
 * -1, and marks it manually creatable as a sheet.
 */
using System.Drawing;
using Perception.Sheets.Calculator.Properties;

namespace Perception.Sheets.Calculator
{
    public class SheetControlInfoProvider : ISheetInformationProvider
    {
        public string Name
        {
            get { return Resources.IDS_USERNAME; }
        }

        public Icon Icon
        {
            get { return Resources.SheetIcon; }
        }

        public int PreferredSheetIndex
        {
            get { return -1; }
        }

        public ManuallyCreateType ManuallyCreatable
        {
            get { return ManuallyCreateType.Sheet;  }
        }
    }
}
