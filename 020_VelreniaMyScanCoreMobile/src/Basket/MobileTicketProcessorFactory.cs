/*
 * Creates self-scan engine ticket processors. All of them target the URI given at construction and
 * share one cookie container and one rest client service.
 */
using Velrenia.Logging;
using Velrenia.Rest;
using Velrenia.Selfscan.Processing;
using Velrenia.MyScan.Core.Mobile.Settings;
using Velrenia.MyScan.Core.Selfscan;
using Velrenia.MyScan.Core.Selfscan.BusinessServer;
using System;
using System.Net;
using Velrenia.MyScan.Core.Settings;
using Velrenia.MyScan.Core.Selfscan.Baskets;

namespace Velrenia.MyScan.Core.Mobile.Basket
{
	internal class MobileTicketProcessorFactory : ITicketProcessorFactory
	{
		private readonly Uri _selfscanEngineUri;
		private readonly ILogWriter _logWriter;
		private readonly CookieContainer _cookieContainer;
		private readonly IRestClientService _restClientService;

		public MobileTicketProcessorFactory(string serverUri, ILogWriter logWriter, CookieContainer cookieContainer,IRestClientService restClientService)
		{
			_logWriter = logWriter ?? throw new ArgumentNullException(nameof(logWriter));

			// Empty as well as null URIs raise ArgumentNullException. A malformed URI fails below
			// in the Uri constructor with UriFormatException.
			if (string.IsNullOrEmpty(serverUri))
			{
				throw new ArgumentNullException(nameof(serverUri));
			}

			_cookieContainer = cookieContainer ?? throw new ArgumentNullException(nameof(cookieContainer));
			_restClientService = restClientService ?? throw new ArgumentNullException(nameof(restClientService));

			_selfscanEngineUri = new Uri(serverUri);
		}

		public ITicketProcessor Create(string storeId, string customerNumber, string preferredLanguage, BaseSettings settings)
		{
			// A fresh rest client is built for each processor from the passed settings, the shared
			// cookie container and the log writer.
			var restClient = _restClientService.CreateRestClient(settings, _logWriter, _cookieContainer);
			return SelfscanEngineProcessorFactory.Create(_selfscanEngineUri, restClient, _logWriter);
		}
	}
}
