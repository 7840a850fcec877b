/*
 * The other half of LegacyDtoMapper's RecordMatcher: finds the scan record that an additional
 * display item belongs to.
 */
using LegacyDto = Selfscan.DTO;

namespace Velrenia.Selfscan.Legacy
{
    public static partial class LegacyDtoMapper
    {
        private sealed partial class RecordMatcher
        {
            /// <summary>
            /// An additional item belongs to the record of the scan entry that its main item came from.
            /// </summary>
            public bool MatchesRecord(LegacyDto.SnapshotRecordDTO record)
            {
                return record.Id == CurrentDisplayItem.MainItem.ScanEntry.Id;
            }
        }
    }
}
