namespace Ralvelia.ElnoLin.Gui.FindTextPanel.UserControls
{
    /// <summary>
    /// A control that can be hosted in a tool strip and says whether it is rendered there.
    /// </summary>
    public interface IAvailable
    {
        bool IsRendered { get; set; }
    }
}
