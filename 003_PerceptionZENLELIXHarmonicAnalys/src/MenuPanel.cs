using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Perception.ZENLELIX.HarmonicAnalysis
{
	public partial class MenuPanel : System.Windows.Forms.UserControl
	{
		SheetControl m_Parent;										//Pointer to the parent sheet
		HarmonicAnalyserManager m_HarmonicAnalyserManager;						//Pointer to the Harmonic Analyser manager which notifies of block auto calculate changes
		bool m_bReadOnly;											//Flag to indicate this control is set to read only
		bool m_bDisposed;

		#region Contructor, properties define by this class
		/// <summary>
		/// Parent end define the parent sheet object
		/// </summary>
		public SheetControl ParentSheet
		{
			get { return m_Parent; }
			set { m_Parent = value; }
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public MenuPanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Set the images for the Block AutoCalculate. Because we have to indicate something special here
			SetBlockImages();

			// Set the UI
			UpdateUI();

			// Remember the Harmonic Analyser manager for easier access
			m_HarmonicAnalyserManager = HarmonicAnalyserManager.Instance;

			// Hook up to the Harmonic Analyser manager
			HookToHarmonicAnalyser();
		}

		/// <summary>
		/// Hook up events for block auto calculate changes from the Harmonic Analyser Manager
		/// </summary>
		private void HookToHarmonicAnalyser()
		{
			// Validate pointer
			if (m_HarmonicAnalyserManager == null)
				return;

			// Hook up to the block auto calculate changed event
			m_HarmonicAnalyserManager.OnBlockAutoCalculateChanged += new EventHandler(OnBlockAutoCalcChanged);
		}

		/// <summary>
		/// Hook OFF events for block auto calculate changes from the Harmonic Analyser Manager
		/// </summary>
		private void UnHookFromHarmonicAnalyser()
		{
			// Validate pointer
			if (m_HarmonicAnalyserManager == null)
				return;

			// UnHook from the block auto calculate changed event
			try
			{
				// A new delegate over the same target and method compares equal, so this removes
				// the one added in HookToHarmonicAnalyser.
				m_HarmonicAnalyserManager.OnBlockAutoCalculateChanged -= new EventHandler(OnBlockAutoCalcChanged);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Handles the OnBlockAutoCalculateChanged event of the Harmonic Analyser manager
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnBlockAutoCalcChanged(object sender, EventArgs e)
		{
			// This event can be raised from both this instance of MenuPanel as well as on another instance,
			// therefore there is a possibility that this event is triggered in another thread. In this case we
			// need InvokeRequired, see http://www.codeproject.com/csharp/controlinvoke.asp for more info...
			if(this.InvokeRequired)
			{
				// Re-posts the same handler on the UI thread, so the second pass finds
				// InvokeRequired false and reaches SetBlockImages. BeginInvoke does not wait, so
				// the images change after the raising thread has moved on.
				this.BeginInvoke(new EventHandler(OnBlockAutoCalcChanged), new object[] {sender, e});
				return;
			}

			// Set the images for the Block AutoCalculate. Because we have to indicate something special here
			SetBlockImages();
		}

		/// <summary>
		/// Flag to indicate that this control is only a read only instance
		/// </summary>
		public bool ReadOnly
		{
			get { return m_bReadOnly; }
			set
			{
				// Setting the flag before UpdateUI matters, because UpdateUI reads the field.
				m_bReadOnly = value;

				//Set the UI accordingly
				UpdateUI();
			}
		}

		/// <summary>
		/// Update the UI
		/// </summary>
		private void UpdateUI()
		{
			// Only the setup buttons follow ReadOnly. Re-Calculate and Block Auto Calculate keep
			// their own Enabled state.
			btnSettingsparams.Enabled = !m_bReadOnly;
			btnWizard.Enabled = !m_bReadOnly;
			btnCreateExtraTable.Enabled=!m_bReadOnly;
		}

		/// <summary>
		/// Re-Calculate button event handler
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnReCalculate_Click(object sender, System.EventArgs e)
		{
			//Triggers a re-calculation
			m_Parent.DoRecalculate(true);
		}
		#endregion

		#region Generic methods for this class
		private void SetBlockImages()
		{
			// The image always follows the manager's shared flag, not this panel, because every
			// panel shows the same blocked state.
			if (HarmonicAnalyserManager.Instance.BlockAutoCalculate)
			{
				btnBlockAutoCalculate.DisabledOverlayImage = Perception.ZENLELIX.HarmonicAnalysis.Properties.Resources.Block_Calc_Blocked_disabled_39x38;
				btnBlockAutoCalculate.NormalOverlayImage = Perception.ZENLELIX.HarmonicAnalysis.Properties.Resources.Block_Calc_Blocked_39x38;
				btnBlockAutoCalculate.PressedOverlayImage = Perception.ZENLELIX.HarmonicAnalysis.Properties.Resources.Block_Calc_Blocked_white_39x38;
			}
			else
			{
				btnBlockAutoCalculate.DisabledOverlayImage = Perception.ZENLELIX.HarmonicAnalysis.Properties.Resources.Block_Calc_UnBlocked_disabled_39x38;
				btnBlockAutoCalculate.NormalOverlayImage = Perception.ZENLELIX.HarmonicAnalysis.Properties.Resources.Block_Calc_UnBlocked_39x38;
				btnBlockAutoCalculate.PressedOverlayImage = Perception.ZENLELIX.HarmonicAnalysis.Properties.Resources.Block_Calc_UnBlocked_white_39x38;
			}
		}

		private void btnBlockAutoCalculate_Click(object sender, System.EventArgs e)
		{
			// Toggles the shared flag. The manager's change event also reaches this panel through
			// OnBlockAutoCalcChanged, so the images may be set twice; both calls give the same
			// result.
			if (HarmonicAnalyserManager.Instance.BlockAutoCalculate)
				HarmonicAnalyserManager.Instance.BlockAutoCalculate = false;
			else
				HarmonicAnalyserManager.Instance.BlockAutoCalculate = true;

			// Refreshes the images directly, without waiting for the event to arrive.
			SetBlockImages();
		}

		private void btnSettingsparams_Click(object sender, System.EventArgs e)
		{
			// ParentSheet must be set before any button is clicked. These handlers call m_Parent
			// without a null check.
			m_Parent.CallPropertiesDialog();
		}


		private void btnWizard_Click(object sender, System.EventArgs e)
		{
			//Start the configuring Wizard
			m_Parent.AutoConfigSheet();
		}
		#endregion

		private void btnCreateExtraTable_Click(object sender, EventArgs e)
		{
			// The wizard is modal and owned by this panel; it gets the same parent sheet.
			TableWizard w = new TableWizard();
			w.ParentSheet = ParentSheet;
			w.ShowDialog(this);
		}

		#region Cleanup
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		private void CleanUp()
		{
			//Guard
			if (m_bDisposed)
				return;

			//Unhook from the Harmonic Analyser manager
			try
			{
				// Any exception from unhooking is swallowed, so disposal always continues and the
				// flag is always set.
				UnHookFromHarmonicAnalyser();
			}
			catch
			{
			}

			//Set flag, CleanUp is donne
			m_bDisposed = true;
		}

		/// <summary>
		/// Dispose of all components
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			// CleanUp runs on both dispose paths, so the manager stops holding this panel through
			// its event even when disposing is false. m_bDisposed makes a second Dispose call skip
			// the unhook.
			CleanUp();

			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
	}
}
