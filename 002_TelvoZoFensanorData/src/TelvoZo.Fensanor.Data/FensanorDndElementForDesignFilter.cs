/*
 * Builds an expression tree equal to element => element.IsAvailableInCountry(Country), looking up
 * the one-Country overload on DowelSystemElement, public or not. The tree can be compiled or
 * translated by whatever consumes the filter.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;
using TelvoZo.Fensanor.Entities;

namespace TelvoZo.Fensanor.Data
{
    public class FensanorDndElementForDesignFilter : FilterSpecification<FensanorDndElement>
    {
        public Country Country { get; set; }

        public override Expression<Func<FensanorDndElement, bool>> ToExpression()
        {
            var element = Expression.Parameter(typeof(FensanorDndElement), "element");

            // Country is read through a constant that holds this filter, so the value at
            // evaluation time is used, not the value at build time.
            return Expression.Lambda<Func<FensanorDndElement, bool>>(
                Expression.Call(
                    element,
                    typeof(DowelSystemElement).GetMethod(
                        "IsAvailableInCountry",
                        BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance,
                        null,
                        new[] { typeof(Country) },
                        null),
                    Expression.Property(Expression.Constant(this), typeof(FensanorDndElementForDesignFilter).GetMethod("get_Country"))),
                element);
        }
    }
}
