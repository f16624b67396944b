using System;
using System.Resources;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;

namespace Ralvelia.ElnoLin.Gui.FindTextPanel
{
    /// <summary>
    /// Singltone class providing localized strings for the entire application.
    /// </summary>
    public class Strings
    {
        /// <summary>
        /// Singleton object string resource lock 
        /// </summary>
        private static object stringsInstanceLock = new Object();

        /// <summary>
        /// The singleton instance.
        /// </summary>
        private static Strings stringsInstance = null;
        
        /// <summary>
        /// GUI.Strings resource manager object.
        /// </summary>
        private ResourceManager localResourceManager;

        /// <summary>
        /// Shortcut translation table.
        /// </summary>
        private Hashtable shortcutTable;

        /// <summary>
        /// Cache for storing translated strings.
        /// </summary>
        private Hashtable cache;
        
        /// <summary>
        /// Creates the resource manager.
        /// </summary>
        private Strings()
        {
            // The base name must match the embedded resource name exactly, including case; a
            // mismatch only surfaces as a MissingManifestResourceException on the first lookup.
            localResourceManager = new ResourceManager("Ralvelia.ElnoLin.Gui.FindTextPanel.Resources.Strings", Assembly.GetExecutingAssembly());
            cache = new Hashtable();

            // Create shortcut table
            Type shortcutType = typeof(Shortcut);
            // Every public static field of the Shortcut enum is one named value, so the table maps
            // names such as "CtrlF" to the enum value used by SetMenuItemString.
            FieldInfo[] shortcutFields = shortcutType.GetFields(BindingFlags.Public | BindingFlags.Static);
            shortcutTable = new Hashtable();
            foreach (FieldInfo field in shortcutFields)
                shortcutTable.Add(field.Name, (Shortcut)field.GetValue(Shortcut.None));
        }
        
        /// <summary>
        /// Returns the singleton intance.
        /// </summary>
        public static Strings Instance
        {
            get 
            {
                // If the instance is not yet created, create it.
                lock (stringsInstanceLock)
                {
                    // Checked inside the lock so two threads starting together cannot both build
                    // an instance.
                    if (stringsInstance == null)
                        stringsInstance = new Strings();

                    // return the singleton instance.
                    return stringsInstance;
                }
            }
        }

        /// <summary>
        /// Retrieves the localized string which the specified resourceId is attached to.
        /// </summary>
        /// <param name="resourceId">The resource id of the requested string.</param>
        /// <returns>A localized string</returns>
        public string GetString(string resourceId)
        {
            // try get the string from the cache, by resourceId
            if (cache.ContainsKey(resourceId))
                return (string)cache[resourceId];

            // A missing key is cached as "<null>" too, so later lookups of it skip the resource
            // manager and callers must compare against "<null>", not null.
            string result = localResourceManager.GetString(resourceId);
            if (result == null)
                result = "<null>";
            // The cache has no bound and no invalidation; a change of UI culture after the first
            // lookup keeps returning the earlier strings.
            cache[resourceId] = result;

            // if the resource was not found we return "<null>"
            return result;
        }

		public void SetFormStrings(System.Windows.Forms.Form form)
		{
			if (form == null)
				return;

			// The designer caption is used as the resource key, so after one call the text is
			// already translated and a second call looks up the translation as a key.
			form.Text= GetString(form.Text);

			foreach (Control control in form.Controls)
				IterateOverControls(form.Name, control);

			//Localize menuItem controls: 
			if (form.MainMenuStrip == null)
				return;
			// Only ToolStripMenuItem entries are localized; other strip items such as separators
			// or combo boxes keep their text.
			for (int i = 0; i < form.MainMenuStrip.Items.Count; i++)
			{
				ToolStripMenuItem menuItem = form.MainMenuStrip.Items[i] as ToolStripMenuItem;
				if (menuItem != null)
					IterateOverMenuItems(form.Name, menuItem);
			}
		}

		public void SetUserControlStrings(System.Windows.Forms.Control control) 
		{
			if (control == null)
				return;
			foreach (Control subControl in control.Controls)
				IterateOverControls(control.Name, subControl);
		}

		public void SetToolStripStrings(ToolStrip toolStrip)
		{
			// Throws if the strip is not yet placed on a form, because FindForm then returns null.
			string formName = toolStrip.FindForm().Name;
			foreach(ToolStripItem toolStripItem in toolStrip.Items) 
			{
				// A tag only sets the tooltip, and the text keeps its design-time value; without a
				// tag, items with empty text, such as image-only buttons, are skipped.
				if (toolStripItem.Tag != null && toolStripItem.Tag.ToString().Length > 0)
					toolStripItem.ToolTipText = GetString(toolStripItem.Tag.ToString());

				else if (toolStripItem.Text.Length > 0)
					toolStripItem.Text = GetString(formName + "." + toolStripItem.Name);
			}
		}

		public void SetMenuStrings(Menu menu) 
		{
			if (menu == null)
				return;

			for (int i = 0 ; i < menu.MenuItems.Count; i++)
			{
				this.IterateOverMenuItems(menu.MenuItems[i]);
			}
		}

		public void SetContextMenuStripStrings(ContextMenuStrip contextMenuStrip, string owner)
		{
			if (contextMenuStrip == null)
				return;
			for (int i = 0; i < contextMenuStrip.Items.Count; i++)
			{
				ToolStripMenuItem menuItem = contextMenuStrip.Items[i] as ToolStripMenuItem;
				if (menuItem != null)
				{
					// Both branches are the same call; IterateOverMenuItems already handles items
					// with and without children.
					if (menuItem.DropDownItems.Count > 0)
						IterateOverMenuItems(owner, menuItem);
					else
						IterateOverMenuItems(owner, menuItem);			
				}

			}
		}

		/// <summary>
		/// Children are translated before the parent, because the parent's key is its text and
		/// changing it first would not affect the children but keeps keys consistent with
		/// SetMenuItemString.
		/// </summary>
		private void IterateOverMenuItems(MenuItem menuItem)
		{
			//Go over all submenus:
			for (int i = 0; i < menuItem.MenuItems.Count; i++)
			{
				//Check for nested menu:
				if (menuItem.MenuItems[i].MenuItems.Count > 0)
					IterateOverMenuItems(menuItem.MenuItems[i]);
				else
					SetMenuItemString(menuItem.MenuItems[i]);
			}

			//Set string on current menu item:
			SetMenuItemString(menuItem);
		}

		
		public void SetMenuItemString(MenuItem menuItem)
		{
			//Exception: disregard seperators:
			if (menuItem.Text == null || menuItem.Text == "-")
				return;

			// The shortcut key is built from the untranslated text, so this must run before the
			// text is replaced below; a missing entry yields "<null>", which is not in the table
			// and clears the shortcut.
			string shortcutString = GetString(menuItem.Text+".Shortcut");
			if (shortcutString!= null && shortcutString.Length != 0 && shortcutTable.ContainsKey(shortcutString))
			{
				menuItem.Shortcut = (Shortcut)shortcutTable[shortcutString];
				menuItem.ShowShortcut = true;
			}
			else
			{
				menuItem.Shortcut = Shortcut.None;
				menuItem.ShowShortcut = false;
			}

			string tempStr = GetString(menuItem.Text);

			// GetString never returns null, so a missing key sets the caption to "<null>".
			if (tempStr != null && tempStr.Length > 0)
			{
				menuItem.Text = tempStr;
			}	
		}

		/// <summary>
		/// Unlike the MenuItem version, the parent is translated first, and keys are prefixed with
		/// the owner name instead of the item's own text.
		/// </summary>
		private void IterateOverMenuItems(string owner, ToolStripMenuItem menuItem)
		{
			//Go over all submenus:
			SetMenuItemString(owner, menuItem);
			for (int i = 0; i < menuItem.DropDownItems.Count; i++)
			{
				ToolStripMenuItem subMenu = menuItem.DropDownItems[i] as ToolStripMenuItem;
				//Check for nested menu:
				if (subMenu != null && subMenu.DropDownItems.Count > 0)
					IterateOverMenuItems(owner, subMenu);
				else if (subMenu != null)
					SetMenuItemString(owner, subMenu);
			}
		}
         

		public void SetMenuItemString(string owner, ToolStripMenuItem toolStripMenuItem)
		{
			if (toolStripMenuItem == null || toolStripMenuItem.Text == null)
				return;
			string tempStr = GetString(owner + "." + toolStripMenuItem.Text);
			if(tempStr != null && tempStr.Length > 0)
				toolStripMenuItem.Text = tempStr;
		}

		private void IterateOverControls(string owner, Control control)
		{
			for (int i = 0; i < control.Controls.Count; i++)
			{
				// Only leaves are set here; containers are set by their own recursive call at its
				// end, so every control is visited once.
				if (control.Controls[i].Controls.Count > 0)
					this.IterateOverControls(owner, control.Controls[i]);
				else
					this.SetControlString(owner, control.Controls[i]);
			}

			SetControlString(owner, control);
		}


		/// <summary>
		/// This method localizes controls by type of the control
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="control"></param>
		private void SetControlString(string owner, Control control)
		{
			// get control type name.
			string type = control.GetType().Name;
			
			// Matching on the type name, not on the type itself, means subclasses with other names
			// fall through to the generic branch.
			if (type == "ListView" || type == "ListViewEx")
			{
				//handle ListView
				System.Windows.Forms.ListView lv = ((System.Windows.Forms.ListView)control);
					
				//handle listview items
				for(int itemIndex = 0; itemIndex < lv.Items.Count; itemIndex++)
				{
					if (lv.Items[itemIndex].Tag != null && lv.Items[itemIndex].Tag.ToString().Length != 0)
						lv.Items[itemIndex].Text = GetString(lv.Items[itemIndex].Tag.ToString());
				}    
   
				//handle listview columns
				for(int i = 0; i < lv.Columns.Count; i++)
				{
					// Keys starting with "Global." are shared across forms and used as they are;
					// all others are scoped as owner.list.column.
					if (lv.Columns[i].Text.StartsWith("Global."))
						lv.Columns[i].Text = GetString(lv.Columns[i].Text);
					else
						lv.Columns[i].Text = GetString(owner + "." + lv.Name + "." + lv.Columns[i].Text);
				}
			}
			else if (type == "ToolBar")
			{
				//handle toolbars
				System.Windows.Forms.ToolBar tb = ((System.Windows.Forms.ToolBar)control);
					
				for(int i = 0; i < tb.Buttons.Count; i ++)
				{
					if (tb.Buttons[i].Tag != null && tb.Buttons[i].Tag.ToString().Length != 0)
						tb.Buttons[i].ToolTipText = GetString(tb.Buttons[i].Tag.ToString());
					// Throws if a button has null text.
					if (tb.Buttons[i].Text.Length > 0)
						tb.Buttons[i].Text = GetString(owner + "." + tb.Name + "." + tb.Buttons[i].Text);
				}
			}
			else if (type == "StatusBar")
			{
				//handle StatusBar
				System.Windows.Forms.StatusBar sb = ((System.Windows.Forms.StatusBar)control);
				foreach(System.Windows.Forms.StatusBarPanel sp in sb.Panels) 
					if (sp.Text != null)
						sp.Text = GetString(sp.Text);
			}
			else if (type == "Button")
			{
				//handle buttons
				Button btn = ((Button)control);
				// Buttons with an image are left untouched, keeping their design-time text.
				if(btn.Image == null)
				{
					if (btn.Tag != null && btn.Tag.ToString().Length != 0)
						btn.Text = GetString(btn.Tag.ToString());			
					else
					{
						btn.Text = GetString(owner + "." + btn.Name);
					}
				}
			}
			else if (type == "ComboBox")
			{
				//localize combo box items
				ComboBox cb = ((ComboBox)control);

				// if tag is "null", this control is binded to a data source. so the right way to localize this control is change the source...
				if (cb.Tag != null && (string)cb.Tag == "null")
					return;

				for(int i = 0; i < cb.Items.Count; i ++)
				{
					if(cb.Items[i] is string)
					{
						// remove tabs at the end.
						cb.Items[i] = cb.Items[i].ToString().TrimEnd('\t');
					
						// Items are replaced in place, so localizing the same combo box twice uses
						// translated text as keys.
						if(cb.Items[i].ToString().StartsWith("Global."))	
							cb.Items[i] = GetString(cb.Items[i].ToString());
						else
							cb.Items[i] = GetString(owner + "." + cb.Name + "." + cb.Items[i]);
						
					}
				}
			}
			else if (type == "TabPage")
			{
				//handle tab pages

				//if the page has a tag - assume it is a reference to another page title
				TabPage tp = (TabPage)control;
				// The string "null" in a tag means no reference, and the page's own text becomes
				// the key.
				if (tp.Tag != null && tp.Tag.ToString() != "null")
					tp.Text = GetString(tp.Tag.ToString());
				else
					tp.Text = GetString(owner + "." + tp.Text);
			}else if (type == "ToolStrip")
			{
				// Localize tool strip.
				string tagStr = "";
				ToolStrip ts = (ToolStrip)control;
					
				foreach (ToolStripItem toolStripItem in ts.Items)
				{
					if (toolStripItem.Tag != null && toolStripItem.Tag.ToString().Length != 0)
					{
						toolStripItem.Text = GetString(toolStripItem.Tag.ToString());
						// The tooltip key is the text key plus the suffix "ToolTip"; a missing
						// entry leaves the existing tooltip.
						tagStr = GetString(toolStripItem.Tag.ToString() + "ToolTip");
						if (tagStr != "<null>" && tagStr != "")
							toolStripItem.ToolTipText = tagStr;

					}
					else
					{
						toolStripItem.Text = GetString(owner + "." + toolStripItem.Name);
						tagStr = GetString(owner + "." + toolStripItem.Name + "ToolTip");
						if (tagStr != "<null>" && tagStr != "")
							toolStripItem.ToolTipText = tagStr;
					}
				}
			}
			else
			{
				// These types are skipped because setting their Text would change their value, not
				// a caption.
				if (type == "DateTimePicker" || type == "NumericRangeTextBox" || type =="WebBrowser")
					return;
				if (control.Tag != null && control.Tag.ToString().Length != 0)
				{
					// The tag "null" opts a control out of localization.
					if (control.Tag.ToString() == "null")
						return;
					control.Text = GetString(control.Tag.ToString());
				}
				else
				{
					control.Text = GetString(owner + "." + control.Name);
				}
			}
			
		}
	}
}
