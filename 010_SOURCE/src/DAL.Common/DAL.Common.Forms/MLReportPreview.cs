using System;
using System.Windows.Forms;

namespace DAL.Common.Forms
{
	/// <summary>
	/// Die Druckvorschau einer Liste (WinForms-Druckvorschau, modal); aus ihr kann die Liste auch gedruckt werden.
	/// </summary>
	public class MLReportPreview
	{
		public static void Show(DAL.Common.Reports.MLReport report)
		{
			System.Drawing.Printing.PrintController Drucker = report.PrintController;
			using (PrintPreviewDialog Vorschau = new PrintPreviewDialog())
			{
				Vorschau.Document = report;
				Vorschau.Text = "Druckvorschau - " + report.Überschrift;
				Vorschau.WindowState = FormWindowState.Maximized;
				Vorschau.UseAntiAlias = true;
				Vorschau.ShowDialog();
				// Mono setzt den Druck-Controller der Vorschau nicht zurück: sonst bliebe eine zweite Vorschau leer
				report.PrintController = Drucker;
			}
		}
	}
}
