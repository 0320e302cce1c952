/*
 * Builds a predicate tree that keeps elements available in the filter's Country whose
 * AllowsLateralMovement equals WithLateralMovement. Both values are read from this filter instance
 * when the tree runs, so changing the properties after ToExpression still changes its result.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;

using TelvoZo.Fensanor.Entities;

namespace TelvoZo.Fensanor.Data
{
    public class FensanorElementForDesignFilter : FilterSpecification<TelvoZo.Fensanor.Entities.FensanorElement>
    {
        public TelvoZo.Fensanor.Entities.Country Country { get; set; }

        /// <summary>
        /// This is compared for equality, not used as an opt-in: false keeps only elements that do
        /// not allow lateral movement.
        /// </summary>
        public bool WithLateralMovement { get; set; }

        public override Expression<Func<TelvoZo.Fensanor.Entities.FensanorElement, bool>> ToExpression()
        {
            var element = Expression.Parameter(typeof(TelvoZo.Fensanor.Entities.FensanorElement), "element");

            // AndAlso short-circuits, so the lateral check runs only for elements already
            // available in Country. For example, a matching Country with WithLateralMovement false
            // and AllowsLateralMovement true yields false. Expression.Equal needs both sides to
            // have the same type.
            return Expression.Lambda<Func<TelvoZo.Fensanor.Entities.FensanorElement, bool>>(
                Expression.AndAlso(
                    Expression.Call(
                        element,
                        typeof(DowelSystemElement).GetMethod(
                            "IsAvailableInCountry",
                            BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance,
                            null,
                            new[] { typeof(Country) },
                            null),
                        Expression.Property(Expression.Constant(this), typeof(FensanorElementForDesignFilter).GetMethod("get_Country"))),
                    Expression.Equal(
                        Expression.Property(Expression.Constant(this), typeof(FensanorElementForDesignFilter).GetMethod("get_WithLateralMovement")),
                        Expression.Property(
                            element,
                            typeof(TelvoZo.Fensanor.Entities.FensanorElement).GetMethod(
                                "get_AllowsLateralMovement",
                                BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance,
                                null,
                                Type.EmptyTypes,
                                null)))),
                element);
        }
    }

}
