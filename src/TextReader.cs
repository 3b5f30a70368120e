using System.Xml;

using UnityEngine;

namespace OBRETIX
{
    /// <summary>
    /// Reads the labels from the TextAsset "Text" (Resources/Text.xml), loaded once.
    /// </summary>
    public static class TextReader
    {
        private static XmlElement root;

        /// <summary>
        /// Path is an XPath below the root element, e.g. "Notice/General/Yes" or
        /// "ItemContent/Asset/Title/Item[1]".
        /// </summary>
        public static string GetString(string path)
        {
            if (root == null)
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(Resources.Load<TextAsset>("Text").text);
                root = doc.DocumentElement;
            }

            return root.SelectSingleNode(path).InnerText;
        }
    }
}
