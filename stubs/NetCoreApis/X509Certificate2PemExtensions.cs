// Stand-in for X509Certificate2.CreateFromPemFile, a .NET 5 API that .NET Framework 4.8 lacks. A C#
// 14 static extension member on X509Certificate2, so the program's call stays as written; the PEM
// reading is handed to BouncyCastle.
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;

namespace System.Security.Cryptography.X509Certificates
{
    internal static class X509Certificate2PemExtensions
    {
        extension(X509Certificate2)
        {
            /// <summary>
            /// Reads a PEM certificate and its PEM private key (PKCS#1 or PKCS#8) and returns the
            /// certificate holding that key.
            /// </summary>
            public static X509Certificate2 CreateFromPemFile(string certPemFilePath, string keyPemFilePath)
            {
                Org.BouncyCastle.X509.X509Certificate certificate;
                using (var reader = File.OpenText(certPemFilePath))
                    certificate = (Org.BouncyCastle.X509.X509Certificate)new PemReader(reader).ReadObject();
                object key;
                using (var reader = File.OpenText(keyPemFilePath))
                    key = new PemReader(reader).ReadObject();
                var privateKey = key is AsymmetricCipherKeyPair pair ? pair.Private : (AsymmetricKeyParameter)key;

                var store = new Pkcs12StoreBuilder().Build();
                store.SetKeyEntry("key", new AsymmetricKeyEntry(privateKey), new[] { new X509CertificateEntry(certificate) });
                using (var pfx = new MemoryStream())
                {
                    store.Save(pfx, new char[0], new SecureRandom());
                    return new PemCertificate(pfx.ToArray());
                }
            }
        }

        /// <summary>
        /// Exports PKCS#12 as .NET 5+ does, so that it can be imported again: Mono's own export
        /// either has no MAC (no password) or, for a key with a component shorter than its full
        /// width, loses the key on import. The PKCS#12 made from the PEM files is handed out instead.
        /// </summary>
        private sealed class PemCertificate : X509Certificate2
        {
            private readonly byte[] pfx;

            public PemCertificate(byte[] pfx) : base(pfx, "", X509KeyStorageFlags.Exportable) => this.pfx = pfx;

            public override byte[] Export(X509ContentType contentType) =>
                contentType == X509ContentType.Pfx ? (byte[])pfx.Clone() : base.Export(contentType);
        }
    }
}
