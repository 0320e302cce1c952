using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;

using TelvoZo.Fensanor.ViewModels;

namespace TelvoZo.Fensanor
{
    /// <summary>
    /// A plain form for a view-model, in place of its view (the program's XAML views are not in the repository): a text
    /// box for each text, a check box for each switch, a list for each choice the view-model offers (its "Available..."
    /// items), a button for each command, and the forms of the view-models it holds.
    /// </summary>
    internal static class Editor
    {
        public static FrameworkElement Create(object viewModel)
        {
            return new ScrollViewer { Content = Form(viewModel, 2) };
        }

        /// <summary>
        /// Shows the forms of the view-models, one below the other, as a dialog with OK (and Cancel); true when it ends with OK.
        /// </summary>
        public static bool ShowDialog(Window owner, string title, bool canCancel, params object[] viewModels)
        {
            var dialog = new Window { Title = title, Owner = owner, Width = 480, Height = 640, WindowStartupLocation = owner == null ? WindowStartupLocation.CenterScreen : WindowStartupLocation.CenterOwner };
            var buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            var ok = new Button { Content = "OK", IsDefault = true, Width = 80, Margin = new Thickness(4) };
            ok.Click += (sender, e) => dialog.DialogResult = true;
            buttons.Children.Add(ok);
            if (canCancel)
                buttons.Children.Add(new Button { Content = "Cancel", IsCancel = true, Width = 80, Margin = new Thickness(4) });
            var forms = new StackPanel();
            foreach (var viewModel in viewModels)
                forms.Children.Add(Form(viewModel, 2));
            var dock = new DockPanel();
            DockPanel.SetDock(buttons, Dock.Bottom);
            dock.Children.Add(buttons);
            dock.Children.Add(new ScrollViewer { Content = forms });
            dialog.Content = dock;
            return dialog.ShowDialog() == true;
        }

        private static Panel Form(object viewModel, int depth)
        {
            var form = new StackPanel { Margin = new Thickness(8), DataContext = viewModel };
            if (viewModel == null)
                return form;

            var properties = viewModel.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(o => o.GetIndexParameters().Length == 0).ToList();
            foreach (var property in properties)
            {
                var writable = property.GetSetMethod() != null;
                var type = property.PropertyType;
                var binding = new Binding(property.Name) { Mode = writable ? BindingMode.TwoWay : BindingMode.OneWay };
                if (type == typeof(string))
                {
                    form.Children.Add(new TextBlock { Text = property.Name, Margin = new Thickness(0, 4, 0, 0) });
                    var text = new TextBox { IsReadOnly = !writable };
                    text.SetBinding(TextBox.TextProperty, binding);
                    form.Children.Add(text);
                }
                else if (type == typeof(bool))
                {
                    var check = new CheckBox { Content = property.Name, IsEnabled = writable, Margin = new Thickness(0, 4, 0, 0) };
                    check.SetBinding(ToggleButton.IsCheckedProperty, binding);
                    form.Children.Add(check);
                }
                else if (typeof(ICommand).IsAssignableFrom(type))
                {
                    var button = new Button { Content = property.Name, Margin = new Thickness(0, 4, 0, 0) };
                    button.SetBinding(ButtonBase.CommandProperty, property.Name);
                    form.Children.Add(button);
                }
                else if (Choices(properties, property, viewModel) is IEnumerable choices)
                {
                    form.Children.Add(new TextBlock { Text = property.Name, Margin = new Thickness(0, 4, 0, 0) });
                    var list = new ComboBox { ItemsSource = choices, DisplayMemberPath = type.IsGenericType ? "DisplayName" : null };
                    list.SetBinding(type == typeof(int) ? Selector.SelectedIndexProperty : Selector.SelectedItemProperty, binding);
                    form.Children.Add(list);
                }
                else if (depth > 0 && typeof(ViewModelBase).IsAssignableFrom(type))
                {
                    form.Children.Add(new GroupBox { Header = property.Name, Content = Form(property.GetValue(viewModel), depth - 1), Margin = new Thickness(0, 4, 0, 0) });
                }
            }
            return form;
        }

        // the items offered for a choice: the entities of the same type (SelectedCountry from AvailableCountries), or the
        // texts of the same name for an index (LengthUnitIndex from AvailableLengthUnits, LanguageUiIndex from AvailableLanguages)
        private static IEnumerable Choices(List<PropertyInfo> properties, PropertyInfo choice, object viewModel)
        {
            var available = properties.Where(o => o.Name.StartsWith("Available")).ToList();
            PropertyInfo source;
            if (choice.GetSetMethod() == null)
                return null;
            if (choice.PropertyType.IsEnum)
                return Enum.GetValues(choice.PropertyType);
            if (choice.PropertyType == typeof(int) && choice.Name.EndsWith("Index"))
            {
                var name = choice.Name.Substring(0, choice.Name.Length - "Index".Length);
                var firstWord = new string(name.Take(1).Concat(name.Skip(1).TakeWhile(char.IsLower)).ToArray());
                source = available.FirstOrDefault(o => o.Name == "Available" + name + "s") ?? available.FirstOrDefault(o => o.Name.StartsWith("Available" + firstWord));
            }
            else if (typeof(ViewModelBase).IsAssignableFrom(choice.PropertyType))
            {
                source = available.FirstOrDefault(o => typeof(IEnumerable<>).MakeGenericType(choice.PropertyType).IsAssignableFrom(o.PropertyType));
            }
            else
            {
                return null;
            }
            return source == null ? null : (IEnumerable)source.GetValue(viewModel);
        }
    }
}
