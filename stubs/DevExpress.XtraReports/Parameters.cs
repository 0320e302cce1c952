// Part of the stand-in for DevExpress XtraReports v17.1 (report engine): report parameters.
using System;
using System.Collections.ObjectModel;
using System.Globalization;

namespace DevExpress.XtraReports.Parameters
{
    public class Parameter
    {
        private object m_value;
        private bool m_hasValue;

        public string Name { get; set; }

        public string Description { get; set; }

        public Type Type { get; set; } = typeof(string);

        /// <summary>The designer's text form of the value; read as <see cref="Type"/> until a value is set.</summary>
        public string ValueInfo { get; set; }

        public object Value
        {
            get { return m_hasValue ? m_value : FromValueInfo(); }
            set { m_value = value; m_hasValue = true; }
        }

        private object FromValueInfo()
        {
            if (Type == null || Type == typeof(string))
                return ValueInfo;
            if (String.IsNullOrEmpty(ValueInfo))
                return Type.IsValueType ? Activator.CreateInstance(Type) : null;
            return Convert.ChangeType(ValueInfo, Type, CultureInfo.InvariantCulture);
        }
    }

    public class ParameterCollection : Collection<Parameter>
    {
        public void AddRange(Parameter[] parameters)
        {
            foreach (var parameter in parameters)
                Add(parameter);
        }

        internal Parameter Find(string name)
        {
            foreach (var parameter in this)
                if (parameter != null && String.Equals(parameter.Name, name, StringComparison.OrdinalIgnoreCase))
                    return parameter;
            return null;
        }
    }
}
