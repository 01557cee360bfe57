/*
 * Declares COM imports for an RTDX interface, a channel interface, two interfaces of On
 * notifications with delegates matching their signatures, and a section-information interface. The
 * runtime supplies every member body and forwards each call to the COM object. The COM object must
 * answer to the interface Guid when it is cast to the interface. CreateRtdxChannel on IRtdx yields
 * an RtdxChannel, which handles per-channel open, read, write and message navigation. The
 * delegates repeat the notification signatures one-to-one so that handlers can be attached to
 * them.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CodeComposer
{
	/// <summary>
	/// This Guid must match the host's interface identifier. Casting a COM object that does not
	/// support it to IRtdx throws InvalidCastException.
	/// </summary>
	[TypeLibType(4160)]
	[Guid("023BD20F-1DC3-11D2-8BC7-0040055AA9DB")]
	[ComImport]
	public interface IRtdx
	{
		/// <summary>
		/// InternalCall leaves the body to the runtime, which calls through to the COM object. With
		/// no PreserveSig, a failure HRESULT is thrown as a COMException, so the returned int is a
		/// separate value supplied by the host.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int EnableRtdx();

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int DisableRtdx();

		/// <summary>
		/// GetRtdxConfig returns these same three values through out parameters, in the same order.
		/// </summary>
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int ConfigureRtdx([In][ComAliasName("CodeComposer.RTDX_MODE")] RTDX_MODE mode, [In] int MainBufferSize, [In] int NumOfMainBuffers);

		/// <summary>
		/// GetLogFileConfig returns these four values in the same order.
		/// </summary>
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int ConfigureLogFile([In][MarshalAs(UnmanagedType.BStr)] string FileName, [In] int FileSize, [In][ComAliasName("CodeComposer.RTDX_FILE_FULL_MODE")] RTDX_FILE_FULL_MODE FileFullMode, [In][ComAliasName("CodeComposer.RTDX_FILE_OPEN_MODE")] RTDX_FILE_OPEN_MODE FileOpenMode);

		/// <summary>
		/// Returns an RtdxChannel object instead of an int, and per-channel reads and writes go
		/// through that object.
		/// </summary>
		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RtdxChannel CreateRtdxChannel();

		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int EnableChannel([In][MarshalAs(UnmanagedType.BStr)] string ChannelName);

		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int DisableChannel([In][MarshalAs(UnmanagedType.BStr)] string ChannelName);

		/// <summary>
		/// The status comes back only through the out parameter, and the int return is separate
		/// from it.
		/// </summary>
		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetChannelStatus([In][MarshalAs(UnmanagedType.BStr)] string ChannelName, [Out][ComAliasName("CodeComposer.RTDX_CHAN_STATUS")] out RTDX_CHAN_STATUS pChannelStatus);

		/// <summary>
		/// All three arguments are passed in by value, including TestInfo of the result type, so
		/// nothing comes back through them.
		/// </summary>
		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int RunDiagnostics([In][ComAliasName("CodeComposer.RTDX_TEST_TYPE")] RTDX_TEST_TYPE TestType, [In][ComAliasName("CodeComposer.RTDX_TEST_MODE")] RTDX_TEST_MODE TestMode, [In][ComAliasName("CodeComposer.RTDX_TEST_RESULT")] RTDX_TEST_RESULT TestInfo);

		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetDiagFilePath([In][ComAliasName("CodeComposer.RTDX_TEST_TYPE")] RTDX_TEST_TYPE TestType);

		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetChannelID([In][MarshalAs(UnmanagedType.BStr)] string Channel_String, [Out] out int chanId);

		[DispId(12)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetStatusString([MarshalAs(UnmanagedType.BStr)][Out] out string StatusString);

		/// <summary>
		/// Capability is passed by reference with neither In nor Out, so the caller's value is sent
		/// and any value the host writes is copied back.
		/// </summary>
		[DispId(13)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetCapability(ref int Capability);

		[DispId(14)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetRTDXRev([Out] out int RevNum);

		[DispId(15)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int IsEnabled([Out] out bool enabled);

		[DispId(16)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetRtdxConfig([Out][ComAliasName("CodeComposer.RTDX_MODE")] out RTDX_MODE mode, [Out] out int MainBufferSize, [Out] out int NumOfMainBuffers);

		[DispId(17)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetLogFileConfig([Out][MarshalAs(UnmanagedType.BStr)] out string FileName, [Out] out int FileSize, [Out][ComAliasName("CodeComposer.RTDX_FILE_FULL_MODE")] out RTDX_FILE_FULL_MODE FileFullMode, [Out][ComAliasName("CodeComposer.RTDX_FILE_OPEN_MODE")] out RTDX_FILE_OPEN_MODE FileOpenMode);

		[DispId(18)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int Record([In] bool bEnableMessageLog);

		[DispId(19)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int EraseLogFile();

		/// <summary>
		/// inBuf and outBuf are single ints, each paired with its own size argument. sizeOutBuf is
		/// an out parameter even though it lacks the Out attribute.
		/// </summary>
		[DispId(20)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int Command([In] int Command, [In] ref int inBuf, [In] int sizeInBuf, [Out] out int outBuf, out int sizeOutBuf);

		[DispId(21)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int IsRTDXConfigurable([Out] out bool bIsConfigurable);
	}

	/// <summary>
	/// Open and GetChannelID take a channel name as a string, while the other members take none.
	/// </summary>
	[TypeLibType(4160)]
	[ComImport]
	[Guid("15C0E701-1B21-11D2-8BC7-0040055AA9DB")]
	public interface IRtdxChannel
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int Open([In][MarshalAs(UnmanagedType.BStr)] string Channel_String, [In][MarshalAs(UnmanagedType.BStr)] string Read_Write);

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int Close();

		/// <summary>
		/// The data comes back as a VARIANT in pArr, with dataType and numBytes passed in as
		/// inputs.
		/// </summary>
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int Read([Out][MarshalAs(UnmanagedType.Struct)] out object pArr, [In] int dataType, [In] int numBytes);

		/// <summary>
		/// Each single-value reader returns its value through an out parameter of the matching .NET
		/// type: byte, short, int, float or double.
		/// </summary>
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int ReadI1([Out] out byte pData);

		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int ReadI2([Out] out short pData);

		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int ReadI4([Out] out int pData);

		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int ReadF4([Out] out float pData);

		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int ReadF8([Out] out double pData);

		/// <summary>
		/// These readers return a VARIANT in pArr, and the caller must check its runtime type
		/// before casting.
		/// </summary>
		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int ReadSAI1([MarshalAs(UnmanagedType.Struct)][Out] out object pArr);

		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int ReadSAI2([MarshalAs(UnmanagedType.Struct)][Out] out object pArr);

		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int ReadSAI4([MarshalAs(UnmanagedType.Struct)][Out] out object pArr);

		[DispId(12)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int ReadSAF4([MarshalAs(UnmanagedType.Struct)][Out] out object pArr);

		[DispId(13)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int ReadSAF8([MarshalAs(UnmanagedType.Struct)][Out] out object pArr);

		/// <summary>
		/// ReadSAI2V and ReadSAI4V reverse the pattern of ReadSAI2 and ReadSAI4: the data is the
		/// return value and the status comes through pStatus.
		/// </summary>
		[DispId(14)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object ReadSAI2V(out int pStatus);

		[DispId(15)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object ReadSAI4V(out int pStatus);

		/// <summary>
		/// Write takes its data as a VARIANT and reports a byte count through pNumBytes, as each
		/// typed writer below also does.
		/// </summary>
		[DispId(16)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int Write([In][MarshalAs(UnmanagedType.Struct)] object arr, [Out] out int pNumBytes);

		[DispId(17)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int WriteI1([In] byte data, [Out] out int pNumBytes);

		[DispId(18)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int WriteI2([In] short data, [Out] out int pNumBytes);

		[DispId(19)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int WriteI4([In] int data, [Out] out int pNumBytes);

		[DispId(20)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int WriteF4([In] float data, [Out] out int pNumBytes);

		[DispId(21)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int WriteF8([In] double data, [Out] out int pNumBytes);

		/// <summary>
		/// Reports a byte count through pNumBytes without taking any data.
		/// </summary>
		[DispId(22)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int StatusOfWrite([Out] out int pNumBytes);

		[DispId(23)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int Rewind();

		[DispId(24)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int Flush();

		/// <summary>
		/// Seek takes a message number, while SeekData takes a byte count.
		/// </summary>
		[DispId(25)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int Seek([In] int MsgNum);

		[DispId(26)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int SeekData([In] int numBytes);

		[DispId(27)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GotoNextMsg();

		/// <summary>
		/// Has the same signature as IRtdx.GetChannelID but dispatch number 28, so each interface
		/// reaches its own host member.
		/// </summary>
		[DispId(28)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetChannelID([In][MarshalAs(UnmanagedType.BStr)] string Channel_String, [Out] out int chanId);

		[DispId(29)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetMsgID([Out] out int pMsgId);

		[DispId(30)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetMsgNumber([Out] out int pMsgNum);

		[DispId(31)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetNumMsgs([Out] out int pNum);

		[DispId(32)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetMsgLength([Out] out int pNumBytes);

		[DispId(33)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int Reset();
	}

	/// <summary>
	/// Unlike the interfaces above, these members carry no DispId attributes, and the interface has
	/// a different TypeLibType value.
	/// </summary>
	[Guid("023BD211-1DC3-11D2-8BC7-0040055AA9DB")]
	[ComImport]
	[TypeLibType(4352)]
	public interface IRtdxEvents
	{
		/// <summary>
		/// pVariant is a VARIANT passed by reference, while ResultCode is passed by value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnChannelOpenOld([In][MarshalAs(UnmanagedType.Struct)] ref object pVariant, [In] int ResultCode);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnChannelCloseOld([In][MarshalAs(UnmanagedType.Struct)] ref object pVariant, [In] int ResultCode);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnChannelEnabledOld([In][MarshalAs(UnmanagedType.Struct)] ref object pVarient, [In] int ResultCode);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnChannelDisabledOld([In][MarshalAs(UnmanagedType.Struct)] ref object pVarient, [In] int ResultCode);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnRtdxEnabledOld([In] int ResultCode);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnRtdxDisabledOld([In] int ResultCode);

		/// <summary>
		/// OnRtdxConfigured is the only member without the Old suffix, and IRtdxExEvents declares
		/// it with the same signature.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnRtdxConfigured([In] int ResultCode);
	}

	/// <summary>
	/// Each delegate repeats the parameters of one IRtdxEvents member exactly, so a call can be
	/// passed on to it unchanged. ComVisible(false) keeps the delegates out of COM export.
	/// </summary>
	[ComVisible(false)]
	public delegate void IRtdxEvents_OnChannelCloseOldEventHandler([In][MarshalAs(UnmanagedType.Struct)] ref object pVariant, [In] int ResultCode);

	[ComVisible(false)]
	public delegate void IRtdxEvents_OnChannelDisabledOldEventHandler([In][MarshalAs(UnmanagedType.Struct)] ref object pVarient, [In] int ResultCode);

	[ComVisible(false)]
	public delegate void IRtdxEvents_OnChannelEnabledOldEventHandler([In][MarshalAs(UnmanagedType.Struct)] ref object pVarient, [In] int ResultCode);

	[ComVisible(false)]
	public delegate void IRtdxEvents_OnChannelOpenOldEventHandler([In][MarshalAs(UnmanagedType.Struct)] ref object pVariant, [In] int ResultCode);

	[ComVisible(false)]
	public delegate void IRtdxEvents_OnRtdxConfiguredEventHandler([In] int ResultCode);

	[ComVisible(false)]
	public delegate void IRtdxEvents_OnRtdxDisabledOldEventHandler([In] int ResultCode);

	[ComVisible(false)]
	public delegate void IRtdxEvents_OnRtdxEnabledOldEventHandler([In] int ResultCode);

	/// <summary>
	/// Declares the same seven notifications as IRtdxEvents, without the Old suffix and under its
	/// own Guid.
	/// </summary>
	[Guid("619D5068-8317-11D3-B09A-00105A9E1BC1")]
	[TypeLibType(4352)]
	[ComImport]
	public interface IRtdxExEvents
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnChannelOpen([In][MarshalAs(UnmanagedType.Struct)] ref object pVariant, [In] int ResultCode);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnChannelClose([In][MarshalAs(UnmanagedType.Struct)] ref object pVariant, [In] int ResultCode);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnChannelEnabled([In][MarshalAs(UnmanagedType.Struct)] ref object pVarient, [In] int ResultCode);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnChannelDisabled([In][MarshalAs(UnmanagedType.Struct)] ref object pVarient, [In] int ResultCode);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnRtdxEnabled([In] int ResultCode);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnRtdxDisabled([In] int ResultCode);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnRtdxConfigured([In] int ResultCode);
	}

	/// <summary>
	/// These delegates mirror IRtdxExEvents one-to-one, so a change to a notification signature
	/// must also be made in its delegate.
	/// </summary>
	[ComVisible(false)]
	public delegate void IRtdxExEvents_OnChannelCloseEventHandler([In][MarshalAs(UnmanagedType.Struct)] ref object pVariant, [In] int ResultCode);

	[ComVisible(false)]
	public delegate void IRtdxExEvents_OnChannelDisabledEventHandler([In][MarshalAs(UnmanagedType.Struct)] ref object pVarient, [In] int ResultCode);

	[ComVisible(false)]
	public delegate void IRtdxExEvents_OnChannelEnabledEventHandler([In][MarshalAs(UnmanagedType.Struct)] ref object pVarient, [In] int ResultCode);

	[ComVisible(false)]
	public delegate void IRtdxExEvents_OnChannelOpenEventHandler([In][MarshalAs(UnmanagedType.Struct)] ref object pVariant, [In] int ResultCode);

	[ComVisible(false)]
	public delegate void IRtdxExEvents_OnRtdxConfiguredEventHandler([In] int ResultCode);

	[ComVisible(false)]
	public delegate void IRtdxExEvents_OnRtdxDisabledEventHandler([In] int ResultCode);

	[ComVisible(false)]
	public delegate void IRtdxExEvents_OnRtdxEnabledEventHandler([In] int ResultCode);

	/// <summary>
	/// Each getter returns one value of a section. Only GetName returns a string, and only IsCode
	/// and IsData return bool.
	/// </summary>
	[Guid("BEFF8785-7074-4BDA-87BD-E2F1ACF9EB90")]
	[ComImport]
	[TypeLibType(4160)]
	public interface ISectionInfo
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetName();

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetNumber();

		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetLength();

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetOverlayRunPage();

		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetLoadLocation();

		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetRunLocation();

		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool IsCode();

		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool IsData();
	}
}
