namespace DorneRix.Provider.Interfaces
{
	/// <summary>
	/// Provides methods for storing and retrieving files.
	/// </summary>
	public interface IFileStorageService
	{
		/// <summary>
		/// Checks if a file exists.
		/// </summary>
		/// <param name="filePath">File path in storage.</param>
		/// <returns><c>True</c> if a file exists and <c>false</c> otherwise.</returns>
		bool Exists(string filePath);

		/// <summary>
		/// Loads a file and deserializes it to an object.
		/// </summary>
		/// <typeparam name="T">Class type.</typeparam>
		/// <param name="filePath">File path in storage.</param>
		/// <returns>New instance of type T if the file exists or <c>null</c> otherwise.</returns>
		T Load<T>(string filePath) where T : class;

		/// <summary>
		/// Serializes an object and saves it.
		/// </summary>
		/// <typeparam name="T">Class type.</typeparam>
		/// <param name="filePath">File path in storage.</param>
		/// <param name="data">Instance of class type.</param>
		void Save<T>(string filePath, T data);
	}
}
