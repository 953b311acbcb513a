/// <summary>
/// One member, Locked, which is also the default value 0.
/// </summary>
public enum PlayerState {
	Locked
}
