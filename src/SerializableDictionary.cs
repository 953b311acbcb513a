/*
 * Lets XmlSerializer handle a Dictionary by writing each entry as an item element with key and
 * value children, each serialized by an XmlSerializer built for its type. ReadXml expects exactly
 * that layout back and adds the entries to this instance.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

/// <summary>
/// Serializable for Dictionary
/// </summary>
[XmlRootAttribute("dictionary")]
public class SerializableDictionary<TKey, TValue>
: Dictionary<TKey, TValue>, IXmlSerializable
{
    #region Methods.

    /// <summary>Gets the schema.</summary>
    /// <returns>The schema.</returns>
    public XmlSchema GetSchema()
    {
        return null;
    }

    /// <summary>Reads the xml.</summary>
    public void ReadXml(XmlReader reader)
    {
        var keySerializer = new XmlSerializer(typeof(TKey));
        var valueSerializer = new XmlSerializer(typeof(TValue));

        // Captured before Read moves past the start tag; a self-closing element has no end tag, so
        // returning early skips the final ReadEndElement.
        var wasEmpty = reader.IsEmptyElement;
        reader.Read();
	#pragma warning disable			
        if (wasEmpty)
            return;

        while (reader.NodeType != XmlNodeType.EndElement)
        {
            reader.ReadStartElement("item");

            reader.ReadStartElement("key");
            var key = (TKey)keySerializer.Deserialize(reader);
            reader.ReadEndElement();

            reader.ReadStartElement("value");
            var value = (TValue)valueSerializer.Deserialize(reader);
            reader.ReadEndElement();

            // Add throws on a duplicate key, and existing entries are kept rather than cleared
            // first.
            Add(key, value);

            reader.ReadEndElement();
            // Skips whitespace so the loop test sees the next item or the wrapper's end tag.
            reader.MoveToContent();
        }
	#pragma warning restore
        // Consumes the wrapper's end tag in the non-empty case.
        reader.ReadEndElement();
	}

    /// <summary>Writes the xml.</summary>
    public void WriteXml(XmlWriter writer)
    {
        var keySerializer = new XmlSerializer(typeof(TKey));
        var valueSerializer = new XmlSerializer(typeof(TValue));

        foreach (var key in Keys)
        {
            writer.WriteStartElement("item");

            writer.WriteStartElement("key");
            keySerializer.Serialize(writer, key);
            writer.WriteEndElement();

            writer.WriteStartElement("value");
            var value = this[key];
            valueSerializer.Serialize(writer, value);
            writer.WriteEndElement();

            writer.WriteEndElement();
        }
    }

    #endregion
}
