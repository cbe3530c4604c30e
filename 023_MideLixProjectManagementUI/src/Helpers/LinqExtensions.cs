using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Extensions.Logging;

namespace MideLix.ProjectManagement.UI.Helpers
{
    /// <summary>
    /// Extensions to extend runable capabilities
    /// </summary>
    public static class LinqExtensions
    {
        /// <summary>
        /// Behaves like ToDictionary in LINQ but logs a warning for any duplicated key before adding it.
        /// </summary>
        /// <typeparam name="TSource"></typeparam>
        /// <typeparam name="TKey"></typeparam>
        /// <typeparam name="TValue"></typeparam>
        /// <param name="source"></param>
        /// <param name="keySelector"></param>
        /// <param name="valueSelector"></param>
        /// <param name="logger"></param>
        /// <returns></returns>
        [ExcludeFromCodeCoverage]
        public static Dictionary<TKey, TValue> ToDictionarySafe<TSource, TKey, TValue>(
            this IEnumerable<TSource> source,
            Func<TSource, TKey> keySelector,
            Func<TSource, TValue> valueSelector,
            ILogger logger)
        {
            var dictionary = new Dictionary<TKey, TValue>();
            
            foreach (var item in source)
            {
                var key = keySelector(item);
                // Duplicates are only logged before Add; Add then throws ArgumentException, so the
                // first duplicate still aborts the build but leaves a warning naming the key.
                if (dictionary.ContainsKey(key))
                {
                    var exception = new ArgumentException($"Duplicate key encountered: {key}");
                    logger.LogWarning(exception, exception.Message);
                }
                dictionary.Add(key, valueSelector(item));
            }

            return dictionary;
        }
    }
}
