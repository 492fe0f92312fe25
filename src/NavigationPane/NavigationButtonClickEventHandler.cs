namespace Pridario.Controls.NavigationPane
{
    /// <summary>
    /// Represents a method that will handle navigation button click event.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void NavigationButtonClickEventHandler(object sender, NavigationButtonClickEventArgs e);
}
