using System;

using Ralvelia.ElnoLin.Binding.Models;

namespace Ralvelia.ElnoLin.Gui.FindTextPanel
{
    /// <summary>
    /// A find-in-page presenter over one kind of text source, as FindTextPanelUserControl drives it.
    /// </summary>
    public interface IFindTextPresenter
    {
        event EventHandler FindCompleted;
        event EventHandler BookmarkNavigationCompleted;

        int BookmarksItterator { get; }
        int FindResultsCount { get; }
        object Source { get; set; }
        IValueModel MatchCaseValueModel { get; set; }
        IValueModel MatchWholeWordValueModel { get; set; }

        void FindText(string findText);
        void Clear();
        void ShowNext();
        void ShowPrevious();
    }
}
