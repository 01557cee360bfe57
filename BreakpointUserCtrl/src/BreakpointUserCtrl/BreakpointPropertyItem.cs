/*
 * Wraps a BreakpointPropertyBuilder so one breakpoint can be shown and edited in a property grid.
 * Construction has the builder build its properties at once. Most members then forward to the
 * builder: the property bag, the live and cloned breakpoint, the enabled state, reset and cleanup.
 * The item also keeps its own timer ID, a halt-action flag and three optional location records
 * (source, symbolic, address), each with a validity flag.
 */
using System;
using SeltaRia;

namespace BreakpointUserCtrl
{
    /// <summary>
    /// Data and behavior of a breakpoint property item.
    /// </summary>
    public class BreakpointPropertyItem
    {
        #region Member Variables
        /// <summary>
        /// Set once by the constructor and never replaced. Every forwarding member except
        /// Properties and Builder dereferences it without a null check.
        /// </summary>
        private BreakpointPropertyBuilder m_Builder = null;
        private uint m_TimerID = 0;
        private bool m_bTriggeredHaltAction = false;
        /// <summary>
        /// The three location records stay null until a caller assigns them through the matching
        /// properties; nothing in this class fills them in.
        /// </summary>
        private SourceLocationType m_SourceLocation = null;
        private SymbolicLocationType m_SymbolicLocation = null;
        private AddressLocationType m_AddressLocation = null;
        #endregion

        #region Public Member Variables
        public const int kSWBreakpointType = 0;
        #endregion

        #region Properties
        /// <summary>
        /// Access to breakpoint's name/value pairs.
        /// </summary>
        public SeltaRia.CcsPropertyBag Properties 
        { 
            get
            {
                // Convert properties name value pairs into property bag
                if (m_Builder != null)
                    return (m_Builder.Properties);
                // Only reachable when no builder was supplied. Callers comparing a selected object
                // against this bag then compare against null.
                return (null);
            }
        }

        public BreakpointPropertyBuilder Builder
        {
            get { return m_Builder; }
        }

        /// <summary>
        /// Reference to an ICodeComposer.Breakpoint
        /// </summary>
        public CodeComposer.Breakpoint Breakpoint
        {
            // The setter hands the new breakpoint to the builder; the item itself keeps no
            // separate copy.
            get { return m_Builder.Breakpoint; }
            set { m_Builder.Breakpoint = value; }
        }

        public CodeComposer.Breakpoint ClonedBreakpoint
        {
            get { return m_Builder.ClonedBreakpoint; }
        }

        public uint TimerID
        {
            get { return m_TimerID; }
            set { m_TimerID = value; }
        }

        public bool TriggeredHaltAction
        {
            get { return m_bTriggeredHaltAction; }
            set { m_bTriggeredHaltAction = value; }
        }

        // accessor
        public bool Enabled
        {
            get { return m_Builder.Enabled; }
        }

        
        /// <summary>
        /// Source form of a location: file plus line. IsValid is carried as given and is not
        /// checked against Filename or LineNo.
        /// </summary>
        public class SourceLocationType
        {
            public string Filename = "";
            public uint LineNo = 0;
            public bool IsValid = false;

            public SourceLocationType(string filename, uint lineNo, bool isValid)
            {
                Filename = filename;
                LineNo = lineNo;
                IsValid = isValid;
            }
        }

        /// <summary>
        /// Address form of a location: an address on a memory page, with a caller-supplied validity
        /// flag.
        /// </summary>
        public class AddressLocationType
        {
            public uint Address = 0;
            public uint Page = 0;
            public bool IsValid = false;

            public AddressLocationType(uint address, uint page, bool isValid)
            {
                Address = address;
                Page = page;
                IsValid = isValid;
            }
        }

        /// <summary>
        /// Symbol-name form of a location on a page, again with a caller-supplied validity flag.
        /// </summary>
        public class SymbolicLocationType
        {
            public string SymbolName = "";
            public uint Page = 0;
            public bool IsValid = false;

            public SymbolicLocationType(string symbolName, uint page, bool isValid)
            {
                SymbolName = symbolName;
                Page = page;
                IsValid = isValid;
            }
        }

        #endregion

        /// <summary>
        /// The builder's BuildProperties runs here, so the property bag is ready as soon as the
        /// item exists. A null builder throws a NullReferenceException on this call.
        /// </summary>
        public BreakpointPropertyItem(BreakpointPropertyBuilder Builder)
        {
            m_Builder = Builder;
            m_Builder.BuildProperties();
        }

        /// <summary>
        /// Both flags pass straight through to the builder; the item keeps no state of its own
        /// about the reset.
        /// </summary>
        public void ResetBreakpointProperty(bool TargetConnected, bool ReleaseCloneBreakpoint)
        {
            m_Builder.ResetBreakpointProperty(TargetConnected, ReleaseCloneBreakpoint);
        }

        /// <summary>
        /// Forwards to the builder's CleanupResources. The owning page calls this before it
        /// discards or replaces an item.
        /// </summary>
        public void CleanupResource()
        {
            m_Builder.CleanupResources();
        }

        public BreakpointPropertyItem.SourceLocationType SourceLocation
        {
            get { return m_SourceLocation; }
            set { m_SourceLocation = value; }
        }

        public BreakpointPropertyItem.SymbolicLocationType SymbolicLocation
        {
            get { return m_SymbolicLocation; }
            set { m_SymbolicLocation = value; }
        }

        public BreakpointPropertyItem.AddressLocationType AddressLocation
        {
            get { return m_AddressLocation; }
            set { m_AddressLocation = value; }
        }
    }
}
