using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Common
{
    /// <summary>
    /// Base of the view models and of the web reference's data classes: property change
    /// notification, the busy flag and the lock that keeps a screen from reacting while work runs.
    /// </summary>
    public class BaseINotifyViewModel : INotifyPropertyChanged
    {
        bool isBusy;
        bool isEnableToReact = true;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The session token handed to every service call of the screen.
        /// </summary>
        [XmlIgnore]
        public string token;

        [XmlIgnore]
        public bool IsBusy
        {
            get { return isBusy; }
            set { SetProperty(ref isBusy, value, nameof(IsBusy)); }
        }

        [XmlIgnore]
        public bool IsEnableToReact
        {
            get { return isEnableToReact; }
            set { SetProperty(ref isEnableToReact, value, nameof(IsEnableToReact)); }
        }

        public bool IsUnableToReact()
        {
            return !IsEnableToReact;
        }

        /// <summary>
        /// Called from background threads too; only flags change here.
        /// </summary>
        public void LockUserInterAction()
        {
            IsEnableToReact = false;
            IsBusy = true;
        }

        public void UnLockUserInterAction()
        {
            IsBusy = false;
            IsEnableToReact = true;
        }

        protected bool SetProperty<T>(ref T backingStore, T value, string propertyName)
        {
            if (EqualityComparer<T>.Default.Equals(backingStore, value))
            {
                return false;
            }
            backingStore = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        public void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public void OnPropertyChanged(string propertyName)
        {
            RaisePropertyChanged(propertyName);
        }
    }
}
