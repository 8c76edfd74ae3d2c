/*
 * Shows a modal waiting window with a ring of dots that spins while a BackgroundWorker runs work
 * supplied by the caller. The caller attaches a DoWork handler to BWAsyn, starts it through one of
 * the RunBWAsyn overloads and shows the window. When the worker ends, RunWorkerCompleted closes
 * the window, with DialogResult true only if the run was neither cancelled nor failed. Escape or
 * CloseCommand asks for confirmation, requests cancellation and closes with DialogResult false. A
 * timer drives the spin only while the window is visible.
 */
namespace ElecGetWeight
{
    using System;
    using System.Windows;
    using System.ComponentModel;
    using System.Windows.Controls;
    using System.Windows.Media.Effects;
    using Models.Commands;
    using System.Windows.Input;
    using System.Windows.Threading;
    public partial class ElecLoadingWait : ElecBaseWindows
    {
        /// <summary>
        /// Ticks every 90 ms at ContextIdle priority on this window's dispatcher, so each tick runs
        /// on the UI thread and can change spinTransform directly.
        /// </summary>
        private readonly DispatcherTimer _Timer;
        /// <summary>
        /// Public so callers can attach DoWork; RunWorkerCompleted is already wired in the
        /// constructor.
        /// </summary>
        public BackgroundWorker BWAsyn;
        private string _labelTextBoxText;
        private DelegateCommand _CloseCommand;

        public string LabelTextBoxText
        {
            get
            {
                return this._labelTextBoxText;
            }
            set
            {
                this._labelTextBoxText = value;
                // Raises the change notification so the bound label shows the new text.
                this.RaisePropertyChanged("LabelTextBoxText");
            }
        }
        public DelegateCommand CloseCommand
        {
            get
            {
                return this._CloseCommand;
            }
            set
            {
                this._CloseCommand = value;
            }
        }

        public ElecLoadingWait(string labelTextBoxText)
        {
            this.InitializeComponent();
            this.CloseCommand = new DelegateCommand(this.CloseCommandExecute);

            this._Timer = new DispatcherTimer(DispatcherPriority.ContextIdle, this.Dispatcher);
            this._Timer.Interval = new TimeSpan(0, 0, 0, 0, 90);

            this.LabelTextBoxText = labelTextBoxText;
            this.BWAsyn = new BackgroundWorker();
            this.BWAsyn.WorkerSupportsCancellation = true;
            this.BWAsyn.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.RunWorkerCompleted);

           // The window is its own binding source for LabelTextBoxText and CloseCommand.
           this.DataContext = this;
        }

        // set and start rotate
        private void StartRotate()
        {
            // A handler is added on each start and removed on each stop. Because visibility
            // changes alternate, at most one RotateControls handler is attached at a time.
            this._Timer.Tick += new EventHandler(RotateControls);
            this._Timer.Start();
        }

        // stop rotate
        private void StopRotate()
        {
            this._Timer.Stop();
            // A fresh delegate still removes the handler because delegates compare by target and
            // method. If the handler is not attached, removal does nothing, so the extra call from
            // CanvasUnloaded has no effect.
            this._Timer.Tick -= new EventHandler(RotateControls);
        }

        // rotate circle
        private void RotateControls(object a, EventArgs b)
        {
            // Each tick adds 36 degrees, so ten ticks (about 900 ms) make one full turn, and the
            // modulo keeps the angle between 0 and 324.
            spinTransform.Angle = ((spinTransform.Angle + 36) % 360);
        }

        //handle loaded event
        private void CanvasLoaded(object a, RoutedEventArgs b)
        {
            // Dots are spaced π/5 (36 degrees) apart and only indices 0 to 8 are used, so nine of
            // the ten ring positions are filled and one is left empty.
            this.InitializePosition(this.Dot0, Math.PI, 0, Math.PI * 2 / 10);
            this.InitializePosition(this.Dot1, Math.PI, 1, Math.PI * 2 / 10);
            this.InitializePosition(this.Dot2, Math.PI, 2, Math.PI * 2 / 10);
            this.InitializePosition(this.Dot3, Math.PI, 3, Math.PI * 2 / 10);
            this.InitializePosition(this.Dot4, Math.PI, 4, Math.PI * 2 / 10);
            this.InitializePosition(this.Dot5, Math.PI, 5, Math.PI * 2 / 10);
            this.InitializePosition(this.Dot6, Math.PI, 6, Math.PI * 2 / 10);
            this.InitializePosition(this.Dot7, Math.PI, 7, Math.PI * 2 / 10);
            this.InitializePosition(this.Dot8, Math.PI, 8, Math.PI * 2 / 10);
        }

        private void InitializePosition(System.Windows.Shapes.Ellipse circle, double piValue, double i, double Pi2_10)
        {
            // Places a dot on a circle of radius 50 around (50, 50), starting from angle π. For i
            // = 0, sin π = 0 and cos π = -1, giving Left 50 and Top 0; for i = 1, Left is about
            // 20.6 and Top about 9.5.
            circle.SetValue(Canvas.LeftProperty, 50 + Math.Sin(piValue + i * Pi2_10) * 50);
            circle.SetValue(Canvas.TopProperty, 50 + Math.Cos(piValue + i * Pi2_10) * 50);
        }

        //handle unloaded event
        private void CanvasUnloaded(object a, RoutedEventArgs b)
        {
            this.StopRotate();
        }

        // handle visible changed
        private void HandleVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                this.StartRotate();
            }
            else
            {
                this.StopRotate();
            }
        }

        // bw completed
        private void RunWorkerCompleted(object a, RunWorkerCompletedEventArgs b)
        {
            // A cancelled or failed run leaves DialogResult unset and only closes the window.
            if (!b.Cancelled && b.Error == null)
            {
                try
                {
                    // Setting DialogResult throws when the window was not opened with ShowDialog,
                    // so the empty catch lets Close still run in that case.
                    this.DialogResult = true;
                }
                catch
                {
                }

            }
            this.Close();
        }

        // close command
        private void CloseCommandExecute(object a)
        {
            if (MessageBox.Show("Abort?", "Confirm", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                if (this.BWAsyn.IsBusy)
                {
                    // CancelAsync only sets CancellationPending; the DoWork code must check it and
                    // stop, and the window closes without waiting for it.
                    this.BWAsyn.CancelAsync();
                }
                try
                {
                    this.DialogResult = false;
                }
                catch
                {
                }

                this.Close();
            }
        }

        // handle key down
        private void HandleKeyDown(object a, KeyEventArgs b)
        {
            if (b.Key == Key.Escape)
            {
                this.CloseCommandExecute(null);
                // Marks the key as handled so Escape is not routed any further.
                b.Handled = true;
            }
        }

        /// <summary>
        /// RunWorkerAsync throws while the worker is busy, so each overload may start only one run
        /// at a time. A string argument picks this overload at compile time, and it forwards the
        /// same way as the object overload.
        /// </summary>
        public void RunBWAsyn(string param)
        {
            if (this.BWAsyn != null)
            {
                this.BWAsyn.RunWorkerAsync(param);
            }
        }
        public void RunBWAsyn(object obj)
        {
            if (this.BWAsyn != null)
            {
                this.BWAsyn.RunWorkerAsync(obj);
            }
        }
        public void RunBWAsyn()
        {
            if (this.BWAsyn != null)
            {
                this.BWAsyn.RunWorkerAsync();
            }
        }
    }
}
