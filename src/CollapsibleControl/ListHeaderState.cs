namespace Pridario.Controls.CollapsibleControl
{
    /// <summary>
    /// Defines if list is epand d or collapsed
    /// </summary>
    public enum ListHeaderState
    {
        /// <summary>
        /// List items are visable.
        /// </summary>
        Expanded,
        /// <summary>
        /// List items are hidden.
        /// </summary>
        Collapsed
    }
}
