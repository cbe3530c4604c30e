// Part of the settings stand-in: keeps a settings object's public properties in a settings group, one setting per
// value ("<Property>"), lists as "<Property>.Count" and "<Property>[i]", nested objects as "<Property>.<Sub>".
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Garletor.Core.Settings;

namespace Garletor.FileTypeSupport.Framework.Core.Settings
{
    internal static class SettingsSerializer
    {
        private static bool IsScalar(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type == typeof(string) || type.IsPrimitive || type.IsEnum || type == typeof(decimal) || type == typeof(DateTime) || type == typeof(Guid);
        }

        private static bool IsComposite(Type type) =>
            type.IsClass && type.Namespace != null && !type.Namespace.StartsWith("System") && type.GetConstructor(Type.EmptyTypes) != null;

        private static IEnumerable<PropertyInfo> Properties(Type type) =>
            type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0 && p.GetGetMethod() != null)
                .Where(p => IsScalar(p.PropertyType) ? p.GetSetMethod() != null
                    : typeof(IList).IsAssignableFrom(p.PropertyType) || typeof(IDictionary).IsAssignableFrom(p.PropertyType) || IsComposite(p.PropertyType));

        private static Type ItemType(Type listType) =>
            listType.GetInterfaces().Concat(new[] { listType })
                .FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IList<>))?.GetGenericArguments()[0] ?? typeof(string);

        public static void Write(object target, ISettingsGroup group, string prefix)
        {
            foreach (var property in Properties(target.GetType()))
            {
                WriteValue(property.GetValue(target), property.PropertyType, group, prefix + property.Name);
            }
        }

        private static void WriteValue(object value, Type type, ISettingsGroup group, string id)
        {
            Remove(group, id);
            if (value == null)
            {
                return;
            }
            if (IsScalar(type))
            {
                group.SetValue(id, TypeDescriptor.GetConverter(value.GetType()).ConvertToInvariantString(value));
            }
            else if (value is IDictionary dictionary)
            {
                var arguments = dictionary.GetType().GetGenericArguments();
                var i = 0;
                foreach (DictionaryEntry entry in dictionary)
                {
                    WriteValue(entry.Key, arguments[0], group, $"{id}[{i}].Key");
                    WriteValue(entry.Value, arguments[1], group, $"{id}[{i++}].Value");
                }
                group.SetValue(id + ".Count", i.ToString());
            }
            else if (value is IList list)
            {
                WriteList(list, ItemType(type), group, id);
            }
            else
            {
                Write(value, group, id + ".");
            }
        }

        public static void WriteList(IList list, Type itemType, ISettingsGroup group, string id)
        {
            Remove(group, id);
            group.SetValue(id + ".Count", list.Count.ToString());
            for (var i = 0; i < list.Count; i++)
            {
                WriteValue(list[i], itemType, group, $"{id}[{i}]");
            }
        }

        public static void Read(object target, ISettingsGroup group, string prefix)
        {
            foreach (var property in Properties(target.GetType()))
            {
                var id = prefix + property.Name;
                var type = property.PropertyType;
                if (IsScalar(type))
                {
                    if (group.ContainsSetting(id))
                    {
                        property.SetValue(target, ReadScalar(group, id, type));
                    }
                    continue;
                }

                var isCollection = typeof(IList).IsAssignableFrom(type) || typeof(IDictionary).IsAssignableFrom(type);
                if (isCollection ? !group.ContainsSetting(id + ".Count") : !group.SettingIds.Any(s => s.StartsWith(id + ".")))
                {
                    continue;
                }
                var current = property.GetValue(target);
                if (current == null && property.CanWrite)
                {
                    current = Activator.CreateInstance(type);
                    property.SetValue(target, current);
                }
                if (current is IDictionary dictionary)
                {
                    var arguments = type.GetGenericArguments();
                    dictionary.Clear();
                    for (var i = 0; i < group.GetValue(id + ".Count", 0); i++)
                    {
                        dictionary[ReadScalar(group, $"{id}[{i}].Key", arguments[0])] = ReadScalar(group, $"{id}[{i}].Value", arguments[1]);
                    }
                }
                else if (current is IList list)
                {
                    ReadList(list, ItemType(type), group, id);
                }
                else if (current != null)
                {
                    Read(current, group, id + ".");
                }
            }
        }

        public static void ReadList(IList list, Type itemType, ISettingsGroup group, string id)
        {
            list.Clear();
            for (var i = 0; i < group.GetValue(id + ".Count", 0); i++)
            {
                if (IsScalar(itemType))
                {
                    list.Add(ReadScalar(group, $"{id}[{i}]", itemType));
                }
                else
                {
                    var item = Activator.CreateInstance(itemType, true);
                    Read(item, group, $"{id}[{i}].");
                    list.Add(item);
                }
            }
        }

        private static object ReadScalar(ISettingsGroup group, string id, Type type)
        {
            var text = group.GetValue<string>(id, null);
            return text == null ? null : TypeDescriptor.GetConverter(Nullable.GetUnderlyingType(type) ?? type).ConvertFromInvariantString(text);
        }

        /// <summary>Removes the setting and everything kept under it (list items, nested values).</summary>
        public static void Remove(ISettingsGroup group, string id)
        {
            foreach (var settingId in group.SettingIds.Where(s => s == id || s.StartsWith(id + ".") || s.StartsWith(id + "[")).ToList())
            {
                group.RemoveSetting(settingId);
            }
        }

        /// <summary>Gives target the values of source (a settings object of the same type); lists keep their instance.</summary>
        public static void Copy(object source, object target)
        {
            foreach (var property in Properties(target.GetType()))
            {
                var value = property.GetValue(source);
                var current = property.GetValue(target);
                if (current is IList list && value is IList values && !list.IsFixedSize)
                {
                    list.Clear();
                    foreach (var item in values)
                    {
                        list.Add(item);
                    }
                }
                else if (current is IDictionary dictionary && value is IDictionary entries)
                {
                    dictionary.Clear();
                    foreach (DictionaryEntry entry in entries)
                    {
                        dictionary[entry.Key] = entry.Value;
                    }
                }
                else if (property.CanWrite && property.GetSetMethod() != null)
                {
                    property.SetValue(target, value);
                }
                else if (current != null && value != null)
                {
                    Copy(value, current);
                }
            }
        }
    }
}
