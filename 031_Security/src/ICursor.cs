/// <summary>
/// Forward-only cursor contract: Advance moves to the next item and reports whether one exists,
/// GetCurrent returns that item, and Reset rewinds.
/// </summary>
internal interface ICursor
{
	bool Advance();

	object GetCurrent();

	void Reset();
}
