/*
 * Holds one selectable driver entry: a display name, a file name, a tag and a tick state. Only the
 * tick state raises change notices, so listeners are told when a user toggles a driver.
 */
using System.ComponentModel;

namespace InstallerBA
{
    public class DriverInfo : INotifyPropertyChanged
    {
        private bool _isChecked = false;

        public string Name { get; set; }
        public bool IsChecked
        {
            get
            {
                return _isChecked;
            }
            set
            {
                // A notice is raised only on a real change, so setting the same value again stays
                // silent.
                if (value != _isChecked)
                {
                    _isChecked = value;
                    OnPropertyChanged("IsChecked");
                }
            }
        }
        public string Tag { get; set; }
        /// <summary>
        /// Enabled has no change notice, and it defaults to true so every entry starts out
        /// editable.
        /// </summary>
        public bool Enabled { get; set; } = true;

        public string FileName { get; set; }

        public DriverInfo(string name, bool isChecked)
        {
            Name = name;
            // The backing field is set directly so that construction raises no change notice.
            _isChecked = isChecked;
        }

        public DriverInfo(string name, string fileName, string tag, bool isChecked)
        {
            Name = name;
            FileName = fileName;
            Tag = tag;
            _isChecked = isChecked;
        }

        protected virtual void OnPropertyChanged(string propName)
        {
            // The handler is checked for null first, because an event with no subscribers would
            // throw when invoked.
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propName));
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
