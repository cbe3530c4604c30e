using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;

namespace Drarovex.Chainer
{
    /// <summary>
    /// A class for updating the values of environment variables.
    /// </summary>
    public class EnvironmentBlock
    {
        public EnviromentUpdateType UpdateType { get; set; }
        private enum EnvironmentRegistry
        {
            System,
            User,
            Volatile
        }
        /// <summary>
        /// How an attempted update of the variables should 
        /// be handled.
        /// </summary>
        /// <remarks>
        /// Normally the variables defined in the registry
        /// should complement and replace those in the environment.
        /// However the variables not defined can rarely need to
        /// be deleted, and generally only when such a variable
        /// is no longer defined or used for other purposes.
        /// Normally this should be avoided. Not used by Chainer 
        /// packages.
        /// </remarks>
        public enum EnviromentUpdateType
        {
            UpdateOnly,
            AddNew,
            RemoveDeleted,
            AddAndRemove
        }
        /// <summary>
        /// Later areas overwrite earlier ones, so a name defined in several places takes the
        /// Volatile value over User over System. Names are merged case-insensitively because
        /// Windows treats environment names that way.
        /// </summary>
        public void Update()
        {
            Dictionary<string, ExpansionInfo> allVars = new Dictionary<string, ExpansionInfo>(StringComparer.OrdinalIgnoreCase);
            AddMany(allVars, ReadEnvironmentVariables(EnvironmentRegistry.System));
            AddMany(allVars, ReadEnvironmentVariables(EnvironmentRegistry.User));
            AddMany(allVars, ReadEnvironmentVariables(EnvironmentRegistry.Volatile));
            // Expandable values must be set only after every variable they refer to, so an order
            // is computed before anything is written.
            IList<string> evaluationOrder = CalculateExpansionOrder(allVars);
            SetAndAddVariables(allVars, evaluationOrder);
            // Removal runs after setting, so it is checked against the full merged list of names.
            RemoveDeletedVariables(evaluationOrder);
        }
        public override string ToString()
        {
            return $"{GetType().FullName}: Update method: {UpdateType}";
        }
        private void SetAndAddVariables(IDictionary<string, ExpansionInfo> allVars,
            IList<string> evaluationOrder)
        {
            foreach (string varName in evaluationOrder)
            {
                // With UpdateOnly or RemoveDeleted, a registry variable is written only when it
                // already exists in this process, so new names are skipped.
                if ((UpdateType == EnviromentUpdateType.AddAndRemove)
                    || (UpdateType == EnviromentUpdateType.AddNew)
                    || (Environment.GetEnvironmentVariable(varName) != null))
                {
                    if (allVars[varName].IsExpandable)
                    {
                        // Expansion uses the process environment as it stands, which is why
                        // variables referenced here must already have been set earlier in the
                        // loop.
                        Environment.SetEnvironmentVariable(varName, Environment.ExpandEnvironmentVariables(allVars[varName].UnexpandedForm));
                    }
                    else
                    {
                        Environment.SetEnvironmentVariable(varName, allVars[varName].UnexpandedForm);
                    }
                }
            }
        }
        private void RemoveDeletedVariables(IList<string> evaluationOrder)
        {
            if ((UpdateType == EnviromentUpdateType.RemoveDeleted)
                || (UpdateType == EnviromentUpdateType.AddAndRemove))
            {
                foreach (DictionaryEntry variable in Environment.GetEnvironmentVariables())
                {
                    // Names are compared ignoring case, like the merge dictionary, so a name
                    // differing only in case from the registry entry is not deleted.
                    if (!(evaluationOrder.Contains(variable.Key as string, StringComparer.OrdinalIgnoreCase)))
                    {
                        // Setting an empty value deletes the variable from the process
                        // environment.
                        Environment.SetEnvironmentVariable(variable.Key as string, "");
                    }
                }
            }
        }

        private class ExpansionInfo
        {
            public readonly string UnexpandedForm;
            public readonly bool IsExpandable;
            public ExpansionInfo(string varValue, bool needsExpansion)
            {
                UnexpandedForm = varValue;
                IsExpandable = needsExpansion;
            }
        }
        /// <summary>
        /// Repeatedly takes the next pending entry and emits it once it references no other
        /// still-pending name; otherwise it is passed over until a later round. Example: A=%B%x and
        /// B=1 yield the order B, A.
        /// </summary>
        private IList<string> CalculateExpansionOrder(IDictionary<string, ExpansionInfo> allVars)
        {
            // This copy uses the default case-sensitive comparer, while IsPrimitive matches
            // references ignoring case.
            Dictionary<string, ExpansionInfo> orderingMap = new Dictionary<string, ExpansionInfo>();
            foreach (KeyValuePair<string, ExpansionInfo> pair in allVars)
            {
                orderingMap.Add(pair.Key, pair.Value);
            }
            IList<string> returnValue = new List<string>(allVars.Count);
            // Counts entries passed over since the last progress. A passed-over entry is added back
            // into the slot it just freed, so it keeps its place and the next entry to try is at this
            // index; once every remaining entry has been passed over in a row, the loop ends.
            uint longestMove = 0;
            // Exits either when all names are ordered or after a full pass with no entry emitted.
            while (orderingMap.Count > 0 && longestMove < orderingMap.Count)
            {
                KeyValuePair<string, ExpansionInfo> current = orderingMap.ElementAt((int)longestMove);
                orderingMap.Remove(current.Key);
                if (returnValue.Contains(current.Key))
                {
                    longestMove = 0;
                }
                else if (IsPrimitive(orderingMap)(current))
                {
                    longestMove = 0;
                    returnValue.Add(current.Key);
                }
                else
                {
                    ++longestMove;
                    orderingMap.Add(current.Key, current.Value);
                }
            }
            // Leftover entries mean each still refers to another leftover entry, such as a cycle
            // or a self-reference.
            if (orderingMap.Count > 0)
            {
                throw new Exception("The environment variables contain circular references and cannot be evaluated.");
            }
            return returnValue;
        }
        /// <summary>
        /// An entry is primitive when it is not expandable or its value contains no %NAME% of any
        /// entry still pending; references to names already ordered or absent do not block it.
        /// </summary>
        private Predicate<KeyValuePair<string, ExpansionInfo>> IsPrimitive(
            IDictionary<string, ExpansionInfo> list)
        {
            return (item) =>
            {
                if (!item.Value.IsExpandable)
                {
                    return true;
                }
                foreach (KeyValuePair<string, ExpansionInfo> possibleRef in list)
                {
                    // The entry under test has already been removed from the list, so a
                    // self-reference alone does not block it here.
                    if (item.Value.UnexpandedForm.IndexOf("%" + possibleRef.Key + "%",
                        StringComparison.OrdinalIgnoreCase) != -1)
                    {
                        return false;
                    }
                }
                return true;
            };
        }
        private static void AddMany(Dictionary<string, ExpansionInfo> target,
            IDictionary<string, ExpansionInfo> source)
        {
            foreach (KeyValuePair<string, ExpansionInfo> pair in source)
            {
                target[pair.Key] = pair.Value;
            }
        }
        private IDictionary<string, ExpansionInfo> ReadEnvironmentVariables(EnvironmentRegistry registryArea)
        {
            IDictionary<string, ExpansionInfo> allEnv = new Dictionary<string, ExpansionInfo>();
            using (RegistryKey envKey = OpenEnvironmentKey(registryArea))
            {
                if (envKey != null)
                {
                    foreach (string valueName in envKey.GetValueNames())
                    {
                        // "Value names" cannot be empty. An empty name is actually
                        // a check for the existing of a value with the default name.
                        if (valueName != "")
                        {
                            // DoNotExpandEnvironmentNames keeps the raw %NAME% text so expansion
                            // can happen later in the computed order; ExpandString values alone
                            // are marked for expansion.
                            allEnv[valueName] = new ExpansionInfo(
                                envKey.GetValue(valueName, "",
                                    RegistryValueOptions.DoNotExpandEnvironmentNames) as string,
                                envKey.GetValueKind(valueName) == RegistryValueKind.ExpandString);
                        }
                    }
                }
            }
            return allEnv;
        }
        private RegistryKey OpenEnvironmentKey(EnvironmentRegistry registryArea)
        {
            switch (registryArea)
            {
                case EnvironmentRegistry.System:
                    return Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\Session Manager\Environment");
                case EnvironmentRegistry.User:
                    return Registry.CurrentUser.OpenSubKey(@"Environment");
                case EnvironmentRegistry.Volatile:
                    return Registry.CurrentUser.OpenSubKey(@"Volatile Environment");
                default:
                    // Only reachable if a value outside the three defined areas is cast in.
                    throw new ArgumentOutOfRangeException(nameof(registryArea), registryArea,
                        "Enum value was out of legal range.");
            }
        }
    }
}
