using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace DorneRix.Provider.Model
{
	/// <summary>
	/// Base of the view models: raises PropertyChanged.
	/// </summary>
	public class BaseModel : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
