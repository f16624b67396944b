/*
 * Holds the state shared by find-in-text presenters: a list of hit bookmarks, a cursor into that
 * list, the last searched string, and two bound boolean options for case and whole-word matching.
 * Changing either option model re-runs FindText with the last string, so the results follow the
 * options without a new query. ShowNext and ShowPrevious move the cursor with wrap-around and
 * raise BookmarkNavigationCompleted. Subclasses override FindText, Clear and the navigation
 * methods to act on a real view, and they call FireFindCompleted and FireNavigationCompleted when
 * done.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using Ralvelia.ElnoLin.Binding.Models;

namespace Ralvelia.ElnoLin.Gui.FindTextPanel
{
    public abstract class AbstractFindTextPresenter : IFindTextPresenter
    {
        /// <summary>
        /// Index into bookmarksArrayList of the hit currently shown; while the list is not empty,
        /// the navigation methods keep it wrapped into the list's range.
        /// </summary>
        protected int bookmarksItterator = 0;
        protected string lastString = string.Empty;
        
        protected ArrayList bookmarksArrayList = new ArrayList();
        //Seed value for caseinsensitive Find
        protected IValueModel matchCaseValueModel = new ValueHolder( false );
        protected IValueModel matchWholeWordValueModel = new ValueHolder( false );

        public AbstractFindTextPresenter()
        {
            // The constructor subscribes to the default models; the setters below move these
            // subscriptions whenever a model is replaced.
            matchCaseValueModel.ValueChanged += new EventHandler(matchCaseValueModel_ValueChanged);
            matchWholeWordValueModel.ValueChanged += new EventHandler(matchWholeWordValueModel_ValueChanged);
        }

        private void matchWholeWordValueModel_ValueChanged(object sender, EventArgs e)
        {
            // FindText is virtual, so an option change re-runs the subclass search against the
            // string it used last.
            FindText(this.lastString);
        }

        private void matchCaseValueModel_ValueChanged(object sender, EventArgs e)
        {
            FindText(this.lastString);
        }

        public event System.EventHandler FindCompleted;
        public event EventHandler BookmarkNavigationCompleted;
        
        public int BookmarksItterator
        {
            get
            {
                return bookmarksItterator;
            }
        }

        public virtual int FindResultsCount
        {
            get
            {
                return bookmarksArrayList.Count;
            }
        }
        public virtual object Source
        {
            get
            {
                // The base class has no view: each get returns a new placeholder object, and set
                // discards its value.
                return new object();
            }
            set
            {
            }
        }
        public IValueModel MatchCaseValueModel
        {
            get
            {
                return matchCaseValueModel;
            }
            set
            {
                // Unsubscribing from the outgoing model first stops it from triggering searches
                // after it is replaced. A delegate built from the same method and instance
                // compares equal, so this removal matches the earlier subscription. The new value
                // must not be null.
                matchCaseValueModel.ValueChanged -= new EventHandler(matchCaseValueModel_ValueChanged);
                matchCaseValueModel = value;
                matchCaseValueModel.ValueChanged += new EventHandler(matchCaseValueModel_ValueChanged);
            }
        }

        public IValueModel MatchWholeWordValueModel
        {
            get
            {
                return matchWholeWordValueModel;
            }
            set
            {
                matchWholeWordValueModel.ValueChanged -= new EventHandler(matchWholeWordValueModel_ValueChanged);
                matchWholeWordValueModel = value;
                matchWholeWordValueModel.ValueChanged += new EventHandler(matchWholeWordValueModel_ValueChanged);
            }
        }
        protected bool MatchCase
        {
            get
            {
                // The model must hold a bool, because the cast unboxes its Value directly.
                return ((bool)matchCaseValueModel.Value);
            }
            set
            {
                matchCaseValueModel.Value = value;
            }
        }
        protected bool MatchWholeWord
        {
            get
            {
                return ((bool)matchWholeWordValueModel.Value);
            }
            set
            {
                matchWholeWordValueModel.Value = value;
            }
        }
        
        public virtual void FindText(string findText)
        { 
        }
        public virtual void Clear()
        { 
            bookmarksArrayList.Clear();
        }
        public virtual void ShowNext()
        {
            // Wraps past the end to the first hit: with 3 hits and the cursor at 2, the cursor
            // goes to 3, which is not below Count, so it becomes 0.
            bookmarksItterator ++;
            if (bookmarksItterator >= bookmarksArrayList.Count)
            {
                bookmarksItterator = 0;
            }

            if (BookmarkNavigationCompleted != null)
            {
                BookmarkNavigationCompleted(this, new EventArgs());
            }
        }
        public virtual void ShowPrevious()
        {
            bookmarksItterator--;
            // Wraps before the start to the last hit: with 3 hits, a cursor of 0 becomes -1 and
            // then 2.
            if (bookmarksItterator == -1)
            {
                bookmarksItterator = bookmarksArrayList.Count - 1;
            }
           
            if (BookmarkNavigationCompleted != null)
            {
                BookmarkNavigationCompleted(this, new EventArgs());
            }
        }
        /// <summary>
        /// Lets subclasses raise FindCompleted, since a C# event can only be invoked from the class
        /// that declares it.
        /// </summary>
        protected void FireFindCompleted()
        {
            if (FindCompleted != null)
            {
                FindCompleted(this, new EventArgs());
            }
        }

        protected void FireNavigationCompleted()
        {
            if (BookmarkNavigationCompleted != null)
            {
                BookmarkNavigationCompleted(this, new EventArgs());
            }
        }
    }
}
