/*
 * Shared constants for the breakpoint control: numeric severity levels and the user-facing message
 * strings shown when saving or restoring the breakpoint configuration fails, or when adding or
 * enabling a breakpoint runs into trouble.
 */
using System;

namespace BreakpointUserCtrl
{
    public class ErrorMessages
    {
        /// <summary>
        /// Severity codes rise from 0 to 2, and the prompt code sits at the top of the UInt16
        /// range, 65535, apart from them.
        /// </summary>
        public const UInt16 kErrorWarning                 = 0;
        public const UInt16 kErrorSevere                  = 1;
        public const UInt16 kErrorFatal                   = 2;
        public const UInt16 kErrorPrompt                  = 0xffff;

        public const string kFailedToSaveConfig           ="Failed to save breakpoint configuration.";
        public const string kFailedToRestoreConfig        ="Failed to restore breakpoint configuration.";
        public const string kHiddenBreakpointInView       ="Your breakpoint has been added, but is hidden in your current view.";
        public const string kSamePropertiesyExists        ="A breakpoint with same properties already exists.";
        public const string kInvalidSourceLocation        = "Please enter the location in the form <file>, line <line number>.";
        public const string kInvalidAddressLocation       = "The breakpoint's location does not resolve to an address.";
        public const string kResourceExhausted            = "The system does not have enough resources to enable the breakpoint.";

        /// <summary>
        /// Unlike the others, this reads as instruction text, not an error message.
        /// </summary>
        public const string kGELExpression                = "Enter GEL expression here";   
    }
}
