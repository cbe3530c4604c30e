/*
 * Implements the connections contract with a list that starts empty rather than null.
 */
using System.Collections.Generic;
using DorneRix.Provider.API.Interfaces;

namespace DorneRix.Provider.API.Models
{
    /// <summary>The stored connections.</summary>
    public class AIConfiguration : IAIConfiguration
    {
        public List<ModelConnection> Connections { get; set; } = new List<ModelConnection>();
    }
}
