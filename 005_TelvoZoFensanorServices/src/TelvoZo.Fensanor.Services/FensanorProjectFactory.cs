using System.Linq;
using TelvoZo.Fensanor.Data;
using TelvoZo.Fensanor.Entities;

namespace TelvoZo.Fensanor.Services
{
    /// <summary>
    /// Factory for creating new project.
    /// </summary>
    public class FensanorProjectFactory
    {
        private IMaterialRepository materialRepository;

        /// <summary>
        /// Initializes a new instance of the <see cref="FensanorProjectFactory" /> class.
        /// </summary>
        /// <param name="materialRepository">The material repository.</param>
        public FensanorProjectFactory(IMaterialRepository materialRepository)
        {
            this.materialRepository = materialRepository;
        }

        /// <summary>
        /// Creates default Fensanor project.
        /// </summary>
        /// <param name="country">The country where the project is realized.</param>
        /// <param name="companyData">Company data.</param>
        /// <returns>The new default Fensanor project.</returns>
        public FensanorProject CreateDefaultProject(Country country, CompanyData companyData)
        {
            // Only the default project sets this flag explicitly; CreateProject leaves it at the
            // type's default.
            var project = new FensanorProject {AllowMaxUtilization103Percent = false};
            project.CompanyData = companyData;
            project.Country = country;
            project.MaxUtilization = 100;
            project.ProjectName = string.Empty;
            project.ProjectNumber = string.Empty;
            // The country must not be null, because it is dereferenced here before any position is
            // created.
            project.ReductionFactorConcreteMaterial = country.ReductionFactorConcreteMaterial;

            var projectPositionFactory = new SlabToSlabPositionFactory(this.materialRepository, country);
            projectPositionFactory.DefaultDowelSystemType = DowelSystemType.Fensanor;
            projectPositionFactory.DefaultExpansionJointLength = 4000;
            projectPositionFactory.DefaultExpansionJointWidth = 20;
            projectPositionFactory.DefaultSlabThickness = 300;

            // The created position is cast so that IncludeInOrderList and AddPosition can use it.
            var slabToSlabPosition = (ProjectPosition) projectPositionFactory.CreateProjectPosition();
            slabToSlabPosition.IncludeInOrderList = true;

            // The cast and First() assume the position factory built an ExpansionJoint with at
            // least one section; otherwise this throws InvalidCastException or
            // InvalidOperationException.
            var section = ((ExpansionJoint) slabToSlabPosition.ExpansionJoint).Sections.First();

            var uniformLineLoad = new UniformLineLoad();
            uniformLineLoad.CharPermanentLoad = 20;
            uniformLineLoad.CharVariableLoad = 40;
            // The load covers the whole section, from 0 to its length, so it is read from the
            // section the factory created rather than from DefaultExpansionJointLength.
            uniformLineLoad.EndPosition = section.Length;
            uniformLineLoad.StartPosition = 0;

            section.DowelConnection.AddLoad(uniformLineLoad);

            project.AddPosition(slabToSlabPosition);

            return project;
        }

        /// <summary>
        /// Creates an Fensanor project.
        /// </summary>
        /// <param name="country">The country where the Fensanor project is realized.</param>
        /// <param name="companyData">The company data.</param>
        /// <param name="projectName">Name of the project.</param>
        /// <param name="projectNumber">The project number.</param>
        /// <param name="position">A project position.</param>
        /// <returns>The new Fensanor project.</returns>
        public FensanorProject CreateProject(Country country, CompanyData companyData, string projectName, string projectNumber, ProjectPosition position)
        {
            var project = new FensanorProject();
            project.CompanyData = companyData;
            project.Country = country;
            project.MaxUtilization = 100;
            project.ProjectName = projectName;
            project.ProjectNumber = projectNumber;
            project.ReductionFactorConcreteMaterial = country.ReductionFactorConcreteMaterial;

            // With a null position, the project is returned with no positions.
            if (position != null)
            {
                project.AddPosition(position);
            }

            return project;
        }
    }
}
