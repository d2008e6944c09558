/*
 * Holds one user-loaded assembly together with its path, a flag for whether it was found, and a
 * mark for removal.
 */
using System;
using System.Reflection;

#pragma warning disable 1591

namespace DotNetBrowser
{
    [Serializable]
    public sealed class UserAssembly
    {
        private Assembly _assembly;

        /// <summary>
        /// Set by the caller at construction; nothing here checks it against Asm or Path.
        /// </summary>
        private bool _missing;
        
        private string _path;

        private bool _markedForRemoval;

        /// <summary>
        /// MarkedForRemoval is not set here, so it starts false.
        /// </summary>
        public UserAssembly(Assembly assembly, string path, bool missing)
        {
            _assembly = assembly;
            _path = path;
            _missing = missing;
        }

        public Assembly Asm
        {
            get { return _assembly; }
            set { _assembly = value; }
        }

        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        public bool Missing
        {
            get { return _missing; }
            set { _missing = value; }
        }

        public bool MarkedForRemoval
        {
            get { return _markedForRemoval; }
            set { _markedForRemoval = value; }
        }
    }
}
