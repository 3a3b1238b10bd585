using System;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace CyvaRia
{
    public static class ExtensionMethods
    {
        /// <summary>
        /// Capitalizes a string
        /// </summary>
        public static string Capitalize(this string s)
        {
            if (string.IsNullOrEmpty(s))
                return s;
            if (s.Length == 1)
                return s.ToUpper();
            // The rest of the string is lowered, so "hELLO" becomes "Hello".
            return string.Format("{0}{1}", s.Substring(0, 1).ToUpper(), s.Substring(1, s.Length - 1).ToLower());
        }

        /// <summary>
        /// Removes the diacritics (accents) from a string
        /// </summary>
        public static string RemoveDiacritics(this string s)
        {
            if (string.IsNullOrEmpty(s))
                return s;

            // Decomposing first splits accented letters into a base letter and a combining mark,
            // so removing the marks keeps the base letter ("é" becomes "e"). Recomposing
            // afterwards rejoins what is left.
            var stFormD = s.Normalize(NormalizationForm.FormD);
            var sb = new StringBuilder();

            foreach (var t in stFormD)
            {
                var uc = CharUnicodeInfo.GetUnicodeCategory(t);
                if (uc != UnicodeCategory.NonSpacingMark)
                    sb.Append(t);
            }

            return (sb.ToString().Normalize(NormalizationForm.FormC));
        }

        private static string ObjToXml(object o, Type t)
        {
            var xmls = new XmlSerializer(t);
            var sw = new StringWriter();
            // Written on one line, with a value's line breaks as character references, since
            // RestoreSettings takes a line that does not start with "<" for a name
            using (var xw = XmlWriter.Create(sw, new XmlWriterSettings { NewLineHandling = NewLineHandling.Entitize }))
                xmls.Serialize(xw, o);
            var ret = sw.ToString().Replace("\n", "&#xA;");
            sw.Dispose();
            return ret;
        }

        private static object XmlToObj(string xml, Type t)
        {
            var xmls = new XmlSerializer(t);
            var sr = new StringReader(xml);
            var ret = xmls.Deserialize(sr);
            sr.Dispose();
            return ret;
        }

        /// <summary>
        /// Saves the settings to a file in the "name: xml value" format
        /// </summary>
        public static bool BackupSettings(this ApplicationSettingsBase settings, string path, bool overwrite = true)
        {
            try
            {
                // With overwrite false an existing file is left alone and false is returned.
                if (!overwrite && File.Exists(path))
                    return false;
                using (var sw = new StreamWriter(path))
                    foreach (SettingsProperty setting in settings.Properties)
                    {
                        sw.WriteLine(setting.Name);
                        sw.WriteLine(ObjToXml(settings[setting.Name], setting.PropertyType));
                    }
                return true;
            }
            catch (Exception ex)
            {
                Alerts.Debug(ex);
                return false;
            }
        }

        /// <summary>
        /// Tries to restore the values from a file backup.
        /// Use the same settings object instance that called BackupSettings().
        /// </summary>
        public static bool RestoreSettings(this ApplicationSettingsBase settings, string path, bool saveLoaded = true)
        {
            try
            {
                if (!File.Exists(path))
                    return false;
                var dic = new System.Collections.Generic.Dictionary<string, string>();
                using (var sr = new StreamReader(path))
                {
                    // A line that does not start with "<" is a name; lines that do start with "<"
                    // are appended to the current value with no separator, because the serializer
                    // may write the XML across several lines.
                    string prevKey = null, prevValue = null;
                    while (!sr.EndOfStream)
                    {
                        var line = sr.ReadLine();
                        // The first empty line ends reading, so anything after a blank line is
                        // ignored.
                        if (string.IsNullOrEmpty(line))
                            break;
                        line = line.Trim();
                        //if line does not start with a "<" it is the current key, we save the previous k/v pair
                        if (!line.StartsWith("<"))
                        {
                            // A name with no value is dropped. A repeated name keeps its last
                            // value.
                            if (prevValue != null && !string.IsNullOrEmpty(prevKey))
                            {
                                dic[prevKey] = prevValue;
                                prevValue = null;
                            }
                            prevKey = line;
                        }
                        //else if value is null
                        else if (prevValue == null)
                            prevValue = line;
                        //else value is not null, it is a multiline xml
                        else
                            prevValue += line;
                    }
                    //Save last
                    if (prevValue != null && !string.IsNullOrEmpty(prevKey))
                        dic[prevKey] = prevValue;
                }
                // Only names present in the current Properties are restored; names in the file
                // that the settings do not have are ignored.
                foreach (SettingsProperty setting in settings.Properties)
                {
                    if (dic.ContainsKey(setting.Name))
                        settings[setting.Name] = XmlToObj(dic[setting.Name], setting.PropertyType);
                }
                // Nothing is saved when a failure occurs earlier, because the exception skips this
                // step.
                if (saveLoaded)
                    settings.Save();
                return true;
            }
            catch (Exception ex)
            {
                Alerts.Debug(ex);
                return false;
            }
        }
    }
}
