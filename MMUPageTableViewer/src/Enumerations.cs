/*
 * Enumerations for memory access permission levels and domain access control privilege levels,
 * both starting at zero.
 */
namespace MMUPageTableViewer
{
	public enum EnumAccessPermission
	{
		Reserved = 0,
		NoAccess,
		ReadOnly,
		ReadWrite,
    }

    public enum EnumDomainAccessControlPrivilege
    {
        NoAccess = 0,
        Client,
        Reserved,
        Manager,
    }

}
