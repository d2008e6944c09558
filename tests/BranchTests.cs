/*
 * Checks the rules and failure paths behind the features: start-up stopping with one message when
 * the service or hosts can't be used or loading fails, deletes refused once hosts go down, the
 * advanced viewer's messages for missing or unreadable objects, cancelling a large load, and the
 * navigation history's button states. Each window test writes a store through Ui, starts HostForm,
 * acts through the tree, menus and dialogs, and then checks the messages shown, the panel fields
 * and the keys left in the store.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// The rules, branches and error paths that the features rest on.
/// </summary>
public class BranchTests
{
    [Fact]
    public void StartStopsWithItsMessageWhenServiceOrHostsCantBeUsedOrLoadingFails()
    {
        // Each case gives the hosts markup, the remote client setting, the single message start-up
        // must show, and optionally object markup. The last case has one local host up with the
        // management pack on, so only its objects, one with a timeout of 'soon', can make it fail.
        string[][] cases =
        {
            new[] { null, null, "-1925001406" },
            new[] { "<host local='true' status='Down' managementPack='true'/>", "", "-1925003101" },
            new[] { "<host local='false' status='Down'/><host local='false' status='Down'/>", "remote='gateway'", "-1925001355" },
            new[] { "<host local='true' status='Ok'/>", "", "-1925001363" },
            // The management pack is asked of the host that is up, or of the local one.
            new[] { "<host local='false' status='Down' managementPack='true'/><host local='false' status='Ok'/>", "remote='gateway'", "-1925001363" },
            new[] { "<host local='false' status='Ok' managementPack='true'/><host local='true' status='Ok'/>", "", "-1925001363" },
            new[] { Ui.LocalHost, "", "-1925001272", Ui.Object(1, "01", "", new byte[1]) + Ui.Object(1, "02", "timeout='soon'", new byte[1]) },
        };
        foreach (string[] c in cases)
        {
            if (c[0] == null)
                System.Environment.SetEnvironmentVariable("SOSS_STORE", null);
            else
                Ui.Store(c.Length > 3 ? c[3] : "", c[0], c[1]);
            List<string> messages = new List<string>();
            HostForm form = Ui.Start(messages);
            Assert.Equal(new[] { c[2] }, messages);
            // A failed start disposes the window, so these cases need no Close.
            Assert.True(form.IsDisposed);
        }
    }

    [Fact]
    public void DeletesAreRefusedWhileClientCantBeUsed()
    {
        string store = Ui.Store("<namespace id='1' name='A'/>" + Ui.Object(1, "01", "string='a'", new byte[1]));
        HostForm form = Ui.Start();
        form.advancedViewToolStripMenuItem.Checked = false;
        // Marking every host down only after the window has loaded keeps the tree filled while the
        // client becomes unusable.
        File.WriteAllText(store, File.ReadAllText(store).Replace("status='Ok'", "status='Down'"));
        Thread.Sleep(1100);
        // An object, a namespace and the root node are each tried. The refusal must come even when
        // the confirmation is answered Yes, and key 01 staying in the store shows that nothing was
        // deleted.
        foreach (string node in new[] { "a", "A", Ui.Tree(form).Nodes[0].Text })
        {
            Ui.Select(form, node);
            Assert.Contains("-1925002767", Ui.Answer(DialogResult.Yes, () => Ui.Click(form, "deleteMenuItem")));
        }
        Assert.Equal("01", Ui.Keys(store));
        form.Close();
    }

    [Fact]
    public void AdvancedViewSaysWhenObjectIsGoneOrBytesDontDeserialize()
    {
        string gone = Ui.Object(1, "01", "string='gone'", new byte[1]);
        // The second object's bytes are plain ASCII text. The third's are a short fixed sequence
        // that the viewer is expected to show as the response text hi.
        string store = Ui.Store(gone + Ui.Object(1, "02", "string='bad'", Encoding.ASCII.GetBytes("junk"))
            + Ui.Object(1, "03", "string='context'", new byte[] { 0xac, 0xed, (byte)'t', 0, 2, (byte)'h', (byte)'i' }));
        HostForm form = Ui.Start();
        form.advancedViewToolStripMenuItem.Checked = true;
        // Removing the first object's markup after loading leaves its node in the tree while the
        // store no longer has it.
        File.WriteAllText(store, File.ReadAllText(store).Replace(gone, ""));

        TreeNode node = Ui.Select(form, "gone");
        Control viewer = Ui.Panel(form);
        TextBox message = Ui.Field<TextBox>(viewer, "messageText");
        Assert.Equal("Session object not found.", message.Text);
        // Once the viewer finds the object missing, its node is expected to switch to image 4.
        Assert.Equal(4, node.ImageIndex);
        Ui.Select(form, "bad");
        Assert.StartsWith("Can not deserialize session: '", message.Text);
        Assert.Equal("Deserialization error.", Ui.Field<InfoPanel>(viewer, "infoPanel").NotesValue.Text);
        Ui.Select(form, "context");
        Assert.Equal("Response Text:\r\n\r\nhi", message.Text);
        form.Close();
    }

    [Fact]
    public void MoreThan500ObjectsLoadBehindACancellableProgressDialog()
    {
        StringBuilder objects = new StringBuilder();
        // Keys are four hex digits, so i = 255 gives 00FF and the 1500 objects run from 0000 to
        // 05DB.
        for (int i = 0; i < 1500; ++i)
            objects.Append(Ui.Object(1, i.ToString("X4"), "", new byte[1]));
        Ui.Store(objects.ToString());
        bool progress = false;
        HostForm form = null;
        // The second delegate sees each modal form as it is shown. It cancels the progress dialog
        // and returns whether it handled the form, while the message that follows is answered OK.
        List<string> messages = Ui.Answer(DialogResult.OK, () => Ui.Modal(delegate
        {
            form = new HostForm();
            form.Show();
            Ui.Pump(() => Ui.Tree(form).Nodes.Count > 0, 60000);
        }, delegate(Form shown)
        {
            if (!(shown is ProgressDialog))
                return false;
            progress = true;
            shown.DialogResult = DialogResult.Cancel;
            return true;
        }));
        Assert.True(progress);
        Assert.Equal(new[] { "-1925002557" }, messages);
        // Cancelling stops the load part way, so the first namespace's node holds fewer than all
        // 1500 objects.
        Assert.True(Ui.Tree(form).Nodes[0].Nodes[0].Nodes.Count < 1500);
        form.Close();
    }

    [Fact]
    public void NavigationHistoryButtonsFollowThePosition()
    {
        ToolStripButton back = new ToolStripButton();
        ToolStripButton forward = new ToolStripButton();
        NavigationHistory history = new NavigationHistory(back, forward);
        TreeNode a = new TreeNode("a"), b = new TreeNode("b"), c = new TreeNode("c");
        // Visiting the current node again adds no entry, so Back stays disabled after two visits
        // to a.
        history.Visit(a);
        history.Visit(a);
        Assert.False(back.Enabled);
        history.Visit(b);
        Assert.True(back.Enabled);
        Assert.Same(a, history.GoBack());
        Assert.Equal(new[] { false, true }, new[] { back.Enabled, forward.Enabled });
        // Visiting c after going back drops b from the forward side, so Back from c returns a and
        // Forward from a returns c.
        history.Visit(c);
        Assert.Equal(new[] { true, false }, new[] { back.Enabled, forward.Enabled });
        Assert.Same(a, history.GoBack());
        Assert.Same(c, history.GoForward());
        Assert.False(forward.Enabled);
    }
}
