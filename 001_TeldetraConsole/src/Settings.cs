/*
 * Reads and writes the settings as one XML document whose root holds one child element per
 * section, looked up by each config type's own id. GetSettings creates a single shared instance on
 * its first call and loads the file beside the program into it. LoadXml builds every section, from
 * its element when present and from the default constructor when not, then publishes the Lodestar
 * config and loads both maps. SaveXml writes the same sections back under a new root, so it needs
 * LoadXml to have filled the fields first.
 */
using System;
using System.IO;
using System.Xml;
using FeedPages;
using HubComms;
using PageInterfaces;

namespace TeldetraConsole
{
    /// <summary>
    /// The console's settings file: the hub's management, monitor and alarm links, the Lodestar
    /// link, and the telegram and lever-arm maps. Loading it sets LodestarPort.s_Config and fills
    /// TelegramCfg and LeverArmCfg; a section that is missing takes its defaults.
    /// </summary>
    public class Settings
    {
        public static string s_FileName = "TeldetraConsole.Settings.xml";
        public static string s_ConfigId = "Settings";

        /// <summary>
        /// Created and loaded by the first GetSettings call; every later call returns this same
        /// object.
        /// </summary>
        private static Settings s_Settings = null;

        public ManagementPortCfg m_ManagementPort;
        public MonitorPortCfg m_MonitorPort;
        public AlarmPortCfg m_AlPort;
        public IPortConfig m_LsPort;

        /// <summary>
        /// Only the first call reads a file; a later LoadXml or SaveXml on the returned object
        /// works on this shared instance.
        /// </summary>
        public static Settings GetSettings()
        {
            if (s_Settings == null)
            {
                s_Settings = new Settings();
                s_Settings.LoadXml(DefaultFile());
            }
            return s_Settings;
        }

        private static string DefaultFile()
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, s_FileName);
        }

        /// <summary>
        /// Gives null for a null root, so a missing file makes every section null and each one
        /// takes its defaults; root[sName] yields the first child element with that name.
        /// </summary>
        private static XmlElement Section(XmlElement root, string sName)
        {
            return (root == null) ? null : root[sName];
        }

        public void LoadXml(string sFile)
        {
            XmlDocument doc = new XmlDocument();
            // With no file the document stays empty and DocumentElement is null, which Section
            // turns into "no section".
            if (File.Exists(sFile))
            {
                doc.Load(sFile);
            }
            XmlElement root = doc.DocumentElement;
            XmlElement el;

            el = Section(root, ManagementPortCfg.s_ConfigId);
            m_ManagementPort = (el != null) ? new ManagementPortCfg(el) : new ManagementPortCfg();
            el = Section(root, MonitorPortCfg.s_ConfigId);
            m_MonitorPort = (el != null) ? new MonitorPortCfg(el) : new MonitorPortCfg();
            el = Section(root, AlarmPortCfg.s_ConfigId);
            m_AlPort = (el != null) ? new AlarmPortCfg(el) : new AlarmPortCfg();

            // A serial Lodestar section wins; the plain Lodestar section is looked up only when
            // the serial one is absent, and defaults are used when both are missing.
            el = Section(root, LsPortSerialCfg.s_ConfigId);
            if (el != null)
            {
                m_LsPort = new LsPortSerialCfg(el);
            }
            else
            {
                el = Section(root, LodestarPortCfg.s_ConfigId);
                m_LsPort = (el != null) ? new LodestarPortCfg(el) : new LodestarPortCfg();
            }
            // Set after the choice above, so the Lodestar link always gets whichever config was
            // actually built.
            LodestarPort.s_Config = m_LsPort;

            el = Section(root, TelegramCfg.s_ConfigListId);
            // TelegramCfg always receives an element: an empty one, made here but never attached
            // to the document, stands in for a missing section.
            TelegramCfg.LoadConfig(el ?? doc.CreateElement(TelegramCfg.s_ConfigListId));
            el = Section(root, LeverArmCfg.s_ConfigListId);
            if (el != null)
                LeverArmCfg.LoadConfig(el);
            else
                LeverArmCfg.LoadDefaults();
        }

        /// <summary>
        /// A null file name writes the default file beside the program.
        /// </summary>
        public void SaveXml(string sFile)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement(s_ConfigId);
            doc.AppendChild(root);

            // Each SetConfig adds its own section under root, and a later LoadXml finds these
            // sections by the same ids.
            m_ManagementPort.SetConfig(doc, root);
            m_MonitorPort.SetConfig(doc, root);
            m_AlPort.SetConfig(doc, root);
            // The Lodestar section is written only when the config is an XmlHelper; otherwise the
            // file has no Lodestar section and the next load falls back to LodestarPortCfg
            // defaults.
            Ixmebex.HubHelper.XmlHelper ls = m_LsPort as Ixmebex.HubHelper.XmlHelper;
            if (ls != null)
            {
                ls.SetConfig(doc, root);
            }
            TelegramCfg.SetConfigList(doc, root);
            LeverArmCfg.SetConfigList(doc, root);

            // An existing file at that path is overwritten.
            doc.Save(sFile ?? DefaultFile());
        }
    }
}
