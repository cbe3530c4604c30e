// Stand-in for the studio platform's settings utilities: creates settings bundles and writes them to (and reads them
// from) XML, or writes them as JSON. XML form: <SettingsBundle><SettingsGroup Id=".."><Setting Id="..">value</Setting>
using System.Linq;
using System.Xml;
using Newtonsoft.Json.Linq;

namespace Garletor.Core.Settings
{
    public static class SettingsUtil
    {
        public static ISettingsBundle CreateSettingsBundle(ISettingsBundle parent) => new SettingsBundle(parent);

        public static ISettingsBundle CreateJsonSettingsBundle(ISettingsBundle parent) => new SettingsBundle(parent);

        public static void SerializeSettingsBundle(XmlWriter writer, ISettingsBundle settingsBundle)
        {
            writer.WriteStartElement("SettingsBundle");
            foreach (var groupId in settingsBundle.SettingsGroupIds)
            {
                var group = settingsBundle.GetSettingsGroup(groupId);
                writer.WriteStartElement("SettingsGroup");
                writer.WriteAttributeString("Id", groupId);
                foreach (var settingId in group.SettingIds.ToList())
                {
                    var value = group.GetValue<string>(settingId, null);
                    if (value != null)
                    {
                        writer.WriteStartElement("Setting");
                        writer.WriteAttributeString("Id", settingId);
                        writer.WriteString(value);
                        writer.WriteEndElement();
                    }
                }
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        public static ISettingsBundle DeserializeSettingsBundle(XmlReader reader, ISettingsBundle parent)
        {
            var bundle = new SettingsBundle(parent);
            var document = new XmlDocument();
            document.Load(reader);
            foreach (XmlElement groupElement in document.SelectNodes("/SettingsBundle/SettingsGroup"))
            {
                var group = bundle.GetSettingsGroup(groupElement.GetAttribute("Id"));
                foreach (XmlElement setting in groupElement.SelectNodes("Setting"))
                {
                    group.SetValue(setting.GetAttribute("Id"), setting.InnerText);
                }
            }
            return bundle;
        }

        public static string SerializeJsonSettingsBundle(ISettingsBundle settingsBundle)
        {
            var json = new JObject();
            foreach (var groupId in settingsBundle.SettingsGroupIds)
            {
                var group = settingsBundle.GetSettingsGroup(groupId);
                json[groupId] = new JObject(group.SettingIds.ToList().Select(id => new JProperty(id, group.GetValue<string>(id, null))));
            }
            return json.ToString();
        }
    }
}
