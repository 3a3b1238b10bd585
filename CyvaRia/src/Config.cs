using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;

namespace CyvaRia
{
    /// <summary>
    /// Class to hadnle configuration
    /// </summary>
    [Obsolete]
    public class Config
    {
        /// <summary>
        /// XML root element name
        /// </summary>
        private const string rootElement = "Configuration";

        /// <summary>
        /// How the indexers change the case of returned values; stored text is never changed.
        /// </summary>
        public enum ReturnCaseEnum
        {
            UNCHANGED,
            LOWER,
            UPPER
        }

        /// <summary>
        /// How all indexer should return the string set
        /// </summary>
        private ReturnCaseEnum returnCase = ReturnCaseEnum.UNCHANGED;
        public ReturnCaseEnum ReturnCase
        {
            get { return returnCase; }
            set { returnCase = value; }
        }

        /// <summary>
        /// Path to configuration file
        /// </summary>
        private readonly string path;
        /// <summary>
        /// Configuration file path
        /// </summary>
        public string ConfFilePath => path;

        /// <summary>
        /// Default user configuration file path
        /// </summary>
        public static string UserConf => Misc.GetUserPath("ini");

        /// <summary>
        /// XmlDocument object to hadle configuration
        /// </summary>
        private readonly XmlDocument document = new XmlDocument();
        /// <summary>
        /// Is everithing loaded OK
        /// </summary>
        private bool isLoaded;
        /// <summary>
        /// Is everything loaded OK
        /// </summary>
        public bool IsLoaded => isLoaded;
        /// <summary>
        /// Autosave when this[] is modified
        /// </summary>
        private bool autosave;
        /// <summary>
        /// Autosave upon this[] modification
        /// </summary>
        public bool AutoSave
        {
            get { return autosave; }
            set { autosave = value; }
        }
        /// <summary>
        /// Is the file readonly
        /// </summary>
        private bool readOnly;
        /// <summary>
        /// Put config in readonly mode
        /// </summary>
        public bool ReadOnly
        {
            get { return readOnly; }
            set
            {
                readOnly = value;
                // Clearing ReadOnly does not turn autosave back on.
                if (readOnly) autosave = false;
            }
        }

        #region BUILDERS

        /// <summary>
        /// Main builder
        /// </summary>
        ///<arg name="path">Configuration file path. If not given the configuration file is loaded from executable directory
        /// placed with the same name as executable with ".ini" extension</arg>
        ///<returns>New instance of Config</returns>
        public Config(string path, bool create = true)
        {
            if (string.IsNullOrEmpty(path))
            {
                path = Misc.ProjectName + ".ini";
            }
            // Only the platform separator counts. A bare name goes to the user directory when
            // creating, else to the executable directory, joined by plain concatenation.
            if (path.IndexOf(Path.DirectorySeparatorChar) == -1)
            {
                this.path = (create ? Misc.UserDirectory : Misc.ExeDirectory) + path;
            }
            else
            {
                this.path = path;
                try
                {
                    string dir = Path.GetDirectoryName(path);
                    if (string.IsNullOrEmpty(dir))
                        throw new ArgumentException("Invalid path: " + path);
                    if (!Directory.Exists(dir))
                        Directory.CreateDirectory(dir);
                }
                catch (Exception xcp)
                {
                    // Reported and then rethrown, so construction fails.
                    Alerts.Error(xcp);
                    throw;
                }
            }
            // The result is not checked here; callers read IsLoaded.
            Load(this.path, create);
        }

        /// <summary>
        /// Default builder for readonly configuration files
        /// </summary>
        /// <returns></returns>
        public Config() : this(null, false) { }

        #endregion
        #region LOAD

        /// <summary>
        /// Load XML configuration
        /// </summary>
        /// <param name="filePath">XMl configuration file path</param>
        /// <param name="create">True if create file automatically when not exist</param>
        /// <returns>TRUE if configuration file is valid</returns>
        private bool Load(string filePath, bool create)
        {
            isLoaded = false;
            if (create && !File.Exists(filePath))
            {
                // A missing file is created at once with an empty root. A save failure here is not
                // caught and propagates out of the constructor.
                document.AppendChild(document.CreateElement(rootElement));
                document.Save(filePath);
                isLoaded = true;
                return true;
            }
            try
            {
                document.Load(filePath);
                // Only a root element named "Configuration" is accepted; any other content is
                // discarded and counts as not loaded.
                if (document.DocumentElement != null && document.DocumentElement.Name == rootElement)
                {
                    isLoaded = true;
                }
                else
                {
                    document.RemoveAll();
                }
            }
            catch (Exception xcp)
            {
                // Read and parse errors go only to Debug, never to the user as errors.
                Alerts.Debug(xcp);
            }
            if (!isLoaded)
            {
                // An empty root keeps the indexers usable: reads return "" and writes go to the
                // in-memory document.
                document.AppendChild(document.CreateElement(rootElement));
            }
            return isLoaded;
        }

        /// <summary>
        /// Reload configuration
        /// </summary>
        /// <returns>TRUE if configuration file is valid</returns>
        public bool Load()
        {
            // Reloading never creates the file, even if the instance was built with create true.
            return Load(path, false);
        }

        public bool LoadDefault(string defaultFile)
        {
            if (isLoaded)
            {
                // A loaded document is cleared first, so a missing default file leaves it empty.
                document.RemoveAll();
            }
            if (!File.Exists(defaultFile))
            {
                isLoaded = false;
                return false;
            }
            return Load(defaultFile, false);
        }

        #endregion
        #region SAVE

        /// <summary>
        /// Save the current configuration to disk
        /// </summary>
        /// <returns>TRUE if successfull</returns>
        public bool Save()
        {
            // Throws rather than returning false, unlike a failed write.
            if (readOnly)
                throw new NotSupportedException("Readonly config can't be saved");
            try
            {
                document.Save(path);
            }
            catch (Exception xcp)
            {
                Alerts.Debug(xcp);
                return false;
            }
            return true;
        }
        #endregion
        #region INDEXER

        /// <summary>
        /// Get the value of a key
        /// </summary>
        /// <param name="key">Key</param>
        public string this[string key]
        {
            get
            {
                try
                {
                    // The key goes straight into the XPath expression. A key containing "/"
                    // reaches nested elements, and an invalid expression is reported through
                    // Alerts.Error.
                    var node = document.SelectSingleNode($"{rootElement}/{key}");
                    if (node != null)
                    {
                        switch (returnCase)
                        {
                            case ReturnCaseEnum.LOWER:
                                return node.InnerText.ToLower();
                            case ReturnCaseEnum.UPPER:
                                return node.InnerText.ToUpper();
                            default:
                                return node.InnerText;
                        }
                    }
                }
                catch (Exception xcp)
                {
                    Alerts.Error(xcp);
                }
                // A missing key and a failed lookup both return "", so callers cannot tell them
                // from an empty value.
                return "";
            }
            set
            {
                // Checked outside the try, so this exception reaches the caller.
                if (readOnly)
                    throw new NotSupportedException("Readonly config can't be modified");
                try
                {
                    var node = document.SelectSingleNode($"{rootElement}/{key}");
                    if (node != null)
                    {
                        if (value != null)
                        {
                            node.InnerText = value;
                        }
                        else
                        {
                            // A null value removes the key. A null for an absent key does nothing,
                            // but autosave still runs.
                            document.DocumentElement?.RemoveChild(node);
                        }
                    }
                    else
                    {
                        if (value != null)
                        {
                            // A key that is not a valid XML name makes CreateElement throw, which
                            // is reported through Alerts.Error.
                            var newElement = document.CreateElement(key);
                            newElement.InnerText = value;
                            document.DocumentElement?.AppendChild(newElement);
                        }
                    }
                    // The Save result is ignored; a failure shows up only through Debug.
                    if (autosave) Save();
                }
                catch (Exception xcp)
                {
                    Alerts.Error(xcp);
                }
            }
        }

        /// <summary>
        /// Get the value of a key in a subcategory
        /// </summary>
        /// <param name="category">Category (subelement) name</param>
        /// <param name="key">Key</param>
        public string this[string category, string key]
        {
            get
            {
                try
                {
                    var node = document.SelectSingleNode($"{rootElement}/{category}/{key}");
                    if (node != null)
                    {
                        switch (returnCase)
                        {
                            case ReturnCaseEnum.LOWER:
                                return node.InnerText.ToLower();
                            case ReturnCaseEnum.UPPER:
                                return node.InnerText.ToUpper();
                            default:
                                return node.InnerText;
                        }
                    }
                }
                catch (Exception xcp)
                {
                    Alerts.Error(xcp);
                }
                return "";
            }
            set
            {
                if (readOnly)
                    throw new NotSupportedException("Readonly config can't be modified");
                try
                {
                    var node = document.SelectSingleNode($"{rootElement}/{category}/{key}");
                    if (node != null)
                    {
                        if (value != null)
                        {
                            node.InnerText = value;
                        }
                        else
                        {
                            var categoryNode = document.SelectSingleNode($"{rootElement}/{category}");
                            if (categoryNode != null)
                            {
                                categoryNode.RemoveChild(node);
                                // A category goes away with its last key, so no empty categories
                                // remain.
                                if (categoryNode.FirstChild == null)
                                {
                                    document.DocumentElement?.RemoveChild(categoryNode);
                                }
                            }
                        }
                    }
                    else
                    {
                        if (value != null)
                        {
                            var categoryNode = document.SelectSingleNode($"{rootElement}/{category}");
                            if (categoryNode == null)
                            {
                                categoryNode = document.CreateElement(category);
                                document.DocumentElement?.AppendChild(categoryNode);
                            }
                            var newElement = document.CreateElement(key);
                            newElement.InnerText = value;
                            categoryNode.AppendChild(newElement);
                        }
                    }
                    if (autosave) Save();
                }
                catch (Exception xcp)
                {
                    Alerts.Error(xcp);
                }
            }
        }

        /// <summary>
        /// Create a Dictionary out of all the configuration nodes
        /// </summary>
        /// <returns>Dictionary generate</returns>
        public Dictionary<string, string> BuildHash()
        {
            var dico = new Dictionary<string, string>();
            var curnode = document.SelectSingleNode(rootElement);
            if (curnode != null)
            {
                foreach (XmlNode node in curnode)
                {
                    // A node whose first child is an element is a category. Example:
                    // <Net><Port>80</Port></Net> gives "Net::Port" = "80". A node that starts with
                    // text is stored whole under its own name.
                    if (node.HasChildNodes && !node.FirstChild.Name.StartsWith("#"))
                    {
                        foreach (XmlNode subnode in node)
                        {
                            dico[$"{node.Name}::{subnode.Name}"] = subnode.InnerText;
                        }
                    }
                    else
                    {
                        dico[node.Name] = node.InnerText;
                    }
                }
            }
            return dico;
        }

        /// <summary>
        /// Get a typed value. Only string and int are supported, other types will
        /// return the default value
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="key">Key name</param>
        /// <param name="defaultVal">Default value when no key is found</param>
        /// <returns>Value of the given key</returns>
        public T Get<T>(string key, T defaultVal)
        {
            try
            {
                // A missing key reads as "". That converts to a string, so a string request
                // returns "" rather than defaultVal, while an int request fails to convert and
                // returns defaultVal. A null defaultVal also ends in the catch. Conversion uses
                // the current culture, and any IConvertible type such as bool or double converts
                // too.
                return (T)Convert.ChangeType(this[key], defaultVal.GetType());
            }
            catch
            {
                // ignored
            }
            return defaultVal;
        }

        /// <summary>
        /// Get a typed value in a category. Only string and int are supported, other types will
        /// return the default value
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="category">Category (XML subelement) name</param>
        /// <param name="key">Key name</param>
        /// <param name="defaultVal">Default value when no key is found</param>
        /// <returns>Value of the given key and category</returns>
        public T Get<T>(string category, string key, T defaultVal)
        {
            try
            {
                return (T)Convert.ChangeType(this[category, key], defaultVal.GetType());
            }
            catch
            {
                // ignored
            }
            return defaultVal;
        }
        #endregion
    }

    /// <summary>
    /// Class to hadnle configuration in case the user can't overwrite the system config file
    /// </summary>
    [Obsolete]
    public class Config2
    {
        private readonly Config user;
        public Config User => user;
        private readonly Config sys;
        public Config Sys => sys;
        private bool userFirst = true;
        public bool UserFirst
        {
            get { return userFirst; }
            set { userFirst = value; }
        }
        /// <summary>
        /// True only when both files loaded.
        /// </summary>
        public bool IsLoaded => sys.IsLoaded && user.IsLoaded;

        /// <summary>
        /// Set AutoSave property for both system and user configuration
        /// </summary>
        public bool AutoSave
        {
            set { user.AutoSave = sys.AutoSave = value; }
        }

        #region BUILDERS

        /// <summary>
        /// Default builder
        /// The system config file is set to the same folder under the executable path with
        /// the same executale name and ".ini" extension.
        /// The user config file is set to the same folder on the user application data path with
        /// the same executale name and ".ini" extension.
        /// </summary>
        /// <returns>New Config2 object</returns>
        public Config2()
        {
            // The system file here is ProjectName.ini in the executable directory, loaded without
            // creation and not marked ReadOnly.
            user = new Config(Config.UserConf);
            sys = new Config();
        }

        /// <summary>
        /// New Config2 object
        /// The user config file is set to the given RelatPath at the user app data path, and the system
        /// in readonly mode to the normal system path.
        /// </summary>
        /// <param name="relatPath">Realative path inside the user's app data path where congfiguration file
        /// will be saved</param>
        /// <returns>New Config2 object</returns>
        public Config2(string relatPath)
        {
            string upath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            // The user file lives under ApplicationData at relatPath and is created when missing.
            user = new Config(upath + Path.DirectorySeparatorChar + relatPath, true);
            // ReadOnly is set after construction, when the file has already been loaded.
            sys = new Config { ReadOnly = true };
        }

        /// <summary>
        /// New Config2 object
        /// The system config file is set on the given system path, read-only.
        /// </summary>
        /// <param name="upath">User's configuration file path</param>
        /// <param name="spath">System's configuration file path path</param>
        /// <returns>New Config2 object</returns>
        public Config2(string upath, string spath)
        {
            user = new Config(upath);
            // A missing system file is not created; it loads as an empty configuration.
            sys = new Config(spath, false) { ReadOnly = true };
        }

        #endregion

        /// <summary>
        /// Reload configuration
        /// </summary>
        /// <returns>TRUE if configuration file is valid</returns>
        public bool Load()
        {
            // Both files are reloaded, even when the user's one fails.
            return user.Load() & sys.Load();
        }

        /// <summary>
        /// Save the current configuration to disk
        /// </summary>
        /// <returns>TRUE if successfull</returns>
        public bool Save()
        {
            bool result = true;
            if (!user.ReadOnly)
                result = user.Save();
            if (!sys.ReadOnly)
                result = sys.Save() && result;
            return result;
        }

        /// <summary>
        /// Get the value of a key. User configuration first.
        /// </summary>
        /// <param name="key">Key</param>
        public string this[string key]
        {
            get
            {
                string result;
                if (userFirst)
                {
                    result = user[key];
                    // An empty value counts as absent, so an empty entry in one file cannot hide
                    // the other file's value.
                    if (string.IsNullOrEmpty(result))
                        result = sys[key];
                }
                else
                {
                    result = sys[key];
                    if (string.IsNullOrEmpty(result))
                        result = user[key];
                }
                return result;
            }
            set
            {
                // When the write falls to a read-only system file, its indexer throws
                // NotSupportedException to the caller.
                if (userFirst && !user.ReadOnly)
                {
                    user[key] = value;
                }
                else
                {
                    sys[key] = value;
                }
            }
        }

        /// <summary>
        /// Get the value of a key in a subcategory. User configuration first.
        /// </summary>
        /// <param name="category">Category name</param>
        /// <param name="key">Key</param>
        public string this[string category, string key]
        {
            get
            {
                string result;
                if (userFirst)
                {
                    result = user[category, key];
                    if (string.IsNullOrEmpty(result))
                        result = sys[category, key];
                }
                else
                {
                    result = sys[category, key];
                    if (string.IsNullOrEmpty(result))
                        result = user[category, key];
                }
                return result;
            }
            set
            {
                if (userFirst && !user.ReadOnly)
                {
                    user[category, key] = value;
                }
                else
                {
                    sys[category, key] = value;
                }
            }
        }

        /// <summary>
        /// Get the value of a key. User configuration first.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="key">Key</param>
        /// <param name="defaultVal">Default value when no key is found</param>
        public T Get<T>(string key, T defaultVal)
        {
            try
            {
                return (T)Convert.ChangeType(this[key], defaultVal.GetType());
            }
            catch
            {
                // ignored
            }
            return defaultVal;
        }

        /// <summary>
        /// Get the value of a key in a subcategory. User configuration first.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="category">Category name</param>
        /// <param name="key">Key</param>
        /// <param name="defaultVal">Default value when no key is found</param>
        public T Get<T>(string category, string key, T defaultVal)
        {
            try
            {
                return (T)Convert.ChangeType(this[category, key], defaultVal.GetType());
            }
            catch
            {
                // ignored
            }
            return defaultVal;
        }
    }
}
