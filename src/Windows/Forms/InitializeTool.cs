/*
 * Runs an initialization delegate once, about a second after construction, on a Windows Forms
 * timer tick. Completed reports whether that run finished. The timer raises Tick only while a
 * message loop is running on the creating thread.
 */
namespace Zentevo.Windows.Forms {
	using System;
	using System.Windows.Forms;

	public delegate void InitializeFunction();

	public sealed class InitializeTool : IDisposable {
		private readonly InitializeFunction _initFunction;
		private Timer _initializeTimer;
		private int _initializeTimerCounter;
		private bool _initializeCompleted;

		public InitializeTool(InitializeFunction initFunction) {
			_initFunction       = initFunction;

			_initializeTimer    = new Timer();
			_initializeTimer.Interval = 1000;
			_initializeTimer.Tick += InitializeTimer_Tick;
			_initializeTimer.Enabled = true;
		}

		public bool Completed {
			get {
				return _initializeCompleted;
			}
		}

		public void Dispose() {
			if (_initializeTimer != null) _initializeTimer.Dispose();
		}

		private void InitializeTimer_Tick(object sender, EventArgs e) {
			// The timer is disabled first, so the tick does not fire again while the delegate
			// runs.
			_initializeTimer.Enabled = false;
			_initializeTimerCounter++;

			// The counter makes sure any later tick returns without running the delegate a second
			// time.
			if (_initializeTimerCounter > 1) return;

			_initFunction();

			_initializeCompleted = true;

			// If the delegate throws, these lines are skipped. Completed then stays false, and the
			// disabled timer is left for Dispose.
			_initializeTimer.Dispose();
			_initializeTimer = null;
		}
	}
}
