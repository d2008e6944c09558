/*
 * Base UserControl for the detail panels; ShowNode and CopySelectedToClipboard throw
 * NotImplementedException unless a derived panel overrides them, so callers need a subclass such
 * as InfoPanel, and the main window offers Copy only for a panel that overrides it.
 */
using System.Windows.Forms;
using System;

/// <summary>
/// Base control for the panels that display a selected tree node.
/// </summary>
public class IHostContext : UserControl
{
    System.ComponentModel.IContainer _components;

    public IHostContext()
    {
        InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (_components != null))
        {
            _components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this._components = new System.ComponentModel.Container();
        this.AutoScaleMode = AutoScaleMode.Font;
    }

    /// <summary>
    /// Derived panels override this to fill their fields from the selected node.
    /// </summary>
    public virtual void ShowNode(HostTreeNode node)
    {
        throw new NotImplementedException(StringResolver.ResolveString(-1925000880));
    }

    public virtual void CopySelectedToClipboard()
    {
        throw new NotImplementedException(StringResolver.ResolveString(-1925000863));
    }
}
