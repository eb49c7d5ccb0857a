/*
 * Maps one stage's XML record onto public fields for XmlSerializer, linking it to the stage that
 * follows.
 */
using System.Xml.Serialization;

namespace SelneRa {
    public class StageData
    {
        [XmlElement("Stage")]
        public Stage stage;

        [XmlElement("DisplayName")]
        public string _DisplayName;

        [XmlElement("RequiredBalls")]
        public int RequiredBalls;

        [XmlElement("SoftCost")]
        public int softCost;

        [XmlElement("HardCost")]
        public int hardCost;

        [XmlElement("AssetPath")]
        public string _AssetPath;

        /// <summary>
        /// Each XmlElement name sets the XML tag, so underscored fields still read plain tags.
        /// </summary>
        [XmlElement("NextStage")]
        public Stage _NextStage;
    }
}
