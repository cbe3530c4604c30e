/*
 * Wraps the Windows Installer functions in msi.dll behind argument-checked static methods that
 * return Win32 status codes, where zero means success. Product, component and upgrade GUIDs are
 * passed to msi.dll as braced strings. String results are read in two calls: the first asks for
 * the length and the second fills a buffer sized from it. Database, view, record and session
 * handles are carried by MSIHandle, which closes them when disposed or finalized. A query runs in
 * order: OpenDatabase or OpenProduct, then DatabaseOpenView, ViewExecute, repeated ViewFetch and
 * ViewClose, with records read through the Record methods. SetInternalUI, SetExternalUIRecord and
 * EnableLog change installer settings that later calls in the process use.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Principal;
using System.Text;

namespace Drarovex.Msi;

public static class API
{
	/// <summary>
	/// Uses the same length protocol as the other string getters: called with a null buffer and len
	/// 0, it reports the needed length in characters, without the terminator, through len.
	/// </summary>
	[DllImport("msi.dll", SetLastError = false, CharSet = CharSet.Unicode)]
	[return: MarshalAs(UnmanagedType.U4)]
	private static extern int MsiGetProductInfo(string product, string property, StringBuilder valueBuf, [In][Out][MarshalAs(UnmanagedType.U4)] ref int len);

	/// <summary>
	/// Differs from MsiGetProductInfo by taking a user SID string, which may be null, and one
	/// install context value, which selects which installation of the product is read.
	/// </summary>
	[DllImport("msi.dll", SetLastError = false, CharSet = CharSet.Unicode)]
	[return: MarshalAs(UnmanagedType.U4)]
	private static extern int MsiGetProductInfoEx(string product, string? userSid, uint installContext, string property, StringBuilder valueBuf, [In][Out][MarshalAs(UnmanagedType.U4)] ref int len);

	/// <summary>
	/// Capacity of the buffer that receives a user SID string from MsiEnumProductsEx.
	/// </summary>
	internal const int SIDLength = 70;
	/// <summary>
	/// Length of a GUID in braced "B" format, which is 38 characters, so a product code buffer of
	/// this capacity holds one GUID string.
	/// </summary>
	internal static readonly int GUIDLength = Guid.Empty.ToString("B").Length;

	/// <summary>
	/// The context and length arguments are raw pointers to unmanaged ints, so the caller must
	/// allocate them and free them.
	/// </summary>
	[DllImport("msi.dll", SetLastError = false, CharSet = CharSet.Unicode)]
	[return: MarshalAs(UnmanagedType.U4)]
	private static extern int MsiEnumProductsEx(string restrictProduct, string? restrictSid, uint restrictContext, uint index, StringBuilder productCode, IntPtr installContext, StringBuilder installedSid, IntPtr len);

	[DllImport("msi.dll", SetLastError = false, CharSet = CharSet.Unicode)]
	[return: MarshalAs(UnmanagedType.U4)]
	private static extern int MsiEnumRelatedProducts(string upgradeCode, uint reserved, uint index, StringBuilder productCode);

	[DllImport("msi.dll", SetLastError = false, CharSet = CharSet.Unicode)]
	[return: MarshalAs(UnmanagedType.U4)]
	private static extern int MsiIsProductElevated(string product, out bool isElevated);

	[DllImport("msi.dll", SetLastError = false, CharSet = CharSet.Unicode)]
	[return: MarshalAs(UnmanagedType.U4)]
	private static extern int MsiInstallProduct(string packagePath, string commandLine);

	[DllImport("msi.dll", SetLastError = false, CharSet = CharSet.Unicode)]
	private static extern InstallUILevel MsiSetInternalUI(InstallUILevel UILevel, ref IntPtr ownerWindow);

	[DllImport("msi.dll", SetLastError = false, CharSet = CharSet.Unicode)]
	[return: MarshalAs(UnmanagedType.U4)]
	private static extern int MsiReinstallProduct(string productCode, ReinstallMode reinstallMode);

	[DllImport("msi.dll", SetLastError = false, CharSet = CharSet.Unicode)]
	private static extern InstallState MsiQueryProductState(string? productCode);

	[DllImport("msi.dll", SetLastError = false, CharSet = CharSet.Unicode)]
	private static extern InstallState MsiQueryFeatureState(string productCode, string featureName);

	[DllImport("msi.dll", SetLastError = false, CharSet = CharSet.Unicode)]
	private static extern int MsiOpenProduct(string productCode, out MSIHandle databaseHandle);

	[DllImport("msi.dll", SetLastError = false, CharSet = CharSet.Unicode)]
	private static extern int MsiGetProductProperty(MSIHandle databaseHandle, string propertyName, StringBuilder valueBuf, [In][Out][MarshalAs(UnmanagedType.U4)] ref int len);

	/// <summary>
	/// This is the only import here with SetLastError enabled, so GetActiveDatabase can read the
	/// failure code through Marshal.GetLastWin32Error.
	/// </summary>
	[DllImport("msi.dll", SetLastError = true, CharSet = CharSet.Unicode)]
	private static extern MSIHandle MsiGetActiveDatabase(MSIHandle installation);

	/// <summary>
	/// Takes the open mode as a pointer-sized integer; OpenDatabase uses this overload and passes a
	/// DatabaseOpenMode value cast to IntPtr.
	/// </summary>
	[DllImport("msi.dll", SetLastError = false, CharSet = CharSet.Unicode)]
	[return: MarshalAs(UnmanagedType.U4)]
	private static extern int MsiOpenDatabase(string databasePath, IntPtr persist, out MSIHandle databaseHandle);

	/// <summary>
	/// This overload takes a second path as a string; the wrappers in this class do not call it.
	/// </summary>
	[DllImport("msi.dll", SetLastError = false, CharSet = CharSet.Unicode)]
	[return: MarshalAs(UnmanagedType.U4)]
	private static extern int MsiOpenDatabase(string databasePath, string? newDatabasePath, out MSIHandle databaseHandle);

	[DllImport("msi.dll", SetLastError = false, CharSet = CharSet.Unicode)]
	[return: MarshalAs(UnmanagedType.U4)]
	private static extern int MsiDatabaseOpenView(MSIHandle databaseHandle, string query, out MSIHandle viewHandle);

	[DllImport("msi.dll", SetLastError = false, CharSet = CharSet.Unicode)]
	[return: MarshalAs(UnmanagedType.U4)]
	private static extern int MsiViewExecute(MSIHandle viewHandle, MSIHandle recordHandle);

	[DllImport("msi.dll", SetLastError = false, CharSet = CharSet.Unicode)]
	[return: MarshalAs(UnmanagedType.U4)]
	private static extern int MsiViewFetch(MSIHandle viewHandle, out MSIHandle recordHandle);

	[DllImport("msi.dll", SetLastError = false, CharSet = CharSet.Unicode)]
	[return: MarshalAs(UnmanagedType.U4)]
	private static extern int MsiViewClose(MSIHandle viewHandle);

	/// <summary>
	/// Returns a handle to the record that describes the last error on this thread;
	/// GetLastErrorRecord turns an invalid handle into null.
	/// </summary>
	[DllImport("msi.dll", SetLastError = false, CharSet = CharSet.Unicode)]
	private static extern MSIHandle MsiGetLastErrorRecord();

	[DllImport("msi.dll", SetLastError = false, CharSet = CharSet.Unicode)]
	private static extern MSIHandle MsiCreateRecord(uint fieldCount);

	[DllImport("msi.dll", SetLastError = false, CharSet = CharSet.Unicode)]
	[return: MarshalAs(UnmanagedType.U4)]
	private static extern int MsiRecordGetFieldCount(MSIHandle recordHandle);

	[DllImport("msi.dll", SetLastError = false, CharSet = CharSet.Unicode)]
	private static extern bool MsiRecordIsNull(MSIHandle recordHandle, uint fieldNumber);

	[DllImport("msi.dll", SetLastError = false, CharSet = CharSet.Unicode)]
	[return: MarshalAs(UnmanagedType.U4)]
	private static extern int MsiRecordGetString(MSIHandle recordHandle, uint fieldNumber, StringBuilder fieldValue, ref int len);

	[DllImport("msi.dll", SetLastError = false, CharSet = CharSet.Unicode)]
	[return: MarshalAs(UnmanagedType.U4)]
	private static extern int MsiRecordSetString(MSIHandle recordHandle, uint fieldNumber, string fieldValue);

	[DllImport("msi.dll", SetLastError = false, CharSet = CharSet.Unicode)]
	[return: MarshalAs(UnmanagedType.U4)]
	private static extern int MsiFormatRecord(MSIHandle sessionHandle, MSIHandle recordHandle, StringBuilder fieldValue, [In][Out][MarshalAs(UnmanagedType.U4)] ref int len);

	[DllImport("msi.dll", SetLastError = false, CharSet = CharSet.Unicode)]
	[return: MarshalAs(UnmanagedType.U4)]
	private static extern int MsiConfigureProduct(string productCode, int installLevel, ConfigureState state);

	[DllImport("msi.dll", SetLastError = false, CharSet = CharSet.Unicode)]
	[return: MarshalAs(UnmanagedType.U4)]
	private static extern int MsiConfigureProductEx(string productCode, int installLevel, ConfigureState state, string commandLine);

	/// <summary>
	/// Returns an installation state and writes the path into the buffer; when the buffer is too
	/// small it returns MoreData and puts the needed length in len.
	/// </summary>
	[DllImport("msi.dll", SetLastError = false, CharSet = CharSet.Unicode)]
	[return: MarshalAs(UnmanagedType.U4)]
	private static extern InstallState MsiLocateComponent(string component, StringBuilder? pathBuf, [In][Out][MarshalAs(UnmanagedType.U4)] ref int len);

	[DllImport("msi.dll", SetLastError = false, CharSet = CharSet.Unicode)]
	[return: MarshalAs(UnmanagedType.U4)]
	private static extern int MsiEnableLog(LogMode mode, string? logFile, LogAttributes attributes);

	/// <summary>
	/// The handler is marshalled as a function pointer, and the previously installed handler comes
	/// back through oldHandler.
	/// </summary>
	[DllImport("msi.dll", SetLastError = false, CharSet = CharSet.Unicode)]
	[return: MarshalAs(UnmanagedType.U4)]
	private static extern int MsiSetExternalUIRecord(InstallUIRecordHandler? handler, uint messageFilter, IntPtr context, out InstallUIRecordHandler? oldHandler);

	/// <summary>
	/// Bit flags, so a filter can name several contexts: All is 1 | 2 | 4 = 7.
	/// </summary>
	[Flags]
	public enum InstallContext : uint
	{
		None = 0,
		UserManaged = 1,
		UserUnmanaged = 2,
		Machine = 4,
		All = UserManaged | UserUnmanaged | Machine
	}

	public enum InstallLevel
	{
		Default = 0,
		Minimum = 1,
		Maximum = 65535
	}

	/// <summary>
	/// Members without an explicit value count up from -7: BadConfig is -6, InvalidArg is -2,
	/// Unknown is -1, Broken is 0 and Advertised is 1, so Advertised and Removed share the value 1.
	/// </summary>
	public enum InstallState
	{
		NotUsed = -7,
		BadConfig,
		Incomplete,
		SourceAbsent,
		MoreData,
		InvalidArg,
		Unknown,
		Broken,
		Advertised,
		Removed = 1,
		Absent = 2,
		Local = 3,
		Source = 4,
		Default = 5
	}

	/// <summary>
	/// The low four bits hold a base level from 0 to 5, and the higher bits hold option flags;
	/// BaseMask and OptionsMask split a value into these two parts.
	/// </summary>
	[Flags]
	public enum InstallUILevel : uint
	{
		NoChange = 0,
		Default = 1,
		None = 2,
		Basic = 3,
		Reduced = 4,
		Full = 5,
		EndDialog = 128, // 0x80
		ProgressOnly = 64, // 0x40
		HideCancel = 32, // 0x20
		SourceResOnly = 256, // 0x100
		BaseMask = 15, // 0xF
		OptionsMask = 4294967280 // 0xFFFFFFF0
	}

	/// <summary>
	/// Flags that can be combined; ReinstallProduct rejects None but lets any other combination
	/// through.
	/// </summary>
	[Flags]
	public enum ReinstallMode : uint
	{
		None = 0,
		Repair = 1,
		FileMissing = 2,
		FileOlderVersion = 4,
		FileEqualVersion = 8,
		FileExact = 16, // 0x10
		FileVerify = 32, // 0x20
		FileReplace = 64, // 0x40
		MachineData = 128, // 0x80
		UserData = 256, // 0x100
		Shortcut = 512, // 0x200
		Package = 1024 // 0x400
	}

	/// <summary>
	/// Its values are the InstallState values that LocateComponent accepts; LocateComponent checks
	/// a raw result against these names with Enum.IsDefined.
	/// </summary>
	public enum ComponentState
	{
		NotUsed = -7,
		SourceAbsent = -4,
		Unknown = -1,
		Absent = 2,
		Local = 3,
		Source = 4
	}

	/// <summary>
	/// Passed to MsiOpenDatabase as a pointer-sized integer, not as a path string.
	/// </summary>
	public enum DatabaseOpenMode
	{
		ReadOnly = 0,
		Transact = 1,
		Direct = 2,
		Create = 3,
		CreateDirect = 4,
		PatchFile = 32
	}

	/// <summary>
	/// Its values match InstallState and ProductState numbers, so QueryFeatureState converts
	/// between them by casting: ProductState.NotInstalled (-1) becomes Unknown and OtherUser (2)
	/// becomes Absent.
	/// </summary>
	public enum FeatureState
	{
		Unknown = -1,
		Installed = 3,
		Source = 4,
		Advertised = 1,
		Absent = 2
	}

	/// <summary>
	/// Signature of the external UI callback; messageType identifies the message and recordHandle
	/// is the record that carries its data.
	/// </summary>
	public delegate int InstallUIRecordHandler(IntPtr context, uint messageType, IntPtr recordHandle);

	[Flags]
	public enum LogAttributes : uint
	{
		None = 0,
		Append = 1,
		FlushEachLine = 2
	}

	/// <summary>
	/// Flags that can be combined; AllMessages is 4096 | 8192 = 12288 and holds only the Verbose
	/// and ExtraDebug bits.
	/// </summary>
	[Flags]
	public enum LogMode : uint
	{
		None = 0,
		FatalExit = 1,
		Error = 2,
		Warning = 4,
		User = 8,
		Info = 16, // 0x00000010
		ResolveSource = 64, // 0x00000040
		OutOfDiskSpace = 128, // 0x00000080
		ActionStart = 256, // 0x00000100
		ActionData = 512, // 0x00000200
		PropertyDump = 1024, // 0x00000400
		CommonData = 2048, // 0x00000800
		Verbose = 4096, // 0x00001000
		ExtraDebug = 8192, // 0x00002000
		LogOnlyOnError = 16384, // 0x00004000
		AllMessages = Verbose | ExtraDebug
	}

	/// <summary>
	/// Values chosen to match the numbers MsiQueryProductState returns, so QueryProductState can
	/// cast: Unknown (-1) maps to NotInstalled, Default (5) to Installed, Advertised (1) to
	/// Advertised and Absent (2) to OtherUser.
	/// </summary>
	public enum ProductState
	{
		NotInstalled = -1,
		Installed = 5,
		Advertised = 1,
		OtherUser = 2
	}

	/// <summary>
	/// SafeHandle over an msi.dll handle, so handles are closed through MsiCloseHandle when
	/// disposed or finalized and stay alive while a P/Invoke call is using them.
	/// </summary>
	public sealed class MSIHandle : SafeHandle
	{
		[DllImport("msi.dll", SetLastError = false, CharSet = CharSet.Unicode)]
		[SuppressUnmanagedCodeSecurity]
		[return: MarshalAs(UnmanagedType.U4)]
		private static extern int MsiCloseHandle(IntPtr handle);

		/// <summary>
		/// Takes ownership, so disposing this wrapper closes the native handle.
		/// </summary>
		public MSIHandle(IntPtr existingHandle)
			: this(existingHandle, takeOwnership: true)
		{
		}

		/// <summary>
		/// With takeOwnership false, disposing the wrapper leaves the native handle open.
		/// </summary>
		public MSIHandle(IntPtr existingHandle, bool takeOwnership)
			: base(IntPtr.Zero, takeOwnership)
		{
			SetHandle(existingHandle);
		}

		/// <summary>
		/// The interop marshaller needs this parameterless constructor to build instances for
		/// handles that native calls return or write to out parameters.
		/// </summary>
		private MSIHandle()
			: base(IntPtr.Zero, ownsHandle: true)
		{
		}

		/// <summary>
		/// A zero handle counts as invalid; SafeHandle does not call ReleaseHandle for invalid
		/// handles, so the zero placeholders passed to ViewExecute and FormatRecord are never
		/// closed.
		/// </summary>
		public override bool IsInvalid => base.IsClosed || handle == IntPtr.Zero;

		/// <summary>
		/// Reports success only when MsiCloseHandle returns 0, which is ERROR_SUCCESS.
		/// </summary>
		protected override bool ReleaseHandle()
		{
			return MsiCloseHandle(handle) == 0;
		}
	}

	/// <summary>
	/// Target states for MsiConfigureProduct; only Default makes the install level meaningful, and
	/// ConfigureProduct enforces that rule.
	/// </summary>
	public enum ConfigureState
	{
		Advertised = 1,
		Absent = 2,
		Local = 3,
		Source = 4,
		Default = 5
	}

	/// <summary>
	/// Win32 status codes that these wrappers compare results against or return themselves.
	/// </summary>
	internal const int ERROR_SUCCESS = 0;

	internal const int ERROR_INVALID_HANDLE = 6;

	internal const int ERROR_INVALID_PARAMETER = 87;

	internal const int ERROR_MORE_DATA = 234;

	internal const int ERROR_NO_MORE_ITEMS = 259;

	internal const int ERROR_UNKNOWN_PRODUCT = 1605;

	internal const int ERROR_UNKNOWN_PROPERTY = 1608;

	/// <summary>
	/// Exception messages for argument checks; the methods below throw text with the same wording.
	/// </summary>
	internal const string REPORT_NO_CONTEXT = "Installation context cannot be 'None'.";

	internal const string REPORT_NO_PRODUCT = "A product code must be specified.";

	internal const string REPORT_NO_FEATURE = "A feature name must be specified.";

	internal const string REPORT_NO_FAMILY = "An upgrade code must be specified.";

	internal const string REPORT_NO_QUERY = "An SQL statement must be specified.";

	internal const string REPORT_NO_FILE = "A file path must be specified.";

	internal const string REPORT_CONTEXT_NOT_ALLOWED = "Only contexts allowed are any combination of per-user managed, per-user unmanaged and per-machine.";

	internal const string REPORT_MULTIPLE_CONTEXTS = "Only one of per-user managed, per-user unmanaged or per-machine contexts can be specified.";

	internal const string REPORT_NO_PROPERTY_NAME = "Property name cannot be null or blank.";

	internal const string REPORT_NO_SYSTEM_SID = "Products cannot be installed for the LocalSystem user. Specify a null user if you want per-machine products.";

	internal const string REPORT_NO_EVERYONE_SID = "Products cannot be installed for the Everyone user. Specify a null user if you want per-machine products.";

	internal const string REPORT_USER_REQUIRED = "For per-user installations, a user must be specified.";

	internal const string REPORT_CONTEXT_USER_MISMATCH = "User must be set if context is per-user otherwise user must be null.";

	internal const string REPORT_BAD_UI_FLAGS = "The requested user interface level or UI options are not valid.";

	internal const string REPORT_NO_REPAIR_MODE = "The repair mode must have some options specified.";

	internal const string REPORT_BAD_REPAIR_MODE = "The repair mode can only include 1 file repair option.";

	internal const string REPORT_INVALID_DB_HANDLE = "The database handle is invalid.";

	internal const string REPORT_INVALID_VIEW_HANDLE = "The view handle is invalid.";

	internal const string REPORT_INVALID_RECORD_HANDLE = "The record handle is invalid.";

	internal const string REPORT_INVALID_SESSION_HANDLE = "The installation session handle is invalid.";

	internal const string REPORT_FIELD_OUT_OF_BOUNDS = "The field number is greater than the number of fields in the record.";

	internal const string REPORT_LEVEL_UNUSED = "Install level is not used unless the install state is default. Set level to 0 if state is default.";

	/// <summary>
	/// Returns the status of the second native call when the first call succeeds or reports
	/// ERROR_MORE_DATA; otherwise it returns the first status. propertyValue is set only on full
	/// success.
	/// </summary>
	public static int GetProductInfo(Guid productCode, string propertyName, out string? propertyValue)
	{
		if (propertyName == null)
		{
			throw new ArgumentNullException("propertyName", "Property name cannot be null or blank.");
		}
		if (propertyName == "")
		{
			throw new ArgumentException("Property name cannot be null or blank.", "propertyName");
		}
		if (productCode == Guid.Empty)
		{
			throw new ArgumentException("A product code must be specified.", "productCode");
		}
		propertyValue = null;
		int len = 0;
		// The sizing call: a null buffer with len 0 makes msi.dll write the needed character count
		// into len.
		int num = MsiGetProductInfo(productCode.ToString("B"), propertyName, null, ref len);
		if (num == 0 || num == ERROR_MORE_DATA)
		{
			// The capacity takes the old len and len then grows by one for the terminator: a
			// 5-character value "1.2.3" gives capacity 5 and passes len 6.
			StringBuilder stringBuilder = new StringBuilder(len++);
			num = MsiGetProductInfo(productCode.ToString("B"), propertyName, stringBuilder, ref len);
			if (num == 0)
			{
				propertyValue = stringBuilder.ToString();
			}
		}
		return num;
	}

	/// <summary>
	/// Reads a property for one installation chosen by product, context and user. The context must
	/// be exactly one of Machine, UserManaged or UserUnmanaged, and a user must be given for both
	/// per-user contexts.
	/// </summary>
	public static int GetProductInfoEx(InstanceParameters installation, string propertyName, out string? propertyValue)
	{
		// A user given with the Machine context is cleared before validation, so the machine query
		// runs with a null SID and does not fail the user checks.
		if (installation.User != null && installation.Context == InstallContext.Machine)
		{
			installation.User = null;
		}
		if (propertyName == null)
		{
			throw new ArgumentNullException("propertyName", "Property name cannot be null or blank.");
		}
		if (propertyName == "")
		{
			throw new ArgumentException("Property name cannot be null or blank.", "propertyName");
		}
		if (installation.Product == Guid.Empty)
		{
			throw new ArgumentException("A product code must be specified.", "installation.Product");
		}
		// Combined flags are rejected: UserManaged | Machine (5) fails because it equals none of
		// the three single values.
		if (installation.Context != InstallContext.Machine && installation.Context != InstallContext.UserManaged && installation.Context != InstallContext.UserUnmanaged)
		{
			throw new ArgumentException("Only one of per-user managed, per-user unmanaged or per-machine contexts can be specified.", "installation.Context");
		}
		// The Everyone and LocalSystem SIDs are rejected because the messages direct callers to
		// use a null user for per-machine products.
		if (installation.User != null && installation.User.IsWellKnown(WellKnownSidType.WorldSid))
		{
			throw new ArgumentException("Products cannot be installed for the Everyone user. Specify a null user if you want per-machine products.", "installation.User");
		}
		if (installation.User != null && installation.User.IsWellKnown(WellKnownSidType.LocalSystemSid))
		{
			throw new ArgumentException("Products cannot be installed for the LocalSystem user. Specify a null user if you want per-machine products.", "installation.User");
		}
		if (installation.User == null && (installation.Context == InstallContext.UserManaged || installation.Context == InstallContext.UserUnmanaged))
		{
			throw new ArgumentException("For per-user installations, a user must be specified.", "installation.User");
		}
		propertyValue = null;
		string userSid = installation.User?.ToString();
		int len = 0;
		int num = MsiGetProductInfoEx(installation.Product.ToString("B"), userSid, (uint)installation.Context, propertyName, null, ref len);
		if (num == 0 || num == ERROR_MORE_DATA)
		{
			// Same sizing step as GetProductInfo: the capacity is the reported length and len
			// gains one for the terminator.
			StringBuilder stringBuilder = new StringBuilder(len++);
			num = MsiGetProductInfoEx(installation.Product.ToString("B"), userSid, (uint)installation.Context, propertyName, stringBuilder, ref len);
			if (num == 0)
			{
				propertyValue = stringBuilder.ToString();
			}
		}
		return num;
	}

	/// <summary>
	/// Returns the index-th installation that matches the filter. The enumeration ends when the
	/// native call returns a non-zero code such as ERROR_NO_MORE_ITEMS, and installed is then a
	/// default InstanceParameters.
	/// </summary>
	public static int EnumProductsEx(uint index, InstanceParameters filter, out InstanceParameters installed)
	{
		// Here the Machine context is compared exactly, so a user combined with a mixed context
		// such as Machine | UserManaged is kept.
		if (filter.User != null && filter.Context == InstallContext.Machine)
		{
			filter.User = null;
		}
		if (filter.User != null && filter.User.IsWellKnown(WellKnownSidType.LocalSystemSid))
		{
			throw new ArgumentException("Products cannot be installed for the LocalSystem user. Specify a null user if you want per-machine products.", "filter.User");
		}
		// Requires at least one of the three context bits; zero fails here.
		if ((filter.Context & InstallContext.All) == 0)
		{
			throw new ArgumentException("Installation context cannot be 'None'.", "filter.Context");
		}
		// Rejects any context with bits covered by this mask; the error text names the three
		// allowed contexts.
		if ((filter.Context & (InstallContext)4294967288u) != 0)
		{
			throw new ArgumentException("Only contexts allowed are any combination of per-user managed, per-user unmanaged and per-machine.", "filter.Context");
		}
		// Any per-user bit in the filter needs a user, even when Machine is also set.
		if (filter.User == null && (filter.Context & (InstallContext.UserManaged | InstallContext.UserUnmanaged)) != 0)
		{
			throw new ArgumentException("For per-user installations, a user must be specified.", "filter.User");
		}
		// An empty product GUID becomes null, which leaves the product unrestricted and enumerates
		// all products.
		string restrictProduct = ((filter.Product == Guid.Empty) ? null : filter.Product.ToString("B"));
		string restrictSid = filter.User?.ToString();
		IntPtr installContext = IntPtr.Zero;
		IntPtr len = IntPtr.Zero;
		try
		{
			StringBuilder productBuffer = new StringBuilder(GUIDLength);
			StringBuilder sidBuffer = new StringBuilder(SIDLength);
			// The native call writes the found context and the SID length through raw pointers, so
			// two ints are allocated in unmanaged memory and freed in the finally block, even if
			// parsing the results throws.
			installContext = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(int)));
			len = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(int)));
			// Tells msi.dll how many characters the SID buffer can take: capacity 70 gives a
			// written value of 71.
			System.Runtime.InteropServices.Marshal.WriteInt32(len, sidBuffer.Capacity + 1);
			int num = MsiEnumProductsEx(restrictProduct, restrictSid, (uint)filter.Context, index, productBuffer, installContext, sidBuffer, len);
			if (num == 0)
			{
				installed.Product = new Guid(productBuffer.ToString());
				// The int that msi.dll wrote is turned back into an InstallContext flag value.
				installed.Context = (InstallContext)Enum.ToObject(typeof(InstallContext), System.Runtime.InteropServices.Marshal.ReadInt32(installContext));
				// An empty SID buffer, as for per-machine installations, gives a null user.
				installed.User = ((sidBuffer.Length == 0) ? null : new SecurityIdentifier(sidBuffer.ToString()));
			}
			else
			{
				installed = new InstanceParameters();
			}
			return num;
		}
		finally
		{
			if (installContext != IntPtr.Zero)
			{
				System.Runtime.InteropServices.Marshal.FreeHGlobal(installContext);
			}
			if (len != IntPtr.Zero)
			{
				System.Runtime.InteropServices.Marshal.FreeHGlobal(len);
			}
		}
	}

	/// <summary>
	/// No argument checks here; the GUID is converted and passed through.
	/// </summary>
	public static int IsProductElevated(Guid productCode, out bool isElevated)
	{
		return MsiIsProductElevated(productCode.ToString("B"), out isElevated);
	}

	/// <summary>
	/// Returns the index-th installed product that shares the upgrade code; a failing status leaves
	/// installedProduct as Guid.Empty.
	/// </summary>
	public static int EnumRelatedProducts(uint index, Guid upgradeCodeFilter, out Guid installedProduct)
	{
		if (upgradeCodeFilter == Guid.Empty)
		{
			throw new ArgumentException("A product code must be specified.", "upgradeCodeFilter");
		}
		// Capacity of 38 characters, enough for one braced GUID string.
		StringBuilder stringBuilder = new StringBuilder(GUIDLength);
		int num = MsiEnumRelatedProducts(upgradeCodeFilter.ToString("B"), 0u, index, stringBuilder);
		installedProduct = ((num == 0) ? new Guid(stringBuilder.ToString()) : Guid.Empty);
		return num;
	}

	/// <summary>
	/// product is passed to msi.dll as given, with no GUID conversion; commandLine is not checked
	/// here.
	/// </summary>
	public static int InstallProduct(string product, string commandLine)
	{
		if (product == null)
		{
			throw new ArgumentNullException("product");
		}
		return MsiInstallProduct(product, commandLine);
	}

	/// <summary>
	/// Sets the internal UI level and returns the previous level and owner window. Options are
	/// checked against the base level first, and an ArgumentException is thrown before msi.dll is
	/// called if the pair is rejected.
	/// </summary>
	public static void SetInternalUI(InstallUILevel newUILevel, IntPtr newOwnerWindow, out InstallUILevel oldUILevel, out IntPtr oldOwnerWindow)
	{
		// Splits the value: for example Full | EndDialog (0x85) gives base level 5 and option bits
		// 0x80.
		int num = (int)newUILevel & 0xF;
		InstallUILevel installUILevel = newUILevel & InstallUILevel.OptionsMask;
		// NoChange (0) takes no options.
		if (num == 0 && (uint)installUILevel != 0)
		{
			throw new ArgumentException("The requested user interface level or UI options are not valid.", "newUILevel");
		}
		// Full, Reduced and Default accept no option or EndDialog alone; Basic (3) is not checked
		// at all.
		if (num == 5 && (uint)installUILevel != 0 && installUILevel != InstallUILevel.EndDialog)
		{
			throw new ArgumentException("The requested user interface level or UI options are not valid.", "newUILevel");
		}
		if (num == 4 && (uint)installUILevel != 0 && installUILevel != InstallUILevel.EndDialog)
		{
			throw new ArgumentException("The requested user interface level or UI options are not valid.", "newUILevel");
		}
		if (num == 1 && (uint)installUILevel != 0 && installUILevel != InstallUILevel.EndDialog)
		{
			throw new ArgumentException("The requested user interface level or UI options are not valid.", "newUILevel");
		}
		// For None (2), any option bits covered by either of the two masks make the value invalid.
		if (num == 2 && (uint)installUILevel != 0 && (installUILevel & (InstallUILevel)4294966911u) != 0)
		{
			throw new ArgumentException("The requested user interface level or UI options are not valid.", "newUILevel");
		}
		if (num == 2 && (uint)installUILevel != 0 && (installUILevel & (InstallUILevel)4294966847u) != 0)
		{
			throw new ArgumentException("The requested user interface level or UI options are not valid.", "newUILevel");
		}
		// newOwnerWindow is passed by reference, so after the call it holds the previous owner
		// window, and that is what oldOwnerWindow receives.
		oldUILevel = MsiSetInternalUI(newUILevel, ref newOwnerWindow);
		oldOwnerWindow = newOwnerWindow;
	}

	/// <summary>
	/// product is not checked for Guid.Empty here, unlike the other product methods.
	/// </summary>
	public static int ReinstallProduct(Guid product, ReinstallMode reinstallMode)
	{
		if (reinstallMode == ReinstallMode.None)
		{
			throw new ArgumentException("The repair mode must have some options specified.", "reinstallMode");
		}
		return MsiReinstallProduct(product.ToString("B"), reinstallMode);
	}

	/// <summary>
	/// Never returns a state that failed validation: InvalidArg becomes ERROR_INVALID_PARAMETER
	/// (87) with state left as NotInstalled, and every other result is cast straight to
	/// ProductState.
	/// </summary>
	public static int QueryProductState(Guid product, out ProductState state)
	{
		if (product == Guid.Empty)
		{
			throw new ArgumentException("A product code must be specified.", "product");
		}
		state = ProductState.NotInstalled;
		InstallState installState = MsiQueryProductState(product.ToString("B"));
		if (installState == InstallState.InvalidArg)
		{
			return ERROR_INVALID_PARAMETER;
		}
		// Values without a ProductState name, such as Source (4), are cast through unchanged.
		state = (ProductState)installState;
		return 0;
	}

	/// <summary>
	/// Queries the product first so that a product which is absent, or installed for another user,
	/// gives a feature state without calling MsiQueryFeatureState.
	/// </summary>
	public static int QueryFeatureState(string feature, Guid product, out FeatureState state)
	{
		if (string.IsNullOrEmpty(feature))
		{
			throw new ArgumentException("A feature name must be specified.", "feature");
		}
		state = FeatureState.Unknown;
		ProductState productState;
		// The status is passed through Utility.TranslateError, and productState is then used to
		// decide whether the feature query is needed.
		Utility.TranslateError(QueryProductState(product, out productState));
		if (productState == ProductState.NotInstalled || productState == ProductState.OtherUser)
		{
			// Uses the shared numbering: NotInstalled (-1) becomes FeatureState.Unknown and
			// OtherUser (2) becomes FeatureState.Absent.
			state = (FeatureState)productState;
			return 0;
		}
		InstallState installState = MsiQueryFeatureState(product.ToString("B"), feature);
		if (installState == InstallState.InvalidArg)
		{
			return ERROR_INVALID_PARAMETER;
		}
		state = (FeatureState)installState;
		return 0;
	}

	/// <summary>
	/// On success the caller receives the handle and must dispose it; on failure installation is
	/// null.
	/// </summary>
	public static int OpenProduct(Guid product, out MSIHandle installation)
	{
		if (product == Guid.Empty)
		{
			throw new ArgumentException("A product code must be specified.", "product");
		}
		int result = MsiOpenProduct(product.ToString("B"), out var databaseHandle);
		installation = ((result == 0) ? databaseHandle : null);
		return result;
	}

	/// <summary>
	/// Reads a property through an open product or session handle with the usual two-call sizing;
	/// on failure propertyValue stays an empty string and the status is returned.
	/// </summary>
	public static int GetProductProperty(MSIHandle database, string propertyName, out string propertyValue)
	{
		if (database == null)
		{
			throw new ArgumentNullException("database");
		}
		if (database.IsInvalid)
		{
			throw new ArgumentException("The database handle is invalid.", "database");
		}
		if (propertyName == null)
		{
			throw new ArgumentNullException("propertyName", "Property name cannot be null or blank.");
		}
		if (propertyName == "")
		{
			throw new ArgumentException("Property name cannot be null or blank.", "propertyName");
		}
		propertyValue = "";
		int len = 0;
		int num = MsiGetProductProperty(database, propertyName, null, ref len);
		if (num == ERROR_MORE_DATA || num == 0)
		{
			StringBuilder stringBuilder = new StringBuilder(len++);
			num = MsiGetProductProperty(database, propertyName, stringBuilder, ref len);
			if (num == 0)
			{
				propertyValue = stringBuilder.ToString();
			}
		}
		return num;
	}

	/// <summary>
	/// The status from MsiSetExternalUIRecord is not passed back to the caller. The delegate and
	/// context are forwarded, and the previous handler comes back through oldHandler.
	/// </summary>
	public static void SetExternalUIRecord(InstallUIRecordHandler handler, uint messageFilter, IntPtr context, out InstallUIRecordHandler oldHandler)
	{
		MsiSetExternalUIRecord(handler, messageFilter, context, out oldHandler);
	}

	/// <summary>
	/// level must be 0 unless state is Default: for example Local with level 3 throws, and Default
	/// with level 3 is passed to msi.dll.
	/// </summary>
	public static int ConfigureProduct(Guid product, int level, ConfigureState state)
	{
		if (product == Guid.Empty)
		{
			throw new ArgumentException("A product code must be specified.", "product");
		}
		if (state != ConfigureState.Default && level != 0)
		{
			throw new ArgumentException("Install level is not used unless the install state is default. Set level to 0 if state is default.", "level");
		}
		return MsiConfigureProduct(product.ToString("B"), level, state);
	}

	/// <summary>
	/// Applies the same level rule as ConfigureProduct and also requires a non-null command line,
	/// which may be empty.
	/// </summary>
	public static int ConfigureProductEx(Guid product, int level, ConfigureState state, string commandLine)
	{
		if (product == Guid.Empty)
		{
			throw new ArgumentException("A product code must be specified.", "product");
		}
		if (commandLine == null)
		{
			throw new ArgumentNullException("commandLine");
		}
		if (state != ConfigureState.Default && level != 0)
		{
			throw new ArgumentException("Install level is not used unless the install state is default. Set level to 0 if state is default.", "level");
		}
		return MsiConfigureProductEx(product.ToString("B"), level, state, commandLine);
	}

	/// <summary>
	/// Reads the state and path of a component. It returns 0 only when the state is one of the
	/// ComponentState names; otherwise it returns ERROR_INVALID_PARAMETER and leaves state as
	/// Unknown with location null.
	/// </summary>
	public static int LocateComponent(Guid component, out ComponentState state, out string? location)
	{
		if (component == Guid.Empty)
		{
			throw new ArgumentException("A product code must be specified.");
		}
		state = ComponentState.Unknown;
		location = null;
		int len = 0;
		// The first call uses an empty buffer and len 0, so any non-empty path leads to MoreData
		// and the needed length.
		StringBuilder stringBuilder = new StringBuilder(0);
		InstallState installState = MsiLocateComponent(component.ToString("B"), stringBuilder, ref len);
		if (installState == InstallState.MoreData)
		{
			// Setting Length pads the builder with null characters to the needed size, and len
			// gains one for the terminator before the retry.
			stringBuilder.Length = len++;
			installState = MsiLocateComponent(component.ToString("B"), stringBuilder, ref len);
		}
		// Any other value, such as MoreData (-3) or InvalidArg (-2), is rejected here; for example
		// Local (3) passes and its path is returned.
		if (Enum.IsDefined(typeof(ComponentState), (ComponentState)installState))
		{
			state = (ComponentState)installState;
			location = stringBuilder.ToString();
			return 0;
		}
		return ERROR_INVALID_PARAMETER;
	}

	/// <summary>
	/// A null logFile is passed on to msi.dll, but an empty string throws. The status from
	/// MsiEnableLog is not returned.
	/// </summary>
	public static void EnableLog(LogMode mode, string logFile, LogAttributes attributes)
	{
		if (logFile == "")
		{
			throw new ArgumentException("A file path must be specified.", "logFile");
		}
		MsiEnableLog(mode, logFile, attributes);
	}

	/// <summary>
	/// Gets the database handle for an installation session; an invalid result is turned into null,
	/// and the thread's last Win32 error is returned.
	/// </summary>
	public static int GetActiveDatabase(MSIHandle installation, out MSIHandle database)
	{
		if (installation == null)
		{
			throw new ArgumentNullException("installation");
		}
		if (installation.IsInvalid)
		{
			throw new ArgumentException("The database handle is invalid.", "installation");
		}
		database = MsiGetActiveDatabase(installation);
		if (database.IsInvalid)
		{
			database = null;
			return System.Runtime.InteropServices.Marshal.GetLastWin32Error();
		}
		return 0;
	}

	/// <summary>
	/// Only a null path is rejected here; msi.dll checks the path itself. On failure handle is
	/// null.
	/// </summary>
	public static int OpenDatabase(string databasePath, DatabaseOpenMode mode, out MSIHandle handle)
	{
		if (databasePath == null)
		{
			throw new ArgumentNullException("databasePath");
		}
		// The mode travels as a small integer in the pointer argument: Create (3) becomes IntPtr
		// 3.
		IntPtr persist = new IntPtr((int)mode);
		int result = MsiOpenDatabase(databasePath, persist, out var databaseHandle);
		handle = ((result == 0) ? databaseHandle : null);
		return result;
	}

	/// <summary>
	/// Prepares an SQL query on an open database; the caller owns the returned view, and on failure
	/// view is null.
	/// </summary>
	public static int DatabaseOpenView(MSIHandle database, string SQLQuery, out MSIHandle view)
	{
		if (SQLQuery == null)
		{
			throw new ArgumentNullException("SQLQuery");
		}
		if (SQLQuery == "")
		{
			throw new ArgumentException("An SQL statement must be specified.", "SQLQuery");
		}
		if (database == null)
		{
			throw new ArgumentNullException("database");
		}
		if (database.IsInvalid)
		{
			throw new ArgumentException("The database handle is invalid.", "database");
		}
		int result = MsiDatabaseOpenView(database, SQLQuery, out var viewHandle);
		view = ((result == 0) ? viewHandle : null);
		return result;
	}

	/// <summary>
	/// Runs a prepared view with no parameter record: the zero-handle wrapper is marshalled as a
	/// null handle.
	/// </summary>
	public static int ViewExecute(MSIHandle view)
	{
		if (view == null)
		{
			throw new ArgumentNullException("view");
		}
		if (view.IsInvalid)
		{
			throw new ArgumentException("The view handle is invalid.", "view");
		}
		return MsiViewExecute(view, new MSIHandle(IntPtr.Zero));
	}

	/// <summary>
	/// Returns the next result row. When the status is non-zero, or the status is zero but the
	/// handle is invalid, nextRecord is null; the caller owns any record returned.
	/// </summary>
	public static int ViewFetch(MSIHandle view, out MSIHandle nextRecord)
	{
		if (view == null)
		{
			throw new ArgumentNullException("view");
		}
		if (view.IsInvalid)
		{
			throw new ArgumentException("The view handle is invalid.", "view");
		}
		int result = MsiViewFetch(view, out var recordHandle);
		nextRecord = ((result == 0 && !recordHandle.IsInvalid) ? recordHandle : null);
		return result;
	}

	/// <summary>
	/// Ends the query on an executed view; closing the handle itself is left to MSIHandle disposal.
	/// </summary>
	public static int ViewClose(MSIHandle view)
	{
		if (view == null)
		{
			throw new ArgumentNullException("view");
		}
		if (view.IsInvalid)
		{
			throw new ArgumentException("The view handle is invalid.", "view");
		}
		return MsiViewClose(view);
	}

	/// <summary>
	/// Gives null in place of an invalid handle, so callers check for null rather than for
	/// IsInvalid.
	/// </summary>
	public static MSIHandle GetLastErrorRecord()
	{
		MSIHandle mSIHandle = MsiGetLastErrorRecord();
		if (!mSIHandle.IsInvalid)
		{
			return mSIHandle;
		}
		return null;
	}

	public static int RecordGetFieldCount(MSIHandle record)
	{
		if (record == null)
		{
			throw new ArgumentNullException("record");
		}
		if (record.IsInvalid)
		{
			throw new ArgumentException("The record handle is invalid.", "record");
		}
		return MsiRecordGetFieldCount(record);
	}

	/// <summary>
	/// The ushort parameter caps the field count at 65535 before it widens to the native uint; a
	/// failed creation gives null.
	/// </summary>
	public static MSIHandle CreateRecord(ushort fieldCount)
	{
		MSIHandle mSIHandle = MsiCreateRecord(fieldCount);
		if (!mSIHandle.IsInvalid)
		{
			return mSIHandle;
		}
		return null;
	}

	/// <summary>
	/// Fields are numbered from 1, and field 0 is also accepted; a number greater than the record's
	/// field count throws before msi.dll is called.
	/// </summary>
	public static bool RecordIsNull(MSIHandle record, ushort fieldNumber)
	{
		if (record == null)
		{
			throw new ArgumentNullException("record");
		}
		if (record.IsInvalid)
		{
			throw new ArgumentException("The record handle is invalid.", "record");
		}
		if (fieldNumber > MsiRecordGetFieldCount(record))
		{
			throw new ArgumentException("The field number is greater than the number of fields in the record.", "fieldNumber");
		}
		return MsiRecordIsNull(record, fieldNumber);
	}

	/// <summary>
	/// Reads one field as a string with two calls; fieldString stays null unless the second call
	/// succeeds.
	/// </summary>
	public static int RecordGetString(MSIHandle record, ushort fieldNumber, out string? fieldString)
	{
		if (record == null)
		{
			throw new ArgumentNullException("record");
		}
		if (record.IsInvalid)
		{
			throw new ArgumentException("The record handle is invalid.", "record");
		}
		if (fieldNumber > MsiRecordGetFieldCount(record))
		{
			throw new ArgumentException("The field number is greater than the number of fields in the record.", "fieldNumber");
		}
		fieldString = null;
		// The first call passes len 0, so msi.dll has no room to write and reports ERROR_MORE_DATA
		// with the needed length for a non-empty field; any other status is returned as it is.
		StringBuilder stringBuilder = new StringBuilder("x");
		int len = 0;
		int num = MsiRecordGetString(record, fieldNumber, stringBuilder, ref len);
		if (num != ERROR_MORE_DATA)
		{
			return num;
		}
		// Padding the builder to len characters and adding one to len leaves room for the
		// terminator: a 4-character field gives Length 4 and len 5.
		stringBuilder.Length = len++;
		num = MsiRecordGetString(record, fieldNumber, stringBuilder, ref len);
		if (num == 0)
		{
			fieldString = stringBuilder.ToString();
		}
		return num;
	}

	/// <summary>
	/// A null value is stored as an empty string; field numbers above the field count throw.
	/// </summary>
	public static int RecordSetString(MSIHandle record, ushort fieldNumber, string? fieldValue)
	{
		if (record == null)
		{
			throw new ArgumentNullException("record");
		}
		if (record.IsInvalid)
		{
			throw new ArgumentException("The record handle is invalid.", "record");
		}
		if (fieldNumber > MsiRecordGetFieldCount(record))
		{
			throw new ArgumentException("The field number is greater than the number of fields in the record.", "fieldNumber");
		}
		if (fieldValue == null)
		{
			fieldValue = "";
		}
		return MsiRecordSetString(record, fieldNumber, fieldValue);
	}

	/// <summary>
	/// Expands a record's format template, either without a session or against an installer
	/// session. The session may be null, but a non-null invalid session handle throws.
	/// </summary>
	public static int FormatRecord(MSIHandle? session, MSIHandle record, out string? expandedField)
	{
		if (session != null && session.IsInvalid)
		{
			throw new ArgumentException("The installation session handle is invalid.", "session");
		}
		if (record == null)
		{
			throw new ArgumentNullException("record");
		}
		if (record.IsInvalid)
		{
			throw new ArgumentException("The record handle is invalid.", "record");
		}
		expandedField = null;
		// A null session is replaced with a zero handle, which msi.dll receives as no session.
		MSIHandle sessionHandle = ((session == null) ? new MSIHandle(IntPtr.Zero) : session);
		StringBuilder stringBuilder = new StringBuilder(0);
		int len = 0;
		int num = MsiFormatRecord(sessionHandle, record, stringBuilder, ref len);
		if (num != ERROR_MORE_DATA)
		{
			return num;
		}
		// Same sizing as RecordGetString, written as two steps: Length takes the reported count,
		// then len gains one for the terminator.
		stringBuilder.Length = len;
		len++;
		num = MsiFormatRecord(sessionHandle, record, stringBuilder, ref len);
		if (num == 0)
		{
			expandedField = stringBuilder.ToString();
		}
		return num;
	}
}
