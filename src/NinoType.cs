/// <summary>
/// Indexes GameController's players and GameManager.Data.Ninos.
/// </summary>
public enum NinoType {
	Nino,
	Nina
}
