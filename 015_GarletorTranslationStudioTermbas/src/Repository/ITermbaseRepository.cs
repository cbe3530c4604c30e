/*
 * Contract for a list of termbase file paths, edited by path and explicitly loaded and saved.
 */
using System.Collections.Generic;

namespace Garletor.TranslationStudio.TermbaseManager.Repository
{
	public interface ITermbaseRepository
	{
		IReadOnlyList<string> TermbasePaths { get;  }
		void AddTermbase(string filePath);
		void RemoveTermbase(string filePath);
		void Save();
		void Load();
	}

}
