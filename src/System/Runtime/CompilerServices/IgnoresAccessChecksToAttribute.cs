namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// Lets this assembly use the non-public members of the named assembly.
    /// </summary>
    [global::System.AttributeUsageAttribute(global::System.AttributeTargets.Assembly, AllowMultiple = true)]
    internal sealed class IgnoresAccessChecksToAttribute : global::System.Attribute
    {
        /// <summary>
        /// The name is only read by the runtime; nothing is stored.
        /// </summary>
        public IgnoresAccessChecksToAttribute(string assemblyName)
        {
        }
    }
}
