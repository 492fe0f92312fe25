namespace Pridario.Controls.CollapsibleControl
{
    /// <summary>
    /// Provides a mans for defining the strech style of the collapsible item.
    /// </summary>
    public enum CollapsibleItemStrechStyle
    {
        /// <summary>
        /// Indicates the collapsible item will strech across entire Collapsible control.
        /// </summary>
        Strech,
        /// <summary>
        /// Indicates the collapsible item dimensions can be customized.
        /// </summary>
        Custom   
    }
}
