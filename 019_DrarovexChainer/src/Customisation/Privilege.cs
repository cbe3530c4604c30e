/*
 * Lists Windows security privileges by their system names, so an enum member's ToString gives that
 * name directly.
 */
namespace Drarovex.Chainer.Customisation
{
	public enum Privilege
	{
		/// <summary>
		/// Members take implicit values from zero upward in declaration order, so inserting one
		/// renumbers every later member and changes any stored numeric value.
		/// </summary>
		SeAssignPrimaryTokenPrivilege,
		SeAuditPrivilege,
		SeBackupPrivilege,
		SeChangeNotifyPrivilege,
		SeCreateGlobalPrivilege,
		SeCreatePagefilePrivilege,
		SeCreatePermanentPrivilege,
		SeCreateSymbolicLinkPrivilege,
		SeCreateTokenPrivilege,
		SeDebugPrivilege,
		SeEnableDelegationPrivilege,
		SeImpersonatePrivilege,
		SeIncreaseBasePriorityPrivilege,
		SeIncreaseQuotaPrivilege,
		SeIncreaseWorkingSetPrivilege,
		SeLoadDriverPrivilege,
		SeLockMemoryPrivilege,
		SeMachineAccountPrivilege,
		SeManageVolumePrivilege,
		SeProfileSingleProcessPrivilege,
		SeRelabelPrivilege,
		SeRemoteShutdownPrivilege,
		SeRestorePrivilege,
		SeSecurityPrivilege,
		SeShutdownPrivilege,
		SeSyncAgentPrivilege,
		SeSystemEnvironmentPrivilege,
		SeSystemProfilePrivilege,
		SeSystemtimePrivilege,
		SeTakeOwnershipPrivilege,
		SeTcbPrivilege,
		SeTimeZonePrivilege,
		SeTrustedCredManAccessPrivilege,
		SeUndockPrivilege
	}
}
