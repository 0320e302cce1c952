/*
 * Collects the input for a new project and builds it. The constructor loads all countries sorted
 * by name into display wrappers and selects the default country, or the first one. Each accepted
 * country selection replaces the position template editor with a fresh one for that country.
 * CreateProject then passes the selected country, company data built from the app settings, the
 * name, the number and the editor's position to a project factory.
 */
using TelvoZo.Fensanor.Data;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Services;
using System.Collections.Generic;
using System.Linq;

namespace TelvoZo.Fensanor.ViewModels
{
    public class NewProjectViewModel : ViewModelBase
    {
        private FensanorAppSettings appSettings;
        private List<NamedEntityViewModel<Country>> availableCountries;
        private ICountryRepository countryRepository;
        private IDowelSystemElementRepository elementRepository;
        private IMaterialRepository materialRepository;
        private MeasureConverter measureConverter;
        private ProjectPositionTemplateEditorViewModel positionTemplateEditorViewModel;
        private string projectName;
        private string projectNumber;
        private NamedEntityViewModel<Country> selectedCountry;

        public NewProjectViewModel( ICountryRepository countryRepository, IDowelSystemElementRepository elementRepository, IMaterialRepository materialRepository, FensanorAppSettings appSettings, MeasureConverter measureConverter )
        {
            this.countryRepository = countryRepository;
            this.elementRepository = elementRepository;
            this.materialRepository = materialRepository;
            this.appSettings = appSettings;
            this.measureConverter = measureConverter;
            // Each country is wrapped with its Name as the display text, so combo box items appear
            // in alphabetical order.
            availableCountries = countryRepository.GetAllCountries().OrderBy( o => o.Name ).Select( o => new NamedEntityViewModel<Country>( o, o.Name ) ).ToList();
            // Assigned through the property so the template editor is created here. If no country
            // matches the default, the first is chosen; First throws when the repository returns
            // no countries.
            SelectedCountry = availableCountries.FirstOrDefault( o => o.Entity == appSettings.DefaultCountry ) ?? availableCountries.First();
        }

        public ICollection<NamedEntityViewModel<Country>> AvailableCountries => availableCountries;

        public ProjectPositionTemplateEditorViewModel PositionTemplateEditorViewModel
        {
            get => positionTemplateEditorViewModel;
            private set => Set( ref positionTemplateEditorViewModel, value );
        }

        public string ProjectName
        {
            get => projectName;
            set => Set( o => projectName = o, projectName, value );
        }

        public string ProjectNumber
        {
            get => projectNumber;
            set => Set( o => projectNumber = o, projectNumber, value );
        }

        /// <summary>
        /// Selected Country, of which Materials are available to user.
        /// </summary>
        public NamedEntityViewModel<Country> SelectedCountry
        {
            get => selectedCountry;
            set
            {
                // A null selection is ignored, so the previous country and its editor stay in
                // place.
                if (value != null)
                {
                    Set( o => selectedCountry = o, selectedCountry, value );
                    // A new editor is built on every change, so any edits made in the previous
                    // editor are lost.
                    PositionTemplateEditorViewModel = new ProjectPositionTemplateEditorViewModel( selectedCountry.Entity, elementRepository, materialRepository, measureConverter );
                }
            }
        }

        /// <summary>
        /// Returns expected <see cref="FensanorProject"/>.
        /// </summary>
        /// <returns></returns>
        public FensanorProject CreateProject()
        {
            var projectFactory = new FensanorProjectFactory( materialRepository );
            var projectCompanyData = new CompanyData( appSettings.DefaultCompanyData );
            // The editor always exists here because the constructor has already set a country.
            var projectPosition = positionTemplateEditorViewModel.CreateProjectPosition();
            return projectFactory.CreateProject( SelectedCountry.Entity, projectCompanyData, projectName, projectNumber, projectPosition );
        }
    }
}
