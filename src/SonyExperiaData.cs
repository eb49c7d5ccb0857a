/*
 * XML-serializable settings for a device-matched reward: a silhouette, item entries with a
 * category, a reward percentage, an enabled flag and device model substrings.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

public class XperiaJerseyInfo
{
    public string Item;

    [XmlElement("Category")]
    public ArticleType Type;
}

[XmlRoot("SonyExperiaData")]
public class SonyExperiaData
{
    public string Silhouette;

    [XmlElement("JerseyInfo")]
    public List<XperiaJerseyInfo> JerseyInfo = null;
    public float RewardPercentage;
    public bool Enabled;

    [XmlElement("Devices")]
    public List<string> Devices;
}
