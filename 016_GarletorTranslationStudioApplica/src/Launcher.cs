/*
 * Program entry point. Main sets up fonts, WinForms rendering, a WPF Application object, the UI
 * culture and browser emulation. RunApplication then shows a splash screen, builds the container
 * through the bootstrapper and hands control to the resolved IStudio, whose ApplicationContext
 * drives the WinForms message loop. Startup runs in two guarded phases: failures before the
 * container exists are shown in a message box and end the program, while later failures go to the
 * container's exception handling service, which also closes the studio if it was created.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.ExceptionServices;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Globalization;
using System.Windows.Forms;
using Forms = System.Windows.Forms;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Helpers;
using Garletor.TranslationStudio.Application.DI;
using Garletor.TranslationStudio.Application.Utils;
using Garletor.Platform.Interfaces;
using Garletor.Platform.Interfaces.Services;
using Garletor.Platform.UI;
using Garletor.Versioning;
using Garletor.TranslationStudio.UI;
using Garletor.Desktop.Platform.Implementation;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Desktop.Platform.Logging;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.Application
{
	[ExcludeFromCodeCoverage]
	public class Launcher
	{
		[STAThread]
		public static void Main(string[] args)
		{
			DpiAwareUtil.FixDefaultFontSize();
			
			// SetCompatibleTextRenderingDefault throws if any WinForms window already exists, so
			// these calls come before anything that could create one.
			Forms.Application.EnableVisualStyles();
			Forms.Application.SetCompatibleTextRenderingDefault(false);
			SetupWpfApplication();
			// The culture is set before RunApplication so that the windows and threads created
			// afterwards pick it up.
			SetApplicationLanguage();

			RegistryUtil.SetBrowserEmulation();

			RunApplication();
		}

		private static void SetApplicationLanguage()
		{
			// see DateTimeUtil class commentary, please make sure everything is OK w.r.t. that with any change
			_ = DateTimeUtil.WindowsRegionCulture;

			// The default thread cultures only affect threads created later, so the current
			// thread's cultures are also assigned explicitly below.
			var culture = Desktop.Platform.Implementation.Services.UserInterfaceOptions.UILanguage;

			// global culture settings
			CultureInfo.DefaultThreadCurrentCulture = culture;
			CultureInfo.DefaultThreadCurrentUICulture = culture;

			// current culture settings
			Thread.CurrentThread.CurrentUICulture = culture;
			Thread.CurrentThread.CurrentCulture = culture;
		}

		private static void SetupWpfApplication()
		{
			try
			{
				var studioApplication = WpfApplicationHelper.EnsureApplication();
				
				Desktop.Platform.Themes.WpfTheme.ApplyDefaultTheme(studioApplication);
				
				// With OnExplicitShutdown, closing WPF windows does not shut down the WPF
				// Application, because the main loop here is WinForms' Application.Run.
				studioApplication.ShutdownMode = System.Windows.ShutdownMode.OnExplicitShutdown;
			}
			catch (Exception exception)
			{
				// The error is shown and then rethrown, so Main stops before the culture, browser
				// emulation and studio are set up.
				System.Windows.MessageBox.Show(exception.ToString(), Versions.ProductDescription, System.Windows.MessageBoxButton.OK);

				throw;
			}
		}

		/// <summary>
		/// HandleProcessCorruptedStateExceptions lets the catch blocks below also receive
		/// corrupted-state exceptions on runtimes that honour the attribute.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining), HandleProcessCorruptedStateExceptions]
		private static void RunApplication()
		{
			IStudio studio = null;
			SplashScreen splashScreen;
			Platform.Interfaces.DI.IContainer container;

			try
			{
				var loggerFactory  = LogProvider.GetLoggerFactory();
				var logger = loggerFactory.CreateLogger<Launcher>();
				logger.LogInformation($@"{Versions.ProductDescription} - {Versions.GetBuildVersion()}");

				splashScreen = new SplashScreen()
				{
					Icon = ImageResources.ApplicationIcon,
					Image = DpiAwareUtil.GetImageForCurrentDpi(ImageResources.ResourceManager, ImageResources.Culture, "splash")
				};

				splashScreen.StartSplashScreen();

				var bootstrapper = new Bootstrapper();
				container = bootstrapper.RegisterTypes(splashScreen);
			}
			catch (Exception exc)
			{
				// Without a container there is no exception handling service, so the error is
				// shown directly and the method returns without starting the studio.
				System.Windows.MessageBox.Show(exc.ToString(), Versions.ProductDescription, System.Windows.MessageBoxButton.OK);

				return;
			}

			try
			{
				splashScreen.RegisterEvents(container.GetInstance<IEventAggregator>());

				studio = container.GetInstance<IStudio>();
				// The studio is also stored in the static StudioPlatform.Studio so it can be
				// reached without the container.
				StudioPlatform.Studio = studio;

				StudioIconSelector.SetIcons(ImageResources.ApplicationIcon);
				var connectivityWatcher = container.GetInstance<IConnectivityWatcher>();
				connectivityWatcher.CheckConnectivity();

				var pluginLoaderService = container.GetInstance<IPluginLoaderService>();
				var commandLineParsingService = container.GetInstance<ICommandLineParsingService>();
				var startupActions = container.GetAllInstancesFor<IStudioStartupAction>();

				var licenseService = container.GetInstance<ILicensingService>();
				var internalUiFactoryService = container.GetInstance<IInternalUIFactory>();
				studio.Run(splashScreen, pluginLoaderService, commandLineParsingService, startupActions, licenseService, internalUiFactoryService);

				// If CloseTriggered is already set after Run, the update check and message loop
				// are skipped and Main returns.
				if (!splashScreen.CloseTriggered)
				{
					splashScreen.Close();

					var service = container.GetInstance<IUpdateService>();
					service.AutomaticUpdateCheck();

					// Application.Run blocks until the studio's ApplicationContext ends its
					// message loop.
					Forms.Application.Run(studio as ApplicationContext);
				}
			}
			catch (Exception exception)
			{
				// The container is always assigned here because the first phase returns on
				// failure; studio can still be null if resolving it threw, which is why Close is
				// guarded.
				container.GetInstance<IExceptionHandlingService>().HandleException(exception);

				if (studio != null)
				{
					studio.Close();
				}
			}
		}
	}
}
