namespace Ralvelia.ElnoLin.Gui.FindTextPanel
{
    /// <summary>
    /// The kinds of text source FindTextPanelUserControl.Init can make a presenter for.
    /// </summary>
    public enum FindTextSourceType
    {
        AXBrowser,
        RichTextBox,
        SyntaxEditor
    }
}
