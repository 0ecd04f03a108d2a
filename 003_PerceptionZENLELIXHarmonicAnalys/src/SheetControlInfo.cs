using System;
using System.Drawing;
using Perception.Sheets;
using Perception.ZENLELIX.HarmonicAnalysis.Properties;

namespace Perception.ZENLELIX.HarmonicAnalysis
{
    /// <summary>
    /// What the host lists of the Harmonic Analysis sheet: its name, icon and how it is created.
    /// </summary>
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
            // -1 leaves the sheet position to the host.
            get { return -1; }
        }

        public ManuallyCreateType ManuallyCreatable
        {
            get { return ManuallyCreateType.Sheet; }
        }
    }

    /// <summary>
    /// Further information on the sheet; the description is the sheet's name.
    /// </summary>
    public class SheetControlInfoRetriever : ISheetInfoRetriever
    {
        public Type GetInformation(InformationItem item, out object Information)
        {
            if (item == InformationItem.Description)
                Information = Resources.IDS_USERNAME;
            else
                Information = new object();

            return Information.GetType();
        }
    }
}
