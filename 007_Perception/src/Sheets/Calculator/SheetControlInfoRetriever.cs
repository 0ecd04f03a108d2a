/*
 * Answers sheet information requests through an out parameter and returns the runtime type of
 * whatever it supplied.
 */
using System;

namespace Perception.Sheets.Calculator
{
    public class SheetControlInfoRetriever : ISheetInfoRetriever
    {
        public Type GetInformation(InformationItem item, out object Information)
        {
            switch (item)
            {
                case InformationItem.SheetHelpText:
                    Information =
                        "This sheet can be used for displaying a usertable displaying calculation results";
                    break;
                // Any item other than help text gets a bare object, so the returned type is
                // System.Object rather than String.
                default:
                    Information = new object();
                    break;
            }

            return Information.GetType();
        }
    }
}
