/*
 * Declares a dual COM interface through which managed code drives a task object in an external COM
 * server. Early-bound calls go through the interface's vtable, so the declaration order must match
 * the server's layout. The DispId values serve callers that bind late through IDispatch. Boolean
 * results cross as VARIANT_BOOL and strings as BSTR, so callers see plain bool and string values.
 * Several methods return further COM interfaces, so one task object leads to the other
 * CodeComposer objects.
 */
using System;
using System.Runtime.InteropServices;

namespace CodeComposer
{
	[ComImport, Guid("7D5E0F53-BEB8-11D1-9327-0040055C1964"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public partial interface IDspTask
	{
	[DispId(1)]
			void OpenDebugControlWindow();
	
	
		/// <summary>
		/// The group id crosses as a plain 32-bit integer by value. The VARIANT_BOOL result, -1 or
		/// 0, comes back as true or false.
		/// </summary>
		[DispId(8)]
			[return:  MarshalAs(UnmanagedType.VariantBool)]
			bool MemberOfGroup([In]  int groupId) ;
	
	
		[DispId(9)]
			void AddToGroup ([In]  int groupId) ;
	
	
		[DispId(10)]
			void RemoveFromGroup ([In]  int groupId) ;
	
	
		/// <summary>
		/// The returned interface pointer is wrapped in a runtime callable wrapper, so the caller
		/// gets a managed object that forwards calls to the server.
		/// </summary>
		[DispId(11)]
			[return:  MarshalAsAttribute(UnmanagedType.Interface)]
			CodeComposer.IDspUser CreateDspUser() ;
	
	
		[DispId(15)]
			[return:  MarshalAs(UnmanagedType.VariantBool)]
			bool IsRealtimeCapable() ;
	
	
		[DispId(16)]
			void RealtimeModeSwitch() ;
	
	
		[DispId(17)]
			[return:  MarshalAs(UnmanagedType.VariantBool)]
			bool IsRealtimeEnabled() ;
	
	
		[DispId(18)]
			void SetRefreshInterval ([In]  int refreshInterval) ;
	
	
		/// <summary>
		/// True is sent as VARIANT_BOOL -1 and false as 0. The matching query below reads the state
		/// back.
		/// </summary>
		[DispId(19)]
			void EnableGlobalContinuousRefresh ([In, MarshalAs(UnmanagedType.VariantBool)]  bool bEnable) ;
	
	
		[DispId(20)]
			[return:  MarshalAs(UnmanagedType.VariantBool)]
			bool IsGlobalContinuousRefreshEnabled() ;
	
	
		/// <summary>
		/// The page number is passed as a 16-bit value, so callers holding an int must narrow it
		/// first.
		/// </summary>
		[DispId(25)]
			[return:  MarshalAs(UnmanagedType.VariantBool)]
			bool IsBigEndian ([In]  short nPage) ;
	
	
		[DispId(26)]
			[return:  MarshalAs(UnmanagedType.VariantBool)]
			bool IsRudePoliteSwitchCapable() ;
	
	
		[DispId(27)]
			void RudeModeSwitch() ;
	
	
		[DispId(28)]
			[return:  MarshalAs(UnmanagedType.VariantBool)]
			bool IsRudeModeEnabled() ;
	
	
		/// <summary>
		/// Both strings travel as BSTR, and a null string is sent as a null BSTR.
		/// </summary>
		[DispId(29)]
			[return:  MarshalAsAttribute(UnmanagedType.Interface)]
			CodeComposer.SrcLineRef CreateSLR([In, MarshalAs(UnmanagedType.BStr)]  string strAttr, [In, MarshalAs(UnmanagedType.BStr)]  string strModule) ;
	
	
		[DispId(30)]
			[return:  MarshalAsAttribute(UnmanagedType.Interface)]
			CodeComposer.SrcLineRef CreateProbePointSLR([In, MarshalAs(UnmanagedType.BStr)]  string strAttr, [In, MarshalAs(UnmanagedType.BStr)]  string strModule) ;
	
	
		/// <summary>
		/// The result comes back as raw IUnknown typed as object. A caller casts it to the wanted
		/// interface, which triggers QueryInterface, and a cast the server doesn't support throws
		/// InvalidCastException.
		/// </summary>
		[DispId(31)]
			[return:  MarshalAs(UnmanagedType.IUnknown)]
			object GetServer([In, MarshalAs(UnmanagedType.BStr)]  string strName, [In]  int nVersion) ;
	
	
		[DispId(33)]
			[return:  MarshalAsAttribute(UnmanagedType.Interface)]
			CodeComposer.TaskLevelDebugManager GetTaskLevelDebugManager() ;
	
	
		[DispId(34)]
			[return:  MarshalAsAttribute(UnmanagedType.Interface)]
			CodeComposer.CallStack GetCallStack() ;
	
	
		[DispId(35)]
			[return:  MarshalAsAttribute(UnmanagedType.Interface)]
			CodeComposer.ProfCollectorServer GetCollectorServer() ;
	
	
		/// <summary>
		/// The severity enum is passed as its underlying integer value.
		/// </summary>
		[DispId(36)]
			void ReportError ([In]  CodeComposer.ErrorSeverity severity, [In, MarshalAs(UnmanagedType.BStr)]  string strModuleName, [In, MarshalAs(UnmanagedType.BStr)]  string strErrorMessage) ;
	
	
		[DispId(37)]
			[return:  MarshalAsAttribute(UnmanagedType.Interface)]
			CodeComposer.OSAwareManager GetOSAwareManager() ;
	
	
		[DispId(38)]
			[return:  MarshalAs(UnmanagedType.VariantBool)]
			bool IsStopModeCapable() ;
	
	
		[DispId(39)]
			[return:  MarshalAsAttribute(UnmanagedType.Interface)]
			CodeComposer.RegisterServer GetRegisterServer() ;
	
	
		[DispId(42)]
			[return:  MarshalAsAttribute(UnmanagedType.Interface)]
			CodeComposer.ICacheTagRamReader GetCacheTagRamReader() ;
	
	
		[DispId(44)]
			[return:  MarshalAs(UnmanagedType.VariantBool)]
			bool IsTaskLevelDebugEnabled() ;
	}
}
