/*
 * Holds the parameters of one memory request for the memory server interface it implements. The
 * constructor fills every field except the start address. Page, value type, Q value, string
 * format, start address and view are read-only afterwards, while the memory level flags and both
 * GUI property objects can still be replaced through setters.
 */
using System.Windows.Forms;

// COM Namespaces
using CodeComposer;

namespace MemoryWindow
{
    public class PropertySettings : CcsMemoryServer.ICcsMemoryRequestParameters
    {
        private short m_pageNum = 0;
        public short PageNumber
        {
            get { return m_pageNum; }
        }

        private CodeComposer.enumDspValueType m_dspValType;
        public CodeComposer.enumDspValueType DSPValueType
        {
            get { return m_dspValType; }
        }

        private short m_qVal = 0;
        public short QValue
        {
            get { return m_qVal; }
        }

        /// <summary>
        /// No constructor argument or setter writes this field, so it keeps its initial value.
        /// </summary>
        private long m_startAddress = 0;
        public long StartAddress
        {
            get { return m_startAddress; }
        }

        private CodeComposer.DSP_VALUE_FMT m_stringFormat;
        public CodeComposer.DSP_VALUE_FMT DSPStringFormat
        {
            get { return m_stringFormat; }
        }

        /// <summary>
        /// Receives the constructor's memoryHeirarchyDepth argument and is exposed as
        /// MemoryLevelEnableFlags.
        /// </summary>
        private ushort m_memoryLevelEnableFlag = 0;
        private CcsMemoryServer.GuiConfiguration.CcsClientOwnedGuiProperties m_clientOwnedProps = null;
        public CcsMemoryServer.GuiConfiguration.CcsClientOwnedGuiProperties ClientOwnedGuiProperties
        {
            get { return m_clientOwnedProps; }
            set { m_clientOwnedProps = value; }
        }

        private CcsMemoryServer.GuiConfiguration.CcsSelectedAdrsGuiProperties m_selectedAdrProps = null;
        public CcsMemoryServer.GuiConfiguration.CcsSelectedAdrsGuiProperties SelectedAdrsGuiProperties
        {
            get { return m_selectedAdrProps; }
            set { m_selectedAdrProps = value; }
        }

        public ushort MemoryLevelEnableFlags
        {
            get { return m_memoryLevelEnableFlag; }
            set { m_memoryLevelEnableFlag = value; }
        } 
        
        /// <summary>
        /// This default is replaced by the constructor's memoryView argument.
        /// </summary>
        private CcsMemoryServerCOMInterface.EnumMemoryViews m_memoryView = CcsMemoryServerCOMInterface.EnumMemoryViews.DISPLAY_VIEW;
        public CcsMemoryServerCOMInterface.EnumMemoryViews MemoryView
        {
            get { return m_memoryView; }
        }

        /// <summary>
        /// Copies each argument straight into its field, without checking or converting it.
        /// </summary>
        public PropertySettings(short pagenumber, CodeComposer.enumDspValueType dspValueType, 
        short qValue, CodeComposer.DSP_VALUE_FMT stringFormat, ushort memoryHeirarchyDepth,
        CcsMemoryServer.GuiConfiguration.CcsClientOwnedGuiProperties clientOwnedProps, CcsMemoryServer.GuiConfiguration.CcsSelectedAdrsGuiProperties selectedAdrsProps, CcsMemoryServerCOMInterface.EnumMemoryViews memoryView)
        {
            m_pageNum = pagenumber;
            m_dspValType = dspValueType;
            m_qVal = qValue;
            m_stringFormat = stringFormat;
            m_memoryLevelEnableFlag = memoryHeirarchyDepth;
            m_clientOwnedProps = clientOwnedProps;
            m_selectedAdrProps = selectedAdrsProps;
            m_memoryView = memoryView;
        }
    }
}
