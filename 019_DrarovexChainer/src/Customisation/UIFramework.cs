/*
 * Declares the window contract that workflows drive: notified before a workflow and around each
 * step, switching between collector, progress-only and system-alteration views, and hosting a
 * progress counter and collector control through paired install and uninstall calls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Drarovex.Chainer;

namespace Drarovex.Chainer.Customisation
{
	// Defines the required access to whatever UI fremwork we use
	public interface UIFramework : IDisposable
	{
		event System.EventHandler FrameClosing;

		bool IsDisposed
		{
			get;
		}

		IWin32Window Window
		{
			get;
		}

		bool Visible
		{
			get;
			set;
		}

		string TitleText
		{
			get;
			set;
		}

		string StatusText
		{
			get;
			set;
		}

		string ProgressText
		{
			get;
			set;
		}

		FormWindowState WindowState
		{
			get;
			set;
		}

		void BeforeWorkflow(
			IWorkflow workflow,
			IList<IStep> steps,
			UserInterfaceLevel UILevel
		);

		/// <summary>
		/// Both step hooks also receive the workflow, so an implementation can read its step
		/// counters.
		/// </summary>
		void BeforeStep(IWorkflow workflow, IStep step);

		void AfterStep(IWorkflow workflow, IStep step);

		void ShowCollectorUI();

		void ShowProgressOnlyUI();

		void ShowSystemAlterationUI();

		void SizeToFit(Size spaceRequired);

		void InstallCounter(ProgressCounter counter);

		void UninstallCounter();

		void InstallCollector(UserControl newCollector);

		void UninstallCollector();
	}

}
