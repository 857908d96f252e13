/*
 * Loads pages into a BrowserPanel on a shown form and checks the page text right after LoadURL
 * returns, which requires that LoadURL wait for the page.
 */
using System.IO;
using System.Windows.Forms;
using FendaLix.HTML;
using Xunit;

namespace FileCourier.Tests
{
	// The panel's one control is the browser stand-in; its Text is the page text it shows.
	public class BrowserPanelTests
	{
		[Fact]
		public void LoadURLReturnsWithALocalPageShown()
		{
			string page = Path.Combine(Path.GetTempPath(), "BrowserPanelTests.htm");
			File.WriteAllText(page, "<html><head><title>Title</title></head><body><p>Local &amp; page</p></body></html>");
			using (Form form = new Form())
			{
				BrowserPanel panel = new BrowserPanel();
				form.Controls.Add(panel);
				form.Show();
				panel.LoadURL("file://" + page);
				// The entity "&amp;" comes back as "&" in the page text.
				Assert.Equal("Local & page", panel.Controls[0].Text.Trim());
			}
			File.Delete(page);
		}

		[Fact]
		public void LoadURLOfAnAddressThatCannotLoadShowsTheFallback()
		{
			using (Form form = new Form())
			{
				BrowserPanel panel = new BrowserPanel();
				form.Controls.Add(panel);
				form.Show();
				// When the address fails to load, the second argument is shown as the page.
				panel.LoadURL("http://localhost:1/panel.htm", "<html><body><p>Fallback page</p></body></html>");
				Assert.Equal("Fallback page", panel.Controls[0].Text.Trim());
			}
		}
	}
}
