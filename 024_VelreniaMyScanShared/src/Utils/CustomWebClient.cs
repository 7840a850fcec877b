/*
 * Makes every request this WebClient creates give up after 20000 milliseconds instead of using the
 * default WebRequest timeout.
 */
using System;
using System.Net;

namespace Velrenia.MyScan.Shared.Utils
{
    public class CustomWebClient : WebClient
    {
        protected override WebRequest GetWebRequest(Uri uri)
        {
            WebRequest request = base.GetWebRequest(uri);
            request.Timeout = 20000; // 20 seconds
            return request;
        }
    }
}
