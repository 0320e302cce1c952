/*
 * Exposes a project's settings to the view layer. Each property reads straight from the wrapped
 * FensanorProject. Each setter writes through ViewModelBase.Set and, when Set returns true, sends
 * a "ModelChanged" message naming the entity and the property. Text input is converted with the
 * shared MeasureConverter and bounded before it is stored. Child view models for the client, the
 * engineers, the company data and the country list are created on first access and cached.
 * Changing the country also rewrites a flag on every project position.
 */
using System.Collections.Generic;
using System.Linq;
using TelvoZo.Fensanor.Data;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Services;
using TelvoZo.Fensanor.ViewModels.Messages;

namespace TelvoZo.Fensanor.ViewModels
{
    /// <summary>
    /// Wraps one ProjectRole so its Address and Name can be edited; its messages pass false as the
    /// last flag, while the project-level setters pass true.
    /// </summary>
    public class ProjectRoleViewModel : ViewModelBase, IEntityViewModel
    {
        private readonly ProjectRole _entity;

        public ProjectRoleViewModel(ProjectRole entity)
        {
            _entity = entity;
        }

        public string Address
        {
            get { return _entity.Address; }
            set { if (Set(o => _entity.Address = o, _entity.Address, value, "Address")) SendMessage("ModelChanged", new ModelChangedMessage(this, _entity, "Address", false)); }
        }

        public object Entity => _entity;

        public string Name
        {
            get { return _entity.Name; }
            set { if (Set(o => _entity.Name = o, _entity.Name, value, "Name")) SendMessage("ModelChanged", new ModelChangedMessage(this, _entity, "Name", false)); }
        }
    }

    public class ProjectSettingsViewModel : ViewModelBase
    {
        private ICollection<NamedEntityViewModel<Country>> _availableCountries;
        private ProjectRoleViewModel _client;
        private CompanyDataViewModel _companyData;
        private readonly ICountryRepository _countryRepository;
        private readonly MeasureConverter _converter;
        private readonly FensanorProject _entity;
        private ProjectRoleViewModel _structuralEngineer;
        private ProjectRoleViewModel _testEngineer;

        public ProjectSettingsViewModel(FensanorProject entity, ICountryRepository countryRepository, MeasureConverter converter)
        {
            _entity = entity;
            _countryRepository = countryRepository;
            _converter = converter;
        }

        public bool AllowMaxUtilization103Percent
        {
            get { return _entity.AllowMaxUtilization103Percent; }
            set { if (Set(o => _entity.AllowMaxUtilization103Percent = o, _entity.AllowMaxUtilization103Percent, value, "AllowMaxUtilization103Percent")) SendMessage("ModelChanged", new ModelChangedMessage(this, _entity, "AllowMaxUtilization103Percent", true)); }
        }

        /// <summary>
        /// Built once, on first read, from the repository's countries sorted by Name, with each
        /// name as display text; later repository changes are not picked up by this instance.
        /// </summary>
        public ICollection<NamedEntityViewModel<Country>> AvailableCountries
        {
            get
            {
                if (_availableCountries == null)
                {
                    _availableCountries = _countryRepository.GetAllCountries().OrderBy(item => item.Name).Select(o => new NamedEntityViewModel<Country>(o, o.Name)).ToList();
                }
                return _availableCountries;
            }
        }

        /// <summary>
        /// The wrapper is bound to the role object held at first access, so replacing
        /// _entity.Client afterwards leaves this wrapper on the old object.
        /// </summary>
        public ProjectRoleViewModel Client
        {
            get { return _client ?? (_client = new ProjectRoleViewModel(_entity.Client)); }
        }

        public CompanyDataViewModel CompanyData
        {
            get { return _companyData ?? (_companyData = new CompanyDataViewModel(_entity.CompanyData)); }
        }

        public NamedEntityViewModel<Country> Country
        {
            // Returns null when no list entry's Entity equals the project's country under ==.
            get { return AvailableCountries.FirstOrDefault(o => o.Entity == _entity.Country); }

            set
            {
                // A null selection is ignored, and the positions below are only touched when Set
                // returns true.
                if (value != null && this.Set(o => _entity.Country = o, _entity.Country, value.Entity, "Country"))
                {
                    this.SendMessage("ModelChanged", new ModelChangedMessage(this, _entity, "Country", true));
                    // Positions get DesignWithConcreteProofs false for the two listed ISO codes
                    // and true for any other country. The flag is assigned directly, so a message
                    // is sent for every position even if its value was already the same.
                    if (_entity.Country.IsoCountryCode == "AS" || _entity.Country.IsoCountryCode == "CH")
                    {
                        foreach (ProjectPosition projectPosition in _entity.Positions)
                        {
                            projectPosition.DesignWithConcreteProofs = false;
                            this.SendMessage("ModelChanged", new ModelChangedMessage(this, projectPosition, "DesignWithConcreteProofs", true));
                        }
                    }
                    else
                    {
                        foreach (ProjectPosition projectPosition in _entity.Positions)
                        {
                            projectPosition.DesignWithConcreteProofs = true;
                            this.SendMessage("ModelChanged", new ModelChangedMessage(this, projectPosition, "DesignWithConcreteProofs", true));
                        }
                    }

                }
            }
        }

        public string MaxUtilization
        {
            // Shows the stored value followed by a percent sign, e.g. 85 becomes "85%".
            get { return string.Format("{0}%", _entity.MaxUtilization); }
            // The text is parsed by BackConvertInteger, which is also given the current value,
            // then passed through LimitValue with bounds 1 and 100 before Set compares it.
            set { if (Set(o => _entity.MaxUtilization = o, _entity.MaxUtilization, LimitValue(_converter.BackConvertInteger(value, _entity.MaxUtilization), 1, 100), "MaxUtilization")) SendMessage("ModelChanged", new ModelChangedMessage(this, _entity, "MaxUtilization", true)); }
        }

        public string ReductionFactorConcreteMaterial
        {
            get { return _converter.ConvertNumber(_entity.ReductionFactorConcreteMaterial); }
            // Follows the same pattern as MaxUtilization, but the text is parsed as a number and
            // bounded by LimitValue between 0.7 and 1.
            set { if (Set(o => _entity.ReductionFactorConcreteMaterial = o, _entity.ReductionFactorConcreteMaterial, LimitValue(_converter.BackConvertNumber(value, _entity.ReductionFactorConcreteMaterial), 0.7, 1), "ReductionFactorConcreteMaterial")) SendMessage("ModelChanged", new ModelChangedMessage(this, _entity, "ReductionFactorConcreteMaterial", true)); }
        }

        public ProjectRoleViewModel StructuralEngineer
        {
            get { return _structuralEngineer ?? (_structuralEngineer = new ProjectRoleViewModel(_entity.StructuralEngineer)); }
        }

        public ProjectRoleViewModel TestEngineer
        {
            get { return _testEngineer ?? (_testEngineer = new ProjectRoleViewModel(_entity.TestEngineer)); }
        }
    }
}
