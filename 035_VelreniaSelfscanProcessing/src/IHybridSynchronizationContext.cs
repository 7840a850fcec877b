/*
 * Flag shared with the hybrid processor marking whether synchronization is needed.
 */
namespace Velrenia.Selfscan.Processing
{
	public interface IHybridSynchronizationContext
	{
		bool IsSyncronizationNeeded { get; set; }
	}
}
