/*
 * Exposes how a memory request reads and formats target memory: its page, view, DSP value type, Q
 * value and string format. Only the memory-level flags and the two GUI property objects can be
 * set.
 */
using CodeComposer;
using CcsMemoryServer.GuiConfiguration;

namespace CcsMemoryServer
{
	public interface ICcsMemoryRequestParameters
	{
		short PageNumber
		{
			get;
		}

		CcsMemoryServerCOMInterface.EnumMemoryViews MemoryView
		{
			get;
		}

		enumDspValueType DSPValueType
		{
			get;
		}

		short QValue
		{
			get;
		}

		DSP_VALUE_FMT DSPStringFormat
		{
			get;
		}

		ushort MemoryLevelEnableFlags
		{
			set;
			get;
		}

		CcsClientOwnedGuiProperties ClientOwnedGuiProperties
		{
			set;
			get;
		}

		CcsSelectedAdrsGuiProperties SelectedAdrsGuiProperties
		{
			set;
			get;
		}
	}
}
