/*
 * Stores objects as indented JSON files; Load returns null for a missing file instead of throwing.
 */
using System.IO;
using DorneRix.Provider.Interfaces;
using Newtonsoft.Json;

namespace DorneRix.Provider.Services
{
	/// <summary>
	/// Stores objects as JSON files.
	/// </summary>
	public class FileStorageService : IFileStorageService
	{
		public bool Exists(string filePath)
		{
			return File.Exists(filePath);
		}

		public T Load<T>(string filePath) where T : class
		{
			if (!File.Exists(filePath))
			{
				return null;
			}

			return JsonConvert.DeserializeObject<T>(File.ReadAllText(filePath));
		}

		/// <summary>Creates the file's folder when missing.</summary>
		public void Save<T>(string filePath, T data)
		{
			var folder = Path.GetDirectoryName(filePath);
			// A bare file name yields an empty folder part, so no folder is created and the
			// relative path is written as given.
			if (!string.IsNullOrEmpty(folder))
			{
				Directory.CreateDirectory(folder);
			}

			File.WriteAllText(filePath, JsonConvert.SerializeObject(data, Formatting.Indented));
		}
	}
}
