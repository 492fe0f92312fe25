namespace Pridario.Controls.CollapsibleControl
{
    /// <summary>
    /// Represents the method when the dimensions of the CollapsibleControl
    /// instance change.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    internal delegate void CollapsibelControlResizeEventHandler(object sender, CollapsibelControlResizeEventArgs e);
}
