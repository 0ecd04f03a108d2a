/*
 * Holds a recording name with a selected flag and converts it to and from the text form
 * "name;flag".
 */
using System;

namespace Perception.ZENLELIX.LogFile2Table
{
    public class RecordingInfo
    {
        public string Name;
        public bool Selected = true;

        public RecordingInfo(string cName, bool bSelected)
        {
            Name = cName;
            Selected = bSelected;
        }

        /// <summary>
        /// Name "Run1" with Selected true gives "Run1;1".
        /// </summary>
        public override string ToString()
        {
            string cString;
            if (Selected)
            {
                cString = Name + ";1";
            }
            else
            {
                cString = Name + ";0";
            }
            return cString;
        }

        /// <summary>
        /// Null or empty input leaves both fields unchanged. Otherwise the flag is false only when
        /// there is no second term or it is "0": "A" gives false, "A;0" false, "A;1" and "A;x"
        /// true.
        /// </summary>
        public void SetFromString(string strInput)
        {
            if (string.IsNullOrEmpty(strInput))
            {
                return;
            }

            // split terms
            var terms = strInput.Split(';');

            Name = terms[0];
            if (terms.Length > 1 && terms[1] != "0")
            {
                Selected = true;
            }
            else
            {
                Selected = false;
            }
        }

    }
}
