using System.ComponentModel;

namespace QuasaRa.Samples
{
	/// <summary>
	/// Basisklasse der Ansichten: meldet geänderte Eigenschaften an die Bindungen.
	/// </summary>
	public class CwlbViewBase : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Ein leerer Name meldet alle Eigenschaften als geändert.
		/// </summary>
		protected void OnPropertyChanged(string strPropertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(strPropertyName));
		}
	}
}
