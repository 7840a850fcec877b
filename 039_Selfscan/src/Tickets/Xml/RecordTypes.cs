namespace Selfscan.Tickets.Xml
{
  /// <summary>Defines the types of records included in a POS file.</summary>
  public enum RecordTypes
  {
    /// <summary>Header record identifies the start of a POS file.</summary>
    HEADER,
    /// <summary>Data records that contain the details of a transaction</summary>
    ROW,
    /// <summary>A footer record which identifies the end of a POS file</summary>
    FOOTER
  }
}
