using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Drarovex.Chainer.Customisation;
using Drarovex.Common;
using Drarovex.Msi;

namespace Drarovex.Chainer.Packages
{
	/// <summary>
	/// An installer packet that uses MSI for installs, modifications and removals.
	/// </summary>
	internal class MsiPackage : InstallerPackage
	{
		/// <summary>
		/// Creates a package from an MSI file, reading its product code, upgrade code and version.
		/// </summary>
		/// <exception cref="Drarovex.Msi.MSIException">
		/// If a required property is missing from the MSI or cannot be read.
		/// </exception>
		internal MsiPackage( string name, bool isTracked, TokenString pathToPackage, bool removeAll )
			: base( name, pathToPackage )
		{
			// Tracked packages and packages removed in any version are found by upgrade code
			// rather than product code, so the upgrade code must be read before anything else
			// here.
			Trace.WriteLine( "In MSIPackage.MSIPackage" );

			isPackageTracked = isTracked;
			RemoveAnyVersion = removeAll;
			MSIUIInstance = new MSIUI( new System.Windows.Forms.MethodInvoker( Cancel ) );

			var packagePath = new PathString( pathToPackage.Expand( ) );

			// Tracked packages and packages removed in any version are identified by their upgrade code.
			if ( isTracked || removeAll )
			{
				// An empty string means the Property table had no UpgradeCode row; a malformed
				// value would instead make the Guid constructor throw a FormatException.
				string upgradeCodeValue = ExtractPropertyValue( packagePath, "UpgradeCode" );
				if ( upgradeCodeValue == "" )
				{
					throw new MSIException( string.Format( REPORT_NO_UPGRADE_CODE, packagePath ) );
				}
				upgradeCode = new Guid( upgradeCodeValue );
			}
			else
			{
				upgradeCode = Guid.Empty;
			}

			// A missing ProductCode gives an empty string, which makes the Guid constructor throw
			// a FormatException before the empty check is reached; the check only catches an
			// explicit all-zero guid.
			productCodeGuid = new Guid( ExtractPropertyValue( packagePath, "ProductCode" ) );
			if ( productCodeGuid == Guid.Empty )
			{
				throw new MSIException( string.Format( REPORT_NO_PRODUCT_CODE, packagePath ) );
			}

			string versionValue = ExtractPropertyValue( packagePath, "ProductVersion" );
			if ( versionValue == "" )
			{
				throw new MSIException( string.Format( REPORT_NO_PRODUCT_VERSION, packagePath ) );
			}

			// Only the first three parts of the version count for MSI.
			productVersion = new Version( versionValue );
			productVersion = new Version( productVersion.Major, productVersion.Minor, productVersion.Build );

			Trace.Assert( productVersion != null && productCodeGuid != Guid.Empty,
				"productVersion != null && productCodeGuid != Guid.Empty" );

			Trace.WriteLine( "Out MSIPackage.MSIPackage" );
		}

		/// <summary>
		/// Creates a package for an installed product known only by its product code or upgrade code.
		/// </summary>
		/// <exception cref="ArgumentException">
		/// If the identifying guid is empty.
		/// </exception>
		internal MsiPackage( string name, bool isTracked, Guid identifyingGuid, bool removeAll )
			: base( name, new TokenString( DUMMY_PACKAGE_PATH.ToString( ) ) )
		{
			Trace.WriteLine( "In MSIPackage.MSIPackage" );

			if ( identifyingGuid == Guid.Empty )
			{
				throw new ArgumentException( "MSIPackage guid cannot be empty." );
			}

			isPackageTracked = isTracked;
			RemoveAnyVersion = removeAll;
			// The cancel delegate lets the MSI UI handler stop a running install when the step is
			// cancelled.
			MSIUIInstance = new MSIUI( new System.Windows.Forms.MethodInvoker( Cancel ) );

			// Without an MSI file no version is known, so productVersion stays null and every
			// lookup of the installed product goes through the guid given here.
			if ( isTracked || removeAll )
			{
				productCodeGuid = Guid.Empty;
				upgradeCode = identifyingGuid;
			}
			else
			{
				productCodeGuid = identifyingGuid;
				upgradeCode = Guid.Empty;
			}
			productVersion = null;

			// A package that is tracked or built with removeAll stores its guid as an upgrade
			// code; any other package stores it as a product code.
			Trace.Assert( productVersion == null &&
				( ( ( isPackageTracked || RemoveAnyVersion ) && upgradeCode != Guid.Empty && productCodeGuid == Guid.Empty ) ||
				  ( !( isPackageTracked || RemoveAnyVersion ) && upgradeCode == Guid.Empty && productCodeGuid != Guid.Empty ) ),
				"productVersion == null &&\r\n\t\t\t\t\t\t  (((isPackageTracked || RemoveAnyVersion) && upgradeCode != Guid.Empty && productCodeGuid == Guid.Empty) ||\r\n\t\t\t\t\t\t   (!(isPackageTracked || RemoveAnyVersion) && upgradeCode == Guid.Empty && productCodeGuid != Guid.Empty))" );

			Trace.WriteLine( "Out MSIPackage.MSIPackage" );
		}

		/// <summary>
		/// Installs the product included in the Msi file.
		/// </summary>
		/// <exception cref="PackageException">
		/// If the MSI cannot be installed.
		/// </exception>
		/// <exception cref="Drarovex.Msi.MSIException">
		/// If MSI information cannot be read.
		/// </exception>
		internal override void Install( )
		{
			Trace.WriteLine( "In MSIPackage.Install" );

			Program.Logger.Log.Info( string.Format( REPORT_INSTALLING_PACKAGE, Name ) );

			// The properties are copied so that the REBOOT and FROMCHAINER entries added later
			// never reach the InstallationProperties dictionary.
			var properties = new Dictionary<string, TokenString>( InstallationProperties );

			// Check for different installation scenarios: new installation, reinstallation, version update?

			var patchInstall = IsPatchInstallation(properties);
			var installedVersion = InstalledVersion();

			opResult = TaskResult.Success;

			// Nothing is run when the same version is already installed with every requested
			// feature in place; the usage registration is still recorded so that removing this
			// suite later stays consistent.
			if (!patchInstall && FeatureStatesMatchSelection(properties) && installedVersion != null && installedVersion == productVersion)
			{
				Program.Logger.Log.Info( string.Format( REPORT_ALREADY_INSTALLED, Name ) );
				if (isPackageTracked)
				{
					if (!Program.Tracker.IsPackageRegisteredAnywhere(upgradeCode))
					{
						// A phantom registration stands for a user of the product that existed
						// before any suite registered it, so Remove will keep the product when
						// this suite is removed.
						Program.Tracker.PhantomRegister(upgradeCode);
					}
					Program.Tracker.Register(upgradeCode);
				}
			}
			else if (!patchInstall && installedVersion != null && installedVersion > productVersion)
			{
				if (FeatureStatesMatchSelection(properties))
				{
					Program.Logger.Log.Info(string.Format(REPORT_HIGHER_VERSION_INSTALLED, Name, installedVersion));
					if (isPackageTracked)
					{
						if (!Program.Tracker.IsPackageRegisteredAnywhere(upgradeCode))
						{
							Program.Tracker.PhantomRegister(upgradeCode);
						}
						Program.Tracker.Register(upgradeCode);
					}
				}
				else
				{
					opResult = new TaskResult(new Error(string.Format(REPORT_HIGHER_VERSION_FEATURES_MISMATCH,
						 Name, installedVersion)));
				}
			}
			else
			// So one of four things -- the MSI is patch, or else it is new installation, upgrade or change.
			{
				if (patchInstall)
				{
					Program.Logger.Log.Info(string.Format(REPORT_PATCH_REINSTALL, Name));
				}
				else
				{
					if (installedVersion == null)
					{
						Program.Logger.Log.Info(string.Format(REPORT_NEW_INSTALL, Name));
					}
					else
					{
						if (installedVersion < productVersion)
						{
							Program.Logger.Log.Info(string.Format(REPORT_UPGRADE_INSTALL, Name));
						}
						else
						{
							Program.Logger.Log.Info(string.Format(REPORT_FEATURE_CHANGE, Name));
						}
					}
				}
				// This must be worked out before installing. Afterwards the product is always
				// present, and an existing prior install could no longer be told apart.
				var registerPhantom = ((isPackageTracked) && (installedVersion != null)
										&& (!Program.Tracker.IsPackageRegisteredAnywhere(upgradeCode)));

				PerformInstallation(properties);

				// Registration happens only after success, so a failed or cancelled install leaves
				// the tracker unchanged.
				if (opResult.Succeeded && isPackageTracked)
				{
					if (registerPhantom)
					{
						Program.Tracker.PhantomRegister(upgradeCode);
					}
					Program.Tracker.Register(upgradeCode);
				}
			}
			Trace.WriteLine( "Out MSIPackage.Install" );
		}

		private void PerformInstallation(IDictionary<string, TokenString> properties)
		{
			Trace.WriteLine("In MSIPackage.PerformInstallation");

			// REBOOT=R suppresses reboots during the installation, so the suite keeps control of
			// the sequence; a needed reboot comes back as a result code instead.
			properties[ "REBOOT" ] = new TokenString( "R" );	// Don't perform any reboots

			// A FROMCHAINER value supplied by the caller wins over the built-in one.
			if ( !properties.ContainsKey ("FROMCHAINER") )
			{
				// Supply the release number; this may or may not exist in the MSI already
				properties.Add( "FROMCHAINER", new TokenString( "16309" ) );
			}

			try
			{
				Program.Logger.StartMSILog(MakeLogFileName("Install"));

				var result = API.InstallProduct((ExpandedPackageSourcePath).ToString(), MakePropertyString(properties));

				opResult = GetOperationResult(result, REPORT_SUCCESSFUL_INSTALLATION, REPORT_INSTALL_ERROR, REPORT_SUCCESSFUL_INSTALLATION_REBOOT);
			}
			finally
			{
				// The MSI log is stopped even when InstallProduct throws, so the next package can
				// start its own log.
				Program.Logger.StopMSILog();

				Trace.WriteLine("Out MSIPackage.PerformInstallation");
			}
		}

		private TaskResult GetOperationResult(int result, string logSuccess, string logError, string logReboot)
		{
			switch (result)
			{
				case ERROR_SUCCESS:
					Program.Logger.Log.Info(string.Format(logSuccess, Name));
					return TaskResult.Success;

				// 1641 and 3010 both mean the operation succeeded but needs a reboot; they are
				// reported as an ignorable result rather than as failures.
				case ERROR_SUCCESS_REBOOT_INITIATED:	// fall through
				case ERROR_SUCCESS_REBOOT_REQUIRED:
					Program.Logger.Log.Info(string.Format(logReboot, Name));
					// Treat reboot as a trivial success.
					return new TaskResult(TaskResultTypes.Ignorable, true);

				// 1602, 2322 and 2367 all mean the user cancelled, so they map to Cancel and not
				// to an error.
				case ERROR_INSTALL_USEREXIT:	// fall through
				case MSI_ERROR_USER_CANCELLED:	// fall through
				case MSI_ERROR_USER_ABORT:
					return TaskResult.Cancel;

				default:
					// Any other code is treated as a failure, and its Win32 message text is
					// included in the report.
					return new TaskResult(new Error(result, string.Format(
						logError, Name, new Win32Exception(result).Message)));
			}
		}

		/// <summary>
		/// Removes the installation described in the Msi file.
		/// </summary>
		/// <exception cref="PackageException">
		/// If the installation cannot be removed.
		/// </exception>
		/// <exception cref="Drarovex.Msi.MSIException">
		/// If MSI information cannot be read.
		/// </exception>
		internal override void Remove( )
		{
			Trace.WriteLine( "In MSIPackage.Remove" );		
			Program.Logger.Log.Info( string.Format( REPORT_REMOVING_PACKAGE, Name ) );
			var installedVersion = InstalledVersion();
			opResult = TaskResult.Success;
			// First consider a non-tracked package.
			if ( !isPackageTracked )	// Easy.
			{
				if ( installedVersion == null )	// No product installed, nothing to do
				{
					Program.Logger.Log.Info( string.Format( REPORT_NOT_PRESENT, Name ) );
				}
				else // Installed product, just uninstall it
				{
					Program.Logger.Log.Info( string.Format( REPORT_NORMAL_REMOVAL, Name ) );
					PerformRemoval( );
				}
			}
			else	// Now consider a tracked package.
			{
				// A tracked package that has no registration for this suite is only removed when
				// no other suite uses it and it has no phantom registration.
				if ( !Program.Tracker.IsPackageRegisteredInSuite( upgradeCode ) )	// Cannot find usage of product; suspect a problem
				{
					Program.Logger.Log.Warn( string.Format( REPORT_MISSING_PACKAGE_REGISTRATION, Name ) );
					if ( Program.Tracker.IsPackageRegisteredForAnyOtherSuite( upgradeCode ) )
					{
						Program.Logger.Log.Info( string.Format( REPORT_RETAINING_REGISTERED_PACKAGE, Name ) );
					}
					else if ( Program.Tracker.IsPackagePhantomRegistered( upgradeCode ) )
					{
						Program.Logger.Log.Info( string.Format( REPORT_RETAINING_REGISTERED_PACKAGE, Name ) );
						// The phantom registration is used up here, but the product is kept
						// because it existed before tracking began.
						Program.Tracker.PhantomDeregister( upgradeCode );
					}
					else
					{
						Program.Logger.Log.Info( string.Format( REPORT_REMOVING_UNREGISTERED_PACKAGE, Name ) );
						// If the product is already gone, only the log entry is written and the
						// result stays Success.
						if ( installedVersion != null )
						{
							PerformRemoval( );
						}
					}
				}
				else 	// Normal assumptions hold
				{
					if ( installedVersion == null )	// Should have a MSI installed, but does not; very bad
					{
						Program.Logger.Log.Warn( string.Format( REPORT_MISSING_REGISTERED_PACKAGE, Name ) );
						// The product is already absent, so only the tracker entries are cleared.
						// The phantom entry is kept while another suite still holds a
						// registration.
						Program.Tracker.Deregister( upgradeCode );
						if ( Program.Tracker.IsPackagePhantomRegistered( upgradeCode ) && !Program.Tracker.IsPackageRegisteredForAnyOtherSuite( upgradeCode ) )
						{
							Program.Tracker.PhantomDeregister( upgradeCode );
						}
					}
					else if ( Program.Tracker.IsPackageRegisteredForAnyOtherSuite( upgradeCode ) )	// In use elsewhere
					{
						Program.Logger.Log.Info( string.Format( REPORT_PACKAGE_IN_USE, Name ) );
						// Only this suite's registration is dropped; the product stays installed
						// for the other suites that use it.
						Program.Tracker.Deregister( upgradeCode );
					}
					else if ( Program.Tracker.IsPackagePhantomRegistered( upgradeCode ) )	// In use elsewhere
					{
						Program.Logger.Log.Info( string.Format( REPORT_PACKAGE_IN_PHANTOM_USE, Name ) );
						Program.Tracker.Deregister( upgradeCode );
						Program.Tracker.PhantomDeregister(upgradeCode);
					}
					else	// Safe to remove; only uses of this installer are from this removal
					{
						Program.Logger.Log.Info( string.Format( REPORT_NO_REGISTRATIONS_SO_REMOVE, Name ) );

						PerformRemoval( );
						// The registration is dropped only after a successful removal, including
						// one that needs a reboot. A failed result keeps the registration, so
						// the product is still counted as in use.
						if ( opResult.Succeeded )
						{
							Program.Tracker.Deregister( upgradeCode );
						}
					}
				}
			}

			Trace.WriteLine( "Out MSIPackage.Remove" );
		}

		private void PerformRemoval( )
		{
			Trace.WriteLine( "In MSIPackage.PerformRemoval" );

			// Start with the removal properties

			Dictionary<string, TokenString>	properties = new Dictionary<string, TokenString>( RemovalProperties );

			// Copying RemovalProperties keeps these forced values out of the configured
			// dictionary.
			properties[ "REBOOT" ] = new TokenString( "R" );	// Don't perform any reboots

			// Unless a caller's REMOVE value says otherwise, REMOVE=ALL uninstalls the whole
			// product.
			if ( !properties.ContainsKey( "REMOVE" ) )
			{
				// Instruct the Msi to remove the product
				properties.Add( "REMOVE", new TokenString( "ALL" ) );
			}
			if ( !properties.ContainsKey( "FROMCHAINER" ) )
			{
				// Supply the release number; this may or may not exist in the Msi already
				properties.Add( "FROMCHAINER", new TokenString( "16309" ) );
			}

			try
			{
				Program.Logger.StartMSILog( MakeLogFileName( "Remove" ) );

				// The product code of the installed instance is used, not the one in the MSI file,
				// so a different installed version of the same family is the one removed.
				int result = API.ConfigureProductEx( InstalledProductCode( ), 0, API.ConfigureState.Absent, MakePropertyString( properties ) );

				opResult = GetOperationResult(result, REPORT_SUCCESSFUL_REMOVAL, REPORT_REMOVE_ERROR, REPORT_SUCCESSFUL_REMOVAL_REBOOT);
			}
			finally
			{
				Program.Logger.StopMSILog( );

				Trace.WriteLine( "Out MSIPackage.PerformRemoval" );
			}
		}

		/// <summary>
		/// Executes the installer with reinstall instructions and installation options (properties).
		/// </summary>
		/// <exception cref="PackageException">
		/// If the product cannot be repaired.
		/// </exception>
		/// <exception cref="Drarovex.Msi.MSIException">
		/// If package information cannot be read.
		/// </exception>
		internal override void Repair( )
		{
			Trace.WriteLine( "In MSIPackage.Repair" );
			Program.Logger.Log.Info( string.Format( REPORT_REPAIRING_PACKAGE, Name ) );

			opResult = TaskResult.Success;

			// Before repairing, toe the tracking line to ensure continuity from this pass.
			if ( isPackageTracked )
			{
				// Registering comes before the repair, so the usage record exists even if the
				// repair fails or the product is missing.
				Program.Tracker.Register( upgradeCode );
			}

			// Check the product does exist

			if ( InstalledVersion( ) == null )
			{
				Program.Logger.Log.Info( string.Format( REPORT_NOT_PRESENT, Name ) );
			}
			else
			{
				try
				{
					// Execute the Msi repair process
					Program.Logger.StartMSILog( MakeLogFileName( "Repair" ) );
					var result = API.ReinstallProduct( InstalledProductCode( ), RepairOptions );

					opResult = GetOperationResult(result, REPORT_SUCCESSFUL_REPAIR, REPORT_REPAIR_ERROR, REPORT_SUCCESSFUL_REPAIR_REBOOT);
				}
				finally
				{
					Program.Logger.StopMSILog( );
				}
			}

			Trace.WriteLine( "Out MSIPackage.Repair" );
		}

		/// <summary>
		/// The default reinstalls machine data, user data, shortcuts and files.
		/// </summary>
		public API.ReinstallMode RepairOptions { get; internal set; } = API.ReinstallMode.MachineData | API.ReinstallMode.UserData |
												  API.ReinstallMode.Shortcut | API.ReinstallMode.FileReplace;

		// Reports whether a product is installed or not.
		/// <summary>
		/// Checks to see if the described product is installed on this machine.
		/// </summary>
		/// <returns>
		/// True if this product is installed, false otherwise. null if it is not possible to determine this.
		/// </returns>
		/// <exception cref="PackageException">
		/// If the installed status cannot be checked.
		/// </exception>
		/// <exception cref="Drarovex.Msi.MSIException">
		/// If MSI information cannot be read.
		/// </exception>
		public override Nullable<bool> IsInstalled( )
		{
			Trace.WriteLine( "MSIPackage.IsInstalled" );

			// Without a known product code (a guid-only tracked package) no answer is given, and
			// null is returned.
			if ( productCodeGuid == Guid.Empty )
			{
				return null;
			}

			// Just find out the state of the given product code, if we know it.
			API.ProductState state;
			Utility.TranslateError( API.QueryProductState( productCodeGuid, out state ) );

			// An advertised product counts as installed, even though its files may not be on the
			// machine yet.
			return state == API.ProductState.Advertised || state == API.ProductState.Installed;
		}


		/// <summary>
		/// Gets the install path of an installed installer.
		/// </summary>
		/// <value>
		/// The install path if valid; null otherwise.
		/// </value>
		/// <exception cref="PackageException">
		/// If the install path cannot be found.
		/// </exception>
		/// <exception cref="Drarovex.Msi.MSIException">
		/// If MSI information cannot be read.
		/// </exception>
		public override PathString InstallPath
		{
			get 
			{
				Trace.WriteLine( "In MSIPackage.InstallPath.get" );



				API.ProductState state;

				Utility.TranslateError( API.QueryProductState( InstalledProductCode( ), out state ) );
				// Only a locally installed product has an install location; an advertised or
				// absent product gives null.
				if ( state != API.ProductState.Installed )
				{
					return null;
				}

				string installLocation;
				Utility.TranslateError( API.GetProductInfo( InstalledProductCode( ), "InstallLocation" , out installLocation ) );
 					 
				Trace.WriteLine( "Out MSIPackage.InstallPath.get" );

				if ( string.IsNullOrEmpty( installLocation ) )
				{
					return null;
				}
				else
				{
					return new PathString( installLocation );
				}
			}
		}

		internal override PackageUI UI
		{
			get
			{
				return MSIUIInstance;
			}
		}

		/// <summary>
		/// Cancel is forwarded to the MSI UI handler, which stops the running MSI operation.
		/// </summary>
		protected override void Cancel( )
		{
			MSIUIInstance.CancelMSI( );
		}

		/// <summary>
		/// Retrieves the properties used for the install.
		/// </summary>
		/// <exception cref="ArgumentNullException">
		/// If set to null.
		/// </exception>
		public IDictionary<string, TokenString> InstallationProperties
		{
			get { return installProperties; }
			internal set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}
				installProperties = value;
			}
		}

		/// <summary>
		/// Retrieves the properties used for the removal.
		/// </summary>
		/// <exception cref="ArgumentNullException">
		/// If set to null.
		/// </exception>
		public IDictionary<string, TokenString> RemovalProperties
		{
			get { return removeProperties; }
			internal set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}
				removeProperties = value;
			}
		}

		/// <summary>
		/// Outupts the name of the package used for the installer together with the install properties
		/// and the remove properties.
		/// </summary>
		/// <returns>A string that represents the MSI Pacakge.</returns>
		public override string ToString()
		{
			var result = new StringBuilder();

			result.AppendLine(GetType().FullName);
			result.AppendLine("Base: " + base.ToString());
			result.AppendLine("Product code: " + productCodeGuid);
			result.AppendLine("Upgrade code/Package ID: " + upgradeCode);
			result.AppendLine("Product version: " + (productVersion == null ? "unknown" : productVersion.ToString()));
			result.AppendLine("Is tracked: " + isPackageTracked);
			result.AppendLine("Reinstall flags: " + RepairOptions);
			result.AppendLine("Installation properties:");
			foreach (var pair in InstallationProperties)
			{
				result.AppendLine(pair.ToString());
			}
			result.AppendLine("Removal properties:");
			foreach (var pair in RemovalProperties)
			{
				result.AppendLine(pair.ToString());
			}
			return result.ToString().Trim();
		}

		/// <summary>
		/// Used when installing this MSI as an MSP.
		/// </summary>
		/// <param name="properties">
		/// The installation properties being used.
		/// </param>
		/// <returns>
		/// True if a non-empty PATCH property is given, false otherwise.
		/// </returns>
		private bool IsPatchInstallation(IDictionary<string, TokenString> properties)
		{
			Trace.WriteLine("MSIPackage.IsPatchInstallation");

			TokenString patchValue = null;
			if(properties.ContainsKey("PATCH"))
			{
				patchValue = properties["PATCH"];
			}
			// A PATCH property that is blank, empty, or expands to an empty string does not count
			// as a patch install.
			if (patchValue == null || patchValue.IsBlank || patchValue.IsEmpty || string.IsNullOrEmpty(patchValue.Expand()))
			{
				return (false);
			}
			return (true);
		}

		/// <summary>
		/// Returns true when every ADDLOCAL feature is already local and every REMOVE feature is
		/// absent or unknown. Features are split on commas with no trimming, so "A, B" looks up the
		/// name " B".
		/// </summary>
		private bool FeatureStatesMatchSelection(IDictionary<string, TokenString> properties)
		{
			Trace.WriteLine("MSIPackage.FeatureStatesMatchSelection");

			TokenString featuresMandatedInstall = null;
			if (properties.ContainsKey("ADDLOCAL"))
			{
				featuresMandatedInstall = properties["ADDLOCAL"];
			}

			TokenString featuresMandatedRemove = null;
			if (properties.ContainsKey("REMOVE"))
			{
				featuresMandatedRemove = properties["REMOVE"];
			}


			if (featuresMandatedRemove == null && featuresMandatedInstall == null)
			{
				return true;
			}

			var installedCode = InstalledProductCode();
			var featureProductCode = installedCode != Guid.Empty ? installedCode : productCodeGuid;
			if (featuresMandatedInstall != null && !featuresMandatedInstall.IsBlank && !featuresMandatedInstall.IsEmpty && !string.IsNullOrEmpty(featuresMandatedInstall.Expand()))
			{
				var allInstallFeatures = featuresMandatedInstall.Expand().Split(',');
				foreach (var feature in allInstallFeatures)
				{
					API.FeatureState state;

					// The features are looked up against the installed product code, or against
					// productCodeGuid when no product is installed.
					Utility.TranslateError(API.QueryFeatureState(feature, featureProductCode, out state));
					Trace.WriteLine(string.Format("ADDLOCAL feature = {0}, state = {1}", feature, state));
					if (state != API.FeatureState.Installed)
					{
						return false;
					}
				}
			}

			if (featuresMandatedRemove != null && !featuresMandatedRemove.IsBlank && !featuresMandatedRemove.IsEmpty && !string.IsNullOrEmpty(featuresMandatedRemove.Expand()))
			{
				var allRemoveFeatures = featuresMandatedRemove.Expand().Split(',');
				foreach (var feature in allRemoveFeatures)
				{
					API.FeatureState state;
					
					Utility.TranslateError(API.QueryFeatureState(feature, featureProductCode, out state));
					Trace.WriteLine(string.Format("REMOVE feature = {0}, state = {1}", feature, state));
					// Unknown counts as removed, so a feature the product does not report never
					// forces a reinstall.
					if ((state != API.FeatureState.Unknown) && (state != API.FeatureState.Absent))
					{
						return false;
					}
				}
			}
			return true;
		}

		private Guid InstalledProductCode()
		{
			var installedProduct = InstalledInstance();

			// The empty guid stands for "not installed" when no matching product is found.
			return (installedProduct != null) ? installedProduct.ProductCode : Guid.Empty;
		}

		private Version InstalledVersion()
		{
			// Undo any version number peculiarities in the MSI: e.g. InstallShield 11 MSIs always instal with version number set to zero.
			var installedInstance = InstalledInstance();

			Version version = null;

			// When the product is absent or reports no version string, the result is null, which
			// callers read as "not installed".
			if (installedInstance != null && installedInstance.VersionString != null)
			{
				version = new Version(installedInstance.VersionString);					
			}

			if (version != null)
			{
				// This uses the same three-part form as the constructor, so the two versions can
				// be compared with == and >.
				version = new Version(version.Major, version.Minor, version.Build);
			}
			return version;
		}

		private ProductInstance InstalledInstance()
		{
			// This is tidious, needed because InstallShield 11 is rubbish.
			var spy = new ProductSpy();

			// With an upgrade code, the family is searched and its first member is used; without
			// one, the exact product code is looked up.
			if (isPackageTracked || RemoveAnyVersion)
			{
				// Where we have a package id, we know the right version is always the first product in the family (which has just one member when not tracked).
				foreach (var product in spy.Family(upgradeCode))
				{
					return product;
				}
				return null;
			}
			return spy.Product(productCodeGuid);
		}

		/// <summary>
		/// Creates the command string used to pass properties to msiexec.
		/// </summary>
		/// <exception cref="PackageException">
		/// If any items are missing from the properties.
		/// </exception>
		/// <param name="properties">
		/// The properties to pass on in the msiemxec call.
		/// </param>
		/// <returns>
		/// The command string.
		/// </returns>
		private static string MakePropertyString( IDictionary<string, TokenString> properties )
		{
			Trace.WriteLine( "In MSIPackage.MakePropertyString" );

			var command = new StringBuilder();
			foreach ( KeyValuePair<string, TokenString> pair in properties )
			{
				string value = pair.Value.Expand( );
				if ( value.Contains ("\""))
				{
					// Embedded quotes are doubled before wrapping, so a value of say "hi" becomes
					// "say ""hi""".
					value = value.Replace("\"", "\"\"");
				}
				// Properties that include spaces need quotes around them
				// A property value with a quote needs to have the massive quote quoted
								
				if ( value.Contains (" ") || value.Contains("\""))
				{
					// A value containing a space or a quote is wrapped in quotes. Otherwise
					// msiexec would split it at the space into separate arguments.
					value = "\"" + value + "\"";
				}

				// Empty value properties that are not blank are treated as the property name, which isn't what's intended.
				// We therefore set the value to an empty quoted string.
				if (value == "")
				{
					value = "\"\"";
				}

				// The returned string always ends with a space, as in "A=1 B=\"x y\" ".
				command.AppendFormat( "{0}={1} ", pair.Key, value );
			}
			Trace.WriteLine( "Out MSIPackage.MakePropertyString" );
			return ( command.ToString( ) );
		}

		//Extracts the value for the given propertyName within the given MSI.
		private static string ExtractPropertyValue( PathString MSIPath, string propertyName )
		{
			Trace.WriteLine( "In MSIPackage.ExtractPropertyValue" );

			// The name goes into the query text, so it must not be able to close the quoted literal.
			if ( propertyName != null && propertyName.IndexOf( '\'' ) >= 0 )
			{
				throw new ArgumentException( "The property name cannot contain quotes.", "propertyName" );
			}

			Database db = null;

			try
			{
				// Open the MSI.
				db = new Database( MSIPath );
				db.Open( API.DatabaseOpenMode.ReadOnly );

				// Read all matching property tables.
				var value = "";
				using (var view = db.OpenView(string.Format(CultureInfo.InvariantCulture,
					"SELECT Value FROM Property WHERE Property='{0}'", propertyName)))
				{
					view.FetchAll();
					// When several rows match, the last one wins; when none match, the empty
					// string is returned.
					foreach (var headerRow in view)
					{
						value = headerRow[0];
					}
				}
				return value;
			}
			catch ( MSIException exc )
			{
				// MSI read errors are wrapped with the property name and path; other exception
				// types pass through unchanged.
				throw new MSIException(string.Format(CultureInfo.InvariantCulture,
					REPORT_CANT_EXTRACT_PROPERTY, propertyName, MSIPath), exc);
			}
			finally
			{
				if ( db != null )
					db.Dispose( );

				Trace.WriteLine( "Out MSIPackage.ExtractPropertyValue" );
			}
		}
		
		private readonly
		static PathString DUMMY_PACKAGE_PATH = new PathString( System.IO.Path.GetTempPath( ) )
														/ new PathString( "nul" );

		private IDictionary<string, TokenString> installProperties =
												new Dictionary<string, TokenString>( );
		private IDictionary<string, TokenString> removeProperties =
												new Dictionary<string, TokenString>( );

		private readonly Guid productCodeGuid = Guid.Empty;
		private readonly Guid upgradeCode = Guid.Empty;
		private readonly Version productVersion = null;
		private readonly MSIUI MSIUIInstance;
		private readonly bool isPackageTracked;
		private readonly bool RemoveAnyVersion;


		#region String resource references

		const string REPORT_NO_PRODUCT_CODE = "Could not find a product code in the MSI, '{0}'.";
		const string REPORT_NO_UPGRADE_CODE = "No package ID was provided in the suite and the MSI '{0}' has no upgrade code property.";
		const string REPORT_NO_PRODUCT_VERSION = "Could not find a product version in the MSI, '{0}'.";
		const string REPORT_CANT_EXTRACT_PROPERTY = "Can't extract the property, '{0}', from the MSI, '{1}'.";

		#endregion
		#region String constants

		private const int ERROR_SUCCESS = 0;
		/// <summary>
		/// These are the Windows Installer and Win32 result codes that GetOperationResult handles
		/// specially.
		/// </summary>
		private const int ERROR_SUCCESS_REBOOT_INITIATED = 1641;
		private const int ERROR_SUCCESS_REBOOT_REQUIRED = 3010;
		private const int MSI_ERROR_USER_CANCELLED = 2322;
		private const int MSI_ERROR_USER_ABORT = 2367;
		private const int ERROR_INSTALL_USEREXIT = 1602;
		private const int ERROR_INSTALL_FAILURE = 1603;
		#endregion
	}
}
