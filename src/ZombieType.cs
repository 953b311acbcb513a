/// <summary>
/// The zombie kinds in the order of GameSetup's zombie list, which ObtainZombie and ZombieKilled
/// index by; Any counts every kind.
/// </summary>
public enum ZombieType {
	Generico,
	Turist,
	Hipster,
	Mariachi,
	Pepo,
	Wrestler,
	Policeman,
	Any
}
