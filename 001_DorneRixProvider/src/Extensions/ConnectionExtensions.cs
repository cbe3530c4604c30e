using System.Collections.Generic;
using System.Linq;
using DorneRix.Provider.API.Models;
using Garletor.LanguagePlatform.TranslationMemoryApi.AICompanion.Model;

namespace DorneRix.Provider.Extensions
{
	public static class ConnectionExtensions
	{
		/// <summary>The connection as the AI companion lists it.</summary>
		public static Connection ToConnection(this ModelConnection connection)
		{
			return new Connection { Id = connection.Id, Name = connection.Name };
		}

		public static List<Connection> ToConnections(this IEnumerable<ModelConnection> connections)
		{
			return connections?.Where(c => c != null).Select(c => c.ToConnection()).ToList() ?? new List<Connection>();
		}

		/// <summary>A missing connection, or a placeholder without name, provider, endpoint and model.</summary>
		public static bool IsEmpty(this ModelConnection connection)
		{
			return connection == null
				|| (string.IsNullOrEmpty(connection.Name) && string.IsNullOrEmpty(connection.Provider)
					&& string.IsNullOrEmpty(connection.Endpoint) && string.IsNullOrEmpty(connection.Model));
		}
	}
}
