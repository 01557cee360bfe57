/*
 * Turns a debugger breakpoint's state into a small icon index and a matching description string,
 * using static methods only. GetBreakpointIconIndex picks the software or the hardware decision
 * tree from the breakpoint's Type. Each tree asks three private helpers (IsIntrusive, HasCondition
 * and HasAction), then reads the enabled flag, and returns one index field together with its _Desc
 * text. The hardware tree also asks BreakpointHelpers for its counter and watchpoint tests.
 * GetHitIconIndex stands apart and maps two hit flags to indices 0 to 2. The indices come in
 * blocks of four, so the plain, action, condition and condition-plus-action variants always sit at
 * offsets 0 to 3 of their block.
 */
using System;
using System.Collections.Generic;
using CodeComposer;

namespace BreakpointUserCtrl
{
    /// <summary>
    /// Holds only static members and no cache. Each lookup queries the Breakpoint afresh, so the
    /// result reflects the breakpoint's state at the moment of the call.
    /// </summary>
    public class BreakpointIcon
    {
        #region Sys Breakpoint Icons

        /// <summary>
        /// List of pre-defined sys breakpoint icons.
        /// </summary>
        public static short kNoImage = -1;

        /// <summary>
        /// Hit-state indices 0 to 2 are returned in this class only by GetHitIconIndex, which keeps
        /// them apart from the 3 to 98 range used by the breakpoint lookups. kNoImage above is its
        /// result for the one flag combination it does not map.
        /// </summary>
        public static short kNot_Hit_Not_Triggered = 0;

        /// <summary>
        /// Returned when Hit is true and Triggered is false.
        /// </summary>
        public static short kHit_Not_Triggered = 1;

        /// <summary>
        /// Returned when Hit and Triggered are both true.
        /// </summary>
        public static short kHit_Triggered = 2;

        #endregion

        #region Sw Enabled-Halt Breakpoint Icons
        
        /// <summary>
        /// List of pre-defined SW Enabled-Halt breakpoint icons.
        /// </summary>

        public static short kSWBreakpoint_ENABLED_HALT = 3;
        /// <summary>
        /// Each group of four follows one offset rule from its first value: +1 adds an action, +2 a
        /// condition and +3 both. For example, an enabled halting software breakpoint with a
        /// condition and no action is 3 + 2 = 5. The lookups return these fields directly, so
        /// changing a value here changes the index every caller receives.
        /// </summary>
        public static short kSWBreakpoint_ENABLED_HALT_ACTION = 4;
        public static short kSWBreakpoint_ENABLED_HALT_CONDITION = 5;
        public static short kSWBreakpoint_ENABLED_HALT_CONDITION_ACTION = 6;
        #endregion

        #region Sw Enabled-Non-Halt Breakpoint Icons
        /// <summary>
        /// List of pre-defined SW Enabled-Non-Halt breakpoint icons.
        /// </summary>

        public static short kSWBreakpoint_ENABLED =  7;
        /// <summary>
        /// The enabled non-halting block sits four above the halting one, at 7 to 10.
        /// GetSWBreakpointIcon reaches it only when IsIntrusive returns false and the breakpoint is
        /// enabled.
        /// </summary>
        public static short kSWBreakpoint_ENABLED_ACTION =  8;
        public static short kSWBreakpoint_ENABLED_CONDITION =  9;
        public static short kSWBreakpoint_ENABLED_CONDITION_ACTION = 10;

        #endregion
        #region Sw Disabled Breakpoint Icons
        /// <summary>
        /// List of pre-defined SW Disabled breakpoint icons.
        /// </summary>
        public static short kSWBreakpoint_DISABLED =  11;
        /// <summary>
        /// Disabled software breakpoints share one block, 11 to 14, whether halting or not. Both
        /// halves of GetSWBreakpointIcon return these same values when enabled is false, so the
        /// halt distinction is not shown for a disabled breakpoint.
        /// </summary>
        public static short kSWBreakpoint_DISABLED_ACTION =  12;
        public static short kSWBreakpoint_DISABLED_CONDITION = 13;
        public static short kSWBreakpoint_DISABLED_CONDITION_ACTION = 14;
        #endregion

        #region Hw Enabled-Halt Breakpoint Icons
        /// <summary>
        /// List of pre-defined HW Enabled-Halt breakpoint icons.
        /// </summary>
        public static short kHWBreakpoint_ENABLED_HALT = 15;
        /// <summary>
        /// Hardware breakpoints repeat the software layout twelve higher, at 15 to 26, in the same
        /// enabled-halt, enabled-non-halt, disabled order. GetHWBreakpointIcon uses them when
        /// neither the counter test nor the watchpoint test matches.
        /// </summary>
        public static short kHWBreakpoint_ENABLED_HALT_ACTION = 16;
        public static short kHWBreakpoint_ENABLED_HALT_CONDITION = 17;
        public static short kHWBreakpoint_ENABLED_HALT_CONDITION_ACTION = 18;
        #endregion

        #region Hw Enabled-Non-Halt Breakpoint Icons
        /// <summary>
        /// List of pre-defined HW Enabled-Non-Halt breakpoint icons.
        /// </summary>

        public static short kHWBreakpoint_ENABLED = 19;
        /// <summary>
        /// Enabled non-halting hardware breakpoints take 19 to 22. For instance, a non-halting one
        /// with an action only is 19 + 1 = 20.
        /// </summary>
        public static short kHWBreakpoint_ENABLED_ACTION = 20;
        public static short kHWBreakpoint_ENABLED_CONDITION = 21;
        public static short kHWBreakpoint_ENABLED_CONDITION_ACTION = 22;
        #endregion

        #region Hw Disabled Breakpoint Icons
        /// <summary>
        /// List of pre-defined HW Disabled breakpoint icons.
        /// </summary>
        public static short kHWBreakpoint_DISABLED = 23;
        /// <summary>
        /// As in the software tree, GetHWBreakpointIcon returns this disabled block whether or not
        /// the breakpoint is intrusive, for example 24 for a disabled one that has only an action.
        /// </summary>
        public static short kHWBreakpoint_DISABLED_ACTION = 24;
        public static short kHWBreakpoint_DISABLED_CONDITION = 25;
        public static short kHWBreakpoint_DISABLED_CONDITION_ACTION = 26;
        #endregion

        #region Sw Enabled-Halt Counter Icons
        /// <summary>
        /// List of pre-defined SW Enabled-Halt counter icons.
        /// </summary>

        public static short kSWCounter_ENABLED_HALT = 27;
        /// <summary>
        /// Software counter indices run 27 to 38 in the usual enabled-halt, enabled-non-halt,
        /// disabled order, and each block keeps the plain, action, condition and
        /// condition-plus-action offsets.
        /// </summary>
        public static short kSWCounter_ENABLED_HALT_ACTION = 28;
        public static short kSWCounter_ENABLED_HALT_CONDITION = 29;
        public static short kSWCounter_ENABLED_HALT_CONDITION_ACTION = 30;
        #endregion

        #region Sw Enabled-Non-Halt Counter Icons
        /// <summary>
        /// List of pre-defined SW Enabled-Non-Halt Counter icons.
        /// </summary>

        public static short kSWCounter_ENABLED = 31;
        /// <summary>
        /// Enabled non-halting software counter block, 31 to 34, four above the halting block.
        /// </summary>
        public static short kSWCounter_ENABLED_ACTION = 32;
        public static short kSWCounter_ENABLED_CONDITION = 33;
        public static short kSWCounter_ENABLED_CONDITION_ACTION = 34;
        #endregion

        #region Sw Disabled Counter Icons
        /// <summary>
        /// List of pre-defined SW Disabled Counter icons.
        /// </summary>

        public static short kSWCounter_DISABLED = 35;
        /// <summary>
        /// Disabled software counter block, 35 to 38, with one block for both halting and
        /// non-halting counters.
        /// </summary>
        public static short kSWCounter_DISABLED_ACTION = 36;
        public static short kSWCounter_DISABLED_CONDITION = 37;
        public static short kSWCounter_DISABLED_CONDITION_ACTION = 38;

        #endregion

        #region Hw Enabled-Halt Counter Icons

        /// <summary>
        /// List of pre-defined HW Enabled-Halt Counter icons.
        /// </summary>
        public static short kHWCounter_ENABLED_HALT = 39;
        /// <summary>
        /// Hardware counters take 39 to 50. GetHWBreakpointIcon returns them whenever
        /// BreakpointHelpers.Is55xCounter is true. That test runs before the watchpoint test, so a
        /// breakpoint accepted by both tests gets a counter index.
        /// </summary>
        public static short kHWCounter_ENABLED_HALT_ACTION = 40;
        public static short kHWCounter_ENABLED_HALT_CONDITION = 41;
        public static short kHWCounter_ENABLED_HALT_CONDITION_ACTION = 42;

        #endregion

        #region Hw Enabled-Non-Halt Counter Icons
        /// <summary>
        /// List of pre-defined HW Enabled-Non-Halt Counter icons.
        /// </summary>

        public static short kHWCounter_ENABLED = 43;
        /// <summary>
        /// Enabled non-halting hardware counter block. For example, an enabled non-intrusive
        /// counter with a skip count and no action is 43 + 2 = 45, because HasCondition treats a
        /// positive skip count as a condition.
        /// </summary>
        public static short kHWCounter_ENABLED_ACTION = 44;
        public static short kHWCounter_ENABLED_CONDITION = 45;
        public static short kHWCounter_ENABLED_CONDITION_ACTION = 46;

        #endregion

        #region Hw Disabled Counter Icons
        /// <summary>
        /// List of pre-defined HW Disabled Counter icons.
        /// </summary>
        public static short kHWCounter_DISABLED = 47;
        /// <summary>
        /// Disabled hardware counters take 47 to 50; the halting and non-halting branches of
        /// GetHWBreakpointIcon return the same values here.
        /// </summary>
        public static short kHWCounter_DISABLED_ACTION = 48;
        public static short kHWCounter_DISABLED_CONDITION = 49;
        public static short kHWCounter_DISABLED_CONDITION_ACTION = 50;
        #endregion

        #region Sw Read Enabled-Halt Watchpoint Icons

        /// <summary>
        /// List of pre-defined SW Read Enabled-Halt Watchpoint icons.
        /// </summary>
        public static short kSWWatchpoint_Read_ENABLED_HALT = 51;
        /// <summary>
        /// Read watchpoints begin at 51, and the software read blocks occupy 51 to 62 with the same
        /// three-block, four-offset layout.
        /// </summary>
        public static short kSWatchpoint_Read_ENABLED_HALT_ACTION = 52;
        public static short kSWatchpoint_Read_ENABLED_HALT_CONDITION = 53;
        public static short kSWatchpoint_Read_ENABLED_HALT_CONDITION_ACTION = 54;

        #endregion

        #region Sw Read Enabled-Non-Halt Watchpoint Icons
        /// <summary>
        /// List of pre-defined SW Read Enabled-Non-Halt Watchpoint icons.
        /// </summary>

        public static short kSWWatchpoint_Read_ENABLED = 55;
        /// <summary>
        /// Enabled non-halting software read watchpoint block, 55 to 58.
        /// </summary>
        public static short kSWWatchpoint_Read_ENABLED_ACTION = 56;
        public static short kSWWatchpoint_Read_ENABLED_CONDITION = 57;
        public static short kSWWatchpoint_Read_ENABLED_CONDITION_ACTION = 58;
        #endregion

        #region Sw Read Disabled Watchpoint Icons
        /// <summary>
        /// List of pre-defined SW Read Disabled Watchpoint icons.
        /// </summary>
        public static short kSWWatchpoint_Read_DISABLED = 59;
        /// <summary>
        /// Disabled software read watchpoint block, 59 to 62.
        /// </summary>
        public static short kSWWatchpoint_Read_DISABLED_ACTION = 60;
        public static short kSWWatchpoint_Read_DISABLED_CONDITION = 61;
        public static short kSWWatchpoint_Read_DISABLED_CONDITION_ACTION = 62;
        #endregion

        #region Hw Read Enabled-Halt Watchpoint Icons

        /// <summary>
        /// List of pre-defined HW Read Enabled-Halt Watchpoint icons.
        /// </summary>
        public static short kHWWatchpoint_Read_ENABLED_HALT = 63;
        /// <summary>
        /// Hardware read watchpoints take 63 to 74. GetHWBreakpointIcon returns them when
        /// Is55xCounter is false and Is55xWatchpoint returns true with its out flag Read set to
        /// true.
        /// </summary>
        public static short kHWWatchpoint_Read_ENABLED_HALT_ACTION = 64;
        public static short kHWWatchpoint_Read_ENABLED_HALT_CONDITION = 65;
        public static short kHWWatchpoint_Read_ENABLED_HALT_CONDITION_ACTION = 66;

        #endregion

        #region Hw Read Enabled-Non-Halt Watchpoint Icons
        /// <summary>
        /// List of pre-defined HW Read Enabled-Non-Halt Watchpoint icons.
        /// </summary>

        public static short kHWWatchpoint_Read_ENABLED = 67;
        /// <summary>
        /// Enabled non-halting hardware read watchpoint block. An enabled non-intrusive read
        /// watchpoint with both a condition and an action is 67 + 3 = 70.
        /// </summary>
        public static short kHWWatchpoint_Read_ENABLED_ACTION = 68;
        public static short kHWWatchpoint_Read_ENABLED_CONDITION = 69;
        public static short kHWWatchpoint_Read_ENABLED_CONDITION_ACTION = 70;
        #endregion

        #region Hw Read Disabled Watchpoint Icons
        /// <summary>
        /// List of pre-defined HW Read Disabled Watchpoint icons.
        /// </summary>
        public static short kHWWatchpoint_Read_DISABLED = 71;
        /// <summary>
        /// Disabled hardware read watchpoint block, 71 to 74, shared by the halting and non-halting
        /// branches.
        /// </summary>
        public static short kHWWatchpoint_Read_DISABLED_ACTION = 72;
        public static short kHWWatchpoint_Read_DISABLED_CONDITION = 73;
        public static short kHWWatchpoint_Read_DISABLED_CONDITION_ACTION = 74;
        #endregion

        #region Sw Write Enabled-Halt Watchpoint Icons

        /// <summary>
        /// List of pre-defined SW Write Enabled-Halt Watchpoint icons.
        /// </summary>
        public static short kSWWatchpoint_Write_ENABLED_HALT = 75;
        /// <summary>
        /// Software write watchpoints occupy 75 to 86, twenty-four above the software read blocks.
        /// </summary>
        public static short kSWatchpoint_Write_ENABLED_HALT_ACTION = 76;
        public static short kSWatchpoint_Write_ENABLED_HALT_CONDITION = 77;
        public static short kSWatchpoint_Write_ENABLED_HALT_CONDITION_ACTION = 78;

        #endregion

        #region Sw Write Enabled-Non-Halt Watchpoint Icons
        /// <summary>
        /// List of pre-defined SW Write Enabled-Non-Halt Watchpoint icons.
        /// </summary>

        public static short kSWWatchpoint_Write_ENABLED = 79;
        /// <summary>
        /// Enabled non-halting software write watchpoint block, 79 to 82.
        /// </summary>
        public static short kSWWatchpoint_Write_ENABLED_ACTION = 80;
        public static short kSWWatchpoint_Write_ENABLED_CONDITION = 81;
        public static short kSWWatchpoint_Write_ENABLED_CONDITION_ACTION = 82;
        #endregion

        #region Sw Write Disabled Watchpoint Icons
        /// <summary>
        /// List of pre-defined SW Write Disabled Watchpoint icons.
        /// </summary>
        public static short kSWWatchpoint_Write_DISABLED = 83;
        /// <summary>
        /// Disabled software write watchpoint block, 83 to 86.
        /// </summary>
        public static short kSWWatchpoint_Write_DISABLED_ACTION = 84;
        public static short kSWWatchpoint_Write_DISABLED_CONDITION = 85;
        public static short kSWWatchpoint_Write_DISABLED_CONDITION_ACTION = 86;
        #endregion

        #region Hw Write Enabled-Halt Watchpoint Icons

        /// <summary>
        /// List of pre-defined HW Write Enabled-Halt Watchpoint icons.
        /// </summary>
        public static short kHWWatchpoint_Write_ENABLED_HALT = 87;
        /// <summary>
        /// Hardware write watchpoints take 87 to 98. GetHWBreakpointIcon chooses them when
        /// Is55xWatchpoint returns true with Read false, so every accepted watchpoint that is not a
        /// read lands here.
        /// </summary>
        public static short kHWWatchpoint_Write_ENABLED_HALT_ACTION = 88;
        public static short kHWWatchpoint_Write_ENABLED_HALT_CONDITION = 89;
        public static short kHWWatchpoint_Write_ENABLED_HALT_CONDITION_ACTION = 90;

        #endregion

        #region Hw Write Enabled-Non-Halt Watchpoint Icons
        /// <summary>
        /// List of pre-defined HW Write Enabled-Non-Halt Watchpoint icons.
        /// </summary>

        public static short kHWWatchpoint_Write_ENABLED = 91;
        /// <summary>
        /// Enabled non-halting hardware write watchpoint block. A plain one with no condition and
        /// no action is 91.
        /// </summary>
        public static short kHWWatchpoint_Write_ENABLED_ACTION = 92;
        public static short kHWWatchpoint_Write_ENABLED_CONDITION = 93;
        public static short kHWWatchpoint_Write_ENABLED_CONDITION_ACTION = 94;
        #endregion

        #region Hw Write Disabled Watchpoint Icons
        /// <summary>
        /// List of pre-defined HW Write Disabled Watchpoint icons.
        /// </summary>
        public static short kHWWatchpoint_Write_DISABLED = 95;
        /// <summary>
        /// This is the last block. With these initial values, 98 is the highest index either
        /// breakpoint lookup can return.
        /// </summary>
        public static short kHWWatchpoint_Write_DISABLED_ACTION = 96;
        public static short kHWWatchpoint_Write_DISABLED_CONDITION = 97;
        public static short kHWWatchpoint_Write_DISABLED_CONDITION_ACTION = 98;
        #endregion

        #region BreakpointIcon_Descriptions

        /// <summary>
        /// Descriptions pair one-to-one with the index fields by adding _Desc to the name, and each
        /// lookup branch assigns the matching pair together. The hit-state and breakpoint texts are
        /// private, while the counter and watchpoint texts further down are public. kNoImage has no
        /// description; an empty string goes with it instead.
        /// </summary>
        private static string kNot_Hit_Not_Triggered_Desc = "Has not been hit recently";

        private static string kHit_Not_Triggered_Desc = "Hit";

        private static string kHit_Triggered_Desc = "Triggered";

        /// <summary>
        /// Halting software breakpoint texts carry no extra word, while the non-halting ones below
        /// add Non-Intrusive. That word matches the IsIntrusive test which splits the two groups.
        /// </summary>
        private static string kSWBreakpoint_ENABLED_HALT_Desc = "Enabled Software Breakpoint";
        private static string kSWBreakpoint_ENABLED_HALT_ACTION_Desc = "Enabled Software Breakpoint With an Action";
        private static string kSWBreakpoint_ENABLED_HALT_CONDITION_Desc = "Enabled Software breakpoint With a Condition";
        private static string kSWBreakpoint_ENABLED_HALT_CONDITION_ACTION_Desc = "Enabled Software breakpoint With an Action and a Condition";

        /// <summary>
        /// Texts returned from the non-halting half of GetSWBreakpointIcon for enabled breakpoints.
        /// </summary>
        private static string kSWBreakpoint_ENABLED_Desc =  "Enabled Non-Intrusive Software Breakpoint";
        private static string kSWBreakpoint_ENABLED_ACTION_Desc =  "Enabled Non-Intrusive Software Breakpoint with an Action";
        private static string kSWBreakpoint_ENABLED_CONDITION_Desc =  "Enabled Non-Intrusive Software Breakpoint with a Condition";
        private static string kSWBreakpoint_ENABLED_CONDITION_ACTION_Desc =  "Enabled Non-Intrusive Software Breakpoint with an Action and a Condition";

        /// <summary>
        /// Disabled texts do not mention halting, which fits the shared disabled index block.
        /// </summary>
        private static string kSWBreakpoint_DISABLED_Desc = "Disabled Software Breakpoint";
        private static string kSWBreakpoint_DISABLED_ACTION_Desc =  "Disabled Software Breakpoint with an Action";
        private static string kSWBreakpoint_DISABLED_CONDITION_Desc =  "Disabled Software Breakpoint with a Condition";
        private static string kSWBreakpoint_DISABLED_CONDITION_ACTION_Desc =  "Disabled Software Breakpoint with an Action and a Condition";

        /// <summary>
        /// Hardware breakpoint texts follow the software pattern with Hardware added, and are
        /// returned when neither the counter test nor the watchpoint test matches.
        /// </summary>
        private static string kHWBreakpoint_ENABLED_HALT_Desc = "Enabled Hardware Breakpoint";
        private static string kHWBreakpoint_ENABLED_HALT_ACTION_Desc = "Enabled Hardware Breakpoint with an Action";
        private static string kHWBreakpoint_ENABLED_HALT_CONDITION_Desc = "Enabled Hardware Breakpoint with a Condition";
        private static string kHWBreakpoint_ENABLED_HALT_CONDITION_ACTION_Desc = "Enabled Hardware Breakpoint with an Action and a Condition";

        /// <summary>
        /// Enabled non-halting hardware breakpoint texts, paired with indices 19 to 22.
        /// </summary>
        private static string kHWBreakpoint_ENABLED_Desc = "Enabled Non-Intrusive Hardware Breakpoint";
        private static string kHWBreakpoint_ENABLED_ACTION_Desc = "Enabled Non-Intrusive Hardware Breakpoint with an Action";
        private static string kHWBreakpoint_ENABLED_CONDITION_Desc = "Enabled Non-Intrusive Hardware Breakpoint with a Condition";
        private static string kHWBreakpoint_ENABLED_CONDITION_ACTION_Desc = "Enabled Non-Intrusive Hardware Breakpoint with an Action and a Condition";

        /// <summary>
        /// Disabled hardware breakpoint texts, paired with indices 23 to 26.
        /// </summary>
        private static string kHWBreakpoint_DISABLED_Desc = "Disabled Hardware Breakpoint";
        private static string kHWBreakpoint_DISABLED_ACTION_Desc = "Disabled Hardware Breakpoint with an Action";
        private static string kHWBreakpoint_DISABLED_CONDITION_Desc = "Disabled Hardware Breakpoint with a Condition";
        private static string kHWBreakpoint_DISABLED_CONDITION_ACTION_Desc = "Disabled Hardware Breakpoint with an Action and a Condition";

        /// <summary>
        /// From here on the description fields are public. Being static and not readonly, they can
        /// be reassigned from anywhere, and every later lookup then returns the new text.
        /// </summary>
        public static string kSWCounter_ENABLED_HALT_Desc = "Enabled Counter";
        public static string kSWCounter_ENABLED_HALT_ACTION_Desc = "Enabled Counter with an Action";
        public static string kSWCounter_ENABLED_HALT_CONDITION_Desc = "Eanbled Counter with a Condition";
        public static string kSWCounter_ENABLED_HALT_CONDITION_ACTION_Desc = "Enabled Counter with an Action and Condition";

        public static string kSWCounter_ENABLED_Desc = "Enabled Non-Intrusive Counter";
        public static string kSWCounter_ENABLED_ACTION_Desc = "Enabled Non-Intrusive Counter with an Action";
        public static string kSWCounter_ENABLED_CONDITION_Desc = "Enabled Non-Intrusive Counter with a Condition";
        public static string kSWCounter_ENABLED_CONDITION_ACTION_Desc = "Enabled Non-Intrusive Counter with an Action and Condition";

        public static string kSWCounter_DISABLED_Desc = "Disabled Counter";
        public static string kSWCounter_DISABLED_ACTION_Desc = "Disabled Counter with an Action";
        public static string kSWCounter_DISABLED_CONDITION_Desc = "Disabled Counter with a Condition";
        public static string kSWCounter_DISABLED_CONDITION_ACTION_Desc = "Disabled Counter with an Action and Condition";

        /// <summary>
        /// Hardware counter texts, which GetHWBreakpointIcon returns when Is55xCounter is true.
        /// </summary>
        public static string kHWCounter_ENABLED_HALT_Desc = "Enabled Hardware Counter";
        public static string kHWCounter_ENABLED_HALT_ACTION_Desc = "Enabled Hardware Counter with an Action";
        public static string kHWCounter_ENABLED_HALT_CONDITION_Desc = "Eanbled Hardware Counter with a Condition";
        public static string kHWCounter_ENABLED_HALT_CONDITION_ACTION_Desc = "Enabled Hardware Counter with an Action and Condition";

        public static string kHWCounter_ENABLED_Desc = "Enabled Non-Intrusive Hardware Counter";
        public static string kHWCounter_ENABLED_ACTION_Desc = "Enabled Non-Intrusive Hardware Counter with an Action";
        public static string kHWCounter_ENABLED_CONDITION_Desc = "Enabled Non-Intrusive Hardware Counter with a Condition";
        public static string kHWCounter_ENABLED_CONDITION_ACTION_Desc = "Enabled Non-Intrusive Hardware Counter with an Action and Condition";

        public static string kHWCounter_DISABLED_Desc = "Disabled Hardware Counter";
        public static string kHWCounter_DISABLED_ACTION_Desc = "Disabled Hardware Counter with an Action";
        public static string kHWCounter_DISABLED_CONDITION_Desc = "Disabled Hardware Counter with a Condition";
        public static string kHWCounter_DISABLED_CONDITION_ACTION_Desc = "Disabled Hardware Counter with an Action and Condition";


        /// <summary>
        /// Software watchpoint texts differ from the hardware ones only by lacking the word
        /// Hardware.
        /// </summary>
        public static string kSWWatchpoint_Read_ENABLED_HALT_Desc = "Enabled Watchpoint (Read)";
        public static string kSWWatchpoint_Read_ENABLED_HALT_ACTION_Desc = "Enabled Watchpoint (Read) with an Action";
        public static string kSWWatchpoint_Read_ENABLED_HALT_CONDITION_Desc = "Eanbled Watchpoint (Read) with a Condition";
        public static string kSWWatchpoint_Read_ENABLED_HALT_CONDITION_ACTION_Desc = "Enabled Watchpoint (Read) with an Action and Condition";

        public static string kSWWatchpoint_Read_ENABLED_Desc = "Enabled Non-Intrusive Watchpoint (Read)";
        public static string kSWWatchpoint_Read_ENABLED_ACTION_Desc = "Enabled Non-Intrusive Watchpoint (Read) with an Action";
        public static string kSWWatchpoint_Read_ENABLED_CONDITION_Desc = "Enabled Non-Intrusive Watchpoint (Read) with a Condition";
        public static string kSWWatchpoint_Read_ENABLED_CONDITION_ACTION_Desc = "Enabled Non-Intrusive Watchpoint (Read) with an Action and Condition";

        public static string kSWWatchpoint_Read_DISABLED_Desc = "Disabled Watchpoint (Read)";
        public static string kSWWatchpoint_Read_DISABLED_ACTION_Desc = "Disabled Watchpoint (Read) with an Action";
        public static string kSWWatchpoint_Read_DISABLED_CONDITION_Desc = "Disabled Watchpoint (Read) with a Condition";
        public static string kSWWatchpoint_Read_DISABLED_CONDITION_ACTION_Desc = "Disabled Watchpoint (Read) with an Action and Condition";


        /// <summary>
        /// Hardware read watchpoint texts, returned by GetHWBreakpointIcon when Read is true.
        /// </summary>
        public static string kHWWatchpoint_Read_ENABLED_HALT_Desc = "Enabled Hardware Watchpoint (Read)";
        public static string kHWWatchpoint_Read_ENABLED_HALT_ACTION_Desc = "Enabled Hardware Watchpoint (Read) with an Action";
        public static string kHWWatchpoint_Read_ENABLED_HALT_CONDITION_Desc = "Eanbled Hardware Watchpoint (Read) with a Condition";
        public static string kHWWatchpoint_Read_ENABLED_HALT_CONDITION_ACTION_Desc = "Enabled Hardware Watchpoint (Read) with an Action and Condition";

        public static string kHWWatchpoint_Read_ENABLED_Desc = "Enabled Non-Intrusive Hardware Watchpoint (Read)";
        public static string kHWWatchpoint_Read_ENABLED_ACTION_Desc = "Enabled Non-Intrusive Hardware Watchpoint (Read) with an Action";
        public static string kHWWatchpoint_Read_ENABLED_CONDITION_Desc = "Enabled Non-Intrusive Hardware Watchpoint (Read) with a Condition";
        public static string kHWWatchpoint_Read_ENABLED_CONDITION_ACTION_Desc = "Enabled Non-Intrusive Hardware Watchpoint (Read) with an Action and Condition";

        public static string kHWWatchpoint_Read_DISABLED_Desc = "Disabled Hardware Watchpoint (Read)";
        public static string kHWWatchpoint_Read_DISABLED_ACTION_Desc = "Disabled Hardware Watchpoint (Read) with an Action";
        public static string kHWWatchpoint_Read_DISABLED_CONDITION_Desc = "Disabled Hardware Watchpoint (Read) with a Condition";
        public static string kHWWatchpoint_Read_DISABLED_CONDITION_ACTION_Desc = "Disabled Hardware Watchpoint (Read) with an Action and Condition";


        /// <summary>
        /// Software write watchpoint texts, laid out like the read ones with Write in place of
        /// Read.
        /// </summary>
        public static string kSWWatchpoint_Write_ENABLED_HALT_Desc = "Enabled Watchpoint (Write)";
        public static string kSWWatchpoint_Write_ENABLED_HALT_ACTION_Desc = "Enabled Watchpoint (Write) with an Action";
        public static string kSWWatchpoint_Write_ENABLED_HALT_CONDITION_Desc = "Eanbled Watchpoint (Write) with a Condition";
        public static string kSWWatchpoint_Write_ENABLED_HALT_CONDITION_ACTION_Desc = "Enabled Watchpoint (Write) with an Action and Condition";

        public static string kSWWatchpoint_Write_ENABLED_Desc = "Enabled Non-Intrusive Watchpoint (Write)";
        public static string kSWWatchpoint_Write_ENABLED_ACTION_Desc = "Enabled Non-Intrusive Watchpoint (Write) with an Action";
        public static string kSWWatchpoint_Write_ENABLED_CONDITION_Desc = "Enabled Non-Intrusive Watchpoint (Write) with a Condition";
        public static string kSWWatchpoint_Write_ENABLED_CONDITION_ACTION_Desc = "Enabled Non-Intrusive Watchpoint (Write) with an Action and Condition";

        public static string kSWWatchpoint_Write_DISABLED_Desc = "Disabled Watchpoint (Write)";
        public static string kSWWatchpoint_Write_DISABLED_ACTION_Desc = "Disabled Watchpoint (Write) with an Action";
        public static string kSWWatchpoint_Write_DISABLED_CONDITION_Desc = "Disabled Watchpoint (Write) with a Condition";
        public static string kSWWatchpoint_Write_DISABLED_CONDITION_ACTION_Desc = "Disabled Watchpoint (Write) with an Action and Condition";


        /// <summary>
        /// Hardware write watchpoint texts, returned by GetHWBreakpointIcon when Is55xWatchpoint
        /// reports a non-read watchpoint.
        /// </summary>
        public static string kHWWatchpoint_Write_ENABLED_HALT_Desc = "Enabled Hardware Watchpoint (Write)";
        public static string kHWWatchpoint_Write_ENABLED_HALT_ACTION_Desc = "Enabled Hardware Watchpoint (Write) with an Action";
        public static string kHWWatchpoint_Write_ENABLED_HALT_CONDITION_Desc = "Eanbled Hardware Watchpoint (Write) with a Condition";
        public static string kHWWatchpoint_Write_ENABLED_HALT_CONDITION_ACTION_Desc = "Enabled Hardware Watchpoint (Write) with an Action and Condition";

        public static string kHWWatchpoint_Write_ENABLED_Desc = "Enabled Non-Intrusive Hardware Watchpoint (Write)";
        public static string kHWWatchpoint_Write_ENABLED_ACTION_Desc = "Enabled Non-Intrusive Hardware Watchpoint (Write) with an Action";
        public static string kHWWatchpoint_Write_ENABLED_CONDITION_Desc = "Enabled Non-Intrusive Hardware Watchpoint (Write) with a Condition";
        public static string kHWWatchpoint_Write_ENABLED_CONDITION_ACTION_Desc = "Enabled Non-Intrusive Hardware Watchpoint (Write) with an Action and Condition";

        /// <summary>
        /// Disabled hardware write watchpoint texts, paired with the last block, 95 to 98.
        /// </summary>
        public static string kHWWatchpoint_Write_DISABLED_Desc = "Disabled Hardware Watchpoint (Write)";
        public static string kHWWatchpoint_Write_DISABLED_ACTION_Desc = "Disabled Hardware Watchpoint (Write) with an Action";
        public static string kHWWatchpoint_Write_DISABLED_CONDITION_Desc = "Disabled Hardware Watchpoint (Write) with a Condition";
        public static string kHWWatchpoint_Write_DISABLED_CONDITION_ACTION_Desc = "Disabled Hardware Watchpoint (Write) with an Action and Condition";
        #endregion

        /// <summary>
        /// Protected, so the class cannot be created from outside its own hierarchy. All members
        /// are static, so no instance is needed to call them.
        /// </summary>
        protected BreakpointIcon()
        {

        }

        #region GetSysBreakpointIcon

        /// <summary>
        /// Maps the two flags directly to an index and a text. Hit false with Triggered false gives
        /// 0, Hit true with Triggered false gives 1, and both true gives 2. Hit false with
        /// Triggered true matches no branch and falls through to kNoImage with an empty
        /// description.
        /// </summary>
        public static short GetHitIconIndex(bool Hit, bool Triggered, out string Description)
        {
            // The first two tests cover every case where Hit is true, so the test after them only
            // ever sees Hit false.
            if (Hit == true && Triggered == false)
            {
                Description = kHit_Not_Triggered_Desc;
                return kHit_Not_Triggered;
            }
            else if (Hit && Triggered)
            {
                Description = kHit_Triggered_Desc;
                return kHit_Triggered;
            }

            // Only Hit false with Triggered false is mapped among the Hit-false cases.
            if (Hit == false && Triggered == false)
            {
                Description = kNot_Hit_Not_Triggered_Desc;
                return kNot_Hit_Not_Triggered;
            }

            // Reached only for Hit false with Triggered true. The out parameter still has to be
            // assigned before returning, so it gets an empty string.
            Description = "";
            return kNoImage;
        }

        #endregion

        #region GetBreakpointIcon

        /// <summary>
        /// Entry point for breakpoint icons. A breakpoint whose Type equals
        /// BreakpointPropertyItem.kSWBreakpointType goes to the software tree, and every other Type
        /// goes to the hardware tree, including any type that is neither.
        /// </summary>
        public static short GetBreakpointIconIndex(Breakpoint Breakpoint, out string Description)
        {
            // Both callees assign Description on every return path, so this empty string never
            // reaches a caller when the callee returns normally.
            Description = "";

            // Type is read once, and only this comparison decides the tree.
            if (Breakpoint.Type == BreakpointPropertyItem.kSWBreakpointType)
                return GetSWBreakpointIcon(Breakpoint, out Description);
            else
                return GetHWBreakpointIcon(Breakpoint, out Description);
        }

        #endregion

                #region GetSWBreakpointIcon

        /// <summary>
        /// Walks four yes/no tests in a fixed order (IsIntrusive, HasCondition, HasAction, then
        /// enabled) and returns one of the twelve software breakpoint pairs, 3 to 14 with the
        /// initial values. Each helper queries the breakpoint again, so one lookup asks for its
        /// logical action twice. Example: an enabled, non-halting breakpoint with a skip count of 2
        /// and no action gives HasCondition true and HasAction false, so index 9.
        /// </summary>
        private static short GetSWBreakpointIcon(Breakpoint Breakpoint, out string Description)
        {
            // Every return below overwrites this empty string with a _Desc field.
            Description = "";

            // The halting side is taken when IsIntrusive returns true, which happens when
            // GetLogicalAction hands back a non-null parameter. An exception inside IsIntrusive
            // sends the breakpoint down the non-halting side instead.
            if (IsIntrusive(Breakpoint))       //Breakpoint is Halt
            {
                // HasCondition is true for a non-empty logical condition or a positive logical
                // skip count, so a skip count alone also selects the condition icons. HasCondition
                // has no exception handler, so a failure there propagates out of this method.
                if (HasCondition(Breakpoint))   //does the breakpoint have a condition?
                {
                    // An action counts only when its listener description is something other than
                    // empty, No Action or Halt Target.
                    if (HasAction(Breakpoint))
                    {
                        // enabled is tested last, which is why the disabled results come out the
                        // same in the halting and non-halting halves.
                        if (Breakpoint.enabled)
                        {
                            Description = kSWBreakpoint_ENABLED_HALT_CONDITION_ACTION_Desc;
                            return kSWBreakpoint_ENABLED_HALT_CONDITION_ACTION;
                        }
                        else
                        {
                            // Disabled keeps the condition and action markers but drops the halt
                            // distinction, giving 14 here and in the matching non-halting branch.
                            Description = kSWBreakpoint_DISABLED_CONDITION_ACTION_Desc;
                            return kSWBreakpoint_DISABLED_CONDITION_ACTION;
                        }
                    }
                    else
                    {
                        if (Breakpoint.enabled)
                        {
                            Description = kSWBreakpoint_ENABLED_HALT_CONDITION_Desc;
                            return kSWBreakpoint_ENABLED_HALT_CONDITION;
                        }
                        else
                        {
                            // Disabled with a condition and no action gives 13 in both halves.
                            Description = kSWBreakpoint_DISABLED_CONDITION_Desc;
                            return kSWBreakpoint_DISABLED_CONDITION;
                        }
                    }
                }
                else
                {
                    if (HasAction(Breakpoint))
                    {
                        if (Breakpoint.enabled)
                        {
                            Description = kSWBreakpoint_ENABLED_HALT_ACTION_Desc;
                            return kSWBreakpoint_ENABLED_HALT_ACTION;
                        }
                        else
                        {
                            // Disabled with an action and no condition gives 12 in both halves.
                            Description = kSWBreakpoint_DISABLED_ACTION_Desc;
                            return kSWBreakpoint_DISABLED_ACTION;
                        }
                    }
                    else
                    {
                        if (Breakpoint.enabled)
                        {
                            Description = kSWBreakpoint_ENABLED_HALT_Desc;
                            return kSWBreakpoint_ENABLED_HALT;
                        }
                        else
                        {
                            // A halting breakpoint with no condition and no action gives 3 when
                            // enabled and 11 when disabled.
                            Description = kSWBreakpoint_DISABLED_Desc;
                            return kSWBreakpoint_DISABLED;
                        }
                    }
                }
            }
            else                //Breakpoint is Non-Halt
            {
                // Same tests in the same order as the halting half, but enabled results come from
                // the non-halting block, 7 to 10.
                if (HasCondition(Breakpoint))   //does the breakpoint have a condition?
                {
                    if (HasAction(Breakpoint))
                    {
                        if (Breakpoint.enabled)
                        {
                            // Enabled non-halting with both markers: 7 + 3 = 10.
                            Description = kSWBreakpoint_ENABLED_CONDITION_ACTION_Desc;
                            return kSWBreakpoint_ENABLED_CONDITION_ACTION;
                        }
                        else
                        {
                            // Identical to the halting branch's disabled result, 14.
                            Description = kSWBreakpoint_DISABLED_CONDITION_ACTION_Desc;
                            return kSWBreakpoint_DISABLED_CONDITION_ACTION;
                        }
                    }
                    else
                    {
                        if (Breakpoint.enabled)
                        {
                            Description = kSWBreakpoint_ENABLED_CONDITION_Desc;
                            return kSWBreakpoint_ENABLED_CONDITION;
                        }
                        else
                        {
                            Description = kSWBreakpoint_DISABLED_CONDITION_Desc;
                            return kSWBreakpoint_DISABLED_CONDITION;
                        }
                    }
                }
                else
                {
                    if (HasAction(Breakpoint))
                    {
                        if (Breakpoint.enabled)
                        {
                            // Enabled non-halting with an action only: 7 + 1 = 8.
                            Description = kSWBreakpoint_ENABLED_ACTION_Desc;
                            return kSWBreakpoint_ENABLED_ACTION;
                        }
                        else
                        {
                            Description = kSWBreakpoint_DISABLED_ACTION_Desc;
                            return kSWBreakpoint_DISABLED_ACTION;
                        }
                    }
                    else
                    {
                        if (Breakpoint.enabled)
                        {
                            // The plainest case (enabled, non-halting, no condition, no action)
                            // gives index 7.
                            Description = kSWBreakpoint_ENABLED_Desc;
                            return kSWBreakpoint_ENABLED;
                        }
                        else
                        {
                            // Same result as the disabled plain branch in the halting half, 11.
                            Description = kSWBreakpoint_DISABLED_Desc;
                            return kSWBreakpoint_DISABLED;
                        }
                    }
                }
            }
        }

        #endregion

        #region GetHWBreakpointIcon

        /// <summary>
        /// Same four-step walk as the software tree, with an extra split before the enabled test:
        /// first a counter check, then a watchpoint check that also reports read or write, and
        /// otherwise a plain hardware breakpoint. The counter test comes first, so a breakpoint
        /// accepted by both tests is shown as a counter. With the initial values the result lies in
        /// 15 to 26, 39 to 50, 63 to 74 or 87 to 98.
        /// </summary>
        private static short GetHWBreakpointIcon(Breakpoint Breakpoint, out string Description)
        {
            // Every return below overwrites this empty string with a _Desc field.
            Description = "";
            // Read is consulted only after Is55xWatchpoint has returned true on the same path. An
            // out argument is always assigned by the callee, so its value comes from that call and
            // not from this initial false.
            bool Read = false;

            // Intrusive has the same meaning here as in the software tree. It decides between the
            // ENABLED_HALT blocks and the plain ENABLED blocks, but only for enabled breakpoints.
            if (IsIntrusive(Breakpoint))       //Breakpoint is Halt
            {
                if (HasCondition(Breakpoint))   //does the breakpoint have a condition?
                {
                    if (HasAction(Breakpoint))
                    {
                        // Is55xCounter is asked once per call, in whichever of the eight condition
                        // and action branches the earlier tests reached. Is55xWatchpoint is asked
                        // only when it returns false.
                        if (BreakpointHelpers.Is55xCounter(Breakpoint))     //is this a counter?
                        {
                            if (Breakpoint.enabled)
                            {
                                Description = kHWCounter_ENABLED_HALT_CONDITION_ACTION_Desc;
                                return kHWCounter_ENABLED_HALT_CONDITION_ACTION;
                            }
                            else
                            {
                                Description = kHWCounter_DISABLED_CONDITION_ACTION_Desc;
                                return kHWCounter_DISABLED_CONDITION_ACTION;
                            }
                        }
                        else if (BreakpointHelpers.Is55xWatchpoint(Breakpoint, out Read))      //is this a watchpoint?
                        {
                            // For watchpoints the enabled test comes before the read/write test,
                            // giving four outcomes per branch: read or write, each enabled or
                            // disabled.
                            if (Breakpoint.enabled)
                            {
                                // Example: enabled, halting, read, with a condition and an action
                                // gives 63 + 3 = 66. The write counterpart would be 87 + 3 = 90.
                                if (Read)
                                {
                                    Description = kHWWatchpoint_Read_ENABLED_HALT_CONDITION_ACTION_Desc;
                                    return kHWWatchpoint_Read_ENABLED_HALT_CONDITION_ACTION;
                                }
                                else
                                {
                                    Description = kHWWatchpoint_Write_ENABLED_HALT_CONDITION_ACTION_Desc;
                                    return kHWWatchpoint_Write_ENABLED_HALT_CONDITION_ACTION;
                                }
                            }
                            else
                            {
                                if (Read)
                                {
                                    Description = kHWWatchpoint_Read_DISABLED_CONDITION_ACTION_Desc;
                                    return kHWWatchpoint_Read_DISABLED_CONDITION_ACTION;
                                }
                                else
                                {
                                    Description = kHWWatchpoint_Write_DISABLED_CONDITION_ACTION_Desc;
                                    return kHWWatchpoint_Write_DISABLED_CONDITION_ACTION;
                                }
                            }
                        }
                        else
                        {
                            // Neither test matched, so the breakpoint gets the hardware breakpoint
                            // block: 18 when enabled or 26 when disabled in this
                            // condition-plus-action branch.
                            if (Breakpoint.enabled)
                            {
                                Description = kHWBreakpoint_ENABLED_HALT_CONDITION_ACTION_Desc;
                                return kHWBreakpoint_ENABLED_HALT_CONDITION_ACTION;
                            }
                            else
                            {
                                Description = kHWBreakpoint_DISABLED_CONDITION_ACTION_Desc;
                                return kHWBreakpoint_DISABLED_CONDITION_ACTION;
                            }
                        }
                    }
                    else
                    {
                        // Condition without action uses offset 2 in every block, so a halting
                        // counter gives 41 when enabled and 49 when disabled.
                        if (BreakpointHelpers.Is55xCounter(Breakpoint))     //is this a counter?
                        {
                            if (Breakpoint.enabled)
                            {
                                Description = kHWCounter_ENABLED_HALT_CONDITION_Desc;
                                return kHWCounter_ENABLED_HALT_CONDITION;
                            }
                            else
                            {
                                Description = kHWCounter_DISABLED_CONDITION_Desc;
                                return kHWCounter_DISABLED_CONDITION;
                            }
                        }
                        else if (BreakpointHelpers.Is55xWatchpoint(Breakpoint, out Read))      //is this a watchpoint?
                        {
                            // An enabled halting watchpoint with a condition only gives 65 for
                            // read or 89 for write.
                            if (Breakpoint.enabled)
                            {
                                if (Read)
                                {
                                    Description = kHWWatchpoint_Read_ENABLED_HALT_CONDITION_Desc;
                                    return kHWWatchpoint_Read_ENABLED_HALT_CONDITION;
                                }
                                else
                                {
                                    Description = kHWWatchpoint_Write_ENABLED_HALT_CONDITION_Desc;
                                    return kHWWatchpoint_Write_ENABLED_HALT_CONDITION;
                                }
                            }
                            else
                            {
                                if (Read)
                                {
                                    Description = kHWWatchpoint_Read_DISABLED_CONDITION_Desc;
                                    return kHWWatchpoint_Read_DISABLED_CONDITION;
                                }
                                else
                                {
                                    Description = kHWWatchpoint_Write_DISABLED_CONDITION_Desc;
                                    return kHWWatchpoint_Write_DISABLED_CONDITION;
                                }
                            }
                        }
                        else
                        {
                            // A plain hardware breakpoint with a condition only gives 17 when
                            // enabled and 25 when disabled.
                            if (Breakpoint.enabled)
                            {
                                Description = kHWBreakpoint_ENABLED_HALT_CONDITION_Desc;
                                return kHWBreakpoint_ENABLED_HALT_CONDITION;
                            }
                            else
                            {
                                Description = kHWBreakpoint_DISABLED_CONDITION_Desc;
                                return kHWBreakpoint_DISABLED_CONDITION;
                            }
                        }
                    }
                }
                else
                {
                    // No condition but an action uses offset 1, for example 16 for an enabled
                    // hardware breakpoint and 24 for a disabled one.
                    if (HasAction(Breakpoint))
                    {
                        if (BreakpointHelpers.Is55xCounter(Breakpoint))     //is this a counter?
                        {
                            if (Breakpoint.enabled)
                            {
                                Description = kHWCounter_ENABLED_HALT_ACTION_Desc;
                                return kHWCounter_ENABLED_HALT_ACTION;
                            }
                            else
                            {
                                Description = kHWCounter_DISABLED_ACTION_Desc;
                                return kHWCounter_DISABLED_ACTION;
                            }
                        }
                        else if (BreakpointHelpers.Is55xWatchpoint(Breakpoint, out Read))      //is this a watchpoint?
                        {
                            // An enabled halting watchpoint with an action only gives 64 for read
                            // and 88 for write.
                            if (Breakpoint.enabled)
                            {
                                if (Read)
                                {
                                    Description = kHWWatchpoint_Read_ENABLED_HALT_ACTION_Desc;
                                    return kHWWatchpoint_Read_ENABLED_HALT_ACTION;
                                }
                                else
                                {
                                    Description = kHWWatchpoint_Write_ENABLED_HALT_ACTION_Desc;
                                    return kHWWatchpoint_Write_ENABLED_HALT_ACTION;
                                }
                            }
                            else
                            {
                                if (Read)
                                {
                                    Description = kHWWatchpoint_Read_DISABLED_ACTION_Desc;
                                    return kHWWatchpoint_Read_DISABLED_ACTION;
                                }
                                else
                                {
                                    Description = kHWWatchpoint_Write_DISABLED_ACTION_Desc;
                                    return kHWWatchpoint_Write_DISABLED_ACTION;
                                }
                            }
                        }
                        else
                        {
                            if (Breakpoint.enabled)
                            {
                                Description = kHWBreakpoint_ENABLED_HALT_ACTION_Desc;
                                return kHWBreakpoint_ENABLED_HALT_ACTION;
                            }
                            else
                            {
                                Description = kHWBreakpoint_DISABLED_ACTION_Desc;
                                return kHWBreakpoint_DISABLED_ACTION;
                            }
                        }
                    }
                    else
                    {
                        // Neither condition nor action uses offset 0 of each block; a disabled
                        // halting counter, for instance, gives 47.
                        if (BreakpointHelpers.Is55xCounter(Breakpoint))     //is this a counter?
                        {
                            if (Breakpoint.enabled)
                            {
                                Description = kHWCounter_ENABLED_HALT_Desc;
                                return kHWCounter_ENABLED_HALT;
                            }
                            else
                            {
                                Description = kHWCounter_DISABLED_Desc;
                                return kHWCounter_DISABLED;
                            }
                        }
                        else if (BreakpointHelpers.Is55xWatchpoint(Breakpoint, out Read))      //is this a watchpoint?
                        {
                            // Enabled halting plain watchpoints give 63 for read and 87 for write.
                            // Disabled ones give 71 or 95.
                            if (Breakpoint.enabled)
                            {
                                if (Read)
                                {
                                    Description = kHWWatchpoint_Read_ENABLED_HALT_Desc;
                                    return kHWWatchpoint_Read_ENABLED_HALT;
                                }
                                else
                                {
                                    Description = kHWWatchpoint_Write_ENABLED_HALT_Desc;
                                    return kHWWatchpoint_Write_ENABLED_HALT;
                                }
                            }
                            else
                            {
                                if (Read)
                                {
                                    Description = kHWWatchpoint_Read_DISABLED_Desc;
                                    return kHWWatchpoint_Read_DISABLED;
                                }
                                else
                                {
                                    Description = kHWWatchpoint_Write_DISABLED_Desc;
                                    return kHWWatchpoint_Write_DISABLED;
                                }
                            }
                        }
                        else
                        {
                            // A plain hardware breakpoint gives 15 when enabled and 23 when
                            // disabled.
                            if (Breakpoint.enabled)
                            {
                                Description = kHWBreakpoint_ENABLED_HALT_Desc;
                                return kHWBreakpoint_ENABLED_HALT;
                            }
                            else
                            {
                                Description = kHWBreakpoint_DISABLED_Desc;
                                return kHWBreakpoint_DISABLED;
                            }
                        }
                    }
                }
            }
            else                //Breakpoint is Non-Halt
            {
                // In the non-halting half, enabled results move from the halt blocks to the blocks
                // four higher, while disabled results stay the same as in the halting half.
                if (HasCondition(Breakpoint))   //does the breakpoint have a condition?
                {
                    if (HasAction(Breakpoint))
                    {
                        // Counter first, as in the halting half: an enabled one here gives 46 and
                        // a disabled one 50.
                        if (BreakpointHelpers.Is55xCounter(Breakpoint))     //is this a counter?
                        {
                            if (Breakpoint.enabled)
                            {
                                Description = kHWCounter_ENABLED_CONDITION_ACTION_Desc;
                                return kHWCounter_ENABLED_CONDITION_ACTION;
                            }
                            else
                            {
                                Description = kHWCounter_DISABLED_CONDITION_ACTION_Desc;
                                return kHWCounter_DISABLED_CONDITION_ACTION;
                            }
                        }
                        else if (BreakpointHelpers.Is55xWatchpoint(Breakpoint, out Read))      //is this a watchpoint?
                        {
                            if (Breakpoint.enabled)
                            {
                                // Example: an enabled non-halting write watchpoint with a
                                // condition and an action returns 91 + 3 = 94.
                                if (Read)
                                {
                                    Description = kHWWatchpoint_Read_ENABLED_CONDITION_ACTION_Desc;
                                    return kHWWatchpoint_Read_ENABLED_CONDITION_ACTION;
                                }
                                else
                                {
                                    Description = kHWWatchpoint_Write_ENABLED_CONDITION_ACTION_Desc;
                                    return kHWWatchpoint_Write_ENABLED_CONDITION_ACTION;
                                }
                            }
                            else
                            {
                                if (Read)
                                {
                                    Description = kHWWatchpoint_Read_DISABLED_CONDITION_ACTION_Desc;
                                    return kHWWatchpoint_Read_DISABLED_CONDITION_ACTION;
                                }
                                else
                                {
                                    Description = kHWWatchpoint_Write_DISABLED_CONDITION_ACTION_Desc;
                                    return kHWWatchpoint_Write_DISABLED_CONDITION_ACTION;
                                }
                            }
                        }
                        else
                        {
                            // A plain hardware breakpoint with both markers gives 22 when enabled
                            // and 26 when disabled.
                            if (Breakpoint.enabled)
                            {
                                Description = kHWBreakpoint_ENABLED_CONDITION_ACTION_Desc;
                                return kHWBreakpoint_ENABLED_CONDITION_ACTION;
                            }
                            else
                            {
                                Description = kHWBreakpoint_DISABLED_CONDITION_ACTION_Desc;
                                return kHWBreakpoint_DISABLED_CONDITION_ACTION;
                            }
                        }
                    }
                    else
                    {
                        // Condition without action in the non-halting half gives an enabled
                        // counter 45.
                        if (BreakpointHelpers.Is55xCounter(Breakpoint))     //is this a counter?
                        {
                            if (Breakpoint.enabled)
                            {
                                Description = kHWCounter_ENABLED_CONDITION_Desc;
                                return kHWCounter_ENABLED_CONDITION;
                            }
                            else
                            {
                                Description = kHWCounter_DISABLED_CONDITION_Desc;
                                return kHWCounter_DISABLED_CONDITION;
                            }
                        }
                        else if (BreakpointHelpers.Is55xWatchpoint(Breakpoint, out Read))      //is this a watchpoint?
                        {
                            // An enabled non-halting watchpoint with a condition only gives 69 for
                            // read or 93 for write.
                            if (Breakpoint.enabled)
                            {
                                if (Read)
                                {
                                    Description = kHWWatchpoint_Read_ENABLED_CONDITION_Desc;
                                    return kHWWatchpoint_Read_ENABLED_CONDITION;
                                }
                                else
                                {
                                    Description = kHWWatchpoint_Write_ENABLED_CONDITION_Desc;
                                    return kHWWatchpoint_Write_ENABLED_CONDITION;
                                }
                            }
                            else
                            {
                                if (Read)
                                {
                                    Description = kHWWatchpoint_Read_DISABLED_CONDITION_Desc;
                                    return kHWWatchpoint_Read_DISABLED_CONDITION;
                                }
                                else
                                {
                                    Description = kHWWatchpoint_Write_DISABLED_CONDITION_Desc;
                                    return kHWWatchpoint_Write_DISABLED_CONDITION;
                                }
                            }
                        }
                        else
                        {
                            // A plain hardware breakpoint with a condition only gives 21 when
                            // enabled.
                            if (Breakpoint.enabled)
                            {
                                Description = kHWBreakpoint_ENABLED_CONDITION_Desc;
                                return kHWBreakpoint_ENABLED_CONDITION;
                            }
                            else
                            {
                                Description = kHWBreakpoint_DISABLED_CONDITION_Desc;
                                return kHWBreakpoint_DISABLED_CONDITION;
                            }
                        }
                    }
                }
                else
                {
                    // Action without condition in the non-halting half gives an enabled counter 44
                    // and a disabled one 48.
                    if (HasAction(Breakpoint))
                    {
                        if (BreakpointHelpers.Is55xCounter(Breakpoint))     //is this a counter?
                        {
                            if (Breakpoint.enabled)
                            {
                                Description = kHWCounter_ENABLED_ACTION_Desc;
                                return kHWCounter_ENABLED_ACTION;
                            }
                            else
                            {
                                Description = kHWCounter_DISABLED_ACTION_Desc;
                                return kHWCounter_DISABLED_ACTION;
                            }
                        }
                        else if (BreakpointHelpers.Is55xWatchpoint(Breakpoint, out Read))      //is this a watchpoint?
                        {
                            // An enabled non-halting watchpoint with an action only gives 68 for
                            // read or 92 for write.
                            if (Breakpoint.enabled)
                            {
                                if (Read)
                                {
                                    Description = kHWWatchpoint_Read_ENABLED_ACTION_Desc;
                                    return kHWWatchpoint_Read_ENABLED_ACTION;
                                }
                                else
                                {
                                    Description = kHWWatchpoint_Write_ENABLED_ACTION_Desc;
                                    return kHWWatchpoint_Write_ENABLED_ACTION;
                                }
                            }
                            else
                            {
                                if (Read)
                                {
                                    Description = kHWWatchpoint_Read_DISABLED_ACTION_Desc;
                                    return kHWWatchpoint_Read_DISABLED_ACTION;
                                }
                                else
                                {
                                    Description = kHWWatchpoint_Write_DISABLED_ACTION_Desc;
                                    return kHWWatchpoint_Write_DISABLED_ACTION;
                                }
                            }
                        }
                        else
                        {
                            // A plain hardware breakpoint with an action only gives 20 when
                            // enabled.
                            if (Breakpoint.enabled)
                            {
                                Description = kHWBreakpoint_ENABLED_ACTION_Desc;
                                return kHWBreakpoint_ENABLED_ACTION;
                            }
                            else
                            {
                                Description = kHWBreakpoint_DISABLED_ACTION_Desc;
                                return kHWBreakpoint_DISABLED_ACTION;
                            }
                        }
                    }
                    else
                    {
                        // The plainest hardware cases, when enabled: counter 43, read watchpoint
                        // 67, write watchpoint 91 and breakpoint 19.
                        if (BreakpointHelpers.Is55xCounter(Breakpoint))     //is this a counter?
                        {
                            if (Breakpoint.enabled)
                            {
                                Description = kHWCounter_ENABLED_Desc;
                                return kHWCounter_ENABLED;
                            }
                            else
                            {
                                Description = kHWCounter_DISABLED_Desc;
                                return kHWCounter_DISABLED;
                            }
                        }
                        else if (BreakpointHelpers.Is55xWatchpoint(Breakpoint, out Read))      //is this a watchpoint?
                        {
                            // Disabled plain watchpoints give 71 for read or 95 for write, the
                            // same values as in the halting half.
                            if (Breakpoint.enabled)
                            {
                                if (Read)
                                {
                                    Description = kHWWatchpoint_Read_ENABLED_Desc;
                                    return kHWWatchpoint_Read_ENABLED;
                                }
                                else
                                {
                                    Description = kHWWatchpoint_Write_ENABLED_Desc;
                                    return kHWWatchpoint_Write_ENABLED;
                                }
                            }
                            else
                            {
                                if (Read)
                                {
                                    Description = kHWWatchpoint_Read_DISABLED_Desc;
                                    return kHWWatchpoint_Read_DISABLED;
                                }
                                else
                                {
                                    Description = kHWWatchpoint_Write_DISABLED_Desc;
                                    return kHWWatchpoint_Write_DISABLED;
                                }
                            }
                        }
                        else
                        {
                            if (Breakpoint.enabled)
                            {
                                Description = kHWBreakpoint_ENABLED_Desc;
                                return kHWBreakpoint_ENABLED;
                            }
                            else
                            {
                                // Disabled plain hardware breakpoint, 23, identical to the halting
                                // half's result.
                                Description = kHWBreakpoint_DISABLED_Desc;
                                return kHWBreakpoint_DISABLED;
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region HasIntrusiveActionAndNoCondition

        /// <summary>
        /// Decides halting purely by whether GetLogicalAction returns a non-null parameter through
        /// its out argument: a non-null parameter means true, and a null parameter or any exception
        /// means false. The listener returned with it is not inspected here, only released.
        /// </summary>
        private static bool IsIntrusive(Breakpoint Breakpoint)
        {
            // The catch below turns any failure in the lookup or in the release calls into false,
            // so a breakpoint whose action cannot be read is shown with non-halting icons.
            try
            {
                BreakpointActionParameter p;
                // Both returned objects may be COM runtime callable wrappers. Each path releases
                // whichever of them is non-null and a COM object before leaving the try.
                BreakpointActionListener al = Breakpoint.GetLogicalAction(out p);

                // Early exit: with no parameter the answer is false, but the listener is released
                // first so its wrapper does not linger until finalization.
                if (p == null)
                {
                    // Marshal.ReleaseComObject throws ArgumentException for objects that are not
                    // COM objects, so IsComObject guards each call.
                    if (al != null)
                        if (System.Runtime.InteropServices.Marshal.IsComObject(al)) System.Runtime.InteropServices.Marshal.ReleaseComObject(al);
                    return false;
                }
                
                // From here p is non-null, and releasing it does not change the result.
                if (p != null)
                    if (System.Runtime.InteropServices.Marshal.IsComObject(p)) System.Runtime.InteropServices.Marshal.ReleaseComObject(p);

                // The listener is released on this path as well, so every successful path leaves
                // both objects released.
                if (al != null)
                    if (System.Runtime.InteropServices.Marshal.IsComObject(al)) System.Runtime.InteropServices.Marshal.ReleaseComObject(al);
            }
            catch
            {
                // A thrown exception counts as non-halting.
                return false;
            }

            // Reached only after a non-null parameter and successful releases.
            return true;
        }

        #endregion

        #region HasAction

        /// <summary>
        /// Decides from the listener's Description text: true only when the text differs from
        /// empty, No Action and Halt Target. The parameter from the same call is released without
        /// being read. String == and != in C# are ordinal and case-sensitive, so a text such as no
        /// action in lower case counts as an action.
        /// </summary>
        private static bool HasAction(Breakpoint Breakpoint)
        {
            // Stays false on every failure path, meaning a null listener or an exception anywhere
            // in the try.
            bool HasAction = false;

            try
            {
                BreakpointActionParameter p;
                // This is a second GetLogicalAction query, after the one in IsIntrusive, and it
                // releases its own returned objects.
                BreakpointActionListener al = Breakpoint.GetLogicalAction(out p);

                // The parameter plays no part in this result, so it is released straight away.
                if (p != null)
                    if (System.Runtime.InteropServices.Marshal.IsComObject(p)) System.Runtime.InteropServices.Marshal.ReleaseComObject(p);

                if (al != null)
                {
                    // Description is read before the listener is released, because a released
                    // wrapper can no longer be used.
                    string sdesc = al.Description;

                    // A null Description is unequal to all three literals, so it counts as an
                    // action. Halt Target is excluded, so a listener that only halts gets the
                    // no-action icon.
                    if (sdesc != "" && sdesc != "No Action" && sdesc != "Halt Target")
                            HasAction = true;

                    // Released inside the null check, so a null listener is never passed to
                    // Marshal.
                    if (System.Runtime.InteropServices.Marshal.IsComObject(al)) System.Runtime.InteropServices.Marshal.ReleaseComObject(al);
                }

             
            }
            catch
            {
            }
            // The empty catch swallows exceptions, so the caller sees false instead of an error.
            return HasAction;
        }


        #endregion

        #region HasIntrusiveCondition

        //checks for condition and count
        //returns true if there is a condition or a count
        private static bool HasCondition(Breakpoint Breakpoint)
        {
            // Unlike IsIntrusive and HasAction there is no try block here, so exceptions from
            // either query reach GetSWBreakpointIcon or GetHWBreakpointIcon and then their caller.
            bool hasCondition = false;

            // Any text other than exactly empty sets the flag, including whitespace. A null return
            // is also unequal to empty and would set it.
            string condStr = Breakpoint.GetLogicalCondition();
            if (condStr != "")
                hasCondition = true;

            // GetLogicalSkipCount returns the logical count and hands the physical one back
            // through the out argument; only the logical count decides the result.
            uint physicalSkipCount;
            uint logicalSkipCount = Breakpoint.GetLogicalSkipCount(out physicalSkipCount);

            // A uint cannot be negative, so this is a non-zero test. A count of 1 with an empty
            // condition still returns true.
            if (logicalSkipCount > 0)	
                hasCondition = true;

            // Both checks always run and the result is their OR, so a condition only, a count
            // only, or both all give true.
            return hasCondition;
        }

        #endregion
    }
}
