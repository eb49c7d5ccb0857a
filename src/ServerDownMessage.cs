/*
 * Maps a ServerDownMessage XML document to plain string fields for product name, locale, title,
 * text and time format. Each field is read from its same-named element, with no processing here.
 */
using System;

[Serializable]
[System.Xml.Serialization.XmlRootAttribute("ServerDownMessage")]
public class ServerDownMessage
{
    [System.Xml.Serialization.XmlElementAttribute("ProductName")]
    public string ProductName;

    [System.Xml.Serialization.XmlElementAttribute("Locale")]
    public string Locale;

    [System.Xml.Serialization.XmlElementAttribute("Title")]
    public string Title;
            
    [System.Xml.Serialization.XmlElementAttribute("Text")]
    public string Text;
   
    [System.Xml.Serialization.XmlElementAttribute("TimeFormat")]
    public string TimeFormat;
}
