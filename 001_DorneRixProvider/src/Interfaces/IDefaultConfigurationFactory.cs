/*
 * Contract for building default configuration and provider settings, and for reading the default
 * prompts list.
 */
using System.Collections.Generic;

using DorneRix.Provider.API.Models;

namespace DorneRix.Provider.Interfaces
{
	public interface IDefaultConfigurationFactory
	{
		AIConfiguration CreateDefaultConfiguration();

		AIProviderSettings CreateDefaultProviderSettings();

		List<ModelPrompt> GetDefaultPromptsFromResource();
	}
}
