/*
 * Shows install progress and the current installer message while the bootstrapper engine applies
 * the package, and passes the user's cancel choice back to the engine. The constructor wires
 * engine events to handlers that store per-phase percentages and publish a combined figure to the
 * shared view model. Each progress handler answers the engine with Cancel or Ok based on the view
 * model's Canceled flag. While loaded, the page turns the wizard's forward button into a cancel
 * button.
 */
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using System.Windows;
using System.Windows.Controls;

namespace InstallerBase
{
	/// <summary>
	/// Interaction logic for ProgressPage.xaml
	/// </summary>
	public partial class ProgressPage : UserControl, IInstallerPage
	{
		/// <summary>One until the engine tells the count, so the progress never divides by zero.</summary>
		private int PhaseCount { get; set; } = 1;
		/// <summary>
		/// Percentages (0 to 100) for the cache and execute phases, summed and divided by
		/// PhaseCount to give overall progress.
		/// </summary>
		private int CacheProgress { get; set; }
		private int ExecuteProgress { get; set; }

		private InstallerViewModel ViewModel { get; set; }

		public ProgressPage(InstallerViewModel viewModel)
		{
			this.ViewModel = viewModel;
			InitializeComponent();
			this.DataContext = viewModel;

			this.Loaded += ProgressPage_Loaded;

			// Subscriptions are made once here, so every engine event during apply reaches this
			// page.
			viewModel.Bootstrapper.ApplyPhaseCount += Bootstrapper_ApplyPhaseCount;
			viewModel.Bootstrapper.CacheAcquireProgress += Bootstrapper_CacheAcquireProgress;
			viewModel.Bootstrapper.CacheComplete += Bootstrapper_CacheComplete;
			viewModel.Bootstrapper.ExecuteProgress += Bootstrapper_ExecuteProgress;
			viewModel.Bootstrapper.Progress += Bootstrapper_Progress;
			viewModel.Bootstrapper.ExecuteMsiMessage += Bootstrapper_ExecuteMsiMessage;
		}

		public bool CanGoBack { get { return false; } }

		private void ProgressPage_Loaded(object sender, RoutedEventArgs e)
		{
			// During apply there is no next step, so the forward button cancels instead.
			this.ViewModel.CurrentForwardCommand = this.ViewModel.CancelCommand;
			this.ViewModel.CurrentForwardCommandText = "CANCEL";
		}

		private void Bootstrapper_ApplyPhaseCount(object sender, ApplyPhaseCountArgs e)
		{
			// Set without the lock, unlike the handlers that read it.
			this.PhaseCount = e.PhaseCount;
		}

		private void Bootstrapper_CacheAcquireProgress(object sender, CacheAcquireProgressEventArgs e)
		{
			lock (this)
			{
				this.CacheProgress = e.OverallPercentage;
				// Integer division: with PhaseCount 2, cache 100 and execute 50, progress is 150 /
				// 2 = 75.
				this.ViewModel.Progress = (this.CacheProgress + this.ExecuteProgress) / this.PhaseCount;
				// Returning Cancel here is how a cancel request from the UI stops the engine.
				e.Result = this.ViewModel.Canceled ? Result.Cancel : Result.Ok;
			}
		}

		private void Bootstrapper_CacheComplete(object sender, CacheCompleteEventArgs e)
		{
			lock (this)
			{
				// Forces the cache share to its full value even if the last acquire report was
				// below 100.
				this.CacheProgress = 100;
				this.ViewModel.Progress = (this.CacheProgress + this.ExecuteProgress) / this.PhaseCount;
			}
		}

		private void Bootstrapper_ExecuteProgress(object sender, ExecuteProgressEventArgs e)
		{
			lock (this)
			{
				this.ExecuteProgress = e.OverallPercentage;
				this.ViewModel.Progress = (this.CacheProgress + this.ExecuteProgress) / this.PhaseCount;
				e.Result = this.ViewModel.Canceled ? Result.Cancel : Result.Ok;
			}
		}

		private void Bootstrapper_Progress(object sender, ProgressEventArgs e)
		{
			lock (this)
			{
				// Generic progress carries no percentage used here; it only relays the cancel
				// decision.
				e.Result = this.ViewModel.Canceled ? Result.Cancel : Result.Ok;
			}
		}

		private void Bootstrapper_ExecuteMsiMessage(object sender, ExecuteMsiMessageEventArgs e)
		{
			// Marshals the text update onto the page's UI thread; BeginInvoke does not wait, so
			// the engine callback is not held up.
			this.Dispatcher.BeginInvoke(
				new System.Action(() =>
				{
					this.txtMessage.Text = e.Message;
				}));

			lock (this)
			{
				e.Result = this.ViewModel.Canceled ? Result.Cancel : Result.Ok;
			}
		}
	}
}
