/*
 * Subclasses supply the predicate as an expression tree, and IsSatisfiedBy compiles and runs it
 * against one entity.
 */
using System;
using System.Linq.Expressions;

namespace TelvoZo.Fensanor.Data
{
    public abstract class FilterSpecification<TEntity> : IFilterSpecification<TEntity>
    {
        public bool IsSatisfiedBy(TEntity entity)
        {
            // The expression is compiled again on every call.
            return this.ToExpression().Compile().Invoke(entity);
        }

        public abstract System.Linq.Expressions.Expression<Func<TEntity, bool>> ToExpression();
    }
}
