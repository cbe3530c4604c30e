/*
 * Maps each task operation to its verb and back. Verb indexes the dictionary, so a value outside
 * the four entries throws KeyNotFoundException. TryParse compares ignoring case; a null or unknown
 * verb matches nothing and returns false.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Drarovex.Chainer
{
    /// <summary>
    /// The command-line verb of each task operation.
    /// </summary>
    internal static class TaskOperationNames
    {
        /// <summary>
        /// The verbs are all different, so a verb can match at most one entry.
        /// </summary>
        private static readonly IDictionary<Task.TaskOperation, string> verbs = new Dictionary<Task.TaskOperation, string>
        {
            { Task.TaskOperation.Installation, "install" },
            { Task.TaskOperation.Removal, "remove" },
            { Task.TaskOperation.Repair, "repair" },
            { Task.TaskOperation.RemoveOrRepair, "removeorrepair" }
        };

        internal static string Verb(Task.TaskOperation operation)
        {
            return verbs[operation];
        }

        /// <summary>
        /// Finds the operation of a verb, ignoring case.
        /// </summary>
        internal static bool TryParse(string verb, out Task.TaskOperation operation)
        {
            var match = verbs.Where(v => string.Equals(v.Value, verb, StringComparison.OrdinalIgnoreCase)).ToList();
            // On failure, the out value is the enum default, Installation.
            operation = match.Count == 1 ? match[0].Key : default;
            return match.Count == 1;
        }
    }
}
