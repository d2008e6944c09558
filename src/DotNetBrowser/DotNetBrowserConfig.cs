/*
 * Persists window size, tree width, window state, user assembly paths and the inspection toggle as
 * XML in one per-user, per-assembly isolated storage file, alongside a generated
 * application-settings singleton. Load reads through a throwaway instance and falls back to
 * defaults when the file is empty or unreadable. Save truncates the file and rewrites it from the
 * current instance. The serializer, stream and store open lazily, and each public operation closes
 * them through CloseIsoStorage, so every call reopens storage from scratch.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.IO.IsolatedStorage;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Collections.Specialized;

#pragma warning disable 1591

namespace DotNetBrowser
{
    [XmlRoot("DotNetBrowserConfig")]
    public class Config
    {
        [XmlIgnore]
        private const string IsoFilename = "DotNetBrowser.Config";

        [XmlIgnore]
        private XmlSerializer _xmlSerializer;
        [XmlIgnore]
        private IsolatedStorageFileStream _isoStream;
        [XmlIgnore]
        private IsolatedStorageFile _isoFile;

        #region Fields / Properties

        /// <summary>
        /// These defaults apply when no saved file exists or it cannot be read; WindowState starts
        /// at FormWindowState.Normal, the enum's zero value.
        /// </summary>
        private int _windowWidth = 1024;
        public int WindowWidth
        {
            get { return _windowWidth; }
            set { _windowWidth = value; }
        }

        private int _windowHeight = 640;
        public int WindowHeight
        {
            get { return _windowHeight; }
            set { _windowHeight = value; }
        }

        private int _treeWidth = 305;
        public int TreeWidth
        {
            get { return _treeWidth; }
            set { _treeWidth = value; }
        }

        private FormWindowState _winState;
        public FormWindowState WindowState
        {
            get { return _winState; }
            set { _winState = value; }
        }
        
        /// <summary>
        /// Starts empty rather than null, so a newly constructed or default Config can be
        /// enumerated without a null check.
        /// </summary>
        private StringCollection _userAssemblyPaths = new StringCollection();
        public StringCollection UserAssemblyPaths
        {
            get { return _userAssemblyPaths; }
            set { _userAssemblyPaths = value; }
        }
        
        private bool _enableObjectInspection = true;
        public bool EnableObjectInspection
        {
            get { return _enableObjectInspection; }
            set { _enableObjectInspection = value; }
        }

        #endregion

        #region Load/Save

        public static Config Load()
        {
            Config conf;

            Config config = new Config();
            
            try
            {
                // Getting IsoStream creates the file if it is absent, so a first run sees length
                // zero and keeps the default-valued instance.
                if (config.IsoStream.Length > 0)
                {
                    try {
                        conf = (Config)config.Serializer.Deserialize(config.IsoStream);
                    }
                    catch
                    {
                        // Closes the stream before deleting the unreadable file, so the next Save
                        // starts from a fresh file.
                        config.CloseIsoStorage();
                        config.IsoFile.DeleteFile(IsoFilename);
                        conf = new Config();

                    }
                }
                else
                    conf = config;                
            }
            catch (Exception e)
            {
                Trace.WriteLine("Config.Load failed; using default config. " + e);
                conf = new Config();
            }
            finally
            {
                // Runs on every path; when the empty-file branch returned config itself, its
                // storage is closed here and reopened lazily on its first Save.
                config.CloseIsoStorage();
            }

            return conf;
        }

        public static void Reset()
        {
            Config config = new Config();
            // Reset touches only the store, not the stream, so the file is not created just to be
            // removed.
            if (config.IsoFile.FileExists(IsoFilename))
                config.IsoFile.DeleteFile(IsoFilename);
            config.CloseIsoStorage();
        }

        public void Save()
        {
            try
            {                
                // Truncating first stops a shorter XML document from leaving the tail of a longer
                // earlier one in the file.
                IsoStream.SetLength(0);
                Serializer.Serialize(IsoStream, this); 
              
            }
            catch (Exception oops)
            {
                Trace.WriteLine("Config.Save failed; abandoning. " + oops);
            }
            finally
            {
                CloseIsoStorage();
            }
        }

        #endregion

        #region Iso-related

        private XmlSerializer Serializer
        {
            get
            {
                if (_xmlSerializer == null)
                    _xmlSerializer = new XmlSerializer(GetType());

                return _xmlSerializer;
            }
        }

        private IsolatedStorageFileStream IsoStream
        {
            get
            {
                if (_isoStream == null)
                    _isoStream = new IsolatedStorageFileStream(IsoFilename,
                        FileMode.OpenOrCreate,
                        FileAccess.ReadWrite,
                        IsoFile);
                return (_isoStream);
            }
        }

        private IsolatedStorageFile IsoFile
        {
            get
            {
                if (_isoFile == null)
                    _isoFile = IsolatedStorageFile.GetUserStoreForAssembly();

                return _isoFile;
            }
        }

        /// <summary>
        /// Nulls both fields so the lazy getters reopen storage; the stream is closed before the
        /// store it was opened from.
        /// </summary>
        private void CloseIsoStorage()
        {
            if (_isoStream != null)
            {
                _isoStream.Close();
                _isoStream = null;
            }

            if (_isoFile != null)
            {
                _isoFile.Close();
                _isoFile = null;
            }
        }

        #endregion
    }
}

namespace DotNetBrowser.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

		public static Settings Default
		{

			get { return defaultInstance; }
		}
    }
}
