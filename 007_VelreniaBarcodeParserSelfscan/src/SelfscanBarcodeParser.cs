using System;
using System.Collections.Generic;
using Velrenia.BarcodeParser.Barcodes;
using Velrenia.Logging;
using Velrenia.Selfscan.Barcodes;

namespace Velrenia.BarcodeParser.Selfscan
{
    /// <summary>
    /// Парсер штрих-кодов.
    /// </summary>
    internal class SelfscanBarcodeParser : IBarcodeParser
    {
        private readonly Dictionary<Type, Func<BarcodeData, Velrenia.Selfscan.Barcodes.Barcode, Velrenia.BarcodeParser.Barcodes.Barcode>> _createBarcodeHandlers;
        private readonly Velrenia.Selfscan.Barcodes.IBarcodeParser _selfscanBarcodeParser;
        private readonly ILogWriter _logWriter;
        private readonly Func<BarcodeData, Velrenia.Selfscan.Barcodes.Barcode, Velrenia.BarcodeParser.Barcodes.Barcode> _createItemBarcodeHandler;

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="barcodeParser">Обёртка библиотеки Velrenia.Selfscan.Barcodes, формирующая штрих-коды Честного знака.</param>
        /// <param name="logWriter">Журнал событий приложения.</param>
        /// <param name="createBarcodeHandlers">
        /// Обработчики создания заданных штрих-кодов. Если создаваемый тип Velrenia.Selfscan.Barcodes.GoodBarcode определён как
        /// ключ, то будет вызван обработчик для этого значения, иначе - обработчик по умолчанию.
        /// </param>
        /// <param name="defaultBarcodeHandler">Создаёт объект штрих-кода по умолчанию.</param>
         internal SelfscanBarcodeParser(
            Velrenia.Selfscan.Barcodes.IBarcodeParser barcodeParser,
            ILogWriter logWriter,
            Dictionary<Type, Func<BarcodeData, Velrenia.Selfscan.Barcodes.Barcode, Velrenia.BarcodeParser.Barcodes.Barcode>> createBarcodeHandlers,
            Func<BarcodeData, Velrenia.Selfscan.Barcodes.Barcode, Velrenia.BarcodeParser.Barcodes.Barcode> defaultBarcodeHandler)
        {
            _selfscanBarcodeParser = barcodeParser ?? throw new ArgumentNullException(nameof(barcodeParser));
            _logWriter = logWriter ?? throw new ArgumentNullException(nameof(logWriter));
            _createBarcodeHandlers = createBarcodeHandlers ?? throw new ArgumentNullException(nameof(createBarcodeHandlers));
            _createItemBarcodeHandler = defaultBarcodeHandler ?? throw new ArgumentNullException(nameof(defaultBarcodeHandler));
        }

        /// <summary>
        /// Обрабатывает входящую строку и возвращает указатель на объект, заполненный производными от входящей строки значениями.
        /// </summary>
        /// <param name="barcodeData">Данные об отсканированном штрихкоде.</param>
        /// <returns>Обработанный штрихкод.</returns>
        public Velrenia.BarcodeParser.Barcodes.Barcode Parse(BarcodeData barcodeData)
        {
            Velrenia.BarcodeParser.Barcodes.Barcode barcode;
            if (_selfscanBarcodeParser.TryParse(barcodeData.BarcodeString, out Velrenia.Selfscan.Barcodes.Barcode selfscanBarcode))
            {
                if (_createBarcodeHandlers.TryGetValue(selfscanBarcode.GetType(), out var createBarcodeHandler))
                {
                    barcode = createBarcodeHandler(barcodeData, selfscanBarcode);
                }
                else
                {
                    barcode = _createItemBarcodeHandler(barcodeData, selfscanBarcode);
                }
            }
            else
            {
                barcode = _createItemBarcodeHandler(barcodeData, null);
            }

            _logWriter.Write(
                $"Barcode parsed: AIM barcode - {barcode.AimString}; " +
                $"Original string - {barcode.OriginalString}; " +
                $"Barcode string - {barcode.BarcodeString}",
                LogLevel.Info);

            return barcode;
        }
    }
}
