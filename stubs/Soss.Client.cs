/*
 * Stand-in for the state server's client library (namespace Soss.Client), which no registry
 * serves. It holds only the members that the program calls and plays the server with one XML
 * store file whose path is in the environment variable SOSS_STORE; an unset variable or a missing
 * file means that the local service is not running. The file is read again when it has changed
 * and written back after a delete or clear. stubs/sample-store.xml shows its form.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Soss.Client
{
    public class StateServerException : Exception
    {
        public StateServerException(string message) : base(message) { }
    }

    public class LocalServiceUnavailableException : StateServerException
    {
        public LocalServiceUnavailableException() : base("The local service is not running.") { }
    }

    public class ObjectNotFoundException : StateServerException
    {
        public ObjectNotFoundException() : base("The object is not in the store.") { }
    }

    [Flags]
    public enum ReadOptions
    {
        FetchObject = 1,
        TimeoutParents = 2,
        Size = 4
    }

    public enum StateServerResult
    {
        Success,
        ObjectNotFound,
        OperationDenied
    }

    public enum ObjectPreemptionPriority
    {
        Low,
        High
    }

    public enum BackingStoreAsyncPolicy
    {
        AsyncBackingStore,
        AsyncNoBackingStore,
        Synchronous
    }

    /// <summary>
    /// The store file that plays the server.
    /// </summary>
    static class Store
    {
        static readonly object sync = new object();
        static XmlDocument document;
        static string loadedPath;
        static DateTime loadedTime;

        /// <summary>
        /// Returns the store, read again when its file has changed; throws
        /// LocalServiceUnavailableException when there is none.
        /// </summary>
        internal static XmlDocument Open()
        {
            lock (sync)
            {
                string path = Environment.GetEnvironmentVariable("SOSS_STORE");
                if (string.IsNullOrEmpty(path) || !File.Exists(path))
                    throw new LocalServiceUnavailableException();

                DateTime time = File.GetLastWriteTimeUtc(path);
                if (path != loadedPath || time != loadedTime)
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(path);
                    document = doc;
                    loadedPath = path;
                    loadedTime = time;
                }
                return document;
            }
        }

        internal static void Save()
        {
            lock (sync)
            {
                document.Save(loadedPath);
                loadedTime = File.GetLastWriteTimeUtc(loadedPath);
            }
        }

        internal static List<XmlElement> Elements(string name)
        {
            List<XmlElement> list = new List<XmlElement>();
            foreach (XmlElement e in Open().DocumentElement.SelectNodes(name))
                list.Add(e);
            return list;
        }

        internal static XmlElement Find(StateServerKey key)
        {
            foreach (XmlElement e in Elements("object"))
            {
                if (key.Equals(new StateServerKey(e)))
                    return e;
            }
            return null;
        }

        internal static void Remove(List<XmlElement> objects)
        {
            foreach (XmlElement e in objects)
                e.ParentNode.RemoveChild(e);
            Save();
        }

        internal static string Text(XmlElement e, string name)
        {
            return e.HasAttribute(name) ? e.GetAttribute(name) : null;
        }

        internal static T Value<T>(XmlElement e, string name)
        {
            string text = Text(e, name);
            if (text == null)
                return default(T);
            if (typeof(T).IsEnum)
                return (T)Enum.Parse(typeof(T), text);
            if (typeof(T) == typeof(TimeSpan))
                return (T)(object)TimeSpan.Parse(text);
            return (T)Convert.ChangeType(text, typeof(T));
        }

        internal static byte[] Bytes(XmlElement e)
        {
            return Convert.FromBase64String(e.InnerText.Trim());
        }
    }

    /// <summary>
    /// An object's key: its application namespace and its bytes (hex in the store), and the
    /// session id of a session key.
    /// </summary>
    public sealed class StateServerKey
    {
        private readonly uint _appId;
        private readonly string _hex;
        private readonly string _sessionId;

        internal StateServerKey(XmlElement e)
        {
            _appId = uint.Parse(e.GetAttribute("app"));
            _hex = e.GetAttribute("key").ToUpperInvariant();
            _sessionId = Store.Text(e, "session");
        }

        public uint AppId
        {
            get { return _appId; }
        }

        public bool IsSessionKey
        {
            get { return _sessionId != null; }
        }

        public bool IsManagementKey { get; set; }

        /// <summary>
        /// The key string that the store holds for this key, or null when it has none.
        /// </summary>
        public string GetKeyString()
        {
            XmlElement e = Store.Find(this);
            return e == null ? null : Store.Text(e, "string");
        }

        public byte[] ToByteArray()
        {
            byte[] bytes = new byte[_hex.Length / 2];
            for (int i = 0; i < bytes.Length; ++i)
                bytes[i] = Convert.ToByte(_hex.Substring(i * 2, 2), 16);
            return bytes;
        }

        public override string ToString()
        {
            return _sessionId ?? _hex;
        }

        public override bool Equals(object obj)
        {
            StateServerKey other = obj as StateServerKey;
            return other != null && other._appId == _appId && other._hex == _hex;
        }

        public override int GetHashCode()
        {
            return _hex.GetHashCode() ^ (int)_appId;
        }
    }

    public sealed class QueryResult : IEnumerable
    {
        private readonly List<StateServerKey> _keys;

        internal QueryResult(List<StateServerKey> keys)
        {
            _keys = keys;
        }

        public int Count
        {
            get { return _keys.Count; }
        }

        public StateServerKey this[int index]
        {
            get { return _keys[index]; }
        }

        public IEnumerator GetEnumerator()
        {
            return _keys.GetEnumerator();
        }
    }

    public sealed class ExtendedObjectMetadata
    {
        internal ExtendedObjectMetadata(XmlElement e, ReadOptions options)
        {
            if ((options & ReadOptions.Size) != 0)
                ObjectSize = Store.Bytes(e).Length;
            TimeoutTimeSpan = Store.Value<TimeSpan>(e, "timeout");
            IsAbsoluteTimeout = Store.Value<bool>(e, "absolute");
            IsReplicationAllowed = Store.Value<bool>(e, "replication");
            PreemptionPriority = Store.Value<ObjectPreemptionPriority>(e, "priority");
            BackingStoreMode = Store.Value<BackingStoreAsyncPolicy>(e, "backingStore");
            BackingStoreInterval = Store.Value<TimeSpan>(e, "interval");
            Parents = new List<StateServerKey>();
            if ((options & ReadOptions.TimeoutParents) != 0)
            {
                foreach (XmlElement parent in e.SelectNodes("parent"))
                    Parents.Add(new StateServerKey(parent));
            }
        }

        public long ObjectSize { get; private set; }
        public TimeSpan TimeoutTimeSpan { get; private set; }
        public bool IsAbsoluteTimeout { get; private set; }
        public bool IsReplicationAllowed { get; private set; }
        public ObjectPreemptionPriority PreemptionPriority { get; private set; }
        public BackingStoreAsyncPolicy BackingStoreMode { get; private set; }
        public TimeSpan BackingStoreInterval { get; private set; }
        public List<StateServerKey> Parents { get; private set; }
    }

    public sealed class ReadMetadataResult
    {
        internal ReadMetadataResult(StateServerResult status, ExtendedObjectMetadata metadata)
        {
            Status = status;
            Metadata = metadata;
        }

        public StateServerResult Status { get; private set; }
        public ExtendedObjectMetadata Metadata { get; private set; }
    }

    public sealed class ReadResult
    {
        internal ReadResult(StateServerResult status, byte[] bytes)
        {
            Status = status;
            Bytes = bytes;
        }

        public StateServerResult Status { get; private set; }
        public byte[] Bytes { get; private set; }
    }

    public sealed class DataAccessor
    {
        private readonly StateServerKey _key;

        private DataAccessor(StateServerKey key)
        {
            _key = key;
        }

        /// <summary>
        /// lockOnRead is ignored in this stub, so reads through the accessor never lock the object,
        /// unlike the client library, where lockOnRead true locks it on read.
        /// </summary>
        public static DataAccessor CreateDataAccessor(StateServerKey key, bool lockOnRead)
        {
            return new DataAccessor(key);
        }

        public static QueryResult QueryAllObjects(object filter)
        {
            List<StateServerKey> keys = new List<StateServerKey>();
            foreach (XmlElement e in Store.Elements("object"))
                keys.Add(new StateServerKey(e));
            return new QueryResult(keys);
        }

        public static void ClearAllObjects()
        {
            Store.Remove(Store.Elements("object"));
        }

        /// <summary>
        /// Needs a management key; a locked object is denied too.
        /// </summary>
        public ReadMetadataResult ReadMetadata(ReadOptions options)
        {
            XmlElement e = Store.Find(_key);
            if (!_key.IsManagementKey || (e != null && Store.Value<bool>(e, "locked")))
                return new ReadMetadataResult(StateServerResult.OperationDenied, null);
            if (e == null)
                return new ReadMetadataResult(StateServerResult.ObjectNotFound, null);
            return new ReadMetadataResult(StateServerResult.Success, new ExtendedObjectMetadata(e, options));
        }

        public ReadResult Read(ReadOptions options)
        {
            XmlElement e = Store.Find(_key);
            if (e == null)
                return new ReadResult(StateServerResult.ObjectNotFound, null);
            return new ReadResult(StateServerResult.Success, (options & ReadOptions.FetchObject) != 0 ? Store.Bytes(e) : null);
        }

        /// <summary>
        /// A management key can't delete.
        /// </summary>
        public void Delete()
        {
            if (_key.IsManagementKey)
                throw new StateServerException("A management key can't delete an object.");
            XmlElement e = Store.Find(_key);
            if (e == null)
                throw new ObjectNotFoundException();
            Store.Remove(new List<XmlElement> { e });
        }
    }

    public sealed class ApplicationNamespace
    {
        private readonly uint _id;

        private ApplicationNamespace(uint id)
        {
            _id = id;
        }

        public static ApplicationNamespace GetNamespaceFor(uint id)
        {
            Store.Open();
            return new ApplicationNamespace(id);
        }

        /// <summary>
        /// The stored application name, or null when the namespace has none.
        /// </summary>
        public string AppName
        {
            get
            {
                foreach (XmlElement e in Store.Elements("namespace"))
                {
                    if (e.GetAttribute("id") == _id.ToString())
                        return Store.Text(e, "name");
                }
                return null;
            }
        }

        /// <summary>
        /// Removes this namespace's objects.
        /// </summary>
        public void Clear()
        {
            Store.Remove(Store.Elements("object").FindAll(e => e.GetAttribute("app") == _id.ToString()));
        }
    }
}
