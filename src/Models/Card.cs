/*
 * Represents one program shown in the UI. Setting Img, dButtonName, visibility or Progress raises
 * PropertyChanged, so bound views update. Each card gets its own DownloadCommand and ChangePresets
 * instances; ChangePresets expects the card itself as its command parameter. The constructor sets
 * the starting state: progress 0, "Hidden" visibility, "Download" as the button text, and an image
 * path built from the name.
 */
namespace GalsaTra.Models
{
    using GalsaTra.Handlers;
    using System;
    using System.ComponentModel;
    using System.Threading.Tasks;
    using System.Runtime.CompilerServices;
    using System.Text.RegularExpressions;
    using System.Windows.Input;

    public class Card : INotifyPropertyChanged
    {
        /// <summary>
        /// Raises no PropertyChanged, so changes made after construction do not reach bindings; the
        /// same holds for Version.
        /// </summary>
        public string ProgrammName { get { return _programmname; } set { _programmname = value; } }

        private string _img;
        public string Img
        {
            get
            {
                return _img;
            }
            set
            {
                _img = value;
                OnPropertyChanged(nameof(Img));
            }
        }
        private string _programmname;

        private string _dButtonName;
        public string dButtonName
        {
            get
            {
                return _dButtonName;
            }
            set
            {
                _dButtonName = value;
                OnPropertyChanged(nameof(dButtonName));


            }
        }

        private int _progress;

        private string _visibility;

        /// <summary>
        /// Kept as a string, such as "Hidden", rather than as an enum value.
        /// </summary>
        public string visibility
        {
            get
            {
                return _visibility;
            }
            set
            {
                _visibility = value;
                OnPropertyChanged(nameof(visibility));
            }
        }
        
        public int Progress
        {
            get
            {
                return _progress;
            }
            set
            {
                _progress = value;
                OnPropertyChanged(nameof(Progress));
            }
        }
        public string Version { get; set; }

        public ICommand DownloadCommand { get; set; } = new DownloadCommand();

        public Task taskA;

        public ICommand ChangePresets { get; set; } = new ChangePresets();
        public Card(string uName, string uVersion)
        {
            // Removes a bit-width suffix so that both variants share one image. For example,
            // "Viewer (64 bit)" or "Viewer (32bit)" gives "Viewer", and Img becomes
            // "../Source/w200/Viewer.jpg".
            string _withoutBits = Regex.Replace(uName, @"[ ]*\((32|64)[ ]*bit\)", "");
            ProgrammName = uName;
            Version = uVersion;
            Progress = 0;
            Img = "../Source/w200" + "/" + _withoutBits + ".jpg";
            visibility = "Hidden";
            dButtonName = "Download";
        }
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The null check means nothing is raised while no view is subscribed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        
        public bool cancel = false;
    }
}
