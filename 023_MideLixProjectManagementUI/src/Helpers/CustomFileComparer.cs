/*
 * Orders project file grid rows so that each row sits under its chain of parents. Rows are grouped
 * first by language, then compared level by level along their ancestry from the root down to the
 * item. A lookup keyed by item id and language maps each row to its parent, and it is rebuilt from
 * the live list whenever the item count changes. At each level the configured property is read by
 * reflection and compared, with name and then path as tie breakers. The sort direction flips only
 * these three comparisons.
 */
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.WPFTools.Collections;
using Garletor.TranslationStudio.Api.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace MideLix.ProjectManagement.UI.Helpers
{
    /// <summary>
    /// Comparer that sorts file+target+filetype combinations using file info not target
    /// </summary>
    public class CustomFileComparer : IComparer
    {
        /// <summary>
        /// Keyed by (Id, LanguageDisplayName), so a parent is found only within the same language
        /// as its child.
        /// </summary>
        private Dictionary<(Guid Id, string Language), IProjectFileDataGridItemModel> _lookup;

        private readonly bool _ascending;
        private readonly ObservableImmutableList<IProjectFileDataGridItemModel> _items;
        private readonly SortDescription _sortDescription;
        private readonly ILogger _logger;

        /// <summary>
        /// constructor with params
        /// </summary>
        /// <param name="items"></param>
        /// <param name="sortDescription"></param>
        /// <param name="logger"></param>
        public CustomFileComparer(ObservableImmutableList<IProjectFileDataGridItemModel> items, SortDescription sortDescription, ILogger logger)
        {
            _items = items;
            _sortDescription = sortDescription;
            _logger = logger;

            _lookup = _items.ToDictionarySafe(i => (i.Id, i.LanguageDisplayName), i => i, logger);
            _ascending = sortDescription.Direction == ListSortDirection.Ascending;
        }

        // Method to compare the properties of x and y
        /// <inheritdoc />
        public int Compare(object x, object y)
        {
            // A count mismatch means rows were added or removed after construction.
            // ToDictionarySafe throws ArgumentException on a duplicate key, and in that case the
            // pair is reported as equal.
            if (_lookup.Count != _items.Count)
            {
                try
                {
                    _lookup = _items.ToDictionarySafe(i => (i.Id, i.LanguageDisplayName), i => i, _logger);
                }
                catch (ArgumentException)
                {
                    return 0;
                }
            }

            var itemX = x as IProjectFileDataGridItemModel;
            var itemY = y as IProjectFileDataGridItemModel;

            // Language order ignores the sort direction, so languages keep the same order in both
            // directions.
            var languageComparison = itemX.LanguageDisplayName.CompareTo(itemY.LanguageDisplayName);
            if (languageComparison != 0)
            {
                return languageComparison;
            }

            var ancestryX = GetAncestry(itemX);
            var ancestryY = GetAncestry(itemY);

            var minLength = Math.Min(ancestryX.Count, ancestryY.Count);

            for (var i = 0; i < minLength; i++)
            {
                var ancestorX = ancestryX[i];
                var ancestorY = ancestryY[i];

                // The property is looked up on x's runtime type and then read from both ancestors.
                // If that type has no such public property, the pair compares as equal.
                var type = x.GetType();
                var propertyInfo = type.GetProperty(_sortDescription.PropertyName, BindingFlags.Public | BindingFlags.Instance);
                if (propertyInfo == null) return 0;
                var valueX = propertyInfo.GetValue(ancestorX);
                var valueY = propertyInfo.GetValue(ancestorY);
                var valueComparison = Comparer.Default.Compare(valueX, valueY); // Comparison by property
                
                if (valueComparison != 0)
                {
                    return _ascending ? valueComparison : -valueComparison;
                }

                var nameComparison = ancestorX.Name.CompareTo(ancestorY.Name); // fall-back comparison by name;
                if (nameComparison != 0)
                {
                    return _ascending ? nameComparison : -nameComparison;
                }

                var pathComparison = ancestorX.PathInProject.CompareTo(ancestorY.PathInProject); // last-chance comparison by path;
                if (pathComparison != 0)
                {
                    return _ascending ? pathComparison : -pathComparison;
                }
                
            }
            
            // When one ancestry is a prefix of the other, the shorter one comes first in both
            // directions. For example, a folder at depth 1 against its own child at depth 2 gives
            // 1.CompareTo(2) = -1, so the parent precedes the child.
            return ancestryX.Count.CompareTo(ancestryY.Count);
        }

        private List<IProjectFileDataGridItemModel> GetAncestry(IProjectFileDataGridItemModel item)
        {
            var ancestry = new List<IProjectFileDataGridItemModel>();
            var currentItem = item;

            while (currentItem != null)
            {
                ancestry.Add(currentItem);
                // The climb stops at the first ParentId with no entry for this language, which
                // makes that item the root of the chain.
                if (!_lookup.TryGetValue((currentItem.ParentId, currentItem.LanguageDisplayName), out currentItem))
                    break;
            }

            // The list is reversed so that index 0 is the root, which lets Compare walk both
            // chains from the top down.
            ancestry.Reverse();
            return ancestry;
        }
    }
}
