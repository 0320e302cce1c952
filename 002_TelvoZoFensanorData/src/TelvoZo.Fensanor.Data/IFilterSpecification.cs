using System;
using System.Linq.Expressions;

namespace TelvoZo.Fensanor.Data
{
    /// <summary>
    /// Provides object filter interface for converting a 
    /// filter specification into a Linq lambda expression
    /// and to determine if an object satsifies a filter specification
    /// </summary>
    /// <typeparam name="TEntity">the entity object type</typeparam>
    public interface IFilterSpecification<TEntity> 
    {
        /// <summary>
        /// Represents a hook to the Linq Entity Framework 
        /// filter lambda signature
        /// </summary>
        /// <returns>object filter lambda</returns>
        Expression<Func<TEntity, bool>> ToExpression();

        /// <summary>
        /// Determines if the specified entity 
        /// satisfies the filter specification
        /// </summary>
        /// <param name="entity">the object entity being filtered</param>
        /// <returns>true - if the object matches the filter criteria; otherwise, false</returns>
        bool IsSatisfiedBy(TEntity entity);

    }
}
