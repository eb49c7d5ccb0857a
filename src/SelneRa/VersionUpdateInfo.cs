/// <summary>
/// VersionUpdateInfo stores updatin information for one platform
/// </summary>

using System.Xml.Serialization;

namespace SelneRa
{
	public class VersionUpdateInfo
	{
	    /// <summary>
	    /// The element name is "Name" but it is read into the platform enum.
	    /// </summary>
	    [XmlElement("Name")] 
		public PlatformUtilities.Platform PlatformName;
		
	    [XmlElement("Version")] 
		public string Version;
		
	    [XmlElement("ChangeLog")] 
		public string ChangeLog;

	    /// <summary>
	    /// XmlSerializer skips this field, so a forced flag never comes from the XML and stays
	    /// false unless set in code.
	    /// </summary>
	    [XmlIgnore] 
		public bool ForceUpdate;
		
	    [XmlElement("AppUpdateURL")] 
		public string UpdateURL;
	}
}
