namespace TelvoZo.Fensanor.Services.ScopeChecks
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    ///     Represents a scope check result containing violations for a specific position.
    /// </summary>
    public class ScopeCheckResult
    {
        /// <summary>
        ///     A dictionary of check parameters, where the key is the parameter
        ///     name and the value is the checked value.
        /// </summary>
        private readonly Dictionary<string, ScopeCheckParameter> parameters;

        /// <summary>
        ///     The scope check ID.
        /// </summary>
        private string scopeCheckId;

        /// <summary>
        ///     The severity of the scope check violation.
        /// </summary>
        private ScopeCheckSeverity severity;

        /// <summary>
        ///     Initializes a new instance of the <see cref="ScopeCheckResult" /> class.
        /// </summary>
        public ScopeCheckResult()
        {
            this.parameters = new Dictionary<string, ScopeCheckParameter>();
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="ScopeCheckResult" /> class for the given check.
        /// </summary>
        /// <param name="scopeCheckId">The scope check ID.</param>
        /// <param name="severity">The severity of the scope check violation.</param>
        public ScopeCheckResult(string scopeCheckId, ScopeCheckSeverity severity) : this()
        {
            this.ScopeCheckId = scopeCheckId;
            this.Severity = severity;
        }

        /// <summary>
        ///     Gets the scope check parameters.
        /// </summary>
        public ICollection<ScopeCheckParameter> Parameters
        {
            get
            {
                return this.parameters.Values;
            }
        }

        /// <summary>
        ///     Gets the scope check ID.
        /// </summary>
        public string ScopeCheckId
        {
            get
            {
                return this.scopeCheckId;
            }

            private set
            {
                this.scopeCheckId = value;
            }
        }

        /// <summary>
        ///     Gets the severity of the scope check violation.
        /// </summary>
        public ScopeCheckSeverity Severity
        {
            get
            {
                return this.severity;
            }

            private set
            {
                this.severity = value;
            }
        }

        /// <summary>
        ///     Gets the specified scope check parameter.
        /// </summary>
        /// <param name="paramName">The name of the parameter.</param>
        /// <returns>The matching parameter.</returns>
        /// <exception cref="System.ArgumentOutOfRangeException">
        ///     No matching parameter found.
        /// </exception>
        public ScopeCheckParameter GetParameter(string paramName)
        {
            if (this.HasParameter(paramName))
            {
                return this.parameters[paramName];
            }

            throw new ArgumentOutOfRangeException();
        }

        /// <summary>
        ///     Gets the parameter value.
        /// </summary>
        /// <param name="paramName">The name of the parameter.</param>
        /// <returns>The paramter value.</returns>
        public object GetParameterValue(string paramName)
        {
            return this.GetParameter(paramName).Value;
        }

        /// <summary>
        ///     Gets the parameter value.
        /// </summary>
        /// <typeparam name="T">The type of the parameter value.</typeparam>
        /// <param name="paramName">The name of the parameter.</param>
        /// <returns>The paramter value.</returns>
        public T GetParameterValue<T>(string paramName)
        {
            return (T)this.GetParameter(paramName).Value;
        }

        /// <summary>
        ///     Determines whether this instance provides the specified parameter.
        /// </summary>
        /// <param name="paramName">Name of the parameter.</param>
        /// <returns>
        ///     <c>true</c>, if the specified parameter is available; otherwise, <c>false</c>.
        /// </returns>
        public bool HasParameter(string paramName)
        {
            return this.parameters.ContainsKey(paramName);
        }

        /// <summary>
        ///     Sets a scope check parameter.
        /// </summary>
        /// <param name="paramName">The name of the parameter.</param>
        /// <param name="value">The parameter value.</param>
        /// <exception cref="System.ArgumentNullException">
        ///     <paramref name="paramName" /> cannot be <c>null</c>.
        /// </exception>
        public void SetParameter(string paramName, object value)
        {
            if (null == paramName)
            {
                throw new ArgumentNullException();
            }
            else
            {
                ScopeCheckParameter parameter = new ScopeCheckParameter(paramName, value);
                this.parameters[paramName] = parameter;
            }
        }
    }
}
