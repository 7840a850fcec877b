/*
 * Turns ticket operations into REST calls to the shopping-trip server and maps the JSON replies
 * back into TicketData. Create, Get and Synchronize receive whole tickets. Insert, RemoveAt and
 * quantity changes send the ticket id and version, and the reply is a delta that is applied to the
 * TicketDTO held in the previous TicketData's State. Every request runs under one lock through a
 * private helper that logs exceptions and reports Unavailable. The server's ticket interface
 * version is cached and decides which server operations Get and ModifyQuantity use; it is learned
 * from start-trip replies, ticket-result replies or GetInformation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velrenia.DTO;
using Velrenia.Logging;
using Velrenia.Rest;
using Velrenia.Selfscan;
using Velrenia.Selfscan.Attributes;
using Velrenia.Selfscan.DTO;
using Velrenia.ShoppingTripInfo.DTO;
using Rest.Interface;

namespace Velrenia.Selfscan.Processing
{
	/// <summary>
	/// Talks to the server directly and has no retry of its own; callers get the out-of-sync retry
	/// only through the SynchronizingTicketProcessor that the factory wraps around it.
	/// </summary>
	internal class SelfscanEngineProcessor : ITicketProcessor
	{
		/// <summary>
		/// Attribute name and value appended to every ticket read through a TicketResultDTO, so
		/// tickets from those endpoints carry a trip status like the ones from
		/// GetShoppingTripDataByTicketIdAnyStatus.
		/// </summary>
		private const string _shoppingTripStatusAttributeName = "ShoppingTripStatus";
		private const string _shoppingStripStatusTripStarted = "TripStarted";
		
		/// <summary>
		/// Serialises every REST execution on this instance, GetInformation included, so at most
		/// one request from it is in flight at a time.
		/// </summary>
		private readonly object _lock = new object();
		private readonly IRestClient _client;
		/// <summary>
		/// Cached server ticket interface version; 0 means not yet known, and only positive values
		/// ever replace it.
		/// </summary>
		private int _ticketTripInterfaceVersion;

		private readonly ILogWriter _logWriter;
		private readonly Uri _uri;

		public SelfscanEngineProcessor(Uri uri, IRestClient restClient, ILogWriter logWriter)
		{
			_uri = uri ?? throw new ArgumentNullException(nameof(uri));
			_client = restClient ?? throw new ArgumentNullException(nameof(restClient));
			// The log writer may be null; every write uses ?. so logging is then skipped.
			_logWriter = logWriter;
		}

		/// <summary>
		/// Starts a trip, moving any Origin attribute out of the metadata into the start request;
		/// any non-Ok result gives after as null.
		/// </summary>
		public TicketResult Create(TicketMetaData ticketMetaData, out TicketData after)
		{
			var request = new RestRequest((_uri.AbsoluteUri + "/TripStart"), Method.POST)
			{
				Content = GetShoppingTripStartData(ticketMetaData)
			};

			var result = ProcessStartTripRequest(request, out var ticketDto);

			if (result != TicketResult.Success)
			{
				after = null;
				return result;
			}

			after = TicketDtoMapper.DeserializeResponseData(ticketDto, ticketDto);

			return result;
		}

		public TicketResult Get(string id, out TicketData after)
		{
			after = null;
			// The version decides the endpoint, so it is fetched first while still 0. Example: a
			// cached 2 uses GetShoppingTripDataByTicketIdAnyStatus, while 1, or 0 after a failed
			// GetInformation, falls back to GetTicket.
			CheckSetTicketInterfaceVersion();

			TicketResult ticketGetResult;
			if(_ticketTripInterfaceVersion >= Constants.MinimalVersionForGetActiveTicket)
			{
				var request = CreateGetRestRequest(id, "GetShoppingTripDataByTicketIdAnyStatus");
				ticketGetResult = ProcessShoppingTripDataRequest(request, out var ticketDto);
				if(ticketGetResult == TicketResult.Success)
				{
					after = TicketDtoMapper.DeserializeResponseData(ticketDto, ticketDto);
				}
			}
			else
			{
				var request = CreateGetRestRequest(id, "GetTicket");
				ticketGetResult = ProcessTicketResultRequest(request, out var ticketDto);
				if (ticketGetResult == TicketResult.Success)
				{
					after = TicketDtoMapper.DeserializeResponseData(ticketDto, ticketDto);
				}
			}
			
			return ticketGetResult;
		}

		private void CheckSetTicketInterfaceVersion()
		{
			if (_ticketTripInterfaceVersion == 0)
			{
				// If GetInformation fails it returns an empty DTO; unless that holds a positive
				// version, the cache stays 0 and the next Get asks again.
				var engineDto = GetInformation();
				SetTicketInterfaceVersion(engineDto.TicketTripInterfaceVersion);
			}
		}

		private SelfscanEngine.Dto.SelfscanEngineDto GetInformation()
		{
			var request = new RestRequest($"{_uri.AbsoluteUri}/GetInformation", Method.GET);
			lock (_lock)
			{
				try
				{
					request.Accept = Constants.ApplicationJson;
					var response = _client.Execute<SelfscanEngine.Dto.SelfscanEngineDto>(request);
					if (response.Success)
						return response.Data;
				}
				catch (Exception exception)
				{
					// Failures are logged, not thrown, and the caller only sees the default DTO.
					_logWriter?.Write($"Exception processing rest request: {exception}", LogLevel.Critical);
				}

				return new SelfscanEngine.Dto.SelfscanEngineDto();
			}
		}

		public TicketResponse Insert(TicketData before, int index, ScanEntry insert, out TicketData after)
		{
			var serialized = TicketDtoMapper.CreateScanEntryDTO(insert);
			// Id, version and index go as parameters and the entry as body; the reply's result is
			// passed back unchanged, so the wrapper can react to OutOfSync.
			var request = new RestRequest((_uri.AbsoluteUri + "/InsertDelta"), Method.POST);
			request.AddParameter("ticketId", before.Id);
			request.AddParameter("ticketVersion", before.Version);
			request.AddParameter("index", index);
			request.Content = serialized;
		
			var response = ProcessTicketResponseRequest(request, out var ticketDto);

			if (response.Result != TicketResult.Success)
			{
				// On any failure, after is the unchanged input ticket rather than null.
				after = before;
				return response;
			}

			// The reply holds only a delta, which is merged into the TicketDTO kept in
			// before.State; if State holds another type, the as-cast passes null.
			var ticket = DtoMapper.ApplyDelta((before.State as TicketDTO), ticketDto);
			after = TicketDtoMapper.DeserializeResponseData(ticket, ticket);

			return response;
		}

		/// <summary>
		/// Shared by Insert, PriceCheck and the new-style quantity change. A transport failure
		/// gives Unavailable with no entry; a non-Ok mapped result is returned as mapped, with
		/// after set to null.
		/// </summary>
		private TicketResponse ProcessTicketResponseRequest(RestRequest request, out TicketDTO after)
		{
			lock (_lock)
			{
				try
				{
					request.Accept = Constants.ApplicationJson;
					var response = _client.Execute<TicketResponseDTO>(request);
					if (!response.Success)
					{
						after = null;
						return new TicketResponse(TicketResult.ServiceUnavailable, null);
					}

					var result = TicketDtoMapper.CreateTicketResponse(response.Data, out after);
					if (result.Result != TicketResult.Success)
					{
						after = null;
						return result;
					}

					return result;
				}
				catch (Exception exception)
				{
					after = null;
					_logWriter?.Write($"Exception processing rest request: {exception}", LogLevel.Critical);
				}

				return new TicketResponse(TicketResult.ServiceUnavailable, null);
			}
		}
		
		public TicketResult RemoveAt(TicketData before, int index, out TicketData after)
		{
			var request = new RestRequest((_uri.AbsoluteUri + "/RemoveAtDelta"), Method.POST);
			request.AddParameter("ticketId", before.Id);
			request.AddParameter("ticketVersion", before.Version);
			request.AddParameter("index", index);

			// This goes through the TicketResultDTO path, so the returned delta ticket also gets
			// the ShoppingTripStatus attribute before ApplyDelta.
			var result = ProcessTicketResultRequest(request, out var ticketDto);

			if (result != TicketResult.Success)
			{
				after = before;
				return result;
			}

			var ticket = DtoMapper.ApplyDelta((before.State as TicketDTO), ticketDto);
			after = TicketDtoMapper.DeserializeResponseData(ticket, ticket);

			return result;
		}

		/// <summary>
		/// Only the ticket id is sent, with no version. priceCheck is built from the reply alone,
		/// and before is used only for its id.
		/// </summary>
		public TicketResponse PriceCheck(TicketData before, ScanEntry check, out TicketData priceCheck)
		{
			var serialized = TicketDtoMapper.CreateScanEntryDTO(check);
			var request = new RestRequest((_uri.AbsoluteUri + "/PriceCheck"), Method.POST);
			request.AddParameter("ticketId", before.Id);
			request.Content = serialized;
			var response = ProcessTicketResponseRequest(request, out var ticketResponseDTO);

			if (response.Result != TicketResult.Success)
			{
				priceCheck = null;
				return response;
			}

			priceCheck = TicketDtoMapper.DeserializeResponseData(ticketResponseDTO, ticketResponseDTO);

			return response;
		}

		/// <summary>
		/// Uploads the client's whole ticket and takes the server's reply as the new ticket; on
		/// failure after is null, unlike in the delta operations.
		/// </summary>
		public TicketResult Synchronize(TicketData before, out TicketData after)
		{
			var ticketDTO = TicketDtoMapper.SerializeRequestData(before);
			var request = new RestRequest((_uri.AbsoluteUri + "/Synchronize"), Method.POST)
			{
				Content = ticketDTO
			};

			var result = ProcessTicketResultRequest(request, out var ticketResultDTO);

			if (result != TicketResult.Success)
			{
				after = null;
				return result;
			}

			after = TicketDtoMapper.DeserializeResponseData(ticketResultDTO, ticketResultDTO);

			return result;
		}

		public byte[] SerializeState(TicketMetaData ticketMetaData, object state)
		{
			return new byte[0];
		}

		public object DeserializeState(TicketMetaData ticketMetaData, byte[] stateData)
		{
			return null;
		}

		private RestRequest CreateGetRestRequest(string id, string operation)
		{
			var request = new RestRequest($"{_uri.AbsoluteUri}/{operation}", Method.GET);
			request.AddParameter("ticketId", id);

			return request;
		}

		/// <summary>
		/// Example: metadata with an Origin attribute becomes a start request whose Origin is that
		/// value and whose attributes lack it. Without one, Origin stays null and the attributes
		/// are sent unchanged. The lookup on the DTO ignores case.
		/// </summary>
		private ShoppingTripStartDataDTO GetShoppingTripStartData(TicketMetaData ticketMetaData)
		{
			string origin = null;
			var metaDataDto = TicketDtoMapper.CreateShoppingTripDto(ticketMetaData);

			if (ticketMetaData.Attributes.Contains(AttributeNames.Origin))
			{
				var attributes = metaDataDto.Attributes.ToList();
				var originAttribute = attributes.FirstOrDefault(attr => string.Equals(attr.Name, AttributeNames.Origin, StringComparison.OrdinalIgnoreCase));
				if (originAttribute != null)
				{
					origin = originAttribute.Value;
					attributes.Remove(originAttribute);
					metaDataDto.Attributes = attributes.ToArray();
				}
			}

			return new ShoppingTripStartDataDTO
			{
				Origin = origin,
				TicketMetaData = metaDataDto
			};
		}

		/// <summary>
		/// Values that don't parse to ShoppingTripStartResult map to Unkown, which
		/// ProcessStartTripRequest turns into Unavailable.
		/// </summary>
		private ShoppingTripStartResult GetShoppingTripStartResult(string value)
		{
			if (!Enum.TryParse(value, out ShoppingTripStartResult result))
				return ShoppingTripStartResult.Unkown;

			return result;
		}

		private TicketResult ProcessStartTripRequest(RestRequest request, out TicketDTO after)
		{
			after = null;
			lock (_lock)
			{
				try
				{
					request.Accept = Constants.ApplicationJson;
					var response = _client.Execute<ShoppingTripStartResultDTO>(request);
					if (!response.Success)
					{
						return TicketResult.ServiceUnavailable;
					}

					var responseData = response.Data;
					var shoppingTripStartResult = GetShoppingTripStartResult(responseData.Result);
					// The start reply also carries the interface version, so after a Create the
					// first Get needs no GetInformation call.
					SetTicketInterfaceVersion(responseData.TicketResult.TicketInterfaceVersion);

					TicketResult result;
					switch (shoppingTripStartResult)
					{
						// A trip already in progress is treated like a fresh start: the ticket in
						// the reply is mapped and returned the same way.
						case ShoppingTripStartResult.Success:
						case ShoppingTripStartResult.RejectedAlreadyTripInProgress:
							result = TicketDtoMapper.CreateTicketResult(responseData.TicketResult, out after);
							SetTicketTransferIdAsAttribute(responseData, after);
							break;
						// These outcomes and any unknown value give Unavailable without a ticket.
						case ShoppingTripStartResult.Unkown:
						case ShoppingTripStartResult.TripAlreadyEnded:
						case ShoppingTripStartResult.PoAndLaneNotMatch:
							result = TicketResult.ServiceUnavailable;
							break;
						default:
							result = TicketResult.ServiceUnavailable;
							break;
					}

					if (result != TicketResult.Success)
					{
						after = null;
						return result;
					}

					return result;
				}
				catch (Exception exception)
				{
					after = null;
					_logWriter?.Write($"Exception processing rest request: {exception}", LogLevel.Critical);
				}

				return TicketResult.ServiceUnavailable;
			}
		}

		/// <summary>
		/// Reads the transfer id through a null-safe chain and appends it as a TicketTransferId
		/// attribute; a missing or empty id leaves the attributes untouched.
		/// </summary>
		private void SetTicketTransferIdAsAttribute(ShoppingTripStartResultDTO shoppingTripStartResultDTO, TicketDTO after)
		{
			var ticketTransferId = shoppingTripStartResultDTO.ShoppingTripResult?.ShoppingTripInfo?.TripStartProperties?.TicketTransferId;
			if (!String.IsNullOrEmpty(ticketTransferId))
			{
				var newAttributes = after.Attributes.ToList();
				newAttributes.Add(new AttributeDTO
				{
					Name = AttributeNames.TicketTransferId,
					Value = ticketTransferId
				});

				after.Attributes = newAttributes.ToArray();
			}
		}

		/// <summary>
		/// Used by Get on older servers, by RemoveAt and by Synchronize. Each successful reply
		/// updates the cached version and gets the TripStarted status appended before mapping.
		/// </summary>
		private TicketResult ProcessTicketResultRequest(RestRequest request, out TicketDTO after)
		{
			lock (_lock)
			{
				try
				{
					request.Accept = Constants.ApplicationJson;
					var response = _client.Execute<TicketResultDTO>(request);
					if (!response.Success)
					{
						after = null;
						return TicketResult.ServiceUnavailable;
					}

					SetTicketInterfaceVersion(response.Data.TicketInterfaceVersion);
					if (response.Data.Ticket != null)
						response.Data.Ticket.Attributes = GetTicketAttributesForTicketInterfaceVersionLowerThanMinimalVersionForGetActiveTicket(response);

					var result = TicketDtoMapper.CreateTicketResult(response.Data, out after);
					if (result != TicketResult.Success)
					{
						after = null;
						return result;
					}

					return result;
				}
				catch (Exception exception)
				{
					after = null;
					_logWriter?.Write($"Exception processing rest request: {exception}", LogLevel.Critical);
				}

				return TicketResult.ServiceUnavailable;
			}
		}

		/// <summary>
		/// Copies any existing attributes, tolerating a null ticket or a null list, and appends
		/// ShoppingTripStatus=TripStarted. Example: two attributes in, three out.
		/// </summary>
		private AttributeDTO[] GetTicketAttributesForTicketInterfaceVersionLowerThanMinimalVersionForGetActiveTicket(IRestResponse<TicketResultDTO> response)
		{
			var attributes = new List<AttributeDTO>();
			if (response.Data.Ticket != null && response.Data.Ticket.Attributes != null)
			{
				attributes = response.Data.Ticket.Attributes.ToList();
			}

			attributes.Add(new AttributeDTO {Name = _shoppingTripStatusAttributeName, Value = _shoppingStripStatusTripStarted});

			return attributes.ToArray();
		}
		
		/// <summary>
		/// Handles the shopping-trip data reply used from interface version 2. A failed call whose
		/// raw body contains TicketNotFound becomes TicketNotFound; any other failure is
		/// Unavailable. This path never updates the cached version.
		/// </summary>
		private TicketResult ProcessShoppingTripDataRequest(RestRequest request, out TicketDTO after)
		{
			lock (_lock)
			{
				try
				{
					request.Accept = Constants.ApplicationJson;
					var response = _client.Execute<ShoppingTripDataDTO>(request);
					if (!response.Success)
					{
						if (response.RawContent.ToString().Contains("TicketNotFound"))
						{
							after = null;
							return TicketResult.TicketNotFound;
						}
						after = null;
						return TicketResult.ServiceUnavailable;
					}

					// Success always gives Ok, because the ticket is taken straight from the reply
					// without the result mapping the other paths use.
					after = response.Data.Ticket;
					AddShoppingTripStatusAttribute(after, response);
					return TicketResult.Success;
				}
				catch (Exception exception)
				{
					after = null;
					_logWriter?.Write($"Exception processing rest request: {exception}", LogLevel.Critical);
				}

				return TicketResult.ServiceUnavailable;
			}
		}

		/// <summary>
		/// Appends the status the server reported, which may be null, to the ticket's attributes; a
		/// null list is replaced by a new one.
		/// </summary>
		private void AddShoppingTripStatusAttribute(TicketDTO after, IRestResponse<ShoppingTripDataDTO> response)
		{
			var attributes = new List<AttributeDTO>();
			if (after.Attributes != null)
			{
				attributes = after.Attributes.ToList();
			}

			attributes.Add(new AttributeDTO {Name = _shoppingTripStatusAttributeName, Value = response.Data.ShoppingTripStatus});
			after.Attributes = attributes.ToArray();
			
			_logWriter?.Write($"GetShoppingTripDataByTicketIdAnyStatus ticket's attributes number is {attributes.Count}", LogLevel.Debug);
		}

		/// <summary>
		/// Zero or negative values are ignored, so a reply without a version can't reset a known
		/// one. Example: cached 2 and reply 0 leave 2.
		/// </summary>
		private void SetTicketInterfaceVersion(int ticketInterfaceVersion)
		{
			if (ticketInterfaceVersion > 0)
			{
				_ticketTripInterfaceVersion = ticketInterfaceVersion;
			}
		}

		/// <summary>
		/// Version 1 or later uses the server's ModifyQuantityDelta. Version 0, including a version
		/// never learned, falls back to removing and inserting entries. Unlike Get, no version
		/// lookup is made here.
		/// </summary>
		public TicketResponse ModifyQuantity(TicketData before, int index, int quantity, out TicketData after)
		{
			TicketResponse result;
			if (_ticketTripInterfaceVersion >= Constants.MinimalVersionForModifyQuantity)
			{
				result = UpdateQuantityNewStyle(before, index, quantity, out after);
			}
			else
			{
				result = UpdateQuantityOldStyle(before, index, quantity, out after);
			}

			return result;
		}

		private TicketResponse UpdateQuantityNewStyle(TicketData before, int index, int quantity, out TicketData after)
		{
			var request = new RestRequest((_uri.AbsoluteUri + "/ModifyQuantityDelta"), Method.POST);
			request.AddParameter("ticketId", before.Id);
			request.AddParameter("ticketVersion", before.Version);
			request.AddParameter("index", index);
			request.AddParameter("quantity", quantity);

			var response = ProcessTicketResponseRequest(request, out var ticketDto);

			if (response.Result != TicketResult.Success)
			{
				after = before;
				return response;
			}

			var ticket = DtoMapper.ApplyDelta((before.State as TicketDTO), ticketDto);
			after = TicketDtoMapper.DeserializeResponseData(ticket, ticket);

			return response;
		}

		/// <summary>
		/// Emulates a quantity change with RemoveAt and Insert on this instance, so an OutOfSync
		/// from either step is returned to the caller unchanged.
		/// </summary>
		private TicketResponse UpdateQuantityOldStyle(TicketData before, int index, int quantity, out TicketData after)
		{
			TicketResponse response;
			// Negative quantities are refused locally with LineItemNotFound, without a server
			// call.
			if (quantity < 0)
			{
				after = before;
				response = new TicketResponse(TicketResult.ItemNotFound, null);
				return response;
			}

			var scanEntry = before.Entries[index];
			var currentQuantity = scanEntry.Quantity;
			// Example: with a current quantity of 3, a request for 1 gives -2, so the line is
			// replaced by one with quantity 1. A request for 5 gives 2, so a new entry of 2 is
			// added. A request for 3 changes nothing.
			var quantityDifference = quantity - currentQuantity;

			// No change returns Ok with the existing entry and makes no server call.
			if (quantityDifference == 0)
			{
				after = before;
				response = new TicketResponse(TicketResult.Success, scanEntry);
			}
			else if (quantityDifference < 0)
			{
				// Decrease: the line is removed, then a copy with the new quantity, the same
				// timestamp and QuantitySpecified=true is inserted at the same index into the
				// ticket RemoveAt returned.
				var result = RemoveAt(before, index, out var newBefore);
				if (result == TicketResult.Success)
				{
					var newAttributes = new ReadOnlyAttributeCollection(scanEntry.Attributes);
					newAttributes.SetValue("QuantitySpecified", new AttributeValues(new[] { "true" }));
					var newScanEntry = new ScanEntry(scanEntry.Timestamp, quantity, scanEntry.Barcode, scanEntry.Packaging, newAttributes);
					response = Insert(newBefore, index, newScanEntry, out after);
				}
				else
				{
					// If the removal fails, after is what RemoveAt returned, which on failure is
					// the input ticket.
					after = newBefore;
					response = new TicketResponse(result, null);
				}
			}
			else
			{
				// Increase: only the difference is added, as a new entry at index 0 without the
				// original timestamp and marked QuantitySpecified=true.
				var newAttributes = new ReadOnlyAttributeCollection(scanEntry.Attributes);
				newAttributes.SetValue("QuantitySpecified", new AttributeValues(new[] { "true" }));
				var newScanEntry = new ScanEntry(quantityDifference, scanEntry.Barcode, scanEntry.Packaging, newAttributes);
				response = Insert(before, 0, newScanEntry, out after);
			}

			return response;
		}
	}
}
