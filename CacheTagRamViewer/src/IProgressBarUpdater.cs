using System;

//------------------------------------------------------------------------------
//! @file IProgressBarUpdater.cs
//! @brief Definition of an interface to support the sharing of the project progress bar,
//! which is a tool that provides visual feedback to the user to let the user see that background
//! activity is ongoing, that it's not taking a lot of time, and that the tool has not yet crashed.
//------------------------------------------------------------------------------
namespace CacheTagRamViewer
{
    /// <summary>
    /// Describes the requested progress bar update behavior.
    /// </summary>
    public enum EnumProgressBarUpdateCmd
    {
        /// 
        /// The update request is invalid.
        /// 
        None,
        /// 
        /// Obtains current progress bar settings and prepares to shows the progress bar.
        /// 
        Show,
        /// 
        /// Hides the progress bar, and moves its settings into the historical data buffer.
        /// 
        Reset,
        /// 
        /// Obtains current progress bar settings.
        /// 
        GetProperties,
        /// 
        /// Sets the maximum value of the progress bar to modulate its length.
        /// 
        SetMaximum,
        /// 
        /// Sets the current position of the progress bar to specify the percentage of the event's completion.
        /// 
        SetCurrentValue,
        /// 
        /// Hides the progress bar, and restores settings to their last known state.
        /// 
        Hide,
    }

    public interface IProgressBarUpdater
    {
        /// 
        /// Emits the requested update command.
        /// 
        EnumProgressBarUpdateCmd ProgressBarCmd { get; }
        /// 
        /// Set to true to prevent the implementer of this interface from directly interacting with
        /// the project progress bar. When the project progress bar is being shared amongst two or
        /// more objects, they have to observe ProgressBarCmd and determine which is the proper
        /// time to initiate. 
        /// 
        bool IsProgressBarShared { get; set; }
        /// 
        /// Populated with the progress bar's maximum value when the
        /// observer has received a request to get the properties of the progress bar.
        /// 
        int ProgressBarMaxValue { get; set; }
        /// 
        /// Populated with the progress bar's current position value
        /// when the observer has received a request to get the properties of the progress bar.
        /// 
        int ProgressBarCurrentValue { get; set; }
        /// 
        /// Populated with a verb to describe to the user what task is taking place.
        /// 
        string ProgressDescription { get; }
        /// <summary>
        /// Event that is triggered when the status progress bar needs to be shown, reset, hidden,
        /// etc.
        /// </summary>
        event System.EventHandler UpdateProgressBar;
    }
}
