using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using TelvoZo.Fensanor.Data;
using TelvoZo.Fensanor.Entities;

namespace TelvoZo.Fensanor.Data
{
    // This class reduces a set of SollabexLightElements to those matching the specs 
    public class SollabexLightElementForDesignFilter : FilterSpecification<SollabexLightElement>
    {
        // A public extender must have visible member, which would break internal encapsulation rules of DowelSystemConfigurationElement
        public SollabexApplicationType ApplicationType { get; set; }
        public Country Country { get; set; }
        

        public override Expression<Func<SollabexLightElement, bool>> ToExpression()
        {
            var lightElement = Expression.Parameter(typeof (SollabexLightElement), $"element");

            var applicationType = Expression.Property(lightElement, typeof (SollabexLightElement).GetProperty("ApplicationType"));
            // Converting both sides to int lets Equal compare the underlying numeric values even
            // if the two ApplicationType properties use different enum types.
            var onsite = Expression.Convert(applicationType, typeof (int));

            // Reading the property off a constant of this means filter values are fetched each
            // time the lambda runs, so changing them later alters results.
            var reqApp = Expression.Property(Expression.Constant(this), typeof (SollabexLightElementForDesignFilter).GetProperty("ApplicationType"));
            var app = Expression.Convert(reqApp, typeof (int));

            // in one go
            var isSatisfiedByApplication = Expression.Equal(onsite, app);

            // first to mitigate compiling error, secondly to express in words that we need to acces SDE instance method - we need Floor instance property Country
            var floor = Expression.Property(Expression.Constant(this), typeof(SollabexLightElementForDesignFilter).GetProperty("Country")); 

            // let the extended implement required Expression, the lambda exp of method with signature IsAvailableIn(con country)
            MethodInfo isAvailableInCountryGenericMethod =
                typeof(DowelSystemElement).GetMethod("IsAvailableInCountry",
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
                    new Type[] { typeof(Country) }, null);


            // GetMethod returns null when no matching method exists, and Call then throws. This
            // check is the left side of AndAlso, so the application comparison runs only when it
            // passes.
            Expression isSatisfiedByCountry = Expression.Call(lightElement, isAvailableInCountryGenericMethod, floor);

            // describes the binary expression if both lhs/rhs from above are satisfied
            var result = Expression.AndAlso(isSatisfiedByCountry, isSatisfiedByApplication);

            // an expression is always a lambda that comprises an expression predicating p on set E
            var lambda = Expression.Lambda<Func<SollabexLightElement, bool>>(result, new ParameterExpression[] { lightElement });
            return lambda;
        }
    }
}
