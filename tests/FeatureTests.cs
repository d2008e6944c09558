/*
 * Exercises each feature of the program through the main window. Tests write a store with Ui.Store
 * and Ui.Object, start HostForm, select nodes, click menu items and answer dialogs. They then
 * check panel fields read by name, the clipboard, the keys left in the store file and the saved
 * settings. ObjectTreeViewer and ColumnSorter are also tested on their own. The tests share
 * process-wide state: the user assembly test clears HostForm's assembly table and the saved config
 * paths before use, and the settings test sets Program.ShowFullErrors back to false at its end.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Web.SessionState;
using DotNetBrowser;
using Microsoft.CSharp;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Xunit;

/// <summary>
/// One test for each feature of the program, through the main window.
/// </summary>
public class FeatureTests
{
    [Fact]
    public void StartShowsNamespacesWithCountsAndSizesLeavingLockedObjectsOut()
    {
        // Carts (id 1) has 1024 and 512 bytes plus a locked object of 512, and namespace 2 has no
        // namespace element. The expected size 1.5 is (1024 + 512) / 1024, so the locked object is
        // left out of both counts and sizes.
        Ui.Store("<namespace id='1' name='Carts'/>"
            + Ui.Object(1, "01", "string='a'", new byte[1024])
            + Ui.Object(1, "02", "string='b'", new byte[512])
            + Ui.Object(1, "04", "string='locked' locked='true'", new byte[512])
            + Ui.Object(2, "03", "string='c'", new byte[10]));
        HostForm form = Ui.Start();

        TreeNode root = Ui.Tree(form).Nodes[0];
        // Namespace 2 has no name, so its node is expected to show its id, 2.
        Assert.Equal("2", root.Nodes[0].Text);
        Assert.Equal(new[] { "a", "b" }, new[] { root.Nodes[1].Nodes[0].Text, root.Nodes[1].Nodes[1].Text });
        ListView list = Ui.Field<ListView>(Ui.Panel(form), "_listView");
        Assert.Equal(new[] { "Carts", "2", "1.5" }, new[] { list.Items[1].Text, list.Items[1].SubItems[1].Text, list.Items[1].SubItems[2].Text });
        form.Close();
    }

    [Fact]
    public void NamespacePanelListsObjectsAndSelectsTheActivatedOne()
    {
        // One object with every metadata attribute set. Its 2048 bytes are expected to show as
        // size 2, and the flag, priority and backing store columns as message codes.
        Ui.Store("<namespace id='1' name='Carts'/>"
            + Ui.Object(1, "01", "string='cart' timeout='00:20:00' absolute='true' replication='true' priority='High' backingStore='Synchronous' interval='00:05:00'", new byte[2048]));
        HostForm form = Ui.Start();
        Ui.Select(form, "Carts");

        ListView list = Ui.Field<ListView>(Ui.Panel(form), "listView");
        string[] texts = new string[8];
        for (int i = 0; i < 8; ++i)
            texts[i] = list.Items[0].SubItems[i].Text;
        Assert.Equal(new[] { "cart", "2", "00:20:00", "-1924997158", "-1924997150", "-1924997124", "-1924997188", "00:05:00" }, texts);

        // Ctrl+A in the list must select every row, and activating a row selects that object's
        // node in the tree.
        Ui.Raise(list, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.A));
        Assert.True(list.Items[0].Selected);
        Ui.Raise(list, "OnItemActivate", EventArgs.Empty);
        Assert.Equal("cart", Ui.Tree(form).SelectedNode.Text);
        form.Close();
    }

    [Fact]
    public void ObjectPanelShowsMetadataAndParentLinks()
    {
        // The child names two parents: 0A exists and is shown by its string key, while 0F has no
        // object and is shown only by its key in hex.
        Ui.Store(Ui.Object(1, "0A", "string='parent'", new byte[1])
            + Ui.Object(1, "0B", "string='child' timeout='00:00:00'", new byte[1536],
                "<parent app='1' key='0A'/><parent app='1' key='0F'/>"));
        HostForm form = Ui.Start();
        form.advancedViewToolStripMenuItem.Checked = false;
        Ui.Select(form, "child");

        Control panel = Ui.Panel(form);
        Assert.IsType<InfoPanel>(panel);
        Assert.Equal("child", Ui.Field<Label>(panel, "labelKeyStringValue").Text);
        Assert.Equal("0x0B", Ui.Field<Label>(panel, "labelKeyInBytesValue").Text);
        // 1536 bytes show as 1.5, the same units the root panel uses.
        Assert.Equal("1.5", Ui.Field<Label>(panel, "labelObjectSizeValue").Text);
        // A zero timeout shows the span followed by a message code.
        Assert.Equal("00:00:00-1925003335", Ui.Field<Label>(panel, "labelTimeoutValue").Text);
        // The list says the first text for Low; so does this panel.
        Assert.Equal("-1924997248", Ui.Field<Label>(panel, "labelPreemptionPriorityValue").Text);
        LinkLabel known = Ui.Field<LinkLabel>(panel, "linkLabelFirstParentKey");
        LinkLabel missing = Ui.Field<LinkLabel>(panel, "linkLabelSecondParentKey");
        Assert.Equal(new[] { "parent", "0x0F" }, new[] { known.Text, missing.Text });

        // Copy full key puts the key in hex on the clipboard.
        Ui.Field<ToolStripMenuItem>(panel, "menuItemCopyFullKey").PerformClick();
        Assert.Equal("0x0B", Clipboard.GetText());

        // A link to a missing parent shows one message and moves nowhere; a link to a known parent
        // selects that object in the tree.
        Assert.Equal(new[] { "-1925002716" }, Ui.Answer(DialogResult.OK, () => Click(missing)));
        Ui.Answer(DialogResult.OK, () => Click(known));
        Assert.Equal("parent", Ui.Tree(form).SelectedNode.Text);
        form.Close();
    }

    /// <summary>
    /// Passes the label's first link to its OnLinkClicked through Ui.Raise, as a user click on that
    /// link would.
    /// </summary>
    static void Click(LinkLabel link)
    {
        Ui.Raise(link, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(link.Links[0]));
    }

    [Fact]
    public void AdvancedViewExploresSessionsAndObjectsAndDumpsBytes()
    {
        Hashtable table = new Hashtable();
        table["k"] = new ArrayList { "v" };
        // Ui.Session builds a session holding UserName. The expected cells show the item's name
        // and its quoted, escaped value, then its type.
        byte[] session = Ui.Session("UserName", "say \"hi\"");
        Ui.Store(Ui.Object(1, "0A", "session='s1'", session) + Ui.Object(1, "0B", "string='table'", Ui.Serialize(table)));
        HostForm form = Ui.Start();
        form.advancedViewToolStripMenuItem.Checked = true;
        Ui.Select(form, "s1");

        Control viewer = Ui.Panel(form);
        Assert.IsType<SessionStateViewer>(viewer);
        TreeList tree = Ui.Field<TreeList>(Ui.Field<HostTreeView>(viewer, "objectView"), "treeList");
        TreeListNode item = (TreeListNode)tree.Nodes[0].Nodes[0];
        Assert.Equal(new object[] { "Added[\"\"UserName\"\"]", "\"say \\\"hi\\\"\"", "System.String" }, new[] { item[0], item[1], item[2] });
        Assert.Equal("Fast-serialized session object.", Ui.Field<InfoPanel>(viewer, "infoPanel").NotesValue.Text);
        // The hex viewer is expected to begin with offset 00000000 followed by the first bytes of
        // the session.
        Assert.StartsWith("00000000  14 00 00 00 01 00", Ui.Field<Control>(viewer, "hexViewer").Text);

        Ui.Select(form, "table");
        TreeListNode entry = (TreeListNode)tree.Nodes[0].Nodes[0];
        TreeListNode value = null;
        // Each entry node of the Hashtable has member nodes, and this loop finds the one named
        // Value.
        foreach (TreeListNode member in entry.Nodes)
        {
            if ((string)member[0] == "Value")
                value = member;
        }
        // Value's children are not built until its entry is expanded, which raises BeforeExpand on
        // the tree.
        Assert.Empty(value.Nodes);
        entry.Expanded = true;
        Assert.Equal("\"v\"", ((TreeListNode)value.Nodes[0])[1]);

        // With the second tab chosen and Value focused, Copy puts the node's three cells on the
        // clipboard joined by tabs.
        Ui.Field<TabControl>(viewer, "tabControl").SelectedIndex = 1;
        tree.FocusedNode = value;
        Ui.Click(form, "copyMenuItem");
        Assert.Equal("Value\t1 items\tSystem.Object", Clipboard.GetText());
        form.Close();
    }

    [Fact]
    public void DeleteObjectFromTreeOrListUpdatesStoreAndCounts()
    {
        // A holds a1 (100 bytes) and a2 (300 bytes); B holds b1 (10 bytes).
        string store = Ui.Store("<namespace id='1' name='A'/><namespace id='2' name='B'/>"
            + Ui.Object(1, "01", "string='a1'", new byte[100])
            + Ui.Object(1, "02", "string='a2'", new byte[300])
            + Ui.Object(2, "03", "string='b1'", new byte[10]));
        HostForm form = Ui.Start();
        NamespaceNode a = (NamespaceNode)form.FindAllNodesWithText("A")[0];
        Ui.Select(form, "a1");
        Assert.Equal(new[] { "-1925003234 a1" }, Ui.Answer(DialogResult.Yes, () => Ui.Click(form, "deleteMenuItem")));
        Assert.Equal("02 03", Ui.Keys(store));
        Assert.Single(a.Nodes);
        // After a1 is deleted, A's count and size come from a2 alone: 1 object and 300 bytes.
        Assert.Equal(new[] { 1L, 300L }, new[] { a.GetObjectCount(), a.GetTotalSize() });

        TreeNode b = Ui.Select(form, "B");
        Control panel = Ui.Panel(form);
        ListView list = Ui.Field<ListView>(panel, "listView");
        list.Items[0].Selected = true;
        Ui.Answer(DialogResult.Yes, () => Ui.Field<ToolStripMenuItem>(panel, "deleteMenuItem").PerformClick());
        Assert.Equal("02", Ui.Keys(store));
        Assert.Empty(list.Items);
        // Deleting B's only object from its list empties the list and removes B's node from the
        // tree, so the node's TreeView is null.
        Assert.Null(b.TreeView);
        form.Close();
    }

    [Fact]
    public void DeleteNamespaceFromRootPanel()
    {
        // Namespace 1 is named A; object 02 sits in namespace 2, which has no element.
        string store = Ui.Store("<namespace id='1' name='A'/>" + Ui.Object(1, "01", "string='a1'", new byte[1]) + Ui.Object(2, "02", "string='b1'", new byte[1]));
        HostForm form = Ui.Start();
        Control panel = Ui.Panel(form);
        ListView list = Ui.Field<ListView>(panel, "_listView");
        list.Items[1].Selected = true;
        // Deleting A from the root panel removes its object 01, leaving one row and one namespace
        // node.
        Assert.Equal(new[] { "-1925002825 A" }, Ui.Answer(DialogResult.Yes, () => Ui.Field<ToolStripMenuItem>(panel, "tsDelete").PerformClick()));
        Assert.Equal("02", Ui.Keys(store));
        Assert.Single(list.Items);
        Assert.Single(Ui.Tree(form).Nodes[0].Nodes);
        form.Close();
    }

    [Fact]
    public void ClearAllEmptiesStoreAndTree()
    {
        string store = Ui.Store(Ui.Object(1, "01", "", new byte[1]) + Ui.Object(2, "02", "", new byte[1]));
        HostForm form = Ui.Start();
        // Delete right after start asks once and removes every object, leaving no keys and no
        // namespace nodes.
        Assert.Equal(new[] { "-1925003184" }, Ui.Answer(DialogResult.Yes, () => Ui.Click(form, "deleteMenuItem")));
        Assert.Equal("", Ui.Keys(store));
        Assert.Empty(Ui.Tree(form).Nodes[0].Nodes);
        form.Close();
    }

    [Fact]
    public void CopyPutsPanelSelectionOnClipboardWhereThePanelHasOne()
    {
        Ui.Store("<namespace id='1' name='Carts'/>" + Ui.Object(1, "01", "string='cart'", new byte[1]));
        HostForm form = Ui.Start();
        // With the root panel's Carts row selected, Copy puts the namespace name on the clipboard.
        Ui.Field<ListView>(Ui.Panel(form), "_listView").Items[0].Selected = true;
        Ui.Click(form, "copyMenuItem");
        Assert.Equal("Carts", Clipboard.GetText());

        form.advancedViewToolStripMenuItem.Checked = false;
        Ui.Select(form, "cart");
        // The object's info panel offers nothing to copy, so Copy is disabled.
        Assert.False(Ui.Field<ToolStripMenuItem>(form, "copyMenuItem").Enabled);
        form.Close();
    }

    [Fact]
    public void FindSelectsMatchingNodesInTurn()
    {
        Ui.Store(Ui.Object(1, "01", "string='apple1'", new byte[1]) + Ui.Object(2, "02", "string='apple2'", new byte[1]) + Ui.Object(2, "03", "string='pear'", new byte[1]));
        HostForm form = Ui.Start();
        Ui.Click(form, "findMenuItem");
        SearchForm search = (SearchForm)form.OwnedForms[0];
        // Refresh stays disabled while the search window is open and is enabled again once it
        // closes.
        Assert.False(Ui.Field<ToolStripMenuItem>(form, "refreshMenuItem").Enabled);
        TextBox text = Ui.Field<TextBox>(search, "findTextbox");
        Button next = Ui.Field<Button>(search, "findNextButton");

        // Find Next with empty text selects the root node.
        next.PerformClick();
        Assert.Equal(Ui.Tree(form).Nodes[0], Ui.Tree(form).SelectedNode);
        text.Text = "apple";
        string[] found = new string[3];
        // Three Find Next presses on apple visit both matches and then wrap to the first.
        for (int i = 0; i < 3; ++i)
        {
            next.PerformClick();
            found[i] = Ui.Tree(form).SelectedNode.Text;
        }
        Assert.Equal(new[] { "apple1", "apple2", "apple1" }, found);
        text.Text = "plum";
        // Text that matches no node shows one message.
        Assert.Equal(new[] { "-1925002661" }, Ui.Answer(DialogResult.OK, () => next.PerformClick()));

        search.Close();
        Assert.True(Ui.Field<ToolStripMenuItem>(form, "refreshMenuItem").Enabled);
        form.Close();
    }

    [Fact]
    public void BackAndForwardReturnToVisitedNodes()
    {
        Ui.Store(Ui.Object(1, "01", "string='a'", new byte[1]) + Ui.Object(2, "02", "string='b'", new byte[1]));
        HostForm form = Ui.Start();
        form.advancedViewToolStripMenuItem.Checked = false;
        Ui.Select(form, "a");
        Ui.Select(form, "b");
        Ui.Click(form, "backMenuItem");
        Assert.Equal("a", Ui.Tree(form).SelectedNode.Text);
        // The second Back goes to the entry before a, so one Forward returns to a and a second
        // returns to b. Because b is the last entry, Forward is then disabled.
        Ui.Click(form, "backMenuItem");
        Ui.Click(form, "forwardButton");
        Assert.Equal("a", Ui.Tree(form).SelectedNode.Text);
        Ui.Click(form, "forwardButton");
        Assert.Equal("b", Ui.Tree(form).SelectedNode.Text);
        Assert.False(Ui.Field<ToolStripButton>(form, "forwardButton").Enabled);
        form.Close();
    }

    [Fact]
    public void RefreshReloadsTreeAndStartsHistoryAgain()
    {
        string store = Ui.Store(Ui.Object(1, "01", "string='a'", new byte[1]));
        HostForm form = Ui.Start();
        Ui.Select(form, "a");
        // Object 02 is added to the store file after start and is picked up only by Refresh, which
        // also clears the history, so Back is disabled.
        File.WriteAllText(store, File.ReadAllText(store).Replace("</store>", Ui.Object(2, "02", "string='b'", new byte[1]) + "</store>"));
        Ui.Click(form, "refreshMenuItem");
        Assert.Equal(2, Ui.Tree(form).Nodes[0].Nodes.Count);
        Assert.False(Ui.Field<ToolStripButton>(form, "backButton").Enabled);
        form.Close();
    }

    [Fact]
    public void AboutShowsVersion()
    {
        // An empty store is enough to open the window.
        Ui.Store("");
        HostForm form = Ui.Start();
        string version = null;
        // The About form is modal, so the handler reads its version label and closes it.
        Ui.Modal(() => Ui.Click(form, "aboutMenuItem"), delegate(Form shown)
        {
            if (!(shown is AboutForm))
                return false;
            version = Ui.Field<Label>(shown, "labelAppVersion").Text;
            shown.Close();
            return true;
        });
        // The label shows Version followed by the HostForm assembly's version.
        Assert.Equal("Version " + typeof(HostForm).Assembly.GetName().Version, version);
        form.Close();
    }

    [Fact]
    public void ObjectTreeViewerShowsObjectGraph()
    {
        ObjectTreeViewer viewer = new ObjectTreeViewer();
        SessionStateItemCollection items = new SessionStateItemCollection();
        items["s"] = null;
        // The list holds a string with a quote, a null, a Hashtable with a null value and a
        // session item collection with a null item.
        viewer.SetRootObject(new ArrayList { "a\"b", null, new Hashtable { { "d", null } }, items });
        TreeNode root = Ui.Field<TreeView>(viewer, "treeView").Nodes[0];
        // Strings are quoted with inner quotes escaped, nulls show as (null), and dictionary and
        // session keys are quoted, as in "d" and "s".
        Assert.Equal("System.Collections.ArrayList instance: (4 items)", root.Text);
        Assert.Equal("0: System.String object: \"a\\\"b\"", root.Nodes[0].Text);
        Assert.Equal(new[] { "1: (null) object: (null)", "\"d\": (null) object: (null)", "\"s\": (null) object: (null)" },
            new[] { root.Nodes[1].Text, root.Nodes[2].Nodes[0].Text, root.Nodes[3].Nodes[0].Text });
    }

    [Fact]
    public void UserAssembliesStayAcrossRunsAndDeserializeTheirTypes()
    {
        // A fresh folder holds the compiled user assembly and the path of one that never exists.
        string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        Directory.CreateDirectory(dir);
        string path = Path.Combine(dir, "UserTypes.dll");
        string missing = Path.Combine(dir, "Missing.dll");
        CompilerResults built = new CSharpCodeProvider().CompileAssemblyFromSource(new CompilerParameters { OutputAssembly = path },
            "namespace UserTypes { [System.Serializable] public class Point { public int X; } }");
        Assert.Empty(built.Errors);
        // One run of the program: the assemblies that earlier windows loaded are gone.
        HostForm.GetUserAssemblies().Clear();
        Config config = Config.Load();
        config.UserAssemblyPaths.Clear();
        config.UserAssemblyPaths.Add(path);
        config.UserAssemblyPaths.Add(missing);
        config.Save();
        // ForgedPoint's bytes name UserTypes.Point, so they can only be read back once the user
        // assembly is loaded.
        Ui.Store(Ui.Object(1, "01", "string='pt'", Ui.Serialize(new ForgedPoint())));

        HostForm form = Ui.Start();
        // The assembly table is read by path for the missing file and by full assembly name for
        // the loaded one.
        Assert.True(HostForm.GetUserAssemblies()[missing].Missing);
        form.advancedViewToolStripMenuItem.Checked = true;
        Ui.Select(form, "pt");
        Control viewer = Ui.Panel(form);
        // The object is expected to read as a default .NET serialized object whose root node has
        // the type UserTypes.Point.
        Assert.Equal("Default .NET serialized session object.", Ui.Field<InfoPanel>(viewer, "infoPanel").NotesValue.Text);
        TreeList tree = Ui.Field<TreeList>(Ui.Field<HostTreeView>(viewer, "objectView"), "treeList");
        Assert.Equal("UserTypes.Point", ((TreeListNode)tree.Nodes[0])[2]);

        // Marking the loaded assembly for removal and closing the window saves the config with
        // only the missing path left.
        HostForm.GetUserAssemblies()[built.CompiledAssembly.FullName].MarkedForRemoval = true;
        form.Close();
        Assert.Equal(new[] { missing }, Config.Load().UserAssemblyPaths.Cast<string>());
    }

    /// <summary>
    /// Serializes as a UserTypes.Point, a type that only the user's assembly holds.
    /// </summary>
    [Serializable]
    class ForgedPoint : ISerializable
    {
        /// <summary>
        /// Setting AssemblyName and FullTypeName makes the serialized stream name UserTypes.Point
        /// instead of ForgedPoint, with X stored as 7.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AssemblyName = "UserTypes, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null";
            info.FullTypeName = "UserTypes.Point";
            info.AddValue("X", 7);
        }
    }

    [Fact]
    public void SettingsStayAcrossRunsResetClearsThemAndBysaShowsFullErrors()
    {
        // Three bytes that cannot be deserialized give an error text to check.
        Ui.Store(Ui.Object(1, "01", "string='bad'", new byte[] { 1, 2, 3 }));
        HostForm form = Ui.Start();
        form.advancedViewToolStripMenuItem.Checked = false;
        // The size, the splitter position and the view choice are expected to come back when the
        // window opens again.
        form.Size = new Size(900, 600);
        Ui.Field<SplitContainer>(form, "splitContainer").SplitterDistance = 222;
        form.Close();

        form = Ui.Start();
        Assert.False(form.advancedViewToolStripMenuItem.Checked);
        Assert.Equal(new Size(900, 600), form.Size);
        Assert.Equal(222, Ui.Field<SplitContainer>(form, "splitContainer").SplitterDistance);
        form.Close();

        bool advanced = false;
        // The RESET argument is expected to clear the saved settings, so the advanced view is
        // checked again.
        Ui.RunMain("RESET", main => advanced = main.advancedViewToolStripMenuItem.Checked);
        Assert.True(advanced);

        string message = null;
        // With BYSA the message is expected to carry the full error, starting with an exception
        // type from System.
        Ui.RunMain("BYSA", delegate(HostForm main)
        {
            Ui.Select(main, "bad");
            message = Ui.Field<TextBox>(Ui.Panel(main), "messageText").Text;
        });
        Assert.StartsWith("Can't deserialize session. Error: System.", message);
        // ShowFullErrors is static, so it is set back to false for the tests that follow.
        typeof(Program).GetField("ShowFullErrors", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
    }

    [Fact]
    public void RootPanelSortsByEachColumnsType()
    {
        // Namespaces b, a and c hold 1 object of 3000 bytes, 2 objects of 100 bytes each, and 1
        // object of 10 bytes.
        Ui.Store("<namespace id='1' name='b'/><namespace id='2' name='a'/><namespace id='3' name='c'/>"
            + Ui.Object(1, "01", "", new byte[3000])
            + Ui.Object(2, "02", "", new byte[100]) + Ui.Object(2, "03", "", new byte[100])
            + Ui.Object(3, "04", "", new byte[10]));
        HostForm form = Ui.Start();
        ListView list = Ui.Field<ListView>(Ui.Panel(form), "_listView");
        Func<int, string> sortBy = delegate(int column)
        {
            Ui.Raise(list, "OnColumnClick", new ColumnClickEventArgs(column));
            return list.Items[0].Text + list.Items[1].Text + list.Items[2].Text;
        };
        // A first click on a column sorts ascending and a second click on it reverses. Names give
        // abc and then cba; counts put a, with 2 objects, last and then first; sizes of 10, 200
        // and 3000 bytes give cab.
        Assert.Equal("abc", sortBy(0));
        Assert.Equal("cba", sortBy(0));
        Assert.EndsWith("a", sortBy(1));
        Assert.StartsWith("a", sortBy(1));
        Assert.Equal("cab", sortBy(2));
        form.Close();

        // A row without a time span sorts before one with it.
        ListView spans = new ListView();
        // Only the timed row's first cell has a TimeSpan tag, so Compare returns 1 when the timed
        // row comes first and -1 the other way round.
        spans.Columns.Add("").Tag = SortType.TimespanSort;
        ListViewItem timed = new ListViewItem(""), untimed = new ListViewItem("");
        timed.SubItems[0].Tag = TimeSpan.FromMinutes(20);
        ColumnSorter sorter = new ColumnSorter(0, SortOrder.Ascending, spans);
        Assert.Equal(new[] { 1, -1 }, new[] { sorter.Compare(timed, untimed), sorter.Compare(untimed, timed) });
    }
}
