namespace MemoryWindow
{
	/// <summary>Rank of each window property within its category in the property bag.</summary>
	public enum MemWinPropID : byte
	{
		windowTitle, qValue, useIEEEFloats, symbolDisplay, fontFamily, fontSize,
		topControlVis, bottomControlVis, minScrollRange, maxScrollRange, trackExpression
	}
}
