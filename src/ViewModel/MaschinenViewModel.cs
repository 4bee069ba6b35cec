/*
 * Fills the machine engineering page with cards. It takes the install path from the main window
 * model and looks for the category named exactly "CADdy++ Maschinenbau". It marks that category as
 * actual and adds a card with each package's name and version in package order. ChangePath holds a
 * PathCM instance, and Path notifies listeners on every set.
 */
namespace GalsaTra.ViewModel
{
    using GalsaTra.Handlers;
    using GalsaTra.Models;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using GalsaTra.Ini;
    using GalsaTra;

    public class MaschinenViewModel : INotifyPropertyChanged
    {
        public List<Card> Items { get; set; } = new List<Card>();
        private string _path;
        public string Path
        {
            get
            {
                return _path;
            }
            set
            {
                _path = value;
                OnPropertyChanged(nameof(Path));
            }
        }

        public ICommand ChangePath { get; set; } = new PathCM();

        public MaschinenViewModel()
        {
            Path = MainWindowModel.instance.Path;
            foreach (Category category in DMData.categories)
            {
                if (category.name == "CADdy++ Maschinenbau")
                {
                    // Because this constructor overwrites actualCategory, creating this view model
                    // redirects later download and settings lookups to the machine category.
                    MainWindowModel.instance.actualCategory = category.name;
                    for (int i = 0; i < category.packages.Count; i++)
                    {
                        // Cards carry only the name and the version, and the download command
                        // finds the package again by that name.
                        Items.Add(new Card(category.packages[i].name, category.packages[i].version));
                    }

                }
            }

        }
        private ListViewItem addListViewItem()
        {
            ListViewItem lvi = new ListViewItem();


            return lvi;
        }
        private void myfunc(object sender, MouseEventArgs e)
        {
            ListViewItem lvi = (ListViewItem)sender;
            lvi.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 255));
        }
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
