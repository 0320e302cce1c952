namespace TelvoZo.Fensanor.Entities
{
    /// <summary>
    /// Side of an element
    /// </summary>
    /// <remarks>
    /// Within equations on the left side means that force works in the opposite direction of the perpendicular
    /// </remarks>
    public enum ElementSide
    {
        /// <summary>
        /// No member is 0, so default(ElementSide) is neither Left nor Right.
        /// </summary>
        Left = 1,

        Right = 2
    }
}
