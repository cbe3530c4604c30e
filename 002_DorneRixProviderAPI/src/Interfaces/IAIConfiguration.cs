/*
 * Exposes the stored model connections as one settable list.
 */
using System.Collections.Generic;
using DorneRix.Provider.API.Models;

namespace DorneRix.Provider.API.Interfaces
{
    public interface IAIConfiguration
    {
        List<ModelConnection> Connections { get; set; }
    }
}
