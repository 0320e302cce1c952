namespace TelvoZo.Fensanor.Services.ScopeChecks
{
    /// <summary>
    /// A default instance has a null Name and a null Value.
    /// </summary>
    public struct ScopeCheckParameter
    {
        private readonly string name;
        private readonly object value;

        /// <summary>
        ///     Initializes a new instance of the <see cref="ScopeCheckParameter" /> struct.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public ScopeCheckParameter(string name, object value)
        {
            this.name = name;
            this.value = value;
        }

        public string Name => name;

        public object Value => value;
    }
}
