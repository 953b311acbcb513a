/// <summary>
/// With no members, even the default value 0 has no name.
/// </summary>
public enum IAPType {
}
