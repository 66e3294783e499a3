/// <summary>
/// What a locked scene offers first: the lock popup or the mini store.
/// </summary>
public enum GameSceneLockMaskType
{
	ShowLockFirst,
	ShowMiniStoreFirst,
}
