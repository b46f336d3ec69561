/*
 * Exposes an item collection and a sample string property for data binding. Changes to the string
 * are announced through PropertyChanged. LoadData only sets the loaded flag and adds no items.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace com.dalterix.V2
{
    public class MainViewModel : INotifyPropertyChanged
    {
        public MainViewModel()
        {
            // Created empty here and never replaced, because the setter is private. Callers add
            // items to this same instance.
            this.Items = new ObservableCollection<ItemViewModel>();
        }


        public ObservableCollection<ItemViewModel> Items { get; private set; }


        private string _sampleProperty = "Sample Runtime Property Value";
        public string SampleProperty
        {
            get
            {
                return _sampleProperty;
            }
            set
            {
                // Assigning an equal string is ignored, so no PropertyChanged event fires for it.
                if (value != _sampleProperty)
                {
                    _sampleProperty = value;
                    NotifyPropertyChanged("SampleProperty");
                }
            }
        }

        public bool IsDataLoaded
        {
            get;
            private set;
        }

        public void LoadData()
        {
            this.IsDataLoaded = true;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        // Used to notify Silverlight that a property has changed.
        private void NotifyPropertyChanged(String propertyName)
        {
            // The handler is copied to a local first, so a subscriber removed between the null
            // check and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (null != handler)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
