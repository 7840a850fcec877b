/*
 * Wraps another barcode scanner and raises its own BarcodeScanned event each time the inner
 * scanner raises one, running each forward through a LogExecutor named after the runtime type. The
 * subscription is made once, in the constructor, right after the null check.
 */
using Velrenia.BarcodeScanner;
using System;

namespace Velrenia.MyScan.Core.Barcodes
{
  /// <summary>
  /// Decorator class implementing logging for IBarcodeScanner.
  /// </summary>
  internal class LogBarcodeScanner : IBarcodeScanner
  {
    private readonly IBarcodeScanner _barcodeScanner;
    private readonly Logging.LogExecutor _logExecutor; 

    public LogBarcodeScanner(IBarcodeScanner barcodeScanner)
    {
      _barcodeScanner = barcodeScanner ?? throw new ArgumentNullException(nameof(barcodeScanner));
      _logExecutor = new Logging.LogExecutor(GetType().Name);

      _barcodeScanner.BarcodeScanned += HandleBarcodeScanned;
    }

    public event EventHandler<BarcodeScannedEventArgs> BarcodeScanned;

    private void HandleBarcodeScanned(object sender, BarcodeScannedEventArgs e)
    {
      _logExecutor.Execute(nameof(HandleBarcodeScanned), () =>
      {
        // The inner event's sender is passed on rather than this wrapper, and nothing is raised
        // when no handler is attached.
        BarcodeScanned?.Invoke(sender, e);
      });
    }
  }
}
