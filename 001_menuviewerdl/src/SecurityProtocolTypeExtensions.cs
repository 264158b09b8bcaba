using static System.Net.SecurityProtocolType;
using static System.Security.Authentication.SslProtocols;

namespace menuviewer_dl
{
    // ************************************************************
    // Ver. 1.4.1 SSL 互換性対応
    /// <summary>
    /// TLS 1.2 定数定義
    /// </summary>
    public class SecurityProtocolTypeExtensions
    {
        /// <summary>
        /// TLS 1.2
        /// </summary>
        public const System.Net.SecurityProtocolType Tls12 = System.Net.SecurityProtocolType.Tls12;
        /// <summary>
        /// TLS 1.1
        /// </summary>
        public const System.Net.SecurityProtocolType Tls11 = System.Net.SecurityProtocolType.Tls11;
        /// <summary>
        /// 既定値のセキュリティプロトコル
        /// </summary>
        public const System.Net.SecurityProtocolType SystemDefault = System.Net.SecurityProtocolType.SystemDefault;
    }

    /// <summary>
    /// TLS 1.2 定数定義
    /// </summary>
    public class SslProtocolsExtensions
    {
        /// <summary>
        /// TLS 1.2
        /// </summary>
        public const System.Security.Authentication.SslProtocols Tls12 = System.Security.Authentication.SslProtocols.Tls12;
        /// <summary>
        /// TLS 1.1
        /// </summary>
        public const System.Security.Authentication.SslProtocols Tls11 = System.Security.Authentication.SslProtocols.Tls11;
    }
}
