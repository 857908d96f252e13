// Stand-in for the mshtml document types of the Internet Explorer control: only the members
// BrowserPanel uses. An HTMLDocument holds a loaded page as its text, tags stripped, and the links
// in that text. A click on a link makes the link the active element and runs the onclick handler's
// default method (DispId 0), as the document's click event does in the real control.
using System;
using System.Collections.Generic;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

namespace mshtml
{
	public interface IHTMLElement
	{
		string toString();
	}

	public interface DispHTMLDocument
	{
		object body { get; }
		object onclick { set; }
		IHTMLElement activeElement { get; }
	}

	// The page's body: an element without a link address.
	public class HTMLBody : IHTMLElement
	{
		public string toString()
		{
			return "[object]";
		}
	}

	// A link of the page and where its text lies in the document's text.
	internal class HTMLAnchorElement : IHTMLElement
	{
		internal readonly string href;
		internal readonly int start;
		internal readonly int length;

		internal HTMLAnchorElement(string href, int start, int length)
		{
			this.href = href;
			this.start = start;
			this.length = length;
		}

		// as in the real control, a link's text form is its address
		public string toString()
		{
			return href;
		}
	}

	public class HTMLDocument : DispHTMLDocument
	{
		// parts of a page that are not shown: head (with the title), scripts, styles, comments
		private static readonly Regex hidden = new Regex(@"<(head|script|style)\b.*?</\1\s*>|<!--.*?-->",
			RegexOptions.IgnoreCase | RegexOptions.Singleline);
		private static readonly Regex token = new Regex(@"<(/?)(\w+)([^>]*)>|[^<]+|<", RegexOptions.Singleline);
		private static readonly Regex hrefattribute = new Regex(@"\bhref\s*=\s*(?:""([^""]*)""|'([^']*)'|([^\s>]+))",
			RegexOptions.IgnoreCase);
		// tags that start a new line
		private static readonly Regex blocktag = new Regex(@"^(p|div|br|h[1-6]|li|tr|table|ul|ol|center|blockquote|pre|hr)$",
			RegexOptions.IgnoreCase);

		private HTMLBody thebody = new HTMLBody();
		private IHTMLElement active;
		private object clickhandler;
		internal readonly string text;
		internal readonly List<HTMLAnchorElement> links = new List<HTMLAnchorElement>();

		internal HTMLDocument(string html)
		{
			active = thebody;
			StringBuilder shown = new StringBuilder();
			string href = null;
			int linkstart = 0;
			foreach (Match m in token.Matches(hidden.Replace(html, "")))
			{
				string name = m.Groups[2].Value.ToLower();
				bool closing = m.Groups[1].Value == "/";
				if (!m.Groups[2].Success)
				{
					// runs of white space show as one space, none at the start of a line; a
					// no-break space shows as a space (Mono's LinkLabel misplaces the text after one)
					string part = WebUtility.HtmlDecode(Regex.Replace(m.Value, @"\s+", " ")).Replace('\u00a0', ' ');
					if (shown.Length == 0 || shown[shown.Length - 1] == '\n')
						part = part.TrimStart(' ');
					shown.Append(part);
				}
				else if (name == "a" && !closing)
				{
					Match h = hrefattribute.Match(m.Groups[3].Value);
					href = h.Success ? WebUtility.HtmlDecode(h.Groups[1].Value + h.Groups[2].Value + h.Groups[3].Value) : null;
					linkstart = shown.Length;
				}
				else if (name == "a")
				{
					if (href != null && shown.Length > linkstart)
						links.Add(new HTMLAnchorElement(href, linkstart, shown.Length - linkstart));
					href = null;
				}
				else if (blocktag.IsMatch(name) && (name == "br" || shown.Length > 0 && shown[shown.Length - 1] != '\n'))
					shown.Append('\n');
			}
			text = shown.ToString();
		}

		public object body
		{
			get
			{
				return thebody;
			}
		}

		public object onclick
		{
			set
			{
				clickhandler = value;
			}
		}

		public IHTMLElement activeElement
		{
			get
			{
				return active;
			}
		}

		// A click on a link: the link becomes the active element, then the onclick handler's
		// default method runs.
		internal void Click(HTMLAnchorElement link)
		{
			active = link;
			if (clickhandler == null)
				return;
			foreach (MethodInfo method in clickhandler.GetType().GetMethods())
			{
				DispIdAttribute id = (DispIdAttribute)Attribute.GetCustomAttribute(method, typeof(DispIdAttribute));
				if (id != null && id.Value == 0 && method.GetParameters().Length == 0)
				{
					// The handler is called as through COM: its failure goes back to the browser
					// as an error code, and the browser goes on.
					try
					{
						method.Invoke(clickhandler, null);
					}
					catch (TargetInvocationException e)
					{
						Console.WriteLine("onclick handler failed: {0}", e.InnerException.Message);
					}
					return;
				}
			}
		}
	}
}
