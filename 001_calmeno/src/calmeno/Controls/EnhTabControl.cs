using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace calmeno.Controls
{
	/// <summary>
	/// Owner-drawn tabs: disabled pages are shown in gray and cannot be selected.
	/// </summary>
	public class EnhTabControl : TabControl
	{
		/// <summary>
		/// can be used in can make specific tabs enabled or desabled.
		/// it will render a disaled tab in a Gray color.		
		/// the built-in enabled/desabled property will not do this.
		/// </summary>
		/// 
		public void HideTabPageByName(string TabPageName)
		{
			if (mTabPagesOrder == null)
			{
				// first time, save order
				mTabPagesOrder = new List<string>();
				foreach (TabPage oTabPage in this.TabPages)
				{
					mTabPagesOrder.Add(oTabPage.Name);
				}
			}
			if (this.TabPages.ContainsKey(TabPageName))
			{
				TabPage oTabPage = this.TabPages[TabPageName];
				mTabPagesHidden.Add(TabPageName, oTabPage);
				this.TabPages.Remove(oTabPage);
			}
		}

		public void ShowTabPageByName(string TabPageName)
		{
			if (mTabPagesHidden.ContainsKey(TabPageName))
			{
				TabPage oTabPage = mTabPagesHidden[TabPageName];

				int InsertionPoint = GetTabPageInsertionPoint(TabPageName);
				// Reading Handle creates the native control if needed before Insert. The value
				// itself is not used.
				IntPtr h = this.Handle;

				this.TabPages.Insert(InsertionPoint, oTabPage);

				mTabPagesHidden.Remove(TabPageName);
			}
		}

		private Dictionary<string, TabPage> mTabPagesHidden;
		private List<string> mTabPagesOrder;
		
		/// ' <summary>
		/// ' according to the desired TabPage, get the insertion 
		/// ' point to correctly insert it based on the form design order 
		/// ' </summary>
		/// ' <param name="TabPageName"></param>
		/// ' <returns></returns>
		/// ' <remarks></remarks>
		private int GetTabPageInsertionPoint(string TabPageName)
		{
			int i = -1;
			TabPage oTabPage = null;
			int j = -1;
			string s = "";
			for (i = 0; i <= this.TabPages.Count - 1; i++)
			{
				oTabPage = this.TabPages[i];
				for (j = i; j <= mTabPagesOrder.Count - 1; j++)
				{
					s = mTabPagesOrder[j];
					if (s == oTabPage.Name)
					{
						break;
					}
					if (s == TabPageName)
					{
						return i;
					}
				}
			}
			return i;
		}

		[System.ComponentModel.DesignerCategory("Code")]
		private class EnhTabPage : TabPage
		{
			private TabControl _parent;
			private bool _isVisible;
			private int _index;

			/// ' <summary>
			/// ' Get and sets the visibility of the current <see cref="EnhTabPage"/>
			/// ' </summary>
			/// ' <value></value>
			/// ' <returns><see langword="True"/> if the <see cref="EnhTabPage"/> is visible; otherwise <see langword="False"/></returns>
			/// ' <remarks>
			/// ' Implements the Visible Property hiding
			/// ' </remarks>
			public new bool Visible
			{
				get
				{
					return _isVisible;
				}
				set
				{
					if (_parent == null)
					{
						//If the parent instance has not been retrieved yet
						//Retrieve it
						_parent = this.Parent as TabControl;
					}
					if (_parent == null)
					{
						//If the tab has no parent
						//Do nothing
						return;
					}
					if (_index < 0)
					{
						//If the index of the page has not been saved before
						//Save it
						_index = _parent.TabPages.IndexOf(this);
					}
					if (value && !_parent.TabPages.Contains(this))
					{
						//If the new state is visible and the parent TabControl does not contains the tab
						//Add the tab
						if (_index > 0)
						{
							//If the index has been saved successfully
							//Insert the tab at its original location
							_parent.TabPages.Insert(_index, this);
						}
						else
						{
							//If the index has not been saved or invalid
							//Add it as a last tab
							_parent.TabPages.Add(this);
						}
					}
					else if (!value && _parent.TabPages.Contains(this))
					{
						//If the new state is hidden and the tab is contained by the TabControl
						//Remove the tab from the control
						_parent.TabPages.Remove(this);
					}
					_isVisible = value;
					//Raise the VisibleChanged event
					base.Visible = value;
				}
			}

			protected override void InitLayout()
			{
				base.InitLayout();
				_parent = this.Parent as TabControl;
			}
		}

		public EnhTabControl() : base()
		{
			mTabPagesHidden = new Dictionary<string, TabPage>();
			// DrawItem is raised only in owner-draw mode.
			this.DrawMode = TabDrawMode.OwnerDrawFixed;
			DrawItem += EnhTabControl_DrawItem;
			Selecting += EnhTabControl_Selecting;
		}

		private void EnhTabControl_Selecting(object sender, TabControlCancelEventArgs e)
		{
			if (e.TabPage == null)
				return;
			// Selecting a disabled page is cancelled, so it cannot become the selected tab.
			if (e.TabPage.Enabled == false)
				e.Cancel = true;
		}

		private void EnhTabControl_DrawItem(object sender, DrawItemEventArgs e)
		{
			string itemString = TabPages[e.Index].Text;
			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Center;
			sf.LineAlignment = StringAlignment.Center;
			Brush b = new SolidBrush(TabPages[e.Index].BackColor);
			// Only the selected tab is filled, using its page's BackColor. Text is centred, in
			// black for enabled pages and gray for disabled ones.
			if (e.Index == SelectedIndex)
			{
				e.Graphics.FillRectangle(b, e.Bounds);
			}
			if (TabPages[e.Index].Enabled)
			{
				e.Graphics.DrawString(itemString, this.Font, Brushes.Black, GetTabRect(e.Index), sf);
			}
			else
			{
				e.Graphics.DrawString(itemString, this.Font, Brushes.Gray, GetTabRect(e.Index), sf);
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Hidden pages are not in TabPages, so base disposal would not reach them.
			foreach (KeyValuePair<string, TabPage> oItem in mTabPagesHidden)
			{
				oItem.Value.Dispose();
			}
			mTabPagesHidden = null;
			base.Dispose(disposing);
		}
	}
}
