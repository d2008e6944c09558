using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Web.SessionState;
using System.Windows.Forms;
using System.Xml;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Test helpers: a store file for the state server stand-in, the main window, and answers to the
/// message boxes that the program opens.
/// </summary>
static class Ui
{
    public const string LocalHost = "<host local='true' status='Ok' managementPack='true'/>";

    /// <summary>
    /// Writes a store and points SOSS_STORE at it.
    /// </summary>
    public static string Store(string body, string hosts = LocalHost, string attributes = "")
    {
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
        File.WriteAllText(path, "<store " + attributes + ">" + hosts + body + "</store>");
        Environment.SetEnvironmentVariable("SOSS_STORE", path);
        // HostValidator trusts its last check for a second.
        Thread.Sleep(1100);
        return path;
    }

    /// <summary>
    /// The keys of the objects in the store.
    /// </summary>
    public static string Keys(string store)
    {
        XmlDocument document = new XmlDocument();
        document.Load(store);
        List<string> keys = new List<string>();
        foreach (XmlElement e in document.SelectNodes("/store/object"))
            keys.Add(e.GetAttribute("key"));
        return string.Join(" ", keys);
    }

    public static string Object(int app, string key, string attributes, byte[] bytes, string parents = "")
    {
        return string.Format("<object app='{0}' key='{1}' {2}>{3}{4}</object>",
            app, key, attributes, parents, Convert.ToBase64String(bytes));
    }

    /// <summary>
    /// Runs the action, answering each message box with the result; returns their texts.
    /// </summary>
    public static List<string> Answer(DialogResult result, Action action)
    {
        List<string> texts = new List<string>();
        Modal(action, delegate(Form form)
        {
            FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            if (text == null)
                return false;
            texts.Add((string)text.GetValue(form));
            form.DialogResult = result;
            return true;
        });
        return texts;
    }

    /// <summary>
    /// Runs the action while the handler is offered each form that shows.
    /// </summary>
    public static void Modal(Action action, Func<Form, bool> handler)
    {
        using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer())
        {
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.Visible && form.DialogResult == DialogResult.None && handler(form))
                        break;
                }
            };
            timer.Start();
            action();
            Pump(() => false, 200);
        }
    }

    public static byte[] Serialize(object value)
    {
        MemoryStream stream = new MemoryStream();
        new BinaryFormatter().Serialize(stream, value);
        return stream.ToArray();
    }

    /// <summary>
    /// A session's bytes as the state server holds them.
    /// </summary>
    public static byte[] Session(string name, object value)
    {
        SessionStateItemCollection items = new SessionStateItemCollection();
        items[name] = value;
        MemoryStream stream = new MemoryStream();
        BinaryWriter writer = new BinaryWriter(stream);
        writer.Write(20);
        writer.Write(true);
        writer.Write(false);
        items.Serialize(writer);
        writer.Write((byte)0xed);
        return stream.ToArray();
    }

    /// <summary>
    /// Processes window messages until the condition holds or the time is up.
    /// </summary>
    public static bool Pump(Func<bool> done, int milliseconds = 10000)
    {
        DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
        while (!done() && DateTime.Now < end)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
        return done();
    }

    /// <summary>
    /// Shows the main window and waits until the tree is loaded.
    /// </summary>
    public static HostForm Start(List<string> messages = null)
    {
        HostForm form = null;
        List<string> texts = Answer(DialogResult.OK, delegate
        {
            form = new HostForm();
            form.Show();
            Pump(() => form.IsDisposed || Tree(form).Nodes.Count > 0);
        });
        if (messages != null)
            messages.AddRange(texts);
        return form;
    }

    public static TreeView Tree(HostForm form)
    {
        return Field<TreeView>(form, "treeView");
    }

    public static T Field<T>(object owner, string name)
    {
        Type type = owner.GetType();
        while (type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public) == null)
            type = type.BaseType;
        return (T)type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(owner);
    }

    public static void Click(object owner, string menuItem)
    {
        Field<ToolStripItem>(owner, menuItem).PerformClick();
    }

    public static Control Panel(HostForm form)
    {
        return Field<SplitContainer>(form, "splitContainer").Panel2.Controls[0];
    }

    public static TreeNode Select(HostForm form, string text)
    {
        TreeNode node = form.FindAllNodesWithText(text)[0];
        Tree(form).SelectedNode = node;
        return node;
    }

    /// <summary>
    /// Raises a control's event through its protected On method, as a user's action would.
    /// </summary>
    public static void Raise(Control control, string method, EventArgs e)
    {
        control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null)
            .Invoke(control, new object[] { e });
    }

    /// <summary>
    /// Runs Program.Main with the argument; the handler is given the main window once its tree is
    /// loaded, and the window is closed after it.
    /// </summary>
    public static void RunMain(string argument, Action<HostForm> handler)
    {
        Modal(() => typeof(HostForm).Assembly.GetType("Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static)
            .Invoke(null, new object[] { new[] { argument } }), delegate(Form form)
        {
            HostForm main = form as HostForm;
            if (main == null || Tree(main).Nodes.Count == 0)
                return false;
            handler(main);
            main.Close();
            return true;
        });
    }
}
