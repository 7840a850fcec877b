/*
 * Extender that attaches a client certificate to each HttpWebRequest it runs on and sets
 * PreAuthenticate, then returns the same request so RunExtenders can chain it with other
 * extenders. The certificate is loaded from a file, optionally with a password, or taken as given.
 * The extender owns it: Dispose disposes the certificate, including one that the caller passed in.
 */
using System;
using System.Net;
using System.Security.Cryptography.X509Certificates;

using Rest.StrategyPattern;

namespace Velrenia.Rest.Helpers
{
    public class CertificateExtender : IStrategy<HttpWebRequest, HttpWebRequest>, IDisposable
    {
        private readonly X509Certificate2 _cert;
        public CertificateExtender(string fileName)
        {
            _cert = new X509Certificate2(fileName);
        }

        public CertificateExtender(string fileName, string password)
        {
            _cert = new X509Certificate2(fileName, password);
        }

        public CertificateExtender(X509Certificate2 certificate)
        {
            _cert = certificate ?? throw new ArgumentNullException(nameof(certificate));
        }

        public HttpWebRequest Run(HttpWebRequest workParameter)
        {
            workParameter.ClientCertificates.Add(_cert);
            workParameter.PreAuthenticate = true;
            return workParameter;
        }

        public void Dispose()
        {
            Dispose(true);
        }

        private void Dispose(bool disposing)
        {
            _cert?.Dispose();
        }
    }
}
