using TelvoZo.Fensanor.Data;
using TelvoZo.Fensanor.Entities;

namespace TelvoZo.Fensanor.Services
{
    /// <summary>
    /// Defines an abstract base class for a concrete <see cref="ProjectPosition"/> factory. 
    /// </summary>
    public abstract class ProjectPositionFactory
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of <see cref="ProjectPositionFactory"/>.
        /// </summary>
        /// <param name="materialRepository">A repository that provides all materials.</param>
        /// <param name="country">The <see cref="Entities.Country"/> for which the project position should be generated.</param>
        public ProjectPositionFactory(IMaterialRepository materialRepository, Country country) {
            // Country cannot be changed after construction.
            Country = country;
            // Every factory starts with the Fensanor system; because the setter is public, a
            // caller can change it after construction and before calling CreateProjectPosition.
            DefaultDowelSystemType = DowelSystemType.Fensanor;
            // Nothing here checks the repository for null, so derived factories must check
            // MaterialRepository before reading materials from it.
            MaterialRepository = materialRepository; // may be null
        }

        #endregion

        #region Methods

        /// <summary>
        /// Creates a new <see cref="ProjectPosition"/> based on the parameters of this factory instance.
        /// </summary>
        /// <returns>A concrete <see cref="ProjectPosition"/> instance filled with the required values based on the parameters of the current <see cref="ProjectPositionFactory"/> instance.</returns>
        public abstract ProjectPosition CreateProjectPosition();

        #endregion

        #region Virtual Methods

        /// <summary>
        /// Creates a new <see cref="DowelConnection"/> attached to a given <paramref name="jointSection"/>.
        /// </summary>
        public virtual DowelConnection CreateDefaultDowelConnection(Entities.ExpansionJointSection jointSection) {
            // A new DowelConnectionFactory is built on each call, so each call returns a separate
            // connection and no state is shared between calls.
            var dowelConnection = new DowelConnectionFactory().CreateDowelConnection();
            // jointSection is not checked, so a null section leaves the connection without a
            // section.
            dowelConnection.ExpansionJointSection = jointSection;
            return dowelConnection;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the <see cref="Entities.Country" /> for which the project position should be generated. 
        /// </summary>
        public Country Country { get; private set; }

        /// <summary>
        /// Gets or sets the <see cref="DowelSystemType"/> of the resulting project positions.
        /// </summary>
        public DowelSystemType DefaultDowelSystemType { get; set; }

        /// <summary>
        /// Gets the reference to the material repository that provides materials.
        /// </summary>
        public IMaterialRepository MaterialRepository { get; private set; }

        #endregion
    }
}
