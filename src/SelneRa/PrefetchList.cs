/*
 * XML-serializable lists with an empty root namespace. PrefetchList holds bundle names, and
 * ShippedAssets holds Asset entries that pair a name with a hash string.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Security.Cryptography;
using UnityEngine;

namespace SelneRa
{
    [Serializable]
    [XmlRoot(ElementName = "PrefetchList", Namespace = "")]
    public class PrefetchList
    {
        /// <summary>
        /// Each name is serialized as a string child element of BundleNames.
        /// </summary>
        [XmlArray(ElementName = "BundleNames")]
        public List<string> Bundles;
    }

    [Serializable]
    [XmlRoot(ElementName = "ShippedAssets", Namespace = "")]
    public class ShippedAssets
    {
        [XmlArray(ElementName = "Assets")]
        public List<Asset> Assets;
    }
    public class Asset
    {
        [XmlElement(ElementName = "Name")]
        public string Name;
        [XmlElement(ElementName = "Hash")]
        public string Hash;
    }
}
