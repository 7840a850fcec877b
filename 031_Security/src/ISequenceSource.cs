/// <summary>
/// Supplies an ICursor for walking a sequence, so the source and its cursors stay separate roles.
/// </summary>
internal interface ISequenceSource
{
	ICursor GetCursor();
}
