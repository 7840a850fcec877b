/*
 * Wraps another barcode factory and sends both parse calls through a LogExecutor named after this
 * object's runtime type, returning whatever the wrapped factory returns. The constructor rejects a
 * null inner factory, so the methods forward without further checks.
 */
using Velrenia.BarcodeParser.Barcodes;
using Velrenia.MyScan.Core.Logging;
using System;

namespace Velrenia.MyScan.Core.Barcodes.Factory
{
  /// <summary>
  /// Decorator class implementing logging for IBarcodeFactory.
  /// </summary>
  internal class LogBarcodeFactory : IBarcodeFactory
  {
    private readonly IBarcodeFactory _barcodeFactory;
    private readonly LogExecutor _logExecutor;

    public LogBarcodeFactory(IBarcodeFactory barcodeFactory)
    {
      _barcodeFactory = barcodeFactory ?? throw new ArgumentNullException(nameof(barcodeFactory));
      _logExecutor = new LogExecutor(GetType().Name);
    }

    public Barcode CreateParsedBarcode(string barcodeString)
    {
      return _logExecutor.Execute(nameof(CreateParsedBarcode), () =>
      {
        return _barcodeFactory.CreateParsedBarcode(barcodeString);
      });
    }

    public bool TryCreateParsedBarcode<T>(string barcodeString, out T barcode) where T : Barcode
    {
      // The inner method group and the input are handed to the executor, which calls it and passes
      // the parsed value back through barcode.
      return _logExecutor.Execute<string, T>(nameof(TryCreateParsedBarcode), _barcodeFactory.TryCreateParsedBarcode<T>, barcodeString, out barcode);
    }
  }
}
