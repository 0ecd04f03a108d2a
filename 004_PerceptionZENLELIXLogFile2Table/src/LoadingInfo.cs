/*
 * Plain value type pairing a file name and message with a step number and total step count.
 */
using System.Collections.Concurrent;
using System.Drawing.Design;

using System.Windows.Forms;

using Perception;

namespace Perception.ZENLELIX.LogFile2Table
{
  internal struct LoadingInfo
  {
    public string Filename;
    public string Message;
    public int    nStep;
    public int    nTotalSteps;
  }
}
