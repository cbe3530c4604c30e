/*
 * Contract offering two ways to obtain an ITermbaseRepository: open or create.
 */
namespace Garletor.TranslationStudio.TermbaseManager.Repository
{
	public interface ITermbaseRepositoryFactory
	{
		ITermbaseRepository OpenTermbaseRepository();
		ITermbaseRepository CreateTermbaseRepository();
	}
}
