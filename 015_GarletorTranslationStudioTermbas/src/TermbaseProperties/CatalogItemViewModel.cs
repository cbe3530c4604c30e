/*
 * Holds one catalog row for the grid: its name, description, database ID, and whether it is a
 * system catalog. CatalogGridViewModel reads that last flag to block removal.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Garletor.TranslationStudio.TermbaseManager.TermbaseProperties
{
    public class CatalogItemViewModel : INotifyPropertyChanged
    {
        public string Name { get; set; }

        public string Description { get; set; }

        public int ObjectId { get; set; }

        public bool IsDefault { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
