/*
 * Opens the TellMe search window as a modal dialog from a ribbon button or Alt+Q. OnInit builds
 * one provider loader, one telemetry helper and one view model. Each Execute then creates a fresh
 * view over that shared view model. It makes the studio's native window the view's owner and sizes
 * the view to the studio's bounds, converted from pixels to device-independent units. It then
 * blocks in ShowDialog until the view closes.
 */
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Interop;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.TellMe.ProviderApi;
using MideLix.TellMe.UI.Converters;
using MideLix.TellMe.UI.Engine;
using MideLix.TellMe.UI.Implementation;
using MideLix.TellMe.UI.View;
using MideLix.TellMe.UI.ViewModel;

namespace MideLix.TellMe.UI.Actions
{
	[Shortcut(System.Windows.Forms.Keys.Q | System.Windows.Forms.Keys.Alt)]
	class TellMeCommandBarAction : AbstractAction
	{
		/// <summary>
		/// Stays null until OnInit runs, so Execute depends on OnInit having been called first;
		/// every window opened shares this one instance.
		/// </summary>
		private TellMeViewModel _tellMeViewModel;
		private readonly IHelpService _helpService;
		private readonly ILoggerFactory _loggerFactory;
		private readonly IStudioWindow _studioWindow;
		private readonly ITellMePluginLoader _tellMePluginLoader;
		private readonly ITelemetryService _telemetryService;

		public TellMeCommandBarAction(IHelpService helpService,
			ILoggerFactory loggerFactory,
			IStudioWindow studioWindow,
			ITellMePluginLoader tellMePluginLoader,
			ITelemetryService telemetryService)
		{
			_helpService = helpService;
			_loggerFactory = loggerFactory;
			_studioWindow = studioWindow;
			_tellMePluginLoader = tellMePluginLoader;
			_telemetryService = telemetryService;
		}

		protected override void OnInit()
		{
			base.OnInit();

			FontColor = Color.White;
			BackgroundColor = ColorTranslator.FromHtml("#870247");
			HoverBackgroundColor = ColorTranslator.FromHtml("#7F0142");
			var provider = new TellMeSearchProviderLoader(Garletor.Desktop.Platform.PluginManagement.StudioPluginManager.PluginRegistry, _tellMePluginLoader);
			var telemetryHelper = new TelemetryHelper(_loggerFactory.CreateLogger<TelemetryHelper>(), _telemetryService);
			_tellMeViewModel = new TellMeViewModel(provider, telemetryHelper, _helpService);
		}

		public override void Execute()
		{
			var studioBounds = _studioWindow.Bounds;
			var modalWindow = new TellMeView(_tellMeViewModel);
			// Owner and manual startup location are set before the position so the Left and Top
			// assigned next are kept; ShowDialog must come last because it blocks until the window
			// closes.
			SetWindowOwner(_studioWindow.NativeWindow.Handle, modalWindow);
			SetWindowPosition(modalWindow, studioBounds);
			modalWindow.ShowDialog();
		}

		private void SetWindowPosition(TellMeView modalWindow, Rectangle studioBounds)
		{
			// Example: at 144 DPI a studio left edge of 300 pixels becomes 300*96/144 = 200 units.
			PositionConverter.TransformToUnits(studioBounds.Left, studioBounds.Top, out var unitX, out var unitY);
			PositionConverter.TransformToUnits(studioBounds.Height, studioBounds.Width, out var unitHeight, out var unitWidth);
			modalWindow.Left = unitX;
			modalWindow.Top = unitY;
			modalWindow.Height = unitHeight;
			modalWindow.Width = unitWidth;
		}

		private void SetWindowOwner(IntPtr handle, Window window)
		{
			var windowInteropHelper = new WindowInteropHelper(window)
			{
				Owner = handle
			};

			// Without manual startup location WPF would pick its own position and ignore the Left
			// and Top assigned in SetWindowPosition.
			window.WindowStartupLocation = WindowStartupLocation.Manual;
		}
	}
}
