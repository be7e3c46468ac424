using System;
using System.Security;
using System.Security.Permissions;
using System.Net;
using System.Net.Security;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;

namespace com.evvitec.proxy.ssl {
    /// <summary>
    /// Holds process-wide certificate checks. Accessors are synchronized, and replacements are
    /// silently ignored without the needed permission.
    /// </summary>
    public class SecureLoginProviderFactory {
        static ICertificatePolicy instance;
        static RemoteCertificateValidationCallback validationCallback;

        [MethodImpl(MethodImplOptions.Synchronized)]
        internal static ICertificatePolicy GetInstance() {
            if (instance == null) {
                instance = new DefaultSecureLoginProvider();
                return instance;
            }
            else {
                return instance;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        internal static RemoteCertificateValidationCallback GetCertificateValidationCallback() {
            if (validationCallback == null) {
                validationCallback = new RemoteCertificateValidationCallback(MyCertValidationCb);
            }
            return validationCallback;
        }
        private static bool MyCertValidationCb(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors) {
            return sslPolicyErrors == SslPolicyErrors.None;
        }

        [ Obsolete("Use IsValidationCallbackChangeAllowed() and SetValidationCallback() instead.") ]
        public static bool IsCertificatePolicyChangeAllowed() {
            try {
                // Most SOAP clients change ICertificatePolicies. This requires UnmanagedCode permission.
                SecurityPermission perm = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
                perm.Demand();
                return true;
            }
            catch (SecurityException) {
                return false;
            }

        }
        public static bool IsValidationCallbackChangeAllowed() {
            try {
                // But we can change those with Infrastructure permission instead.
                SecurityPermission perm = new SecurityPermission(SecurityPermissionFlag.Infrastructure);
                perm.Demand();
                return true;
            }
            catch (SecurityException) {
                return false;
            }

        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [ Obsolete("Use SetValidationCallback() instead.") ]
        public static void SetInstanceType(ICertificatePolicy provider) {
            if (IsCertificatePolicyChangeAllowed()) {
                instance = provider;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void SetValidationCallback(RemoteCertificateValidationCallback newValidationCallback) {
            if (IsValidationCallbackChangeAllowed()) {
                validationCallback = newValidationCallback;
            }
        }

        // Avoid instantiation
        private SecureLoginProviderFactory() {
        }
    }
}
