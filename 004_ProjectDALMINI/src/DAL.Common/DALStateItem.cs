using System;

namespace DAL.Common
{
	/// <summary>
	/// Basis aller Datenobjekte mit Bearbeitungszustand; meldet Zustandsänderungen über Changed.
	/// </summary>
	public class DALStateItem
	{
		public event EventHandler Changed = null;

		/// <summary>
		/// solange true, meldet RaiseEventStateChanged keine Zustandsänderungen
		/// </summary>
		public bool SuspendEventStateChanged = false;

		public virtual DALItemState ItemState
		{
			get { return DALItemState.Unchanged; }
		}

		public void RaiseEventStateChanged(object sender, EventArgs e)
		{
			RaiseEventStateChanged();
		}

		public void RaiseEventStateChanged()
		{
			if (Changed != null && !SuspendEventStateChanged) Changed(this, null);
		}
	}
}
