/// <summary>
/// Lets a caller free a cursor once iteration ends, as the key derivation in ResourceStrings does
/// in its finally block.
/// </summary>
internal interface ICursorRelease
{
	void Release();
}
