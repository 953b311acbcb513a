/// <summary>
/// Names six challenge kinds, valued 0 (TotalLane) to 5 (PosLane).
/// </summary>
public enum ChallengeType {
	TotalLane,
	SafeLane,
	CarLane,
	CollectedCoins,
	KilledZombies,
	PosLane
}
