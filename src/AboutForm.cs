/*
 * About dialog that reports the executing assembly's attributes. Each getter reads one
 * assembly-level attribute and uses only the first one found, falling back to an empty string or,
 * for the title, to the executable's file name. The Load handler set in the designer file fills
 * the labels from resources and GetVersion. The OK button closes the form, and links in the rich
 * text box open through the shell.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

/// <summary>
/// About box showing the application's assembly information.
/// </summary>
public sealed partial class AboutForm : Form
{
    public AboutForm()
    {
        InitializeComponent();
    }

    /// <summary>
    /// The button is also the form's AcceptButton and CancelButton, so Enter and Esc close the form
    /// the same way.
    /// </summary>
    void OnClick_OK(object sender, EventArgs e)
    {
        this.Close();
    }

	/// <summary>
	/// Uses the title only when it is not empty; otherwise it takes the file name from CodeBase
	/// without its extension, so a CodeBase ending in "Browser.exe" gives "Browser".
	/// </summary>
	public string GetTitle()
	{
		// Get all Title attributes on this assembly
		object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
		// If there is at least one Title attribute
		if (attributes.Length > 0)
		{
			// Select the first one
			AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
			// If it is not an empty string, return it
			if (titleAttribute.Title != "")
				return titleAttribute.Title;
		}
		// If there was no Title attribute, or if the Title attribute was the empty string, return the .exe name
		return System.IO.Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
	}

	public string GetVersion()
	{
		return Assembly.GetExecutingAssembly().GetName().Version.ToString();
	}

	/// <summary>
	/// Returns an empty string when the attribute is missing, so the caller can put the result
	/// straight into a label.
	/// </summary>
	public string GetDescription()
	{
		// Get all Description attributes on this assembly
		object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
		// If there aren't any Description attributes, return an empty string
		if (attributes.Length == 0)
			return "";
		// If there is a Description attribute, return its value
		return ((AssemblyDescriptionAttribute)attributes[0]).Description;
	}

	public string GetProduct()
	{
		// Get all Product attributes on this assembly
		object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
		// If there aren't any Product attributes, return an empty string
		if (attributes.Length == 0)
			return "";
		// If there is a Product attribute, return its value
		return ((AssemblyProductAttribute)attributes[0]).Product;
	}

	public string GetCopyright()
	{
		// Get all Copyright attributes on this assembly
		object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
		// If there aren't any Copyright attributes, return an empty string
		if (attributes.Length == 0)
			return "";
		// If there is a Copyright attribute, return its value
		return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
	}

	public string GetCompany()
	{
		// Get all Company attributes on this assembly
		object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
		// If there aren't any Company attributes, return an empty string
		if (attributes.Length == 0)
			return "";
		// If there is a Company attribute, return its value
		return ((AssemblyCompanyAttribute)attributes[0]).Company;
	}

    /// <summary>
    /// Process.Start gives the link text to the shell, which opens it with the default handler for
    /// that kind of link.
    /// </summary>
    void linkLabel_Clicked(object sender, LinkClickedEventArgs e)
    {
        System.Diagnostics.Process.Start(e.LinkText);
    }
}
