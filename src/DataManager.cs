using System.IO;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Keeps the whole of GameManager.Data in PlayerPrefs as XML of GameAA's public properties.
/// PlayerObject, a live scene Transform, is left out.
/// </summary>
public static class DataManager
{
	const string key = "Data";

	static XmlSerializer serializer;

	static XmlSerializer Serializer {
		get {
			if (serializer == null) {
				XmlAttributeOverrides overrides = new XmlAttributeOverrides();
				overrides.Add(typeof(GameAA), "PlayerObject", new XmlAttributes { XmlIgnore = true });
				serializer = new XmlSerializer(typeof(GameAA), overrides);
			}
			return serializer;
		}
	}

	public static void Save()
	{
		StringWriter writer = new StringWriter();
		Serializer.Serialize(writer, GameManager.Data);
		PlayerPrefs.SetString(key, writer.ToString());
	}

	public static void Load()
	{
		GameManager.Data = (GameAA)Serializer.Deserialize(new StringReader(PlayerPrefs.GetString(key)));
	}
}
