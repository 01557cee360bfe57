/*
 * Defines the abstract contract for handlers that read and write target memory items in a chosen
 * display format, view and page. Reads take an address and a memory region. Writes take an address
 * and the request descriptor. Both report the following address through an out parameter, and
 * writes return success as a bool. Config takes the same request descriptor type that the writes
 * use.
 */
namespace CcsMemoryServer
{
  public abstract class CcsMemoryRWHandlerBaseClass
  {
    public CcsMemoryRWHandlerBaseClass() 
    {}

    public abstract void Config(CcsMemoryRequestDescriptor request);

    public abstract short MemoryPageNumber
    {
      get; set;
    }

    public abstract CodeComposer.DSP_VALUE_FMT FormatStyle
    {
      get; set;
    }

    public abstract CodeComposer.enumDspValueType FormatDataType
    {
      get; set;
    }

    public abstract short FloatingPointQ
    {
      get; set;
    }

    public abstract CcsMemoryServerCOMInterface.EnumMemoryViews MemoryView
    {
      get; set;
    }

    public abstract ushort MemoryHierarchyReadEnableFlags
    {
      get; set;
    }

    /// <summary>
    /// Returns the count of MAUs in one memory item, as an unsigned 64-bit value.
    /// </summary>
    public abstract ulong GetNumMAUsPerMemoryItem();

    /// <summary>
    /// Each reader returns its value directly and gives the next address and a memory access result
    /// code through out parameters.
    /// </summary>
    public abstract string GetString(long adrs, ICcsMemoryRegion memoryRegion, out long nextAdrs, out EnumGtiMemResult memAccessErrorCode);

    public abstract long GetData(long adrs, ICcsMemoryRegion memoryRegion, out long nextAdrs, out EnumGtiMemResult memAccessErrorCode);

    public abstract double GetFloat(long adrs, ICcsMemoryRegion memoryRegion, out long nextAdrs, out EnumGtiMemResult memAccessErrorCode);

        public abstract bool SetString(long adrs, CcsMemoryRequestDescriptor request, out long nextAdrs, string writeData, out string strErrorInfo);

    /// <summary>
    /// Each writer comes in overloads: one takes an evaluated C expression descriptor, the other a
    /// raw long or double. All report error text and, except SetString, a write result code.
    /// </summary>
    public abstract bool SetData(long adrs, CcsMemoryRequestDescriptor request, out long nextAdrs, CcsCExprEvalRequestDescriptor cExprEvalResult, out string strErrorInfo, out EnumGtiMemResult memWriteErrorCode);

        public abstract bool SetData(long adrs, CcsMemoryRequestDescriptor request, out long nextAdrs, long writeData, out string strErrorInfo, out EnumGtiMemResult memWriteErrorCode);

    public abstract bool SetFloat(long adrs, CcsMemoryRequestDescriptor request, out long nextAdrs, CcsCExprEvalRequestDescriptor cExprEvalResult, out string strErrorInfo, out EnumGtiMemResult memWriteErrorCode);

    public abstract bool SetFloat(long adrs, CcsMemoryRequestDescriptor request, out long nextAdrs, double writeData, out string strErrorInfo, out EnumGtiMemResult memWriteErrorCode);

    public abstract string GetSpecialDataString(EnumSpecialDisplayStrings stringType);

    /// <summary>
    /// Given an address and region, returns a hierarchy hit code as a ushort.
    /// </summary>
    public abstract ushort GetGtiMemoryHierarchyHitCode(long adrs, ICcsMemoryRegion memoryRegion);
  }
}
