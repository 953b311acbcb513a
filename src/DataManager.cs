using System.IO;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Keeps the whole of GameManager.Data in PlayerPrefs as XML of GameAA's public properties.
/// PlayerObject, a live scene Transform, is left out. Until GameSetup has set the data up or
/// loaded it (it has no challenges yet), Save keeps the stored data: the splash saves before the
/// menu's GameSetup runs.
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
		if (GameManager.Data.Challenges.Count == 0) return;
		StringWriter writer = new StringWriter();
		Serializer.Serialize(writer, GameManager.Data);
		PlayerPrefs.SetString(key, writer.ToString());
	}

	public static void Load()
	{
		GameManager.Data = (GameAA)Serializer.Deserialize(new StringReader(PlayerPrefs.GetString(key)));
	}
}
