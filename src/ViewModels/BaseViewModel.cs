/*
 * Base view model for data-bound pages: its IsBusy and Title setters raise PropertyChanged so that
 * bindings refresh.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace DRARETRA.LU.ViewModels
{
    public class BaseViewModel : INotifyPropertyChanged
    {
        bool isBusy = false;
        public bool IsBusy
        {
            get { return isBusy; }
            set { SetProperty(ref isBusy, value); }
        }

        string title = string.Empty;
        public string Title
        {
            get { return title; }
            set { SetProperty(ref title, value); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged on every set, even when the value is unchanged. CallerMemberName
        /// supplies the name of the calling property.
        /// </summary>
        void SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = "")
        {
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
