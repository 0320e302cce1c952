using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using TelvoZo.Fensanor.Entities;
using torronia.Toolkit.Localization;
using TelvoZo.Fensanor.Services;
using TelvoZo.Fensanor.Services.ScopeChecks;
using TelvoZo.Fensanor.ViewModels.Events;
using TelvoZo.Fensanor.ViewModels.Messages;
using TelvoZo.Fensanor.Visualization;
using ErrorEventArgs = TelvoZo.Fensanor.ViewModels.Events.ErrorEventArgs;

namespace TelvoZo.Fensanor.ViewModels
{
    /// <summary>
    /// Describes the UI logic of the main window.
    /// </summary>
    public partial class MainViewModel : ViewModelBase
    {

        #region Messaging

        /// <summary>
        /// This method reacts to changes of the project model.
        /// </summary>
        /// <param name="message">
        /// The model changed message.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)] 
        private void OnProjectModelChanged(ModelChangedMessage message)
        {

            // Does the change require a recalculation?
            if (message.AffectsCalculation)
            {

                // Recalculate the current project position.
                this.selectedProjectPosition.Entity.DesignResult = null;

                // Perform the scope checks of the current project position.
                this.OnScopeCheck(true);
            }

            // If the project position description was changed...
            if (message.ModelEntity is ProjectPosition &&
                string.Equals(message.PropertyName, "Description"))
            {
                this.UpdateProjectPositionNames();
            }
            else if (message.ModelEntity is FensanorProject &&
                string.Equals(message.PropertyName, "Country"))
            {
                this.OnPropertyChanged("CountryName");
            }
            else if (message.ModelEntity is ElementPosition ||
                (message.ModelEntity is ElementResult &&
                string.Equals(message.PropertyName, "Positions")))
            {
                this.UpdateWarningMessages();
            }

            // Set the model changed flag.
            this.isProjectModified = true;
        }

        /// <summary>
        /// This method reacts to changed selections.
        /// </summary>
        /// <param name="message">
        /// The selection changed message.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)] 
        private void OnSelectionChanged(SelectionChangedMessage message)
        {

            // Is an element result selected?
            if (message.SelectionCategory == SelectionCategory.ElementResult)
            {
                this.isProjectModified = true;
                this.UpdateWarningMessages();
            }
        }

        /// <summary>
        /// This method reacts to a refresh request.
        /// </summary>
        /// <param name="sender">
        /// Not used.
        /// </param>
        /// <param name="e">
        /// Not used.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnRefreshRequested(object sender, EventArgs e)
        {
            this.UpdateWarningMessages();
        }

        #endregion

        #region Send Project Email

        /// <summary>
        /// This method returns true if an email can be sent; otherwise it
        /// returns false.
        /// </summary>
        /// <param name="parameter">
        /// Not used.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)] 
        private bool OnSendProjectEmailCanExecute(object parameter)
        {

            // Does the email address exist?
            if (this.Project == null ||
                string.IsNullOrEmpty(this.Project.Country.MfoEmail) ||
                Uri.IsWellFormedUriString("mailto:" + this.Project.Country.MfoEmail, 
                    UriKind.Absolute) == false)
            {
                return false;
            }

            // Yes.
            return true;
        }

        /// <summary>
        /// This method opens a new email.
        /// </summary>
        /// <param name="parameter">
        /// Not used.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)] 
        private void OnSendProjectEmail(object parameter)
        {

            // Open the email.
            
#if !UNIT_TEST
            System.Diagnostics.Process.Start("mailto:" + 
                this.Project.Country.MfoEmail);
#endif
        }

        #endregion

        #region Open Fensanor project

        /// <summary>
        /// Opens the Fensanor project denoted by the given filename.
        /// </summary>
        /// <param name="fileName">
        /// The project file name.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)] 
        private void OnOpenProjectFile(string fileName)
        {
            try
            {
                // Try to perform the project file deserialization.
                FensanorProject newProject = 
                    (FensanorProject)this.projectSerializer.
                        Deserialize(fileName);

                // Is the project's country code CH?
                if (newProject.Country != null &&
                    string.Equals(newProject.Country.IsoCountryCode, "CH"))
                {
                    foreach (ProjectPosition position in newProject.Positions)
                    {
                        position.DesignWithConcreteProofs = false;
                    }
                }

                // Assign the opened project.
                this.Project = newProject;

                // Cache the project file name.
                this.ProjectFileName = fileName;

                // Save the properties to the config file.
                this.appSettings.AddRecentlyUsedFile(fileName);
            }
            catch (Exception ex)
            {

                // Notify the view that an error occurred.
                if (this.ErrorOccured != null)
                {

                    // Create the event arguments.
                    ErrorEventArgs ea = new ErrorEventArgs();

                    // Assign the error and set default message.
                    ea.ThrownException = ex;

                    // Is this an invalid project file version exception?
                    if (ex is DataVersionException)
                    {
                        ea.ErrorMessage = LocalizationService.Instance.Localize(
                            "ErrorMessage.InvalidProjectFileVersion", 
                            "The project file could not be opened. " +
                            "It was saved with a newer version of Fensanor.").ToString();
                    }
                    else if (ex is InvalidDataException)
                    {
                        ea.ErrorMessage = LocalizationService.Instance.Localize(
                            "ErrorMessage.InvalidProjectFile", 
                            "The file is not a valid Fensanor project " +
                            "file.").ToString();
                    }
                    else
                    {
                        ea.ErrorMessage = LocalizationService.Instance.Localize(
                            "ErrorMessage.ProjectFileOpenError", 
                            "The project file could not be opened.").ToString();
                    }

                    // Fire the event
                    this.ErrorOccured(this, ea);
                }
            }
        }

        /// <summary>
        /// Opens an Fensanor project.
        /// </summary>
        /// <param name="parameter">
        /// The project file name or null to ask the user for a file.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)] 
        private void OnOpenProject(object parameter)
        {

            // Declare the cancellation flag.
            bool cancelled;

            // Ask the user whether the current changes shall be saved.
            this.OnRequestConfirmation(out cancelled);

            // Is the open project request cancelled?
            if (cancelled)
            {
                return;
            }

            // Was a file name passed?
            if (parameter is string)
            {

                // Open the document model under the specified path.
                this.OnOpenProjectFile((string)parameter);
                return;
            }

            // Notify the view that an open dialog must be shown.
            if (this.OpeningProject != null)
            {

                // Create the event arguments.
                FileOperationEventArgs eventArgs = 
                    new FileOperationEventArgs();

                // Fire the event
                this.OpeningProject(this, eventArgs);

                // Was a file chosen?
                if (eventArgs.PerformOperation)
                {

                    // Open the document model under the specified path.
                    this.OnOpenProjectFile((string)eventArgs.FileName);
                }
            }
        }

        #endregion

        #region Open Website

        /// <summary>
        /// This method returns true if the website can be opened; 
        /// otherwise it returns false.
        /// </summary>
        /// <param name="parameter">
        /// Not used.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)] 
        private bool OnOpenWebsiteCanExecute(object parameter)
        {

            // Does the website string exist?
            if (this.Project == null ||
                string.IsNullOrEmpty(this.Project.Country.TechDocsUrl) ||
                Uri.IsWellFormedUriString(this.Project.Country.TechDocsUrl, 
                    UriKind.Absolute) == false)
            {
                return false;
            }

            // Yes.
            return true;
        }

        /// <summary>
        /// This method opens the website.
        /// </summary>
        /// <param name="parameter">
        /// Not used.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)] 
        private void OnOpenWebsite(object parameter)
        {

            // Open the website.
            
#if !UNIT_TEST
            System.Diagnostics.Process.Start(
                this.Project.Country.TechDocsUrl);
#endif
        }

        #endregion

        #region Open Support Website

        /// <summary>
        /// This method returns true if the support website can be opened; 
        /// otherwise it returns false.
        /// </summary>
        /// <param name="parameter">
        /// Not used.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)] 
        private bool OnOpenSupportWebsiteCanExecute(object parameter)
        {

            // Does the website string exist?
            if (this.Project == null ||
                string.IsNullOrEmpty(this.Project.Country.TenderTextsUrl) ||
                Uri.IsWellFormedUriString(this.Project.Country.TenderTextsUrl, 
                    UriKind.Absolute) == false)
            {
                return false;
            }

            // Yes.
            return true;
        }

        /// <summary>
        /// This method opens the support website.
        /// </summary>
        /// <param name="parameter">
        /// Not used.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)] 
        private void OnOpenSupportWebsite(object parameter)
        {

            // Open the link.
            
#if !UNIT_TEST
            System.Diagnostics.Process.Start(
                this.Project.Country.TenderTextsUrl);
#endif
        }

        #endregion

        #region Project position names

        /// <summary>
        /// This updates the names of the project position view models.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateProjectPositionNames()
        {

            // Start with the first position.
            int i = 1;

            // Enumerate the project position view models.
            foreach (NamedEntityViewModel<ProjectPosition> position in 
                this.positionViewModels)
            {

                // Does the position have a description?
                if (!string.IsNullOrEmpty(position.Entity.Description))
                {
                    position.DisplayName = position.Entity.Description;
                }
                else
                {
                    position.DisplayName = string.Format("{0} {1}",
                        LocalizationService.Instance.Localize(
                            "General.LblProjectPosition",
                            "Position").ToString(),
                        i);
                }

                // Next position.
                i += 1;
            }
        }

        #endregion

        #region Remove project position

        /// <summary>
        /// Returns true if a project position can be removed; otherwise
        /// returns false.
        /// </summary>
        /// <param name="parameter">
        /// Not used.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)] 
        private bool OnRemoveProjectPositionCanExecute(object parameter)
        {

            // Has the project been loaded?
            if (this.currentProject == null ||
                this.selectedProjectPosition == null ||
                this.currentProject.Positions.Count() <= 1)
            {
                return false;
            }

            // Yes => A project position can be removed.
            return true;
        }

        /// <summary>
        /// Removes the currently selected project position.
        /// </summary>
        /// <param name="parameter">
        /// Not used.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)] 
        private void OnRemoveProjectPosition(object parameter)
        {

            // Remember the index of the selected project position.
            int i = this.positionViewModels.IndexOf(this.selectedProjectPosition);

            // Remove the currently selected project position from the project.
            this.currentProject.RemovePosition(this.selectedProjectPosition.Entity);

            // Remove the scope check results of the project position.
            this.positionScopeCheckResults.Remove(
                this.selectedProjectPosition.Entity);

            // Update the project positions collection.
            this.positionViewModels.Remove(
                this.selectedProjectPosition);

            // Keep the index within the remaining positions.
            if (i >= this.positionViewModels.Count)
            {
                i = this.positionViewModels.Count - 1;
            }

            // Update the project position names.
            this.UpdateProjectPositionNames();

            // Notify that the model was changed.
            this.SendMessage(
                "ModelChanged",
                new ModelChangedMessage(
                    this,
                    this.currentProject,
                    "Positions",
                    false));

            // Notify the view.
            this.OnPropertyChanged("ProjectPositions");

            // Select the next project position.
            this.SelectedProjectPosition =
                this.positionViewModels[i];
        }

        #endregion

        #region Request confirmation

        /// <summary>
        /// This method asks the user whether the changes made to the 
        /// current project shall be saved.
        /// </summary>
        /// <param name="cancelled">
        /// Outputs true if the user cancelled the operation; otherwise false.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)] 
        private void OnRequestConfirmation(out bool cancelled)
        {

            // Continue by default.
            cancelled = false;

            // Is there nothing to save?
            if (!this.isProjectModified)
            {
                return;
            }

            // Is a listener registered?
            if (this.ConfirmationRequested != null)
            {

                // Create the event arguments.
                ConfirmationRequestEventArgs ea =
                    new ConfirmationRequestEventArgs();

                // Allow cancelling and set the messages.
                ea.CanCancel = true;
                ea.Title = LocalizationService.Instance.Localize(
                    "MsgDialogSaveChanges.Title", "Save changes").ToString();
                ea.Message = LocalizationService.Instance.Localize(
                    "MsgDialogSaveChanges.Msg", "Do you wish to save the changes " +
                    "made to the current project?").ToString();

                // Fire the event
                this.ConfirmationRequested(this, ea);

                // Did the user cancel?
                if (ea.IsCancelled)
                {
                    cancelled = true;
                    return;
                }

                // Does the user wish to save the changes?
                if (ea.IsConfirmed)
                {
                    this.OnSaveProject(null);
                    cancelled = this.isProjectModified;
                }
            }
        }

        #endregion

        #region Scope checks

        /// <summary>
        /// This method performs scope checks.
        /// </summary>
        /// <param name="currentPositionOnly">
        /// True to check the current project position only; otherwise all
        /// project positions are checked.
        /// </param>
        /// <returns>
        /// True if all scope checks passed; otherwise it returns false.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)] 
        private bool OnScopeCheck(bool currentPositionOnly)
        {

            // Perform all scope checks for the current project position.
            bool passed = true;
            IEnumerable<ScopeCheckResult> currentPositionResults;

            // If only the current position shall be checked...
            if (currentPositionOnly && this.selectedProjectPosition != null)
            {
                passed = this.scopeCheckEngine.PerformScopeChecks(
                    this.currentProject,
                    this.selectedProjectPosition.Entity,
                    out currentPositionResults);

                // Update the scope check results dictionary.
                this.positionScopeCheckResults[
                    this.selectedProjectPosition.Entity] =
                    currentPositionResults;
            }
            else
            {

                // Enumerate all project positions.
                foreach (ProjectPosition position in this.currentProject.Positions)
                {

                    // Perform scope checks.
                    passed &= this.scopeCheckEngine.PerformScopeChecks(
                        this.currentProject,
                        position,
                        out currentPositionResults);

                    // Update the scope check results dictionary.
                    this.positionScopeCheckResults[position] =
                        currentPositionResults;
                }
            }

            this.UpdateWarningMessages();

            // Did everything pass?
            return passed;
        }

        #endregion

        #region Save settings

        /// <summary>
        /// Saves the application settings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveAppSettings()
        {

            try
            {

                // Create the settings folder if it doesn't exist.
                if (!Directory.Exists(Path.GetDirectoryName(SettingsFile)))
                {
                    Directory.CreateDirectory(
                        Path.GetDirectoryName(SettingsFile));
                }

                this.appSettings.SaveToFile(SettingsFile);

            }
            catch (Exception ex)
            {

                // Notify the view that an error occurred.
                if (this.ErrorOccured != null)
                {

                    // Create the event arguments.
                    ErrorEventArgs ea = new ErrorEventArgs();

                    // Assign the error and set default message.
                    ea.ThrownException = ex;
                    ea.ErrorMessage = LocalizationService.Instance.Localize(
                        "ErrorMessage.AppSettingsSaveError",
                        "The application settings could not be saved.").ToString();

                    // Fire the event
                    this.ErrorOccured(this, ea);
                }
            }
        }

        #endregion

        #region Save Fensanor project file

        /// <summary>
        /// Saves the current project to the specified file.
        /// </summary>
        /// <param name="fileName">
        /// The project file name.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)] 
        private void OnSaveProjectFile(string fileName)
        {
            try
            {

                // Serialize the project file.
                this.projectSerializer.Serialize(this.currentProject, fileName);

                // The model was saved.
                this.isProjectModified = false; 

                // Update the document name.
                this.ProjectFileName = fileName;

                // Save the properties to the config file.
                this.appSettings.AddRecentlyUsedFile(fileName);
            }
            catch (Exception ex)
            {

                // Notify the view that an error occurred.
                if (this.ErrorOccured != null)
                {

                    // Create the event arguments.
                    ErrorEventArgs ea = new ErrorEventArgs();

                    // Assign the error and set default message.
                    ea.ThrownException = ex;
                    ea.ErrorMessage = LocalizationService.Instance.Localize(
                        "ErrorMessage.ProjectFileSaveError", 
                        "The project could not be saved.").ToString();

                    // Fire the event
                    this.ErrorOccured(this, ea);
                }
            }
        }

        /// <summary>
        /// This method returns true if a project file can be saved; otherwise
        /// it returns false.
        /// </summary>
        /// <param name="parameter">
        /// Not used.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)] 
        private bool OnSaveProjectFileCanExecute(object parameter)
        {
            return this.currentProject != null;
        }

        #endregion

        #region Save Fensanor project file as...

        /// <summary>
        /// Saves the project file under a user-specified location.
        /// </summary>
        /// <param name="parameter">
        /// Not used.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)] 
        private void OnSaveProjectFileAs(object parameter)
        {

            // Notify the view that a save dialog must be shown.
            if (this.SavingProject != null)
            {

                // Create the event arguments.
                FileOperationEventArgs ea =
                    new FileOperationEventArgs();

                // Suggest the current project file name.
                ea.FileName = this.projectFileName;

                // Fire the event
                this.SavingProject(this, ea);

                // Handle the save logic returning from the view layer.
                if (ea.PerformOperation)
                {

                    // Save the document model under the specified path.
                    this.OnSaveProjectFile((string)ea.FileName);
                }
            }
        }

        #endregion

        #region Save project

        /// <summary>
        /// Returns true if the project can be saved; otherwise it returns 
        /// false.
        /// </summary>
        /// <param name="parameter">
        /// Not used.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)] 
        private bool OnSaveProjectCanExecute(object parameter)
        {

            // Check if the project is alive and was changed.
            return this.currentProject != null && this.isProjectModified;
        }

        /// <summary>
        /// Saves the project under its file name or asks for one if the 
        /// project was not saved yet.
        /// </summary>
        /// <param name="parameter">
        /// Not used.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)] 
        private void OnSaveProject(object parameter)
        {

            // Has the project no file name yet?
            if (string.IsNullOrEmpty(this.projectFileName))
            {
                this.OnSaveProjectFileAs(null);
            }
            else
            {
                this.OnSaveProjectFile(this.projectFileName);
            }
        }

        #endregion
    }
}
