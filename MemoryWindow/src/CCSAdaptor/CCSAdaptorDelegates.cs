namespace  CCSAdaptor
{
	/// <summary>delegate EvalCExprDelegate</summary>
	public delegate void EvalCExprDelegate(object sender, CExprEventArgs args);
	/// <summary>delegate InitializationDelegate</summary>
	public delegate void InitializationDelegate(object sender, InitializationEventArgs args);
	/// <summary>delegate MemoryUpdateDelegate</summary>
	public delegate void MemoryUpdateDelegate(object sender, CcsMemoryServer.CcsRefreshRequiredEventArgs args);
	/// <summary>delegate RequestCompleteDelegate</summary>
	public delegate void RequestCompleteDelegate(object sender, RequestEventArgs args);
	/// <summary>delegate RequestMemoryDelegate</summary>
	public delegate void RequestMemoryDelegate(object sender, MemoryReadRequestArgs args);
	/// <summary>delegate ShutdownDelegate</summary>
	public delegate void ShutdownDelegate(object sender);
	/// <summary>delegate TargetChangeDelegate</summary>
	public delegate void TargetChangeDelegate(object sender, string newTask);
	/// <summary>delegate TrackExpressionDelegate</summary>
	public delegate void TrackExpressionDelegate(object sender, CcsMemoryServer.CcsRefreshRequiredEventArgs args, ref bool expressionTracked);
}
