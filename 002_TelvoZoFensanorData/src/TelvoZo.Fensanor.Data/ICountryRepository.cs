using System.Collections.Generic;
using System.Linq;
using TelvoZo.Fensanor.Entities;

namespace TelvoZo.Fensanor.Data
{
    /// <summary>
    /// Provides a repository for finding Country objects 
    /// </summary>
    public interface ICountryRepository
    {
        /// <summary>
        /// Gets all Countries from the repository. 
        /// Caller is responsible for disposing 
        /// returned enumerable
        /// </summary>
        /// <returns>all Country</returns>
        IEnumerable<Country> GetAllCountries();

        /// <summary>
        /// Gets a Country from the repository by primary key.
        /// </summary>
        /// <param name="id">the Country id</param>
        /// <returns>Country or null, for non-existent Country</returns>
        Country GetCountry(int id);
    }
}
