// Shared part of the stand-ins that answer over HTTPS (the OM stand-in compiles it, the CIS and CI
// stand-ins link it): a loopback TCP listener whose connections are secured with a self-signed certificate
// made at start.
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading;

namespace EvteTo.StandIn
{
   /// <summary>
   /// Listens on 127.0.0.1, on the port of a setting (unset or 0: a free port), and hands each
   /// connection, once its TLS handshake is done, to a serve callback on a pool thread.
   /// </summary>
   internal sealed class TlsListener : IDisposable
   {
      private readonly TcpListener _listener;
      private readonly Action<SslStream> _serve;

      /// <param name="name">The stand-in's name, in the certificate's subject.</param>
      /// <param name="portSetting">The environment variable with the port.</param>
      /// <param name="serve">Serves one connection.</param>
      public TlsListener(string name, string portSetting, Action<SslStream> serve)
      {
         Certificate = CreateCertificate(name);
         _serve = serve;
         string setting = Environment.GetEnvironmentVariable(portSetting);
         int port = string.IsNullOrEmpty(setting) ? 0 : int.Parse(setting, CultureInfo.InvariantCulture);
         _listener = new TcpListener(IPAddress.Loopback, port);
         _listener.Start();
         Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
         new Thread(Listen) { IsBackground = true, Name = name }.Start();
      }

      public int Port { get; private set; }

      public X509Certificate2 Certificate { get; private set; }

      public void Dispose()
      {
         _listener.Stop();
      }

      private static X509Certificate2 CreateCertificate(string name)
      {
         using (RSA key = RSA.Create(2048))
         {
            var request = new CertificateRequest("CN=" + name, key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            var names = new SubjectAlternativeNameBuilder();
            names.AddIpAddress(IPAddress.Loopback);
            request.CertificateExtensions.Add(names.Build());
            using (X509Certificate2 certificate = request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddDays(1)))
            {
               return X509CertificateLoader.LoadPkcs12(certificate.Export(X509ContentType.Pfx), null);
            }
         }
      }

      private void Listen()
      {
         while (true)
         {
            TcpClient client;
            try
            {
               client = _listener.AcceptTcpClient();
            }
            catch (SocketException)
            {
               return;
            }
            catch (ObjectDisposedException)
            {
               return;
            }
            catch (InvalidOperationException)
            {
               return;
            }
            ThreadPool.QueueUserWorkItem(_ => Serve(client));
         }
      }

      private void Serve(TcpClient client)
      {
         using (client)
         using (var stream = new SslStream(client.GetStream()))
         {
            try
            {
               stream.AuthenticateAsServer(Certificate);
               _serve(stream);
            }
            catch (IOException)
            {
            }
            catch (System.Security.Authentication.AuthenticationException)
            {
            }
         }
      }
   }
}
