using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace MLSoft.Tests
{
	/// <summary>
	/// What a user does in a main window: a menu item by its text, a field of a page by its name.
	/// </summary>
	public static class Eingabe
	{
		/// <summary>
		/// Searches depth first and returns the first item whose text, without its mnemonic
		/// "&amp;", matches. Returns null if none does.
		/// </summary>
		public static MenuItem Menue(Menu.MenuItemCollection items, string text)
		{
			foreach (MenuItem mi in items)
			{
				if (mi.Text.Replace("&", "") == text) return mi;
				MenuItem sub = mi.MenuItems.Count > 0 ? Menue(mi.MenuItems, text) : null;
				if (sub != null) return sub;
			}
			return null;
		}

		public static T Feld<T>(object seite, string name)
		{
			// Reads a private instance field by name. An unknown name gives a
			// NullReferenceException, and a field of another type gives an InvalidCastException.
			return (T)seite.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(seite);
		}
	}

	/// <summary>
	/// Answers the message boxes and file dialogs that a page opens: Yes/OK, and Datei for an open- or save-file
	/// dialog; keeps the messages of the boxes, the documents of the print previews and the pages each preview renders
	/// (closed at once).
	/// </summary>
	public class Antworten : IDisposable
	{
		public readonly List<string> Meldungen = new List<string>();
		public readonly List<PrintDocument> Vorschauen = new List<PrintDocument>();
		public readonly List<int> Seiten = new List<int>();
		public string Datei;
		/// <summary>
		/// A Windows Forms timer ticks on the UI thread through the message loop. A modal dialog
		/// keeps that loop running, so the timer can answer dialogs shown with ShowDialog.
		/// </summary>
		private readonly Timer _Timer = new Timer { Interval = 50 };

		public Antworten()
		{
			_Timer.Tick += delegate
			{
				// Works on a copy, as closing a form changes OpenForms while it is being walked.
				foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
				{
					// The dialogs are recognized by the type names and private fields of the
					// Windows Forms implementation in use.
					if (f.GetType().Name == "MessageBoxForm")
					{
						FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
						// Without that field, the window title is kept instead.
						Meldungen.Add(text != null ? (string)text.GetValue(f) : f.Text);
						object knoepfe = f.GetType().GetField("msgbox_buttons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
						// Answers Yes for every button set starting with Yes, otherwise OK.
						f.DialogResult = knoepfe.ToString().StartsWith("Yes") ? DialogResult.Yes : DialogResult.OK;
					}
					else if (f.GetType().Name == "DialogForm" && f.Visible)
					{
						// the file dialog: the file name typed into its name box, then "Öffnen" or "Speichern"
						object dialog = f.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
						Func<string, object> feld = name => typeof(FileDialog).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
						((ComboBox)feld("fileNameComboBox")).Text = Datei;
						((Button)feld("openSaveButton")).PerformClick();
					}
					else if (f is PrintPreviewDialog && f.Visible)
					{
						PrintPreviewControl seiten = ((PrintPreviewDialog)f).PrintPreviewControl;
						seiten.Refresh();   // painted: the pages as the preview renders them
						// The page count is taken after the paint, from the page infos the paint
						// fills.
						Seiten.Add(((Array)typeof(PrintPreviewControl).GetField("page_infos", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(seiten)).Length);
						Vorschauen.Add(((PrintPreviewDialog)f).Document);
						// Closing ends the preview's ShowDialog, so the page under test goes on.
						f.Close();
					}
				}
			};
			_Timer.Start();
		}

		public void Dispose()
		{
			// Stops the answers, so no later dialog is closed by this instance.
			_Timer.Dispose();
		}
	}
}
