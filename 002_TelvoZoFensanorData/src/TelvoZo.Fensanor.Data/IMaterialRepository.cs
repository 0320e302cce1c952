using System.Collections.Generic;
using System.Linq;
using TelvoZo.Fensanor.Entities;

namespace TelvoZo.Fensanor.Data
{
    /// <summary>
    /// Provides a repository for finding Material objects 
    /// </summary>
    public interface IMaterialRepository
    {


        /// <summary>
        /// Gets all ConcreteClasss from the repository. 
        /// Caller is responsible for disposing 
        /// returned enumerable
        /// </summary>
        /// <returns>all ConcreteClass</returns>
        IEnumerable<ConcreteClass> GetAllConcreteClasses();

        /// <summary>
        /// Gets all Materials from the repository. 
        /// Caller is responsible for disposing 
        /// returned enumerable
        /// </summary>
        /// <returns>all Material</returns>
        IEnumerable<Material> GetAllMaterials();

        /// <summary>
        /// Gets a ConcreteClass from the repository by primary key.
        /// </summary>
        /// <param name="id">the ConcreteClass id</param>
        /// <returns>ConcreteClass or null, for non-existent ConcreteClass</returns>
        ConcreteClass GetConcreteClass(int id);

        /// <summary>
        /// Gets a Material from the repository by primary key.
        /// </summary>
        /// <param name="id">the Material id</param>
        /// <returns>Material or null, for non-existent Material</returns>
        Material GetMaterial(int id);
    }
}
