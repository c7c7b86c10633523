namespace DAL.Diverses.Forms
{
	/// <summary>
	/// Klassenbeispiel für "Test für Neugierige" (DatabaseTools): Rechnen mit einer statischen Methode.
	/// </summary>
	public static class MatheHelfer
	{
		public static int Addiere(int a, int b)
		{
			return a + b;
		}
	}
}
