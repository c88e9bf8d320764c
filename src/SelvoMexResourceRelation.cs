namespace De.Lantavo.Common.Localization
{
    /// <summary>
    /// Defines levels of relatedness between two <see cref="SelvoMexResources"/> collections.
    /// </summary>
    internal enum SelvoMexResourceRelation
        : int
    {
        /// <summary>
        /// A simple relation. The compared resource has no relation to the resource it is related to.
        /// </summary>
        Member = 0,
        /// <summary>
        /// A tile. The compared resource is a <see cref="SelvoMexTile"/> and is related to the resource it is related to.
        /// </summary>
        Tile,
        /// <summary>
        /// A button. The compared resource is a <see cref="SelvoMexButton"/> and is related to the resource it is related to.
        /// </summary>
        Button,
        /// <summary>
        /// A special button. The compared resource is a <see cref="SelvoMexSpecialButton"/> and is related to the resource it is related to.
        /// </summary>
        SpecialButton,
        /// <summary>
        /// An error. The compared resource is a <see cref="SelvoMexError"/> and is related to the resource it is related to.
        /// </summary>
        Error,
        /// <summary>
        /// A warning. The compared resource is a <see cref="SelvoMexWarning"/> and is related to the resource it is related to.
        /// </summary>
        Warning,
    }
}
