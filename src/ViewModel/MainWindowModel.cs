/*
 * Starts the program from its constructor: it gets and reads the INI data, loads module choices,
 * publishes itself in the static instance and picks the first view. The INI file is downloaded
 * from the site unless -useLocalIniFile is given and the local file reads. CurrentView holds the
 * active view model. ChangeWindow creates a new view model on every call and raises
 * PropertyChanged, so the window's binding switches.
 */
namespace GalsaTra.ViewModel
{
    using GalsaTra.Handlers;
    using GalsaTra.Ini;
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Net;
    using System.Runtime.CompilerServices;
    using System.Windows.Input;

    public class MainWindowModel : INotifyPropertyChanged
    {
        public string Path;
        public enum ViewNames
        {
            Welcome,
            Maschinenbau,
            Eventplanung,
            Settings
        }

        object _currentView;
        /// <summary>
        /// Set near the end of the constructor; commands such as ChangePresets reach the model
        /// through it.
        /// </summary>
        public static MainWindowModel instance;
        /// <summary>
        /// Program name of the card whose settings were opened, written by ChangePresets.
        /// </summary>
        public string actualSettings = "";
        public string actualCategory = "";

        public WelcomeViewModel WelcomeVM { get; set; }
        public MaschinenViewModel MaschinenVM { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public object CurrentView { get
            {
                return _currentView;
            } 
            set
            {
                _currentView = value;
                OnPropertyChanged(nameof(CurrentView));
            } 
        }
        public ICommand ExitCommand { get; set; } = new ExitCM();
        public ICommand Links { get; set; } = new MainCM();
        public MainWindowModel()
        {
            string[] args = Environment.GetCommandLineArgs();
            bool bUseLocalIniFile = false;
            // The match is exact and case-sensitive; the array's first element is the executable
            // path.
            foreach( string arg in args)
            {
                if( arg.Equals("-useLocalIniFile") )
                {
                    bUseLocalIniFile = true;
                }
            }
            // Enables TLS 1.0 through 1.3 for the WebClient download below.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
            // Because of short-circuiting, the local file is not read before downloading unless
            // the flag is set. With the flag set, a missing local file makes IniFileRead return
            // false and still leads to a download.
            if (!bUseLocalIniFile || !DMData.IniFileRead())
            {
                DownloadIniFile();
                DMData.IniFileRead();
            }
            // Must follow IniFileRead, which fills categories and, through getIniFileName, sets
            // _programPath for the config file path.
            DMData.ConfigFileRead();
            Path = DMData._programPath;
            instance = this;

            // More than one category opens the welcome view, and exactly one opens the view
            // matching its name. With zero categories or any other name, CurrentView stays null.
            if (DMData.categories.Count > 1)
            {
                ChangeWindow(ViewNames.Welcome);
            }
            else if (DMData.categories.Count == 1)
            {
                var Type = DMData.categories[0].name;
                if (Type == "CADdy++ Maschinenbau")
                {
                    ChangeWindow(ViewNames.Maschinenbau);
                }
                else if (Type == "CADdy++ Eventplanung")
                {
                    ChangeWindow(ViewNames.Eventplanung);
                }
            }


        }
        string _WUusername = Environment.UserName;
        public void ChangeWindow(ViewNames viewNames)
        {
            switch (viewNames)
            {
                case ViewNames.Maschinenbau:

                    CurrentView = new MaschinenViewModel();
                    break;

                case ViewNames.Eventplanung:

                    CurrentView = new EventViewModel();
                    break;

                case ViewNames.Welcome:

                    CurrentView = new WelcomeViewModel();
                    break;

                case ViewNames.Settings:

                    CurrentView = new SettingViewModel();
                    break;

            }
        }

        private static void DownloadIniFile()
        {
            // Calling getIniFileName here sets _sIniFileFullName before DownloadFile uses it, even
            // when IniFileRead has not run.
            string fileName = System.IO.Path.GetFileName(DMData.getIniFileName());
            // For example, a file named Setup.ini is fetched from the base URL followed by
            // "/GalsaTra/Setup.ini".
            string url = DMData.siteData.baseURL + '/' + "GalsaTra/" + fileName;
            using (var client = new WebClient())
            {
                // The download is written to the full INI path beside the executable.
                client.DownloadFile(new Uri(url), DMData._sIniFileFullName);
            }
        }
    }
}
