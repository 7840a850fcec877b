using System;
using System.Collections.Generic;
using Velrenia.BarcodeParser.Barcodes;
using Velrenia.Logging;
using Velrenia.Selfscan.Barcodes;

namespace Velrenia.BarcodeParser.Selfscan
{
    /// <summary>
    /// Фабрика парсеров штрих-кодов.
    /// </summary>
    public static class BarcodeParserFactory
    {
        /// <summary>
        /// Возвращает парсер штрих-кодов.
        /// </summary>
        /// <param name="barcodeParser">Обёртка библиотеки Velrenia.Selfscan.Barcodes, формирующая штрих-коды Честного знака.</param>
        /// <param name="logWriter">Журнал событий приложения.</param>
        /// <param name="createBarcodeHandlers">
        /// Обработчики создания заданных штрих-кодов. Если создаваемый тип Velrenia.Selfscan.Barcodes.GoodBarcode определён как
        /// ключ, то будет вызван обработчик для этого значения, иначе - обработчик по умолчанию.
        /// </param>
        /// <param name="defaultBarcodeHandler">Создаёт объект штрих-кода по умолчанию.</param>
        /// <returns>Парсер штрихкодов.</returns>
        public static IBarcodeParser Create(
            Velrenia.Selfscan.Barcodes.IBarcodeParser barcodeParser,
            ILogWriter logWriter,
            Dictionary<Type, Func<BarcodeData, Velrenia.Selfscan.Barcodes.Barcode, Velrenia.BarcodeParser.Barcodes.Barcode>> createBarcodeHandlers,
            Func<BarcodeData, Velrenia.Selfscan.Barcodes.Barcode, Velrenia.BarcodeParser.Barcodes.Barcode> defaultBarcodeHandler)
        {
            if (barcodeParser == null)
            {
                throw new ArgumentNullException(nameof(barcodeParser));
            }
            if (logWriter == null)
            {
                throw new ArgumentNullException(nameof(logWriter));
            }
            if (createBarcodeHandlers == null)
            {
                throw new ArgumentNullException(nameof(createBarcodeHandlers));
            }
            if (defaultBarcodeHandler == null)
            {
                throw new ArgumentNullException(nameof(defaultBarcodeHandler));
            }

            return new SelfscanBarcodeParser(
                barcodeParser,
                logWriter,
                createBarcodeHandlers,
                defaultBarcodeHandler);
        }
    }
}
