/*
 * Shared constants for the breakpoint UI: four ushort severity codes and fixed user-facing message
 * texts.
 */
using System;

namespace BreakpointUserCtrl
{
    public class ErrorMessages
    {
        public const ushort kErrorWarning = 0;
        public const ushort kErrorSevere = 1;
        public const ushort kErrorFatal = 2;
        /// <summary>
        /// Equal to ushort.MaxValue, which keeps it apart from the consecutive codes 0 to 2 above.
        /// </summary>
        public const ushort kErrorPrompt = 65535;


        /// <summary>
        /// The messages are compile-time constants, so their text is baked into any assembly that
        /// references them.
        /// </summary>
        public const String kFailedToSaveConfig = "Failed to save breakpoint configuration.";
        public const String kFailedToRestoreConfig = "Failed to restore breakpoint configuration.";
        public const String kHiddenBreakpointInView = "Your breakpoint has been added, but is hidden in your current view.";
        public const String kSamePropertiesyExists = "A breakpoint with same properties already exists.";
        public const String kInvalidSourceLocation = "Please enter the location in the form <file>, line <line number>.";
        public const String kInvalidAddressLocation = "The breakpoint's location does not resolve to an address.";
        public const String kResourceExhausted = "The system does not have enough resources to enable the breakpoint.";
        public const String kGELExpression = "Enter GEL expression here";
    }
}
