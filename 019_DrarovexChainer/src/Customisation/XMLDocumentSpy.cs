using System;
using System.Xml;
using System.Xml.XPath;
using Drarovex.Common;

namespace Drarovex.Chainer.Customisation
{
	/// <summary>
	/// Simple spy class for examining Xml files.
	/// </summary>
	public class XMLDocumentSpy
	{
		private const string ERRORNOMATCHES = "There are no matches for XPath '{0}' in file '{1}'.";
		private const string ERRORNULLXPATH = "Match expression cannot be null.";
		private const string ERRORNULLFILE = "File name cannot be null.";
		private readonly PathString fileName;
		private readonly XPathNavigator navigator;
		private readonly XPathDocument document;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="path">Path to file under examination</param>
		public XMLDocumentSpy(PathString path)
		{
			if (path == null)
			{
				throw new ArgumentNullException("path", ERRORNULLFILE);
			};
			fileName = path;
			// DTDs are parsed for entity definitions, but with no resolver, external DTDs and
			// entities are not fetched.
			XmlReaderSettings readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Parse, XmlResolver = null };
			using (XmlReader reader = XmlReader.Create(fileName.ToString(), readerSettings))
			{
				// The reader is disposed once the document is loaded; all later queries run on the
				// in-memory document.
				document = new XPathDocument(reader);
			}
			navigator = document.CreateNavigator();
		}

		/// <summary>
		/// Does the specified Xml node exist?
		/// </summary>
		/// <param name="XPath">XPath expression identifying the target node</param>
		/// <returns>Success</returns>
		public bool NodeExists(string XPath)
		{
			if (XPath == null)
			{
				throw new ArgumentNullException("XPath", ERRORNULLXPATH);
			}
			// An invalid XPath expression throws XPathException rather than returning false.
			return navigator.SelectSingleNode(XPath) != null;
		}

		/// <summary>
		/// Count the child nodes of the node defined by this XPath.
		/// </summary>
		/// <param name="XPath">XPath expression identifying the target node</param>
		/// <returns>Count of children</returns>
		/// <exception cref="ArgumentException">No nodes match the path expression</exception>
		public int SubelementCount(string XPath)
		{
			if (XPath == null)
			{
				throw new ArgumentNullException("XPath", ERRORNULLXPATH);
			}
			// Else
			if (!NodeExists(XPath))
			{
				throw new ArgumentException(
					string.Format(ERRORNOMATCHES, XPath, fileName),
					"XPath");
			};
			// Else
			XPathNodeIterator iterator = navigator.Select(XPath);
			int count = 0;
			while (iterator.MoveNext())
			{
				// Sums direct element children over all matches; e.g. two matches with 3 and 2
				// child elements give 5. Text and attribute nodes are not counted.
				count += iterator.Current.SelectChildren(XPathNodeType.Element).Count;
			}
			return count;
		}

		/// <summary>
		/// Return the value of the node defined by this XPath.
		/// </summary>
		/// <param name="XPath">XPath expression identifying the target node</param>
		/// <exception cref="ArgumentException">No nodes match the path expression</exception>
		/// <returns>Actual value of matching Xml node</returns>
		public string GetValue(string XPath)
		{
			if (XPath == null)
			{
				throw new ArgumentNullException("XPath", ERRORNULLXPATH);
			}
			// Else
			if (!NodeExists(XPath))
			{
				throw new ArgumentException(
					string.Format(ERRORNOMATCHES, XPath, fileName),
					"XPath");
			};
			// Else
			return navigator.SelectSingleNode(XPath).Value;
		}

		/// <summary>
		/// Return the nodes matching this XPath.
		/// </summary>
		/// <param name="XPath">XPath expression identifying the target node</param>
		/// <returns>An XPathNodeIterator that locates nodes matching the given XPath (may be zero)</returns>
		public XPathNodeIterator Select(string XPath)
		{
			if (XPath == null)
			{
				throw new ArgumentNullException("XPath", ERRORNULLXPATH);
			}
			// Unlike GetValue, no match is not an error; the iterator is just empty.
			return navigator.Select(XPath);
		}

	}
}
