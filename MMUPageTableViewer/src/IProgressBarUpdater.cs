using System;

namespace MMUPageTableViewer
{
	/// <summary>
	/// This progress bar updater allows objects to update the MptvStatusPanel's
	///  progress bar and the associated progress message displayed with the bar.
	/// </summary>
	public interface IProgressBarUpdater 
	{
		/// <summary>
		/// Specifies the operation that should be performed on the MptvStatusPanel's
		///  progress bar.
		/// </summary>
		EnumProgressBarUpdateCmd ProgressBarCmd { get; }

		/// <summary>
		/// Can the current progress bar's status be shared between multiple
		///  objects?
		/// </summary>
		bool IsProgressBarShared { get; set; }

		/// <summary>
		/// Indicates the MptvStatusPanel's progress bar's maximum value.  This value
		///  will not be used unless ProgressBarMaxValueUpdated = true.
		/// </summary>
		int ProgressBarMaxValue { get; set; }

		/// <summary>
		/// Indicates the MptvStatusPanel's progress bar's current value.  This value
		///  will not be used unless ProgressBarCurrentValueUpdated = true.
		/// </summary>
		int ProgressBarCurrentValue { get; set; }

		/// <summary>
		/// Indicates the progress description to place on the MptvStatusPanel's
		///  progress bar, if ProgressValueValid = true.
		/// </summary>
		string ProgressDescription { get; }

		/// <summary>
		/// Should the cancel button be made visible?
		/// </summary>
		bool IsCancelButtonVisible { get; set; }

		/// <summary>
		/// Indicates any icon which should be displayed on the MptvStatusPanel.
		/// </summary>
		EnumStatusIcon StatusBarIcon { get; set; }

		/// <summary>
		/// Fired whenever the MptvStatusPanel's progress bar needs to be updated.
		/// </summary>
		event EventHandler UpdateProgressBar;
	}
}
