// Stand-in for BLSoft.FlowConnect, the Flow instance's client library, which cannot be had here.
// It reads the instance's preferences from {url}/blade/preferences, an XML document whose child
// elements are the preferences (DBLocation, DBName, ...), as the stand-in in stubs/serve.py
// serves them.
using System;
using System.Xml.Linq;

namespace BLSoft
{
	public class FlowConnect
	{
		string m_url;

		public FlowConnect(string url)
		{
			m_url = url;
		}

		/// <summary>
		/// Fetches the instance's preferences. An instance that can't be reached gives empty
		/// preferences.
		/// </summary>
		public Preferences GetPreferences()
		{
			try
			{
				return new Preferences(XElement.Load(m_url.TrimEnd('/') + "/blade/preferences"));
			}
			catch (Exception)
			{
				return new Preferences(new XElement("Preferences"));
			}
		}
	}

	public class Preferences
	{
		XElement m_root;

		public Preferences(XElement root)
		{
			m_root = root;
		}

		/// <summary>
		/// Gives the preference's value, or an empty string when it is missing.
		/// </summary>
		public string GetValue(string name)
		{
			return (string)m_root.Element(name) ?? string.Empty;
		}
	}
}
