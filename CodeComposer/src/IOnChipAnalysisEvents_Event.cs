/*
 * Declares add_ and remove_ pairs for two on-chip analysis events, counter reset and configuration
 * change, with each pair sharing one DispId so both methods bind to the same event.
 */
using System;
using System.Runtime.InteropServices;

namespace CodeComposer
{
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComVisible(false), Guid("99145EC5-38DD-4ACD-97E2-B8B24AA3A53A")]
	public interface IOnChipAnalysisEvents_Event
	{
		[DispId(3001)]
		void add_OnCountersReset(IOnChipAnalysisEvents_OnCountersResetEventHandler handler);

		[DispId(3001)]
		void remove_OnCountersReset(IOnChipAnalysisEvents_OnCountersResetEventHandler handler);

		[DispId(3000)]
		void add_OnConfigChange(IOnChipAnalysisEvents_OnConfigChangeEventHandler handler);

		[DispId(3000)]
		void remove_OnConfigChange(IOnChipAnalysisEvents_OnConfigChangeEventHandler handler);
	}
}
