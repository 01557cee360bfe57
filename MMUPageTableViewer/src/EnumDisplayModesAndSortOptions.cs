/*
 * Display modes and sort keys for the page table view; NoSort is an alias of None, so the two
 * compare equal.
 */
namespace MMUPageTableViewer
{
	public enum EnumDisplayModes
	{
		VirtualAdrsRange = 0,
		ReadAllPageTableEntries,
	}

	public enum EnumSortOptions
	{
		None = 0, NoSort = None,
		ProcessId,
		LogicalAdrs,
		PhysicalAdrs,
		PageSize,
		DomainId,
		AccessPermission,
		UserPermission,
		SystemPermission,
		Attributes,
		TableType,
		EntryType,
		L1TableAdrs,
		L2TableAdrs,
	}
}
