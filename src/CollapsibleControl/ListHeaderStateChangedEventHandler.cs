namespace Pridario.Controls.CollapsibleControl
{
    /// <summary>
    /// Represents the method that will handle when the Collapsible Item Header state changes.
    /// </summary>
    public delegate void ListHeaderStateChangedEventHandler(object sender, 
        ListHeaderStateChangedEventArgs e);
}
