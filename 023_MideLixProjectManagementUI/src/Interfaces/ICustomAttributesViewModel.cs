/*
 * Declares a disposable view model that exposes the project attributes view model and a settable
 * flag for whether it is visible.
 */
using System;

namespace MideLix.ProjectManagement.UI.Interfaces
{
    public interface ICustomAttributesViewModel : IDisposable
    {
        bool IsProjectAttributesVisible { get; set; }
        IProjectAttributesViewModel ProjectAttributesViewModel { get; }
    }
}
