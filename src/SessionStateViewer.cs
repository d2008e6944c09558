/*
 * Shows one stored session for a tree node across three tabs: an info panel, an object explorer
 * that shares its page with a message box, and a hex dump. ShowNode clears the previous node's
 * state and reads the raw bytes through the state-server client. Session keys are then decoded
 * with DeserializeSession and other keys with BinaryFormatter. If decoding fails,
 * ReadHttpContextText tries to pull readable text from the bytes. The hex dump is filled only when
 * the read succeeded, because every early return leaves the freshly reset viewer empty.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Text;
using System.Data;
using System.Web;
using System.Web.SessionState;
using Soss.Client;

//--------------------------------------------------------------------------
// SessionStateViewer.
//--------------------------------------------------------------------------
public sealed class SessionStateViewer : IHostContext 
{
	/// <summary>
	/// Replaced with a new instance on every ShowNode.
	/// </summary>
	private ByteViewer hexViewer;
	/// <summary>
	/// Per-node state, cleared at the start of each ShowNode.
	/// </summary>
	private ObjectNode sessionNode;
	private byte[] sessionBytes;
	private object sessionObject;
	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.TabControl tabControl; 	
	private System.Windows.Forms.TabPage statusPage; 
	private System.Windows.Forms.TabPage objectPage; 
	private System.Windows.Forms.TabPage hexPage; 
	private System.Windows.Forms.ImageList imageList; 
	/// <summary>
	/// messageText and objectView fill the same page; ShowNode keeps exactly one visible.
	/// </summary>
	private System.Windows.Forms.TextBox messageText; 
	private HostTreeView objectView;
	private InfoPanel infoPanel;

	//---------------------------------------------------------------------
	public SessionStateViewer()
	{
		InitializeComponent();
	}

	//---------------------------------------------------------------------
	public override void ShowNode( HostTreeNode node ) 
	{
		// The node must be an ObjectNode, or the cast throws.
		sessionNode = (ObjectNode)node; 
		sessionObject = null;
		sessionBytes = null;

		// Re-create the byte view.
		ResetHexViewer();
	
		infoPanel.ShowNode( sessionNode );

		// Checked before any client call; the catch below covers a service that fails after this
		// check passes.
		if ( !HostValidator.CanUseSossClient( true ) ) 
		{
			messageText.Text = "Can't connect to State Server (Local Service is unavailable).";
			objectView.Visible = false;
			messageText.Visible = true;
			return;
		}

		try 
		{
			Soss.Client.DataAccessor data = 
				Soss.Client.DataAccessor.CreateDataAccessor( sessionNode.GetKey(), false );

			// Read serialized session.
			Soss.Client.ReadResult result = data.Read( Soss.Client.ReadOptions.FetchObject );
			if ( result.Status == Soss.Client.StateServerResult.ObjectNotFound ) 
			{
				// Both the normal and selected icons switch to image 4 for a missing session.
				sessionNode.ImageIndex = sessionNode.SelectedImageIndex = 4;

				messageText.Text = "Session object not found.";
				objectView.Visible = false;
				messageText.Visible = true;
				return;
			}
			else 
			{
				sessionBytes = result.Bytes;
			}
		}
		catch( LocalServiceUnavailableException ) 
		{
			messageText.Text = "Can't connect to State Server (Local Service is unavailable).";
			objectView.Visible = false;
			messageText.Visible = true;
			return;
		}

		// Unserialize session.
		try 
		{
			MemoryStream stream = new MemoryStream( sessionBytes );

			// The key type decides the format: session keys use the custom layout, all others use
			// BinaryFormatter.
			if ( sessionNode.GetKey().IsSessionKey ) 
			{
				// Use custom deserialization for session key.
				infoPanel.NotesValue.Text = "Fast-serialized session object."; 

				sessionObject = DeserializeSession( stream );
			}
			else 
			{
				// Use standard .NET Framework deserialization.
				BinaryFormatter binFormatter = new BinaryFormatter();
				sessionObject = binFormatter.Deserialize( stream );

				infoPanel.NotesValue.Text = "Default .NET serialized session object.";
			}

			// Show object explorer.
			objectView.LoadObject( sessionObject, sessionNode.Text );
			// Both controls dock Fill in one page, so BringToFront is needed for the tree to be on
			// top.
			objectView.Visible = true;
			objectView.BringToFront();
			messageText.Visible = false;
		}
		catch( Exception err ) 
		{	
			// Show Hex dump.
			objectView.LoadObject( null, sessionNode.Text );
			messageText.Visible = true;
			messageText.BringToFront();
			objectView.Visible = false;

			string msg = null;

			// sessionBytes can be null if the read returned no bytes; MemoryStream then throws,
			// and the text scan is skipped.
			if ( sessionBytes != null ) 
			{
				// Try to extract text from HttpContext.
				msg = ReadHttpContextText( sessionBytes );
			}

			// ReadHttpContextText returns null when the bytes lack its leading marker or the scan
			// throws.
			if ( msg != null ) 
			{
				// show session text from HttpContext.
				messageText.Text = msg;					
				infoPanel.NotesValue.Text = "Can not deserialize - Session Text shown on Rendered tab"; 
			}
			else 
			{
				if ( Program.ShowsFullErrors() ) 
					messageText.Text = "Can't deserialize session. Error: " + err.ToString();
				else
					messageText.Text = "Can not deserialize session: \'" + err.Message;

				infoPanel.NotesValue.Text = "Deserialization error."; 
			}

			// Appended to whichever message was set above; the notes line is overwritten.
			if (err.Message.Contains("No assembly information is available for object type"))
			{
				messageText.Text += "\r\n\r\n(Soss.Client cannot determine the full name of the session object's type. "+
					"Is it safe to set the include_assembly_info to 0 when you register the state server?)";
				infoPanel.NotesValue.Text = "Default .NET serialized session object.";
			}
		}

		// Dump bytes.			
		hexViewer.SetBytes( sessionBytes ); 
		hexViewer.SetDisplayMode( DisplayMode.Hexdump );
	}

	//---------------------------------------------------------------------
	public void ResetHexViewer() 
	{
		// The old viewer is removed and disposed, so the new node never shows the previous node's
		// bytes.
		if ( hexViewer != null ) 
		{
			hexPage.Controls.Remove( hexViewer );
			hexViewer.Dispose();
			hexViewer = null; // release...
		}

		hexViewer = new ByteViewer();
		hexPage.Controls.Add( hexViewer );
		hexViewer.Dock = DockStyle.Fill; 
	}

	//---------------------------------------------------------------------
	private void OnParentLinkClicked( object sender, LinkLabelLinkClickedEventArgs e ) 
	{
		LinkLabel lbl = (LinkLabel)sender;

		Soss.Client.StateServerKey key = (Soss.Client.StateServerKey)lbl.Tag;

		// Expects this control to sit on a HostForm.
		HostForm form = this.ParentForm as HostForm;
		bool resolved = form.ResolveKeyInTree( key );
		if ( !resolved ) 
			MessageBox.Show( 
				Resources.GetKeyNotInTreeMessage(), Resources.GetNoticeCaption(), 
				MessageBoxButtons.OK, MessageBoxIcon.Asterisk ); 	
		return;
	}

	//---------------------------------------------------------------------
	// Reads deserialized data from input stream.
	private SessionStateItemCollection DeserializeSession( MemoryStream m ) 
	{
		// Expected layout: an Int32 timeout (read and ignored), two flags, the item collection if
		// the first flag is set, static objects if the second is set (read only to advance the
		// stream), then a trailing byte that must equal a fixed value. Any failure, including that
		// check, is rethrown as the generic "Can't read data stream." message.
		BinaryReader r;

		try 
		{
			r = new BinaryReader( m );

			int timeout = r.ReadInt32();
			bool hasItems = r.ReadBoolean();
			bool hasStaticObjects = r.ReadBoolean();
			
			SessionStateItemCollection sessionItems;
			if (hasItems)
				sessionItems  = SessionStateItemCollection.Deserialize(r);
			else
				sessionItems = new SessionStateItemCollection();

			if (hasStaticObjects)
				HttpStaticObjectsCollection.Deserialize(r);
			
			if (r.ReadByte() != 0xed)
				throw new ApplicationException("Corrupted stream.");

			return sessionItems;
		}
		catch 
		{
			throw new ApplicationException("Can't read data stream.");
		}
	}

	//---------------------------------------------------------------------
	public override void CopySelectedToClipboard()
	{
		// Only the Object Explorer tab copies, and only while its tree is visible; the other tabs
		// do nothing.
		switch( tabControl.SelectedIndex ) 
		{
			case 0: // status
				break;

			case 1:
				if ( objectView.Visible ) // object explorer
					objectView.CopySelectedNode();

				break;

			case 2: // byte viewer
				break;
		}
	}
	
	//---------------------------------------------------------------------
	private string ReadHttpContextText( byte[] b ) 
	{
		// Needs at least three bytes and the fixed two-byte start. Scanning from byte 2, the first
		// 't' or 'r' is followed by a big-endian two-byte length: bytes 0x01 0x02 give 1*256+2 =
		// 258 ASCII bytes copied from i+3. A 'u' found first returns a note instead. Any
		// exception, such as a length that runs past the array's end, yields null.
		int i, length;
		byte[] buffer;

		try 
		{
			// search for serialized HttpContext.
			if ( b.Length > 2 && b[ 0 ] == 0xac && b[ 1 ] == 0xed ) 
			{
				i = 2;

				while ( i < b.Length ) 
				{
					if ( b[ i ] == 't' || b[ i ] == 'r' ) 
					{
						// read length.
						length = b[ i + 1 ] * 256 + b[ i + 2 ];
						
						buffer = new byte[ length ];
					
						Array.Copy( b, i + 3, buffer, 0, length );
					
						// Got response text.
						ASCIIEncoding str = new ASCIIEncoding();

						string text = str.GetString( buffer );															

						return ( b[ i ] == 'r' ? "Responce Redirect:\r\n\r\n" : "Response Text:\r\n\r\n" ) + 
							text;						
					}
					else if ( b[ i ] == 'u' ) 
					{
						// found the type.
						return "\r\n\r\n(Failed to deserialize - assembly " + 
							"with HttpContext serialization class may not be loaded)";
					}

					i++;
				}

				return "\r\n\r\n(Failed to find serialized HttpContext object)";
			}
			return null;
		}
		catch 
		{
			return null;
		}
	}

	//---------------------------------------------------------------------
	protected override void Dispose( bool disposing ) 
	{
		// components owns the image list created in InitializeComponent.
		if( disposing && ( components != null ) )
			components.Dispose();			
		base.Dispose( disposing );
	}

	//---------------------------------------------------------------------
	private void InitializeComponent() 
	{
		this.components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = 
			new System.ComponentModel.ComponentResourceManager( typeof( SessionStateViewer ) );

		this.tabControl = new System.Windows.Forms.TabControl();
		this.statusPage = new System.Windows.Forms.TabPage();
		this.objectPage = new System.Windows.Forms.TabPage();
		this.objectView = new HostTreeView();
		this.messageText = new System.Windows.Forms.TextBox();
		this.hexPage = new System.Windows.Forms.TabPage();
		this.imageList = new System.Windows.Forms.ImageList(this.components);
		this.infoPanel = new InfoPanel(); 
		this.tabControl.SuspendLayout();
		this.statusPage.SuspendLayout();
		this.objectPage.SuspendLayout();
		this.SuspendLayout();

		// Tab control.
		this.tabControl.Controls.Add( this.statusPage );
		this.tabControl.Controls.Add( this.objectPage );
		this.tabControl.Controls.Add( this.hexPage );
		this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tabControl.ImageList = this.imageList;
		this.tabControl.Location = new System.Drawing.Point(0, 0);
		this.tabControl.Name = "tabs";
		this.tabControl.SelectedIndex = 0;
		this.tabControl.Size = new System.Drawing.Size(459, 445);
		this.tabControl.TabIndex = 0;

		// Status tab.     
		this.statusPage.Controls.Add( this.infoPanel );
		this.statusPage.ImageIndex = 0;
		this.statusPage.Location = new System.Drawing.Point(4, 23);
		this.statusPage.Name = "af";
		this.statusPage.Padding = new System.Windows.Forms.Padding(3);
		this.statusPage.Size = new System.Drawing.Size(451, 418);
		this.statusPage.TabIndex = 0;
		this.statusPage.Text = "Status";
		this.statusPage.UseVisualStyleBackColor = true;

		// ObjectGraph tab.
		this.objectPage.Controls.Add( this.objectView );
		this.objectPage.Controls.Add( this.messageText );
		this.objectPage.ImageIndex = 1;
		this.objectPage.Location = new System.Drawing.Point(4, 23);
		this.objectPage.Name = "page2";
		this.objectPage.Padding = new System.Windows.Forms.Padding(3);
		this.objectPage.Size = new System.Drawing.Size(451, 418);
		this.objectPage.TabIndex = 1;
		this.objectPage.Text = "Object Explorer";
		this.objectPage.UseVisualStyleBackColor = true;

		// 
		// objectView
		// 
		this.objectView.Dock = System.Windows.Forms.DockStyle.Fill;
		this.objectView.Location = new System.Drawing.Point(3, 3);
		this.objectView.Name = "st";
		this.objectView.Size = new System.Drawing.Size( 445, 412 );
		this.objectView.TabIndex = 2;

		// 
		// messageText
		// 
		this.messageText.Dock = System.Windows.Forms.DockStyle.Fill;
		this.messageText.Location = new System.Drawing.Point(3, 3);
		this.messageText.Multiline = true;
		this.messageText.Name = "aj";
		this.messageText.ReadOnly = true;
		this.messageText.Size = new System.Drawing.Size( 445, 412 );
		this.messageText.TabIndex = 1;

		// Rendered HTML tab.
		this.hexPage.ImageIndex = 2;
		this.hexPage.Location = new System.Drawing.Point(4, 23);
		this.hexPage.Name = "page4";
		this.hexPage.Padding = new System.Windows.Forms.Padding(3);
		this.hexPage.Size = new System.Drawing.Size(451, 418);
		this.hexPage.TabIndex = 2;
		this.hexPage.Text = "Rendered Data Files";
		this.hexPage.UseVisualStyleBackColor = true;

		// 
		// imageList1
		// 
		this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)( resources.GetObject( "imageList1.ImageStream" ) ) );
		this.imageList.TransparentColor = System.Drawing.Color.Magenta;
		this.imageList.Images.SetKeyName(0, "");
		this.imageList.Images.SetKeyName(1, "");
		this.imageList.Images.SetKeyName(2, "");

		// Setup control.
		infoPanel.BackColor = System.Drawing.Color.Transparent;
		infoPanel.Dock = System.Windows.Forms.DockStyle.Fill;
		infoPanel.Location = new System.Drawing.Point(3, 3);
		infoPanel.Name = "gen";
		infoPanel.Size = new System.Drawing.Size(445, 412);
		infoPanel.TabIndex = 0;

		// 
		// Viewer control.
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.tabControl);
		this.Name = "SessionViewer";
		this.Size = new System.Drawing.Size(459, 445);

		this.Load += new EventHandler( 
			delegate( object sender, EventArgs e )
			{
				infoPanel.BorderStyle = BorderStyle.None;
				infoPanel.BackColor = Color.Transparent;
			}
		);

		this.tabControl.ResumeLayout(false);
		this.statusPage.ResumeLayout(false);
		this.objectPage.ResumeLayout(false);
		this.objectPage.PerformLayout();
		this.ResumeLayout(false);
	}
}
