/*
 * ICommand types that run a tap or click action behind a busy flag and lock the app's user
 * interaction while it runs. BaseCommand wraps a TapCommandAction and can run an optional
 * animation action before it. It can also move both onto a thread-pool thread.
 * ClickCommandAction<T> does the same for a typed action and can also lock a list view model. Each
 * Execute sets the busy flag and raises CanExecuteChanged, runs the work, then clears the flag,
 * raises the event again and unlocks, so bound controls are disabled in between.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using PatientPortalMobileApp;
using Xamarin.Forms;

namespace Common
{
    public class BaseCommand : ICommand
    {
        bool _isBusy;
        private readonly Action animationAction;
        private bool isBackGroundThread;
        readonly TapCommandAction commandAction;
        public object CommandParameter { get; set; }
        public event EventHandler CanExecuteChanged;
        public BaseCommand(Command<object> commandAction, Action animationAction = null) :
            this(new TapCommandAction(commandAction), animationAction)
        {

        }

        public BaseCommand(TapCommandAction commandAction, Action animationAction = null, bool isBackGroundThread = false)
        {
            // The first constructor always passes a new TapCommandAction, so a null
            // Command<object> is already rejected by TapCommandAction's own check.
            this.commandAction = commandAction ?? throw new ArgumentNullException("execute");
            this.animationAction = animationAction;
            this.isBackGroundThread = isBackGroundThread;
        }


        /// <summary>
        /// The parameter is ignored; the result is false only while an Execute is in progress.
        /// </summary>
        public bool CanExecute(object parameter)
        {

            return !_isBusy;

        }

        public void RaiseCanExecuteChanged()
        {
            if (CanExecuteChanged != null)
            {
                CanExecuteChanged(this, EventArgs.Empty);
            }
        }

        public async void Execute(object parameter)
        {
            // Execute is async void and is not awaited by callers, so the busy flag and the UI
            // lock are what stop a second tap while the first one is still running.
            App.viewModelObj?.LockUserInterAction();
            _isBusy = true;
            RaiseCanExecuteChanged();
            if (isBackGroundThread)
            {
                // On this path the animation action also runs off the UI thread, inside the same
                // Task.Run as the command.
                await Task.Run(() =>
                {
                    animationAction?.Invoke();
                    commandAction?.Execute(parameter ?? CommandParameter);
                });
            }
            else
            {


                animationAction?.Invoke();
                commandAction?.Execute(parameter ?? CommandParameter);

            }
            // This runs after the await resumes, so the flag stays set until the background work
            // has finished.
            _isBusy = false;
            RaiseCanExecuteChanged();
            App.viewModelObj?.UnLockUserInterAction();
        }

    }


    /// <summary>
    /// Runs either a Command&lt;object&gt; or a plain Action&lt;object&gt;, whichever its
    /// constructor was given; BaseCommand uses it as its inner action.
    /// </summary>
    public class TapCommandAction : ICommand
    {
        bool _isBusy;
        readonly Xamarin.Forms.Command<object> commandAction;
        readonly Action<object> action;
        public object CommandParameter { get; set; }
        public event EventHandler CanExecuteChanged;
        public TapCommandAction(Command<object> commandAction)
        {
            this.commandAction = commandAction ?? throw new ArgumentNullException("execute");
        }
        public TapCommandAction(Action<object> action)
        {
            this.action = action ?? throw new ArgumentNullException("execute");
        }

        public bool CanExecute(object parameter)
        {

            return !_isBusy;

        }

        public void RaiseCanExecuteChanged()
        {

            this.CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The busy flag is set and cleared around a synchronous call, so CanExecute is false only
        /// during that call. Each constructor sets just one of the two delegates, so one of the two
        /// calls below does nothing.
        /// </summary>
        public void Execute(object parameter)
        {
            _isBusy = true;
            RaiseCanExecuteChanged();
            // A non-null argument takes precedence; CommandParameter is used only when the caller
            // passes null.
            commandAction?.Execute(parameter ?? CommandParameter);
            action?.Invoke(parameter ?? CommandParameter);
            _isBusy = false;
            RaiseCanExecuteChanged();
        }

    }

    /// <summary>
    /// T changes no behaviour here; the action still receives an object.
    /// </summary>
    public class TapCommandAction<T> : TapCommandAction
    {
        public TapCommandAction(Action<object> action) : base(action)
        {
        }
    }

    /// <summary>
    /// Non-generic shorthand for ClickCommandAction&lt;object&gt;.
    /// </summary>
    public class ClickCommandAction : ClickCommandAction<object>
    {
        public ClickCommandAction(Action<object> action, bool isBackGroundThread = false) : base(action, isBackGroundThread)
        {
        }


    }

    public partial class ClickCommandAction<T> : ICommand
    {
        bool _isBusy;
        readonly Action<T> action;
        private readonly bool isBackGroundThread;
        public event EventHandler CanExecuteChanged;
        // The list screen whose FAB runs this command; it is locked while the action runs.
        public BaseINotifyViewModel customListViewModelObj;

        public ClickCommandAction(Action<T> action, bool isBackGroundThread = false)
        {
            this.action = action ?? throw new ArgumentNullException("execute");
            this.isBackGroundThread = isBackGroundThread;
        }
        public bool CanExecute(object parameter)
        {
            return !_isBusy;
        }

        public void RaiseCanExecuteChanged()
        {

            this.CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        public async void Execute(object parameter)
        {
            _isBusy = true;
            App.viewModelObj?.LockUserInterAction();
            // customListViewModelObj is a public field that callers set after construction; when
            // it is unset, only the app-wide lock is taken.
            customListViewModelObj?.LockUserInterAction();
            RaiseCanExecuteChanged();
            if (isBackGroundThread)
            {
                await Task.Run(() => action?.Invoke((T)parameter));
            }
            else
            {
                action?.Invoke((T)parameter);
            }
            _isBusy = false;
            RaiseCanExecuteChanged();
            App.viewModelObj?.UnLockUserInterAction();
            customListViewModelObj?.UnLockUserInterAction();
        }
    }

}
