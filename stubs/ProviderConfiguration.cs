// Stand-in for the DotNetNuke host's provider settings: the section dotnetnuke/<type> of the application's config file.
using System.Collections;
using System.Collections.Specialized;
using System.Configuration;
using System.Xml;

namespace DotNetNuke.Framework.Providers
{
	public class ProviderConfiguration : IConfigurationSectionHandler
	{
		public string DefaultProvider;
		public Hashtable Providers = new Hashtable();

		public static ProviderConfiguration GetProviderConfiguration(string strProvider)
		{
			return (ProviderConfiguration)ConfigurationManager.GetSection("dotnetnuke/" + strProvider);
		}

		public object Create(object parent, object context, XmlNode node)
		{
			ProviderConfiguration configuration = new ProviderConfiguration { DefaultProvider = node.Attributes["defaultProvider"].Value };
			foreach (XmlNode provider in node.SelectNodes("providers/add"))
			{
				configuration.Providers.Add(provider.Attributes["name"].Value, new Provider(provider));
			}
			return configuration;
		}
	}

	public class Provider
	{
		public NameValueCollection Attributes = new NameValueCollection();

		/// <summary>
		/// Name and type stay in Attributes here; DotNetNuke moves them to Name and Type.
		/// </summary>
		public Provider(XmlNode node)
		{
			foreach (XmlAttribute attribute in node.Attributes)
			{
				Attributes.Add(attribute.Name, attribute.Value);
			}
		}
	}
}
