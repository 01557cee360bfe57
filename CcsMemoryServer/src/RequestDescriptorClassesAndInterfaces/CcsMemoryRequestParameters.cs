/*
 * Holds the settings for reading and formatting a request: page, value type, memory view, Q factor
 * and string format are fixed by the constructor. The memory level flags and the two GUI property
 * objects can be changed later. It carries the same settings that
 * CcsMemoryRequestDescriptor.Config takes as separate arguments.
 */
namespace CcsMemoryServer.RequestDescriptorClassesAndInterfaces
{
	/// <summary>
	/// Parameters that describe how a memory request is to be read and formatted.
	/// </summary>
	public class CcsMemoryRequestParameters: ICcsMemoryRequestParameters
	{
        /// <summary>
        /// memoryLevelEnableFlags defaults to 0 when omitted. The GUI property objects start null
        /// and are set only through their setters.
        /// </summary>
        public CcsMemoryRequestParameters(short pageNumber, CodeComposer.enumDspValueType dspValueType,CcsMemoryServerCOMInterface.EnumMemoryViews memoryView, short qValue, CodeComposer.DSP_VALUE_FMT dspStringFormat, ushort memoryLevelEnableFlags = 0)
		{
			this.pageNumber = pageNumber;
            this.memoryView = memoryView;
            this.dspValueType = dspValueType;
			this.qValue = qValue;
			this.dspStringFormat = dspStringFormat;
			this.memoryLevelEnableFlags = memoryLevelEnableFlags;
        }

        public short PageNumber
        {
            get
            {
                return pageNumber;
            }
        }
        public CcsMemoryServerCOMInterface.EnumMemoryViews MemoryView
        {
            get
            {
                return (memoryView);
            }
        }
		public CodeComposer.enumDspValueType DSPValueType
		{
			get
			{
				return (this.dspValueType);
			}
		}
		public short QValue
		{
			get
			{
				return (qValue);
			}
		}
		public CodeComposer.DSP_VALUE_FMT DSPStringFormat
		{
			get
			{
				return (this.dspStringFormat);
			}
		}
		public ushort MemoryLevelEnableFlags
		{
			get
			{
				return (this.memoryLevelEnableFlags);
			}
			set
			{
				this.memoryLevelEnableFlags = value;
			}
		}
		public GuiConfiguration.CcsClientOwnedGuiProperties ClientOwnedGuiProperties
		{
			get
			{
				return (this.clientOwnedProperties);
			}
			set
			{
				this.clientOwnedProperties = value;
			}
		}
		public GuiConfiguration.CcsSelectedAdrsGuiProperties SelectedAdrsGuiProperties
		{
			get
			{
				return (this.selectedAdrsGuiProperties);
			}
			set
			{
				this.selectedAdrsGuiProperties = value;
			}
		}
		private CodeComposer.enumDspValueType dspValueType;
		private short qValue;
		private CodeComposer.DSP_VALUE_FMT dspStringFormat;
		private ushort memoryLevelEnableFlags;
		private short pageNumber = 0;
		private CcsMemoryServerCOMInterface.EnumMemoryViews memoryView = CcsMemoryServerCOMInterface.EnumMemoryViews.NoView;
		private GuiConfiguration.CcsClientOwnedGuiProperties clientOwnedProperties = null;
		private GuiConfiguration.CcsSelectedAdrsGuiProperties selectedAdrsGuiProperties = null;
	}
}
