using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Drarovex.Chainer.DataCollection;
using Drarovex.Common;

namespace Drarovex.Chainer.ChainerSteps
{
	/// <summary>
	/// A step that runs a data collector.
	/// </summary>
	internal class CollectStep : StepBase
	{
		/// <summary>
		/// Creates the step and records the collector module and data.
		/// </summary>
		/// <exception cref="System.ArgumentException">
		/// If the collector class name is empty.
		/// </exception>
		internal CollectStep( string className, TokenString modulePath, SymbolTableFrame dataOverrides )
		{
			Trace.WriteLine( "In CollectStep.CollectStep" );

			if ( String.IsNullOrEmpty( className ) )
			{
				throw new ArgumentException( "The name of the collector class cannot be blank.", "className" );
			}

			// Null checks happen in the constructor, so Launch and ToString can use these fields
			// without checking them.
			tokenisedModulePath = modulePath ?? throw new ArgumentNullException(nameof(modulePath));
			localData = dataOverrides ?? throw new ArgumentNullException(nameof(dataOverrides));
			collectorClassName = className;

			Trace.WriteLine( "Out CollectStep.CollectStep" );
		}


		/// <summary>
		/// Specifies what pool data should be stored to and used from.
		/// </summary>
		/// <exception cref="System.ArgumentNullException">
		/// If the store is set to null.
		/// </exception>
		internal static SymbolTableStack Store
		{
			set
			{
				Trace.WriteLine( "CollectStep.Store.set" );
				// The pool is static and shared by every collect step, so it must be set once
				// before any step launches.
				dataStore = value ?? throw new ArgumentNullException(nameof(value));
			}
		}


		/// <summary>
		/// Outputs a list of values held in the step.
		/// </summary>
		/// <returns>
		/// A string that represents the step.
		/// </returns>
		public override string ToString()
		{
			var result = new StringBuilder();

			result.AppendLine( GetType( ).FullName + ":" );
			result.AppendLine( "Base: " + base.ToString( ) );
			result.AppendLine( "Module: " + tokenisedModulePath );
			result.AppendLine( "Local data: " + localData );
			result.AppendLine( "Collector class: " + collectorClassName );
			result.AppendLine( "Collector: " + (collector == null ? 
				"not created yet" : collector.ToString( )) );

			return result.ToString( ).Trim( );
		}


		/// <summary>
		/// Describes this step.
		/// </summary>
		/// <value>
		/// A description of this step.
		/// </value>
		public override string Description
		{
			get 
			{
				if ( !string.IsNullOrEmpty( stepDescription ) )
				{
					return stepDescription;
				}

				string[] classNameComponents = collectorClassName.Split( '.' );
				// When no description is set, the last segment of the dotted class name is used:
				// "A.B.NameCollector" gives "NameCollector".
				return string.Format( DESCRIPTION_WITH_NAME, classNameComponents[ classNameComponents.Length - 1 ] );
			}
		}


		/// <summary>
		/// Executes the data collector
		/// </summary>
		/// <param name="workflow">
		/// The workflow controlling this step.
		/// </param>
		/// <param name="previousDirection">
		/// One of the directions for the workflow.
		/// </param>
		internal override void Launch( WorkflowBase workflow, WorkflowDirection previousDirection )
		{
			Trace.WriteLine( "In CollectStep.Launch" );
			// The workflow is kept so that the finish handler can unhook the abort handler and
			// uninstall the control later.
			savedWorkflow = workflow;

			if ( Condition == null || Condition.Evaluate( ) )
			{
                Trace.WriteLine(String.Format("Will run collector {0} in {1}.",
					collectorClassName, tokenisedModulePath));

				// This check comes before the push, so a missing store fails without leaving a
				// frame behind.
				if ( dataStore == null )
				{
					throw new InvalidOperationException("DataStore must be set before running collector steps.");
				}

				// Push a frame of reference onto the symbol table
				dataStore.PushFrame( localData );

				try
				{
					// Create the collector and allow it onto the control
					CreateCollector( );

					// Order here important - DisplayCollector ends up calling Framework.AddControl, which requires collector != null
					if ( Program.Interface.Level >= UserInterfaceLevel.All )
					{
						workflow.Framework.InstallCollector( collector );
					}
				}
				catch
				{
					// If creating or installing the collector fails, the pushed frame is popped so
					// the shared store is left as it was found. The check avoids popping another
					// step's frame.
					if ( dataStore.IsTopFrame( localData ) )
					{
						dataStore.PopFrame( );
					}
					
					throw;
				}

				// Ensure this step is aborted on workflow abortion
				workflow.Aborted += HandleAbort;

				// When the collector finishes, collect the margins of error and expunge them from the panel.
				collector.Finished += CleanupCollector;

				// Perhaps the simplest way to lock the collector into a context
				collector.Run( workflow.ShownStepNumber, previousDirection);
			}
			else
			{
                Trace.WriteLine(String.Format("Wont run collector {0}. Condition is false.",
					collectorClassName));

				// Dont run the collector
				OnStepEnding( new StepEndingEventArgs( previousDirection, TaskResult.Skip ) );
			}
			Trace.WriteLine( "Out CollectStep.Launch" );
		}

		


		private void CleanupCollector(object sender, FinishedEventArgs finishedEvent)
		{
			Trace.WriteLine("In CollectStep.CleanupCollector");
			// Once the collector has stopped fiddling with the data, collect it.
			collector.Finished -= CleanupCollector;
			savedWorkflow.Aborted -= HandleAbort;

			// If this collector has displayed, get rid of it.
			savedWorkflow.Framework.UninstallCollector();

			// Restore the framework of the data.
			if (dataStore.IsTopFrame(localData))
			{
				dataStore.PopFrame();
			}

			Program.Logger.Log.Info("Datastore after collector finished was: ");
			Program.Logger.Log.Info(dataStore.ToString());

			// Tell the workflow it can move on to the next step
			OnStepEnding(new StepEndingEventArgs(finishedEvent.Direction, finishedEvent.Result));
			Trace.WriteLine("Out CollectStep.CleanupCollector");
		}


		// Makes a collector control given it's class name and the module it is declared in.
		private void CreateCollector( )
		{
			Trace.WriteLine( "In CollectStep.CreateCollector" );

			// A collector is created once and then reused, so a step launched again keeps the
			// control and its state.
			if ( collector != null )	// Already there!
			{
				return;
			}

			// Sort out a path to the module
			PathString modulePath = null;
			try
			{
				modulePath = new PathString( tokenisedModulePath.Expand( ) );
				// Code in assemblies won't be found unless the path is absolute.
				if ( !modulePath.IsAbsolute )
				{
					throw new TypeLoadException( string.Format( "The collector's module path, '{0}', must be absolute.", modulePath ) );
				}
				// The extension check ignores case. A path given without ".dll" gets the extension
				// added, so "C:\x\Mod" loads "C:\x\Mod.dll".
				if ( string.Compare( modulePath.Extension, "dll", true ) != 0 )
				{
					modulePath = modulePath.AddExtension( "dll" );
				}

				if ( !File.Exists( modulePath.ToString( ) ) )
				{
					throw new TypeLoadException( string.Format( "The class {0} could not be created. The assembly {1} does not exist.", collectorClassName, modulePath ) );
				}

				// Load the module and create an instance of the control specified in the step control parameters.
				var assembly = Assembly.LoadFrom( modulePath.ToString( ) );

				// A class that does not derive from CollectorControl gives null here and is
				// reported as not creatable.
				collector = assembly.CreateInstance(collectorClassName) as CollectorControl;
				if (collector == null)
				{
					throw new TypeLoadException( string.Format( "The class {0} could not be created. It may not be defined in {1}.", collectorClassName, modulePath ) );
				}
			}
			catch ( Exception exc )
			{
				// Every failure, including the TypeLoadExceptions thrown above, is wrapped again;
				// the specific message survives only as the inner exception.
				throw new TypeLoadException( string.Format( "The class {0} could not be created. The file may be the wrong assembly or there may be no default constructor.", collectorClassName ), exc );
			}
			Trace.WriteLine( "Out CollectStep.CreateCollector" );
		}

		private void HandleAbort( object sender, EventArgs abortEvent )
		{
			// This will be processsed by the above collector finished event handler first.
			Trace.WriteLine( "In CollectStep.HandleAbort" );

			// An abort is sent through the collector's Finished event, so the normal cleanup runs
			// and the step ends with Cancel.
			collector.OnFinished( new FinishedEventArgs( TaskResult.Cancel ) );

			Trace.WriteLine( "Out CollectStep.HandleAbort" );
		}

		// Where to store data collected by collector steps.
		private static SymbolTableStack dataStore = null;

		// Where the collector module can be found.
		private readonly TokenString tokenisedModulePath;

		// What class from the module to display on this step.
		private readonly string collectorClassName;

		private CollectorControl collector = null;
		private WorkflowBase savedWorkflow = null;
		private readonly SymbolTableFrame localData;

		private const string DESCRIPTION_WITH_NAME = "Running data collection module '{0}'";
	}
}
