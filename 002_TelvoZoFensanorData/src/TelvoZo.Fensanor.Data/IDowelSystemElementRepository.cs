using System.Collections.Generic;
using System.Linq;
using TelvoZo.Fensanor.Entities;

namespace TelvoZo.Fensanor.Data
{
    /// <summary>
    /// Provides a repository for finding dowel system element objects 
    /// </summary>
    public interface IDowelSystemElementRepository
    {
        /// <summary>
        /// Finds FensanorElement objects using the provided filter.
        /// Caller is responsible for disposing returned enumerable
        /// </summary>
        /// <param name="filter">search filter</param>
        /// <returns>matching FensanorElement objects</returns>
        IEnumerable<FensanorElement> FindFensanorElements(IFilterSpecification<FensanorElement> filter);

        /// <summary>
        /// Finds FensanorDndElement objects using the provided filter.
        /// Caller is responsible for disposing returned enumerable
        /// </summary>
        /// <param name="filter">search filter</param>
        /// <returns>matching FensanorDndElement objects</returns>
        IEnumerable<FensanorDndElement> FindFensanorDndElements(IFilterSpecification<FensanorDndElement> filter);

        /// <summary>
        /// Finds EgcodubelElement objects using the provided filter.
        /// Caller is responsible for disposing returned enumerable
        /// </summary>
        /// <param name="filter">search filter</param>
        /// <returns>matching EgcodubelElement objects</returns>
        IEnumerable<EgcodubelElement> FindEgcodubelElements(IFilterSpecification<EgcodubelElement> filter);

        /// <summary>
        /// Finds SollabexElement objects using the provided filter.
        /// Caller is responsible for disposing returned enumerable
        /// </summary>
        /// <param name="filter">search filter</param>
        /// <returns>matching SollabexElement objects</returns>
        IEnumerable<SollabexElement> FindSollabexElements(IFilterSpecification<SollabexElement> filter);

        /// <summary>
        /// Finds SollabexLightElement objects using the provided filter.
        /// Caller is responsible for disposing returned enumerable
        /// </summary>
        /// <param name="filter">search filter</param>
        /// <returns>matching SollabexLightElement objects</returns>
        IEnumerable<SollabexLightElement> FindSollabexLightElements(IFilterSpecification<SollabexLightElement> filter);

        /// <summary>
        /// Gets all FensanorDndElements from the repository. 
        /// Caller is responsible for disposing 
        /// returned enumerable
        /// </summary>
        /// <returns>all FensanorDndElement</returns>
        IEnumerable<FensanorDndElement> GetAllFensanorDndElements();

        /// <summary>
        /// Gets all FensanorElements from the repository. 
        /// Caller is responsible for disposing 
        /// returned enumerable
        /// </summary>
        /// <returns>all FensanorElement</returns>
        IEnumerable<FensanorElement> GetAllFensanorElements();

        /// <summary>
        /// Gets all EgcodubelElements from the repository. 
        /// Caller is responsible for disposing 
        /// returned enumerable
        /// </summary>
        /// <returns>all EgcodubelElement</returns>
        IEnumerable<EgcodubelElement> GetAllEgcodubelElements();

        /// <summary>
        /// Gets all SollabexElements from the repository. 
        /// Caller is responsible for disposing 
        /// returned enumerable
        /// </summary>
        /// <returns>all SollabexElement</returns>
        IEnumerable<SollabexElement> GetAllSollabexElements();

        /// <summary>
        /// Gets all SollabexLightElements from the repository. 
        /// Caller is responsible for disposing 
        /// returned enumerable
        /// </summary>
        /// <returns>all SollabexLightElement</returns>
        IEnumerable<SollabexLightElement> GetAllSollabexLightElements();

        /// <summary>
        /// Gets a FensanorDndElement from the repository by primary key.
        /// </summary>
        /// <param name="id">the FensanorDndElement id</param>
        /// <returns>FensanorDndElement or null, for non-existent FensanorDndElement</returns>
        FensanorDndElement GetFensanorDndElement(int id);

        /// <summary>
        /// Gets a FensanorElement from the repository by primary key.
        /// </summary>
        /// <param name="id">the FensanorElement id</param>
        /// <returns>FensanorElement or null, for non-existent FensanorElement</returns>
        FensanorElement GetFensanorElement(int id);

        /// <summary>
        /// Gets a EgcodubelElement from the repository by primary key.
        /// </summary>
        /// <param name="id">the EgcodubelElement id</param>
        /// <returns>EgcodubelElement or null, for non-existent EgcodubelElement</returns>
        EgcodubelElement GetEgcodubelElement(int id);

        /// <summary>
        /// Gets a SollabexElement from the repository by primary key.
        /// </summary>
        /// <param name="id">the SollabexElement id</param>
        /// <returns>SollabexElement or null, for non-existent SollabexElement</returns>
        SollabexElement GetSollabexElement(int id);

        /// <summary>
        /// Gets a SollabexLightElement from the repository by primary key.
        /// </summary>
        /// <param name="id">the SollabexLightElement id</param>
        /// <returns>SollabexLightElement or null, for non-existent SollabexLightElement</returns>
        SollabexLightElement GetSollabexLightElement(int id);
    }
}
