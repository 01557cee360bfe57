using System.Windows.Forms;

using CodeComposer;

using SeltaRia; 



namespace BreakpointUserCtrl {
   //
   //	The BreakpointItem class encapsulates a Breakpoint instance
   //	and its property builder
   //
   /// <summary>
   /// Data and behavior of a breakpoint property item.
   /// </summary>
   public class BreakpointPropertyItem
   {
      //for setting/getting datat keyed on one of the types
      public const int kSWBreakpointType = 0;  
         
      // Contains property pagesObjects
      /// <summary>
      /// Access to breakpoint's name/value pairs.
      /// </summary>
      public SeltaRia.CcsPropertyBag Properties
      {
         get
         {
            // Convert properties name value pairs into property bag
            if(null != m_Builder)
               return m_Builder.Properties;
            else
               return null;
         }
      }
      // Contains the breakpoint and property objects
      public BreakpointPropertyBuilder Builder
      {
         get
         {
            return m_Builder;
         }
      }
      // To Get or Set the breakpoint
      /// <summary>
      /// Reference to an ICodeComposer.Breakpoint
      /// </summary>
      public CodeComposer.Breakpoint Breakpoint
      {
         get
         {
            return m_Builder.Breakpoint;
         }
         set
         {
            m_Builder.Breakpoint = value;
         }
      }
      // To get the cloned breakpoint
      // The Cloned breakpoint is used to 
      // modify the original breakpoint when the Ok
      // or Apply button is pressed.
      public CodeComposer.Breakpoint ClonedBreakpoint
      {
         get
         {
            return m_Builder.ClonedBreakpoint;
         }
      }
      // Timer ID
      public uint TimerID
      {
         get
         {
            return m_TimerID;
         }
         set
         {
            m_TimerID = value;
         }
      }
      // To indentify if the breakpoint has been triggered by the host
      public bool TriggeredHaltAction
      {
         get
         {
            return m_bTriggeredHaltAction;
         }
         set
         {
            m_bTriggeredHaltAction = value;
         }
      }
      // To check if the breakpoint is enabled
      // accessor
      public bool Enabled
      {
         get
         {
            return m_Builder.Enabled;
         }
      }
      // Clean up referenced resource
      public void CleanupResource()
      {
         m_Builder.CleanupResources();
      }
      // To check the Origintype of the HW event breakpoint, be it from File/Address
      public SourceLocationType SourceLocation
      {
         get
         {
            return m_SourceLocation;
         }
         set
         {
            m_SourceLocation = value;
         }
      }
      // To check the Origintype of the HW breakpoint, be it from File/Address
      public SymbolicLocationType SymbolicLocation
      {
         get
         {
            return m_SymbolicLocation;
         }
         set
         {
            m_SymbolicLocation = value;
         }
      }
	  // To check the Origintype of the HW breakpoint, be it from File/Address
      public AddressLocationType AddressLocation
      {
         get
         {
            return m_AddressLocation;
         }
         set
         {
            m_AddressLocation = value;
         }
      }
      // Contains the breakpoint and property objects
      private BreakpointPropertyBuilder m_Builder = null;
      // To store timer ID
      private uint m_TimerID = 0;
      // To trigger halt action
      private bool m_bTriggeredHaltAction = false;
      // To store origin of breakpoint
      private SourceLocationType m_SourceLocation = null;
      // To store origin of breakpoint
      private SymbolicLocationType m_SymbolicLocation = null;
      // To store origin of breakpoint
      private AddressLocationType m_AddressLocation = null;

#region SourceLocationType
      // Source Location type
      public class SourceLocationType
      {
         // Source file name
         public string Filename = "";
         // Source line no
         public uint LineNo = 0;
         // to indicate if it is valid
         public bool IsValid = false;
         
         // Constructor
         public SourceLocationType(string filename, uint lineNo, bool isValid)
         {
            Filename = filename;
            LineNo = lineNo;
            IsValid = isValid;
         }
      }
      // Address Location type
      public class AddressLocationType
      {
         // The Address over which the breakpoint is placed.
         public uint Address = 0;
         // The Page. 
         public uint Page = 0;
         // to indicate if it is valid
         public bool IsValid = false;
         // Constructor
         public AddressLocationType(uint address, uint page, bool isValid)
         {
            Address = address;
            Page = page;
            IsValid = isValid;
         }
      }
      public class SymbolicLocationType
      {
         // The Symbol over which the watch is placed.
         public string SymbolName = "";
         // The Page over which the watch is placed.
         public uint Page = 0;
         // to indicate if it is valid
         public bool IsValid = false;
         // Constructor
         public SymbolicLocationType(string symbolName, uint page, bool isValid)
         {
            SymbolName = symbolName;
            Page = page;
            IsValid = isValid;
         }
      }
#endregion 

      //
      //	The constructor for the BreakpointItem object
      //
      public BreakpointPropertyItem(BreakpointPropertyBuilder Builder)
      {
         m_Builder = Builder;
         
         //
         // Build Property Pages
         //
         m_Builder.BuildProperties();
      }

      public void ResetBreakpointProperty(bool TargetConnected, bool ReleaseCloneBreakpoint)
      {
         m_Builder.ResetBreakpointProperty(TargetConnected, ReleaseCloneBreakpoint);
      }
   }
}
