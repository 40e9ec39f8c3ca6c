/*
 * Base for full-screen Windows Mobile data-entry forms that moves focus through an ordered list of
 * WtControl entries, shows or hides the soft keyboard, and lets a field be pinned by tapping its
 * label. Enter or Tab calls SetFocusOnNextAvailControl, which skips disabled, pinned and
 * DateTimePicker entries and, once it passes the last entry, hides the keyboard and may call the
 * ClickOKButton hook. The ToggleLabel overloads use the label's back colour as the pin flag: they
 * lock or unlock the edit control and set CtlPinned so that navigation skips the field. Load and
 * Closed add the form to OpenFormMananger and remove it again, while Activated records the form as
 * current and closes it if the inactivity timer has expired.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using Microsoft.WindowsMobile.Status;

using Pelmevia.Mobile.CustomControl;
using Pelmevia.Mobile.Utility;
using Pelmevia.Mobile.Resources;
using Pelmevia.PackageTracker.Mobile.Utility;
using Pelmevia.Utility;


namespace Pelmevia.PackageTracker.Mobile
{
	/// <summary>
	/// Subclasses fill ControlList with WtControl entries in focus order; every navigation, pin and
	/// lookup method casts each entry to WtControl, so any other object in the list throws
	/// InvalidCastException.
	/// </summary>
	public abstract class ScannableBaseForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Soft input panel; its Enabled property is the shown or hidden state of the on-screen
		/// keyboard.
		/// </summary>
		private InputPanel m_inputPanel;
		protected System.Windows.Forms.Panel pnlButtonsBase;
		private System.Windows.Forms.ContextMenu m_contextMenu;		
		private System.Windows.Forms.MenuItem menuItemKeyboard;
        /// <summary>
        /// Index into ControlList of the current entry; it defaults to 0, and because
        /// SetFocusOnNextAvailControl increments before testing, a value of -1 makes the next
        /// advance start at entry 0.
        /// </summary>
        protected int gnCurrentControl;
		protected ArrayList ControlList;
		protected TabControl tabControl;
		/// <summary>
		/// Tap position from the last MouseDown, reused by the Click handler as the point where the
		/// keyboard menu opens.
		/// </summary>
		private int m_X;
		private int m_Y;

		/// <summary>
		/// Subclasses end their work here; FinishAndCloseNowInvoke runs it on the form's UI thread.
		/// </summary>
		public abstract void FinishAndCloseNow();

		public ScannableBaseForm()
		{
			ControlList = new ArrayList();
			
			InitializeComponent();
			// Runs after InitializeComponent so the primary screen's working area replaces the
			// 234x318 client size set there.
			this.Size = new System.Drawing.Size(Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height);
			this.Location = new Point(0, 0);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
		
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			m_inputPanel = new InputPanel();
		
			m_contextMenu = new ContextMenu();
			menuItemKeyboard = new MenuItem();
			menuItemKeyboard.Text = "Keyboard";
			m_contextMenu.MenuItems.Add(menuItemKeyboard);
			this.menuItemKeyboard.Click += new System.EventHandler(this.menuItem1_Click);
			//
			// ScannableBaseForm
			//
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(234, 318);
			this.ControlBox = false;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ScannableBaseForm_MouseDown);
			this.Click += new EventHandler(ScannableBaseForm_Click);			
			this.Closing += new System.ComponentModel.CancelEventHandler(this.ScannableBaseForm_Closing);
			this.KeyPress += new KeyPressEventHandler(Tab_KeyPress);
			this.Load += new System.EventHandler(this.ScannableBaseForm_Load);
			this.Closed += new System.EventHandler(this.ScannableBaseForm_Closed);
			this.Activated += new EventHandler(ScannableBaseForm_Activated);
			this.Deactivate += new EventHandler(ScannableBaseForm_Deactivate);
		}
		#endregion
        /// <summary>
        /// Load and Closed must stay paired so that OpenFormMananger holds the form only while it
        /// is open.
        /// </summary>
        private void ScannableBaseForm_Load(object sender, System.EventArgs e)
		{
			WtPpcUtility.UserDidActivity();

			OpenFormMananger.AddOpenedForm(this);
        }

		private void ScannableBaseForm_Closed(object sender, System.EventArgs e)
		{
			OpenFormMananger.RemoveOpenedForm(this);
		}

		/// <summary>
		/// Control.Invoke blocks the caller until FinishAndCloseNow has run on the thread that owns
		/// the form, so a background thread can call this.
		/// </summary>
		public void FinishAndCloseNowInvoke()
		{
			this.Invoke(new EventHandler(FinishAndCloseNowCaller));
		}

		/// <summary>
		/// Adapter giving FinishAndCloseNow the EventHandler signature that the Invoke call above
		/// uses.
		/// </summary>
		private void FinishAndCloseNowCaller(object sender, EventArgs e)
		{
			FinishAndCloseNow();
		}


		/// <summary>
		/// SetCurrentForm runs first, so when the expired-timer check fires, the form just
		/// activated is the one recorded as current.
		/// </summary>
		private void ScannableBaseForm_Activated(object sender, EventArgs e)
		{
			WtPpcUtility.SetCurrentForm(this);

			if (WtPpcUtility.InactiveTimerExpired)
			{
				WtPpcUtility.CloseCurrentForm();
			}
		}
		private void ScannableBaseForm_Deactivate(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// A Tab on the form itself advances focus the same way Enter does, including clicking OK
		/// past the last entry.
		/// </summary>
		private void Tab_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\t')
				SetFocusOnNextAvailControl();
		}

		/// <summary>
		/// Public so subclasses can attach it to child controls' KeyPress: Escape goes to the
		/// cancel hook, Enter advances focus, and '&lt;' or '&gt;' typed into editable text is
		/// replaced by '[' or ']'.
		/// </summary>
		public void ProcessKeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == (char)Keys.Escape)
			{
				ClickCancelButton();
			}
			else if (e.KeyChar == '\r')
			{
                // Advancing past the last entry here also calls ClickOKButton, because the
                // one-argument overload passes true.
                SetFocusOnNextAvailControl();
                // Only a ComboBox sender has its Enter marked handled, so the combo does not
                // process the key; other senders still receive it.
                if (sender is ComboBox)
                    e.Handled = true;
			}
			else if (e.KeyChar == '<' || e.KeyChar == '>')
			{
				// Any exception is logged and not rethrown; if it happens after Handled is set,
				// the keystroke is dropped with nothing inserted.
				try
				{
					string sMsg;
					// '>' maps to ']' and '<' maps to '['.
					if (e.KeyChar == '>')
						sMsg = "]";
					else
						sMsg = "[";
					
					if (sender is TextBox)
					{
						// NumericTextBox is left alone, so the original character reaches it.
						if (!(sender is Pelmevia.Mobile.CustomControl.NumericTextBox))
						{
							// Marking the event handled keeps the original '<' or '>' out of the
							// text, since the bracket is inserted by hand below.
							e.Handled = true;
							TextBox tb = sender as TextBox;
							// Worked example: text "ABCD" with SelectionStart 1 and
							// SelectionLength 2 becomes "AD", then "A]D" after '>', with the caret
							// at 2.
							int cursorpos = tb.SelectionStart;
							//Handle the case where there is a selection
							if (tb.SelectionLength > 0)
							{
								// Remove the selected string
								tb.Text = tb.Text.Remove(cursorpos, tb.SelectionLength);
							}
							tb.Text = tb.Text.Insert(cursorpos, sMsg);
							// Setting Text moves the caret, so it is put back just after the
							// inserted bracket.
							tb.SelectionStart = cursorpos + 1;
						}
					}
					else if (sender is ComboBox)
					{
						// Only the DropDown style has editable text; for DropDownList nothing is
						// changed and the key goes on unhandled.
						if ((sender as ComboBox).DropDownStyle == ComboBoxStyle.DropDown)
						{
							e.Handled = true;
							ComboBox cb = sender as ComboBox;
							int cursorpos = cb.SelectionStart;
							//Handle the case where there is a selection
							if (cb.SelectionLength > 0)
							{
								// Remove the selected string
								cb.Text = cb.Text.Remove(cursorpos, cb.SelectionLength);
							}
							cb.Text = cb.Text.Insert(cursorpos, sMsg);
							cb.SelectionStart = cursorpos + 1;
						}
					}
				}
				catch (Exception ex)
				{
					string sMsg = "ScannableBaseForm.ProcessKeyPress()" + ex.Message;
					PelmeviaLogger.Log(WtLogLevel.kErrorLevel, sMsg);
				}
			}
		}


		/// <summary>
		/// Any exception from changing the panel state is swallowed, so navigation and closing go
		/// on even when the panel cannot be changed.
		/// </summary>
		private void InputPanelEnabled(bool bEnabledState)
		{
			try
			{
				m_inputPanel.Enabled = bEnabledState;
			}
			catch (Exception)
			{
			}
		}

        /// <summary>
        /// Default overload: running past the last entry also calls ClickOKButton.
        /// </summary>
        protected void SetFocusOnNextAvailControl()
        {
            SetFocusOnNextAvailControl(true);
        }
        
        /// <summary>
        /// Searches forward from gnCurrentControl for an entry that is enabled in WtControl, not
        /// pinned, not a DateTimePicker, and whose control is enabled; with an empty list the first
        /// step already reaches the end.
        /// </summary>
        protected void SetFocusOnNextAvailControl( bool bHitOKButton)
        {
            bool bFocused = true;

            while (bFocused == true)
            {				
                // The index is incremented before it is tested, so the current entry itself is
                // never chosen again.
                gnCurrentControl++;

                // Example: Count 3 and gnCurrentControl 2 gives 3, which ends the search; the
                // index stays at or past Count, so a later call ends the same way.
                if (gnCurrentControl >= ControlList.Count)
                {
                    InputPanelEnabled(false);

                    if (bHitOKButton)
                    {
                        ClickOKButton();
                    }
                    
                    // Returns without focusing anything; ControlRegainFocus then ignores the
                    // out-of-range index.
                    return;
                }

                if (((WtControl)ControlList[gnCurrentControl]).CtlEnabled &&
                    !((WtControl)ControlList[gnCurrentControl]).CtlPinned &&
                    ((WtControl)ControlList[gnCurrentControl]).ControlObj is DateTimePicker == false &&
                    ((WtControl)ControlList[gnCurrentControl]).ControlObj.Enabled)
                {
                    // Ends the loop, and the entry now at gnCurrentControl gets focus.
                    bFocused = false;
                }
            }

			((WtControl)ControlList[gnCurrentControl]).ControlObj.Focus();            
			
        }

		/// <summary>
		/// Only TextBox, DateTimePicker and ComboBox get focus, and a TextBox also has its text
		/// selected; any other type leaves focus and tab as they are.
		/// </summary>
		protected void SetErrorControlFocus(TabControl tabControl, object objErrorControl)
		{
			TabPage parentTabPage = null;
			if (objErrorControl is TextBox)
			{
				TextBox tb = objErrorControl as TextBox;
				if (tb != null)
				{
					tb.Focus();
					tb.SelectAll();
					parentTabPage = tb.Parent as TabPage;
				}
			}
			else if (objErrorControl is DateTimePicker)
			{
				DateTimePicker dtp = objErrorControl as DateTimePicker;
				if (dtp != null)
				{
					dtp.Focus();
					parentTabPage = dtp.Parent as TabPage;
				}
			}
			else if (objErrorControl is ComboBox)
			{
				ComboBox cb = objErrorControl as ComboBox;
				if (cb != null)
				{
					cb.Focus();
					parentTabPage = cb.Parent as TabPage;
				}
			}

			// If the error control is on a tab page, switch to that tab page to display the control
			if (parentTabPage != null)
			{
				// IndexOf gives -1 when the page is not in this TabControl, and the selection is
				// then left unchanged.
				int nTabIndex = tabControl.TabPages.IndexOf(parentTabPage);
				if (nTabIndex >= 0)
				{
					tabControl.SelectedIndex = nTabIndex;
				}
			}
		}

        /// <summary>
        /// nControlNumber must not be negative; values at or above Count are ignored.
        /// </summary>
        protected void SetFocusOnControl(int nControlNumber)
        {
            if (nControlNumber < ControlList.Count)
            {
				Set_gnCurrentControl(nControlNumber);

				// Same checks as SetFocusOnNextAvailControl; an entry that fails them hands over
				// to it, which may run past the end and call ClickOKButton.
				if (((WtControl)ControlList[gnCurrentControl]).CtlEnabled && 
					!((WtControl)ControlList[gnCurrentControl]).CtlPinned &&
					((WtControl)ControlList[gnCurrentControl]).ControlObj is DateTimePicker == false &&
					((WtControl)ControlList[gnCurrentControl]).ControlObj.Enabled)
				{
					((WtControl)ControlList[gnCurrentControl]).ControlObj.Focus();
				}
				else
				{
					SetFocusOnNextAvailControl();
				}
            }
        }

        /// <summary>
        /// Matches entries by control Name, not by reference, and uses the first match; if none
        /// matches, nothing happens.
        /// </summary>
        protected void SetFocusAfter(System.Windows.Forms.Control c)
        {
            for (int i = 0; i < ControlList.Count; i++)
            {
                if (((WtControl)ControlList[i]).ControlObj.Name == c.Name)
                {
                    Set_gnCurrentControl(i);
                    // Passing false means reaching the end only hides the keyboard and does not
                    // call ClickOKButton.
                    SetFocusOnNextAvailControl(false);
                    break;
                }
            }
        }

        protected void Set_gnCurrentControl(int nControlNumber)
        {
            gnCurrentControl = nControlNumber;
        }

        /// <summary>
        /// Refocuses the current entry without the enabled or pinned checks and ignores an index
        /// outside the list.
        /// </summary>
        protected void ControlRegainFocus()
        {
            if (gnCurrentControl >= 0 && gnCurrentControl < ControlList.Count)
            {
                ((WtControl)ControlList[gnCurrentControl]).ControlObj.Focus();
            }
        }

		/// <summary>
		/// Hook with no default action; SetFocusOnNextAvailControl calls it when focus runs past
		/// the last entry.
		/// </summary>
		protected virtual void ClickOKButton()
		{
		}

		/// <summary>
		/// Hook with no default action; ProcessKeyPress calls it on Escape.
		/// </summary>
		protected virtual void ClickCancelButton()
		{
		}

		private void ScannableBaseForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// When the form is closing, hide the keyboard
			InputPanelEnabled(false);
		}

		private void ScannableBaseForm_Click(object sender, EventArgs e)
		{
			try
			{
				// Reassigning Enabled to itself tests whether the panel can be used; if it throws,
				// no menu is shown.
				m_inputPanel.Enabled = m_inputPanel.Enabled;
			}
			catch (Exception)
			{
				return;
			}
			
			// The single menu item names the action opposite to the panel's current state.
			if (m_inputPanel.Enabled == false)
			{				
				m_contextMenu.MenuItems[0].Text = WtLanguageStrings.MENU_SHOW_KEYBOARD;
				// The sender is the form, since this handler is attached only to the form's Click
				// event.
				m_contextMenu.Show((Control)sender, new Point(m_X, m_Y));
			}
			else
			{				
				m_contextMenu.MenuItems[0].Text = WtLanguageStrings.MENU_HIDE_KEYBOARD;
				m_contextMenu.Show((Control)sender, new Point(m_X, m_Y));
			}
		}

		protected void ToggleLabel(ClickableLabel LabelControl, TextBox EditControl)
		{
			ToggleLabel(LabelControl, EditControl, true);
		}

		private void ScannableBaseForm_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			m_X = e.X;
			m_Y = e.Y;
		}

		/// <summary>
		/// Flips the keyboard state that the menu text above described.
		/// </summary>
		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			InputPanelEnabled(!m_inputPanel.Enabled);		
		}


		/// <summary>
		/// The label's colour is the pin flag: WhiteSmoke means unpinned, so this pins, while any
		/// other colour unpins and restores WhiteSmoke.
		/// </summary>
		protected void ToggleLabel(ClickableLabel LabelControl, TextBox EditControl, bool bMoveToNextControl)
		{
			bool bEnabled = false;

			if (LabelControl.BackColor == System.Drawing.Color.WhiteSmoke)
			{
				LabelControl.BackColor = System.Drawing.Color.Silver;
				LabelControl.BorderStyle = BorderStyle.FixedSingle;
				// Pinning makes the text box read-only but leaves it enabled, so its value is kept
				// and can still be seen.
				EditControl.ReadOnly = true;
				bEnabled = true;
			}
			else
			{
				LabelControl.BackColor = System.Drawing.Color.WhiteSmoke;
				LabelControl.BorderStyle = BorderStyle.None;
				EditControl.ReadOnly = false;
				bEnabled = false;
			}

			LabelControl.Refresh();
			EditControl.Refresh();

			// Only the first entry that holds this control gets its CtlPinned flag changed.
			for (int i = 0; i < ControlList.Count; i++)
			{
				if (((WtControl)ControlList[i]).ControlObj == EditControl)
				{
					((WtControl)ControlList[i]).CtlPinned = bEnabled;

					// Only pinning the entry that currently has focus moves focus on, which may
					// call ClickOKButton past the end.
					if (bEnabled && gnCurrentControl == i && bMoveToNextControl)
					{
						SetFocusOnNextAvailControl();
					}
					break;
				}
			}
		}

        protected void ToggleLabel(ClickableLabel LabelControl, TextBox EditControl, System.Windows.Forms.Control InfoLabel)
        {
            ToggleLabel(LabelControl, EditControl, InfoLabel, true);
        }

        /// <summary>
        /// Same as the text-box overload, but InfoLabel, which may be null, is hidden while pinned
        /// and shown while unpinned.
        /// </summary>
        protected void ToggleLabel(ClickableLabel LabelControl, TextBox EditControl, System.Windows.Forms.Control InfoLabel, bool bMoveToNextControl)
        {
            bool bEnabled = false;

            if (LabelControl.BackColor == System.Drawing.Color.WhiteSmoke)
            {
                LabelControl.BackColor = System.Drawing.Color.Silver;
                LabelControl.BorderStyle = BorderStyle.FixedSingle;
                EditControl.ReadOnly = true;                

                if (InfoLabel != null)
                {
                    InfoLabel.Visible = false;
                }                

                bEnabled = true;
            }
            else
            {
                LabelControl.BackColor = System.Drawing.Color.WhiteSmoke;
                LabelControl.BorderStyle = BorderStyle.None;
                EditControl.ReadOnly = false;                

                if (InfoLabel != null)
                {
                    InfoLabel.Visible = true;
                }                

                bEnabled = false;
            }

            LabelControl.Refresh();
            if (InfoLabel != null)
            {
                InfoLabel.Refresh();
            }            
            EditControl.Refresh();

            for (int i = 0; i < ControlList.Count; i++)
            {
                if (((WtControl)ControlList[i]).ControlObj == EditControl)
                {
                    ((WtControl)ControlList[i]).CtlPinned = bEnabled;

                    if (bEnabled && gnCurrentControl == i && bMoveToNextControl)
                    {
                        SetFocusOnNextAvailControl();
                    }
                    break;
                }
            }
         }

		protected void ToggleLabel(ClickableLabel LabelControl, ComboBox ComboControl)
		{
			ToggleLabel(LabelControl, ComboControl, true);
		}

		/// <summary>
		/// The combo is disabled instead of made read-only; it still counts as pinned through
		/// CtlPinned.
		/// </summary>
		protected void ToggleLabel(ClickableLabel LabelControl, ComboBox ComboControl, bool bMoveToNextControl)
		{
			bool bEnabled = false;

			if (LabelControl.BackColor == System.Drawing.Color.WhiteSmoke)
			{
				LabelControl.BackColor = System.Drawing.Color.Silver;
				LabelControl.BorderStyle = BorderStyle.FixedSingle;
				ComboControl.Enabled = false;
				bEnabled = true;
			}
			else
			{
				LabelControl.BackColor = System.Drawing.Color.WhiteSmoke;
				LabelControl.BorderStyle = BorderStyle.None;
				ComboControl.Enabled = true;
				bEnabled = false;
			}

			LabelControl.Refresh();
			ComboControl.Refresh();

			for (int i = 0; i < ControlList.Count; i++)
			{
				if (((WtControl)ControlList[i]).ControlObj == ComboControl)
				{
					((WtControl)ControlList[i]).CtlPinned = bEnabled;

					if (bEnabled && gnCurrentControl == i && bMoveToNextControl)
					{
						SetFocusOnNextAvailControl();
					}
					break;
				}
			}
		}

        protected void ToggleLabel(ClickableLabel LabelControl, System.Windows.Forms.NumericUpDown NumericControl)
        {
            ToggleLabel(LabelControl, NumericControl, true);
        }

        protected void ToggleLabel(ClickableLabel LabelControl, System.Windows.Forms.NumericUpDown NumericControl, bool bMoveToNextControl)
        {
            bool bEnabled = false;

            if (LabelControl.BackColor == System.Drawing.Color.WhiteSmoke)
            {
                LabelControl.BackColor = System.Drawing.Color.Silver;
                LabelControl.BorderStyle = BorderStyle.FixedSingle;
                NumericControl.Enabled = false;
                bEnabled = true;
            }
            else
            {
                LabelControl.BackColor = System.Drawing.Color.WhiteSmoke;
                LabelControl.BorderStyle = BorderStyle.None;
                NumericControl.Enabled = true;
                bEnabled = false;
            }
			
			LabelControl.Refresh();
			NumericControl.Refresh();

            for (int i = 0; i < ControlList.Count; i++)
            {
                if (((WtControl)ControlList[i]).ControlObj == NumericControl)
                {
                    ((WtControl)ControlList[i]).CtlPinned = bEnabled;

                    if (bEnabled && gnCurrentControl == i && bMoveToNextControl)
                    {
                        SetFocusOnNextAvailControl();
                    }
                    break;
                }
            }
        }

        protected void ToggleLabel(ClickableLabel LabelControl, System.Windows.Forms.CheckBox CheckBoxControl, System.Windows.Forms.NumericUpDown NumericControl)
        {
            ToggleLabel(LabelControl, CheckBoxControl, NumericControl, true);
        }

        /// <summary>
        /// Both controls are locked, but the loop breaks at the first entry matching either one, so
        /// only whichever comes first in ControlList gets CtlPinned.
        /// </summary>
        protected void ToggleLabel(ClickableLabel LabelControl, System.Windows.Forms.CheckBox CheckBoxControl, System.Windows.Forms.NumericUpDown NumericControl, bool bMoveToNextControl)
        {
            bool bEnabled = false;

            if (LabelControl.BackColor == System.Drawing.Color.WhiteSmoke)
            {
                LabelControl.BackColor = System.Drawing.Color.Silver;
                LabelControl.BorderStyle = BorderStyle.FixedSingle;
                CheckBoxControl.Enabled = false;
                NumericControl.Enabled = false;
                bEnabled = true;
            }
            else
            {
                LabelControl.BackColor = System.Drawing.Color.WhiteSmoke;
                LabelControl.BorderStyle = BorderStyle.None;
                CheckBoxControl.Enabled = true;
                NumericControl.Enabled = true;
                bEnabled = false;
            }

            LabelControl.Refresh();
            CheckBoxControl.Refresh();
            NumericControl.Refresh();

            for (int i = 0; i < ControlList.Count; i++)
            {
                if ( ((WtControl)ControlList[i]).ControlObj == NumericControl  ||
						((WtControl)ControlList[i]).ControlObj == CheckBoxControl)
                {
                    ((WtControl)ControlList[i]).CtlPinned = bEnabled;

                    if (bEnabled && gnCurrentControl == i && bMoveToNextControl)
                    {
                        SetFocusOnNextAvailControl();
                    }
                    break;
                }
            }
        }

		protected void ToggleLabel(ClickableLabel LabelControl, TextBox txt, ComboBox cbo)
		{
			ToggleLabel(LabelControl, txt, cbo, true);
		}

		/// <summary>
		/// cbo may be null; only the text box's entry gets CtlPinned, while the combo is just
		/// enabled or disabled.
		/// </summary>
		protected void ToggleLabel(ClickableLabel LabelControl, TextBox txt, ComboBox cbo, bool bMoveToNextControl)
		{
			bool bEnabled = false;

			if (LabelControl.BackColor == System.Drawing.Color.WhiteSmoke)
			{
				LabelControl.BackColor = System.Drawing.Color.Silver;
				LabelControl.BorderStyle = BorderStyle.FixedSingle;
				if (cbo != null)
				{
					cbo.Enabled = false;
				}
				// The text box is both disabled and made read-only while pinned.
				txt.Enabled = false;
				txt.ReadOnly = true;
				bEnabled = true;
			}
			else
			{
				LabelControl.BackColor = System.Drawing.Color.WhiteSmoke;
				LabelControl.BorderStyle = BorderStyle.None;
				if (cbo != null)
				{
					cbo.Enabled = true;
				}
				txt.Enabled = true;
				txt.ReadOnly = false;
				bEnabled = false;
			}

			LabelControl.Refresh();
			if (cbo != null)
			{
				cbo.Refresh();
			}
			txt.Refresh();

			for (int i = 0; i < ControlList.Count; i++)
			{
				if (((WtControl)ControlList[i]).ControlObj == txt)
				{
					((WtControl)ControlList[i]).CtlPinned = bEnabled;

					if (bEnabled && gnCurrentControl == i && bMoveToNextControl)
					{
						SetFocusOnNextAvailControl();
					}
					break;
				}
			}
		}

		protected void ToggleLabel(ClickableLabel LabelControl, CheckBox CheckBoxControl)
		{
			ToggleLabel(LabelControl, CheckBoxControl, true);
		}

		protected void ToggleLabel(ClickableLabel LabelControl, CheckBox CheckBoxControl, bool bMoveToNextControl)
		{
			bool bEnabled = false;

			if (LabelControl.BackColor == System.Drawing.Color.WhiteSmoke)
			{
				LabelControl.BackColor = System.Drawing.Color.Silver;
				LabelControl.BorderStyle = BorderStyle.FixedSingle;
				CheckBoxControl.Enabled = false;
				bEnabled = true;
			}
			else
			{
				LabelControl.BackColor = System.Drawing.Color.WhiteSmoke;
				LabelControl.BorderStyle = BorderStyle.None;
				CheckBoxControl.Enabled = true;
				bEnabled = false;
			}

			LabelControl.Refresh();
			CheckBoxControl.Refresh();

			for (int i = 0; i < ControlList.Count; i++)
			{
				if (((WtControl)ControlList[i]).ControlObj == CheckBoxControl)
				{
					((WtControl)ControlList[i]).CtlPinned = bEnabled;

					if (bEnabled && gnCurrentControl == i && bMoveToNextControl)
					{
						SetFocusOnNextAvailControl();
					}
					break;
				}
			}
		}

		protected void ToggleLabel(ClickableLabel LabelControl, DateTimePicker DateTimePicker)
		{
			ToggleLabel(LabelControl, DateTimePicker, true);
		}

		/// <summary>
		/// Navigation already skips DateTimePicker entries, so the pin mainly locks the picker and
		/// changes the label.
		/// </summary>
		protected void ToggleLabel(ClickableLabel LabelControl, DateTimePicker DateTimePicker, bool bMoveToNextControl)
		{
			bool bEnabled = false;

			if (LabelControl.BackColor == System.Drawing.Color.WhiteSmoke)
			{
				LabelControl.BackColor = System.Drawing.Color.Silver;
				LabelControl.BorderStyle = BorderStyle.FixedSingle;
				DateTimePicker.Enabled = false;
				bEnabled = true;
			}
			else
			{
				LabelControl.BackColor = System.Drawing.Color.WhiteSmoke;
				LabelControl.BorderStyle = BorderStyle.None;
				DateTimePicker.Enabled = true;
				bEnabled = false;
			}

			LabelControl.Refresh();
			DateTimePicker.Refresh();

			for (int i = 0; i < ControlList.Count; i++)
			{
				if (((WtControl)ControlList[i]).ControlObj == DateTimePicker)
				{
					((WtControl)ControlList[i]).CtlPinned = bEnabled;

					if (bEnabled && gnCurrentControl == i && bMoveToNextControl)
					{
						SetFocusOnNextAvailControl();
					}
					break;
				}
			}

		}

		/// <summary>
		/// Compares CtlName and gives the first match, or null when none matches.
		/// </summary>
		protected WtControl FindWtControl(string sControlName)
		{
			WtControl RetValue = null;
			foreach (WtControl ctrl in ControlList)
			{
				if (ctrl.CtlName == sControlName)
				{
					RetValue = ctrl;
					break;
				}
			}

			return RetValue;
		}


		/// <summary>
		/// Matches the label by reference, skips null entries, and gives null when none matches.
		/// </summary>
		protected WtControl FindWtControlByLabel(ClickableLabel lblCtrl)
		{
			WtControl RetValue = null;
			foreach (WtControl ctrl in ControlList)
			{
				if (ctrl != null && ctrl.LabelControlObj == lblCtrl)
				{
					RetValue = ctrl;
					break;
				}
			}

			return RetValue;
		}

		protected void RemoveMenuIfCe()
		{
			try
			{
				// The form menu is removed only when SystemSettings reports the platform as
				// Unknown, not PocketPC or Smartphone; failures are logged and ignored.
				if (SystemSettings.Platform == WinCEPlatform.Unknown)
				{
					this.Menu = null;
				}
			}
			catch (Exception ex)
			{
				PelmeviaLogger.Log(WtLogLevel.kErrorLevel, ex.ToString());
			}
		}
	}
}
