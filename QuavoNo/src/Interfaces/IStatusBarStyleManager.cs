namespace QuavoNo.Interfaces
{
    /// <summary>
    /// Sets the colour of the platform status bar.
    /// </summary>
    public interface IStatusBarStyleManager
    {
        /// <summary>Updates the color of the status bar to the one given.</summary>
        /// <param name="hexColor">Hex color.</param>
        void SetColoredStatusBar(string hexColor);

        /// <summary>Updates the color of the status bar to white.</summary>
        void SetWhiteStatusBar();
    }
}
