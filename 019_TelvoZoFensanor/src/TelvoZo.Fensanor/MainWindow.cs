using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Microsoft.Win32;

using TelvoZo.Fensanor.ViewModels;
using TelvoZo.Fensanor.ViewModels.Events;

namespace TelvoZo.Fensanor
{
    /// <summary>
    /// The main window, built in code: the menus run the main view-model's commands, the window shows its positions,
    /// current page and warnings, and answers its events with WPF's message boxes and file dialogs.
    /// </summary>
    internal class MainWindow : Window
    {
        private const string ProjectFilter = "Fensanor project (*.fensanor)|*.fensanor|All files (*.*)|*.*";

        private readonly MainViewModel viewModel;
        private bool closing;

        public MainWindow(MainViewModel viewModel)
        {
            this.viewModel = viewModel;
            DataContext = viewModel;
            Width = 1100;
            Height = 750;
            SetBinding(TitleProperty, "ViewTitle");

            var recentFiles = new MenuItem { Header = "_Recently used files", DisplayMemberPath = "FullPath" };
            recentFiles.SetBinding(ItemsControl.ItemsSourceProperty, "RecentlyUsedFiles");
            recentFiles.SubmenuOpened += (sender, e) => recentFiles.GetBindingExpression(ItemsControl.ItemsSourceProperty).UpdateTarget();
            recentFiles.Click += (sender, e) => viewModel.OpenProjectCommand.Execute(((RecentlyUsedFileViewModel)((MenuItem)e.OriginalSource).DataContext).FullPath);

            var dxf = new MenuItem { Header = "_DXF of the position" };
            foreach (CadExportType type in Enum.GetValues(typeof(CadExportType)))
                dxf.Items.Add(Item(type.ToString(), "CreatePositionDxfCommand", type));

            var menu = new Menu();
            menu.Items.Add(Menu("_File", Item("_New project...", "NewProjectCommand"), Item("_Open...", "OpenProjectCommand"), Item("_Save", "SaveProjectCommand"),
                Item("Save _as...", "SaveProjectAsCommand"), recentFiles, new Separator(), Item("E_xit", "ExitCommand")));
            menu.Items.Add(Menu("_Project", Item("Project _settings...", "EditProjectSettingsCommand"), new Separator(), Item("_Add position...", "AddPositionCommand"),
                Item("_Clone position", "ClonePositionCommand"), Item("_Remove position", "RemovePositionCommand"), Item("Move position _up", "MovePositionUpCommand"),
                Item("Move position _down", "MovePositionDownCommand")));
            menu.Items.Add(Menu("_Calculation", Item("Calculate _position", "CalculatePositionCommand"), Item("Calculate _all positions", "CalculateAllPositionsCommand")));
            menu.Items.Add(Menu("_Reports", Item("_Position report", "CreatePositionReportCommand"), Item("Position _short report", "CreatePositionShortReportCommand"),
                Item("Position _detailed report", "CreatePositionDetailedReportCommand"), Item("P_roject report", "CreateProjectReportCommand"),
                Item("Project s_hort report", "CreateProjectShortReportCommand"), Item("Project d_etailed report", "CreateProjectDetailedReportCommand"),
                Item("_Order list", "CreateOrderListReportCommand"), new Separator(), dxf));
            var settings = new MenuItem { Header = "_Settings..." };
            settings.Click += (sender, e) => Editor.ShowDialog(this, "Settings", false, viewModel.AppSettingsViewModel);
            menu.Items.Add(Menu("_Extras", settings, new Separator(), Item("_E-mail", "OpenEmailCommand"), Item("_Technical documents", "OpenTechDocsUrlCommand"),
                Item("Te_nder texts", "OpenTenderTextUrlCommand")));

            var positions = new ListBox { Width = 200, DisplayMemberPath = "DisplayName" };
            positions.SetBinding(ItemsControl.ItemsSourceProperty, "ProjectPositions");
            positions.SetBinding(Selector.SelectedItemProperty, new Binding("SelectedProjectPosition") { Mode = BindingMode.TwoWay });

            var pages = new ComboBox { ItemsSource = new[] { "pageProjectPosition", "pageJointGeometry", "pageConnection", "pageLoads", "pageCalculation" } };
            pages.SetBinding(Selector.SelectedItemProperty, new Binding("SelectedPageName") { Mode = BindingMode.TwoWay });
            var page = new ContentControl();
            page.SetBinding(ContentProperty, new Binding("CurrentPageViewModel") { Converter = new EditorConverter() });

            var warnings = new ItemsControl { DisplayMemberPath = "Message", Margin = new Thickness(4) };
            warnings.SetBinding(ItemsControl.ItemsSourceProperty, "WarningMessages");

            var dock = new DockPanel();
            Add(dock, menu, Dock.Top);
            Add(dock, warnings, Dock.Bottom);
            Add(dock, positions, Dock.Left);
            Add(dock, pages, Dock.Top);
            dock.Children.Add(page);
            Content = dock;

            viewModel.AddingPosition += (sender, e) => e.ApplyChanges = Editor.ShowDialog(this, "Add position", true, e.ViewModel);
            viewModel.CreatingProject += (sender, e) => e.ApplyChanges = Editor.ShowDialog(this, "New project", true, e.ViewModel);
            viewModel.EditingProjectSettings += (sender, e) => e.ApplyChanges = Editor.ShowDialog(this, "Project settings", false, e.ViewModel);
            viewModel.ConfirmationRequested += OnConfirmationRequested;
            viewModel.CreatingReport += OnCreatingFile;
            viewModel.ExportingDxf += OnCreatingFile;
            viewModel.ErrorOccured += (sender, e) => MessageBox.Show(e.ErrorMessage, "Fensanor", MessageBoxButton.OK, MessageBoxImage.Error);
            viewModel.OpeningProject += OnOpeningProject;
            viewModel.SavingProject += OnSavingProject;
            viewModel.Closing += (sender, e) => { closing = true; Dispatcher.BeginInvoke(new Action(Close)); };
        }

        /// <summary>
        /// Closing the window is the exit command: it asks to save the changes and ends the session.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            if (!closing)
            {
                e.Cancel = true;
                viewModel.ExitCommand.Execute(null);
            }
            base.OnClosing(e);
        }

        private static void Add(DockPanel dock, UIElement element, Dock side)
        {
            DockPanel.SetDock(element, side);
            dock.Children.Add(element);
        }

        private static MenuItem Menu(string header, params object[] items)
        {
            var menu = new MenuItem { Header = header };
            foreach (var item in items)
                menu.Items.Add(item);
            return menu;
        }

        private static MenuItem Item(string header, string command, object parameter = null)
        {
            var item = new MenuItem { Header = header, CommandParameter = parameter };
            item.SetBinding(MenuItem.CommandProperty, command);
            return item;
        }

        private void OnConfirmationRequested(object sender, ConfirmationRequestEventArgs e)
        {
            var result = MessageBox.Show(this, e.Message, e.Title, e.CanCancel ? MessageBoxButton.YesNoCancel : MessageBoxButton.YesNo,
                e.IsWarningMessage ? MessageBoxImage.Warning : MessageBoxImage.Question);
            e.IsConfirmed = result == MessageBoxResult.Yes;
            e.IsCancelled = result == MessageBoxResult.Cancel;
        }

        private void OnCreatingFile(object sender, CreateReportEventArgs e)
        {
            var dialog = new SaveFileDialog
            {
                Filter = string.Join("|", e.AvailableFileFormats.Select(o => o.Description + "|*." + o.FileExtension)),
                DefaultExt = e.DefaultFileExtension,
                FileName = e.FileName
            };
            if (dialog.ShowDialog(this) == true)
            {
                e.FileName = dialog.FileName;
                e.DoCreate = true;
                e.ShowAfterCreate = true;
            }
        }

        private void OnOpeningProject(object sender, FileOperationEventArgs e)
        {
            var dialog = new OpenFileDialog { Filter = ProjectFilter };
            if (dialog.ShowDialog(this) == true)
            {
                e.FileName = dialog.FileName;
                e.PerformOperation = true;
            }
        }

        private void OnSavingProject(object sender, FileOperationEventArgs e)
        {
            var dialog = new SaveFileDialog { Filter = ProjectFilter, DefaultExt = "fensanor", FileName = e.FileName };
            if (dialog.ShowDialog(this) == true)
            {
                e.FileName = dialog.FileName;
                e.PerformOperation = true;
            }
        }

        private sealed class EditorConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) => Editor.Create(value);

            public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) => throw new NotSupportedException();
        }
    }
}
