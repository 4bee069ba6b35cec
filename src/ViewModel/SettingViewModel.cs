/*
 * Shows the modules of the package being configured as rows of a label and a checkbox, and writes
 * checkbox changes back to the module objects. The package is found through the main window
 * model's actual category and actual settings name, and if either lookup fails, Modules stays
 * empty. Each checkbox starts at its module's defaultSelected value. When clicked, it sets
 * defaultSelected on every module whose name equals the checkbox's tag.
 */
namespace GalsaTra.ViewModel
{
    using GalsaTra.Handlers;
    using GalsaTra.Ini;
    using GalsaTra;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Security;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows;

    public class SettingViewModel : INotifyPropertyChanged
    {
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
        string _WUusername = System.Environment.UserName;
        public List<DockPanel> Modules { get; set; } = new List<DockPanel>();

        public ICommand Userverzeichnis { get; set; } = new SettingsCM();

        public ICommand Speichern { get; set; } = new SpeichernCM();

        public SettingViewModel()
        {
            
            Path = MainWindowModel.instance.Path;
            var SoftwareName = MainWindowModel.instance.actualSettings;
            var categoryName = MainWindowModel.instance.actualCategory;
            var category = DMData.categories.FindByName(categoryName);
            if (category == null)
                return;

            var package = category.packages.FindByName(SoftwareName);
            if (package == null)
                return;

            foreach (var module in package.modules)
            {
                // One row is added per module, in the order of package.modules.
                Modules.Add(Items(module.name, module.defaultSelected));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// The label and the checkbox both carry the module name as Tag, but the click handler
        /// matches modules by the checkbox's tag only.
        /// </summary>
        public DockPanel Items(string name, bool clicked)
        {
            return new DockPanel()
            {
                Children =
                {
                    AddLabel(name),
                    AddCheckbox(name,clicked)
                },
                Width = 200,
            };
        }
        public Label AddLabel(string name)
        {
            return new Label()
            {
                Tag = name,
                Content = name
            };
        }
        public CheckBox AddCheckbox(string name, bool clicked)
        {
            CheckBox checkBox = new CheckBox()
            {
                Tag = name,
                Margin = new Thickness(15, 5, 0, 0),
                IsChecked = clicked
            };
            // Every checkbox is attached to the same CheckBox_Click handler, which tells the rows
            // apart only by their Tag.
            checkBox.Click += new RoutedEventHandler(CheckBox_Click);
            return checkBox;
        }
        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            bool clicked = false;
            CheckBox checkbox = (CheckBox)sender;
            // IsChecked is a nullable bool, so an indeterminate null state fails both tests and
            // leaves clicked false.
            if (checkbox.IsChecked == true)
                clicked = true;
            else if (checkbox.IsChecked == false)
                clicked = false;

            // The lookups are repeated on every click instead of kept from the constructor, so
            // they follow whatever actualCategory and actualSettings hold at click time.
            var category = DMData.categories.FindByName(MainWindowModel.instance.actualCategory);
            if (category == null)
                return;
            var package = category.packages.FindByName(MainWindowModel.instance.actualSettings);
            if (package == null)
                return;

            foreach (var module in package.modules)
            {
                // Duplicate module names are all updated, because the loop does not stop at the
                // first match.
                if(module.name == (string)checkbox.Tag)
                {
                    module.defaultSelected = clicked;
                }
            }
        }


    }
}
