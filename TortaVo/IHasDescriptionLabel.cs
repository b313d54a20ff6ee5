namespace TortaVo
{
    /// <summary>
    /// Wrapper interface for objects with a description label
    /// </summary>
    interface IHasDescriptionLabel
    {
        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        string Description { get; set; }

        /// <summary>
        /// Gets or sets the description label align.
        /// </summary>
        /// <value>The description label align.</value>
        LabelAlign DescriptionLabelAlign { get; set; }
    }
}
