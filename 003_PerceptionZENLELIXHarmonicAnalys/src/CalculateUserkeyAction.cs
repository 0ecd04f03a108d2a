using Perception.Components;
using Perception.Interfaces;
using Perception.UserKeys;
using System;
using System.Collections.Generic;
using Perception.ZENLELIX.HarmonicAnalysis.Properties;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace Perception.ZENLELIX.HarmonicAnalysis
{
    /// <summary>
    /// Script action that recalculates the harmonic analysis
    /// </summary>
    public class CalculateUserkeyAction : IScriptAction, ISerializable, IScriptActionInfo, IConfigurable
    {
        #region Constants
        /// <summary>
        /// Name of the key for storage of the calculation x-position
        /// </summary>
        const String CALCULATING_POSITION_KEY = "XPositionCalculations";

        /// <summary>
        /// Name of the key for storage of the use cursor flag
        /// </summary>
        const String USE_CURSOR_KEY = "UseCursoForCalculations";
        #endregion // Constants

        #region Properties
        /// <summary>
        /// X-position at which the calculations are performed
        /// </summary>
        private string XPositionCalculations
        {
            get;
            set;
        }
    
        /// <summary>
        /// Gets or sets the flag that identifies if the cursor position has to be used.
        /// </summary>
        ///
        /// <value>
        /// true to use cursor position, false if not.
        /// </value>
        private Boolean UseCursoForCalculations
        {
            get;
            set;
        }

        #region IScriptActionInfo Properties
        /// <summary>
        /// Allow the script action editor to assign an icon to this script action
        /// </summary>
        public Image Image
        {
            get { return Resources.Calculate_32x32; }
        }

        /// <summary>
        /// Allow the script action editor to assign display text to this script action in its 
        /// list box
        /// </summary>
        public String Text
        {
            get { return "Calculate Harmonics"; }
        }

        /// <summary>
        /// Gets the help text.
        /// </summary>
        /// <value>
        /// The help text.
        /// </value>
        public string HelpText 
        {
            get 
            {
                // The cursor flag takes precedence over any stored x-position, matching the order
                // of the checks in ExecuteAction.
                if (UseCursoForCalculations)
                {
                    return ("Re-calculate using the cursor position");
                }

                /// check if user supplied a value (not blank)
                if (String.IsNullOrEmpty(XPositionCalculations))
                {
                    return ("Re-calculate using undefined position");
                }
                else
                {
                    return String.Format("Re-calculate at x-position: {0}", XPositionCalculations);
                }
            }
        }

        /// <summary>
        /// Gets the category the script belongs to.
        /// </summary>
        /// <value>
        /// The category.
        /// </value>
        public String Category
        {
            get { return "Harmonic Analysis"; }
        }
        #endregion // IScriptActionInfo Properties
        #endregion // Properties

        #region Lifecycle
        /// <summary>
        /// Default Constructor
        /// </summary>
        public CalculateUserkeyAction()
        {
            // With these defaults a fresh action recalculates at the cursor; the "0" position is
            // only used once the cursor flag is cleared in the configuration dialog.
            XPositionCalculations = "0";
            UseCursoForCalculations = true;
        }

        /// <summary>
        /// Deserialization Constructor
        /// </summary>
        /// <param name="info">The serialization info.</param>
        /// <param name="context">The serialization context.</param>
        public CalculateUserkeyAction(SerializationInfo info, StreamingContext context)
        {
            string szDefaultPosition = "0";
            // Actions saved before either key existed fall back to the same values as the default
            // constructor, so an older script still loads and uses the cursor.
            XPositionCalculations = Tools.GetValue(info, CALCULATING_POSITION_KEY, szDefaultPosition);
            UseCursoForCalculations = Tools.GetValue(info, USE_CURSOR_KEY, true);
        }
        #endregion // Lifecycle

        #region Methods

        #region ISerializable Members
        /// <summary>
        /// Called when serializing script actions.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(CALCULATING_POSITION_KEY, XPositionCalculations);
            // The key names are the persisted format of saved scripts; renaming a constant or
            // either key string stops existing scripts from restoring their settings.
            info.AddValue(USE_CURSOR_KEY, UseCursoForCalculations);
        }
        #endregion // ISerializable Members

        #region IScriptAction Members
        /// <summary>
        /// Perform the operations of this action.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>
        /// The action result.
        /// </returns>
        public ScriptActionResult RunAction(IScriptContext context)
        {
            String cError = "";

            // ExecuteAction always assigns cError before returning, so the empty initial value is
            // only a placeholder and is never shown.
            if (!ExecuteAction(context.OwnerWindow, out cError))
            {
                return HandleError(context, cError, ScriptActionResult.Failure);
            }
            return ScriptActionResult.Success;
        }

        private ScriptActionResult HandleError(IScriptContext context, String message, ScriptActionResult actionResult)
        {
            if (context != null)
            {
                // The script context may replace the result, letting the user's choice decide
                // whether the script continues after the error.
                actionResult = context.NotifyUser(this, message, actionResult);
            }
            else
            {
                // Without a context there is nobody to ask, so the error goes to the assertion
                // channel and the original failure result is returned unchanged.
                Win32.percLib32.PERC_ASSERT(false, message, Win32.percLib32.PercSeverity.percSeverityError);
            }
            return actionResult;
        }

        /// <summary>
        /// Performs action tasks for RunAction.
        /// </summary>
        /// <returns></returns>
        private bool ExecuteAction(IWin32Window owner, out string cError)
        {
            IList<IHarmonicAnalysis> HarmonicAnalysisSheets = null;
            HarmonicAnalysisSheets = Common.ProgramProvider.Program.SheetManager.GetAllOfType<IHarmonicAnalysis>();

            // Both a null list and an empty list are reported as a missing sheet rather than
            // allowed to fail on the index below.
            if (HarmonicAnalysisSheets == null || HarmonicAnalysisSheets?.Count < 1)
            {
                cError = "Can not find the Harmonic Analysis sheet";
                return false;
            }

            // Only the first harmonic analysis sheet is recalculated; any further sheets of that
            // type are left as they are.
            IHarmonicAnalysis HarmonicAnalysisSheet = HarmonicAnalysisSheets[0];
            if (HarmonicAnalysisSheet == null)
            {
                cError = "Can not find the Harmonic Analysis sheet";
                return false;
            }

            // cError is cleared only after the sheet lookup, so the lookup failures above keep
            // their own message.
            cError = string.Empty;

            if (UseCursoForCalculations)
            {
                HarmonicAnalysisSheet.DoRecalculate(true);
            }
            else
            {
                double dMiddlePosition = 0;

                /// check if user supplied a value (not blank)
                if (!String.IsNullOrEmpty(XPositionCalculations))
                {
                    double dCalculatePosition = 0;
                    // A text that cannot be read as a number is expected to come back as NaN,
                    // which is reported as an undefined position instead of recalculating at a
                    // wrong x.
                    dCalculatePosition = Helper.GetDoubleValue(XPositionCalculations);
                    if (Double.IsNaN(dCalculatePosition))
                    {
                        cError = "The calculation position is undefined";
                        return false;
                    }
                    else
                    {                        
                        dMiddlePosition = dCalculatePosition;                        
                        HarmonicAnalysisSheet.DoRecalculate(dMiddlePosition, true);
                    }

                }
                else
                {
                    // An empty position with the cursor flag cleared fails the step rather than
                    // silently recalculating at zero.
                    cError = "The calculation position has not been defined";
                    return false;
                }
            }

            return true;
        }

        #endregion // IScriptAction Members

        #region IConfigurable
        /// <summary>
        /// Edit the script action configuration.
        /// </summary>
        /// <param name="owner">The owner of any dialogs that need to be displayed.</param>
        /// <returns>
        /// Dialog result
        /// </returns>
        DialogResult IConfigurable.Configure(IWin32Window owner)
        {
            using (CalculateConfiguration dialog = new CalculateConfiguration(Text))
            {
                dialog.XPosition = XPositionCalculations;
                dialog.UseTheTimeOfTheCursor = UseCursoForCalculations;
                

                // The stored settings change only on OK; cancelling the dialog leaves the action
                // exactly as it was.
                DialogResult result = dialog.ShowDialog(owner);
                if (result == DialogResult.OK)
                {
                    XPositionCalculations = dialog.XPosition;
                    UseCursoForCalculations = dialog.UseTheTimeOfTheCursor;
                }

                return result;
            }
        }
        #endregion // IConfigurable
        #endregion // Methods
    }
}
