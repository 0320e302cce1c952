using torronia.Toolkit.Localization;
using System;
using System.Collections.Generic;

namespace TelvoZo.Fensanor.ViewModels.Events
{
    /// <summary>
    /// Represents a cancelable event for creating a report with custom parameters.
    /// </summary>
    public class CreateReportEventArgs : EventArgs
    {
        /// <summary>
        /// Assigned once in the constructor and never replaced, so every caller of
        /// AvailableFileFormats sees and edits this one list.
        /// </summary>
        private List<FileFormatSpec> availableFileFormats;

        /// <summary>
        /// Gets or sets a value indicating whether to create the report.
        /// </summary>
        public bool DoCreate { get; set; }

        /// <summary>
        /// Gets or sets the default file extension.
        /// </summary>
        public string DefaultFileExtension { get; set; }

        /// <summary>
        /// Gets or sets the name of the report file name.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the created report will be shown automatically.
        /// </summary>
        public bool ShowAfterCreate { get; set; }

        /// <summary>
        /// Gets a list of all available output file formats.
        /// </summary>
        public IList<FileFormatSpec> AvailableFileFormats
        {
            // Returns the live list rather than a copy, so handlers can add or remove formats
            // directly. Duplicates are kept, in the order they were added.
            get { return availableFileFormats; }
        }

        /// <summary>
        /// Adds an available file format.
        /// </summary>
        /// <param name="description">The description of the format.</param>
        /// <param name="fileExtension">The extension of the file format.</param>
        public void AddAvailableFileFormat(string description, string fileExtension)
        {
            AvailableFileFormats.Add(new FileFormatSpec(description, fileExtension));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CreateReportEventArgs"/> class.
        /// </summary>
        public CreateReportEventArgs()
        {
            // Created here so AvailableFileFormats is never null. A new instance starts with zero
            // formats until some are added.
            availableFileFormats = new List<FileFormatSpec>();
        }

        /// <summary>
        /// Represents an available file format for a report.
        /// </summary>
        public class FileFormatSpec
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="FileFormatSpec"/> class.
            /// </summary>
            /// <param name="description">The description of the format.</param>
            /// <param name="fileExtension">The extension of the format.</param>
            public FileFormatSpec(string description, string fileExtension)
            {
                // Both values are stored unchecked, so a null or empty description or extension
                // passes through as given.
                Description = description;
                FileExtension = fileExtension;
            }

            /// <summary>
            /// Gets or sets the description.
            /// </summary>
            public string Description { get; set; }

            /// <summary>
            /// Gets or sets the file extension.
            /// </summary>
            public string FileExtension { get; set; }
        }
    }
}
