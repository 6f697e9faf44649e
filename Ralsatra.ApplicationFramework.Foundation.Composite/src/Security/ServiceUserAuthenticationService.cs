namespace Ralsatra.ApplicationFramework.Foundation.Composite.Security
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Security;
    using System.Xml.Serialization;

    using static Ralsatra.ApplicationFramework.Foundation.Composite.Resources.Messages;
    using Ralsatra.ApplicationFramework.Foundation.Exceptions;
    using Ralsatra.ApplicationFramework.Foundation.Services;
    using Ralsatra.ApplicationFramework.Internationalization;
    using Ralsatra.GalteLin.Model;
    using Ralsatra.GalteLin.Services;

    using Unity;

    /// <summary>
    /// The service user authentication service will retrieve the username based on the entered pin, specified file and signature check. 
    /// </summary>
    public class ServiceUserAuthenticationService : IServiceUserAuthenticationService
    {
        private readonly IUnityContainer container;
        private IPinValidationService pinValidationService;

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceUserAuthenticationService"/> class.
        /// </summary>
        /// <param name="container">
        /// The container used to resolve <see cref="ITalritroSignerService"/>.
        /// </param>
        /// <param name="pinValidationService">
        /// The pin Validation Service.
        /// </param>
        public ServiceUserAuthenticationService(IUnityContainer container, IPinValidationService pinValidationService)
        {
            this.container = container;
            this.pinValidationService = pinValidationService;
        }

        /// <summary>
        /// We use the same user name for all service user for simplicity and backward compatibility reasons (the user which already use the pin for login process are not able to identify the difference).
        /// </summary>
        public static string ServiceUserName
        {
            get
            {
                return Resources.TechnicalMessages.ServiceUserAuthenticationService_RALSATRAServiceUser;
            }
        }

        /// <summary>
        /// The CheckCredentials will read from the XML file in the file system and determine if the pin is matched.
        /// </summary>
        /// <param name="pin">The pin provided by the user.</param>
        /// <param name="fileName">The path and filename to the file with the hashed passwords.</param>
        /// <returns>The authentication result.</returns>
        public AuthenticationResult CheckCredentials(string pin, string fileName)
        {
            // Every PIN from the file signs in with this single role, so a PIN carries no role of
            // its own.
            var userRole = new List<string> { "Service" };
            AuthenticationResult authenticationResult;
            try
            {
                string pinIndex = string.Empty;
                // The signer is resolved on each call and not injected, so the signer the
                // container holds now is always the one used.
                var signer = this.container.Resolve<ITalritroSignerService>();
                // The signature is checked before the file is parsed, so an unsigned or altered
                // file is never read and gives TalritroSignatureFailed instead. The file stays open
                // with only reading shared until it is parsed, so it cannot change in between.
                using (new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                if (signer.VerifySignature(fileName))
                {
                    var loginData = this.ReadFile(fileName);

                    // The injected validation service is replaced by a fresh resolve here, and
                    // UnlockServiceUserSession and GetHashedPin later use the replacement.
                    this.pinValidationService = this.container.Resolve<IPinValidationService>();

                    if (this.pinValidationService.IsPinValid(pin, loginData))
                    {
                        // The user name becomes the shared service name, a space and the PIN's
                        // index in the file, so technicians differ only by that index.
                        pinIndex = this.pinValidationService.GetPinIndex(pin, loginData).ToString(CultureInfo.CurrentCulture);
                        // The UserInfo is built with DateTime.MinValue and two true flags for
                        // every service user.
                        authenticationResult = new AuthenticationResult(AuthenticationStatus.Authenticated, new UserInfo(ServiceUserName + " " + pinIndex, DateTime.MinValue, true, true), userRole);
                    }
                    else
                    {
                        authenticationResult = new AuthenticationResult(AuthenticationStatus.AccessDenied);
                    }
                }
                else
                {
                    authenticationResult = new AuthenticationResult(AuthenticationStatus.TalritroSignatureFailed);
                }
            }
            catch (RalsatraServiceFileNotFoundException)
            {
                // A failure from the signer or reader, such as SignatureNotFoundException, is
                // caught here and turned into a status, so this method returns a result rather
                // than throwing.
                authenticationResult = new AuthenticationResult(AuthenticationStatus.RalsatraServiceFileNotFoundError);
            }
            catch (RalsatraServiceFileUnauthorizedException)
            {
                authenticationResult = new AuthenticationResult(AuthenticationStatus.RalsatraServiceFileUnauthorizedError);
            }
            catch (SignatureNotFoundException)
            {
                authenticationResult = new AuthenticationResult(AuthenticationStatus.SignatureNotFoundError);
            }
            catch (InvalidXMLDataException)
            {
                authenticationResult = new AuthenticationResult(AuthenticationStatus.InvalidXMLDataError);
            }
            catch (UnauthorizedAccessException)
            {
                // The file is opened above before the signer reads it, so a refused open is
                // reported as the signer and ReadFile report it.
                authenticationResult = new AuthenticationResult(AuthenticationStatus.RalsatraServiceFileUnauthorizedError);
            }
            catch (NotSupportedException)
            {
                authenticationResult = new AuthenticationResult(AuthenticationStatus.RalsatraServiceFileUnauthorizedError);
            }
            catch (Exception)
            {
                // Any exception not matched above, including one from resolving a service, is
                // reported as a missing file.
                authenticationResult = new AuthenticationResult(AuthenticationStatus.RalsatraServiceFileNotFoundError);
            }

            return authenticationResult;
        }

        /// <summary>
        /// The UnlockSession validates the 'unlock' pin against the session pin.
        /// </summary>
        /// <param name="unlockPin">The pin provided to unlock the session.</param>
        /// <param name="sessionPin">The saved session pin.</param>
        /// <returns>The authentication result.</returns>
        public AuthenticationResult UnlockServiceUserSession(string unlockPin, string sessionPin)
        {
            // The unlock PIN is hashed the same way as at sign-in, so it can be compared with the
            // hashed value kept in the session.
            var hashedPIN = this.pinValidationService.GetHashedPin(unlockPin);
            // Case is ignored so hashes written with upper or lower case hex letters still match.
            var comparer = StringComparer.OrdinalIgnoreCase;

            // An empty session PIN never matches a hash that has text, so a session whose PIN was
            // not set cannot be unlocked.
            if (comparer.Compare(hashedPIN, sessionPin) == 0)
            {
                return new AuthenticationResult(AuthenticationStatus.Authenticated);
            }

            return new AuthenticationResult(AuthenticationStatus.AccessDenied);
        }

        /// <summary>
        /// The GetHashedPin hashes a given pin.
        /// </summary>
        /// <param name="pin">The pin provided by the user.</param>
        /// <returns>The hashed pin.</returns>
        public string GetHashedPin(string pin)
        {
            return this.pinValidationService.GetHashedPin(pin);
        }

        /// <summary>
        /// The ReadFile reads the xml file from the file system and desrializes it.
        /// </summary>
        /// <param name="fileName">The path and filename to the file with the hashed passwords.</param>
        /// <returns>The desrialized file.</returns>
        private ServiceLoginData ReadFile(string fileName)
        {
            try
            {
                // The file is shared for reading only, so other readers may open it at the same
                // time while writers are kept out.
                using (FileStream reader = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(ServiceLoginData));
                    // Deserialize wraps malformed XML in an InvalidOperationException, which is
                    // mapped to InvalidXMLDataException below.
                    return (ServiceLoginData)xmlSerializer.Deserialize(reader);
                }
            }
            catch (NotSupportedException e)
            {
                // NotSupportedException comes from a path the file system cannot take and is
                // reported as unauthorized access, not as a missing file.
                throw new RalsatraServiceFileUnauthorizedException(new RalsatraMessage(MessageKeys.ServiceUserAuthenticationService_UnauthorizedAccess), e);
            }
            catch (ArgumentOutOfRangeException e)
            {
                // This must stay before the ArgumentException handler because it derives from
                // ArgumentException; both give the same status.
                throw new RalsatraServiceFileNotFoundException(new RalsatraMessage(MessageKeys.ServiceUserAuthenticationService_FileNotFound), e);
            }
            catch (ArgumentException e)
            {
                // This also covers a null or empty file name and a path with invalid characters.
                throw new RalsatraServiceFileNotFoundException(new RalsatraMessage(MessageKeys.ServiceUserAuthenticationService_FileNotFound), e);
            }
            catch (FileNotFoundException e)
            {
                // FileNotFoundException, PathTooLongException and DirectoryNotFoundException must
                // stay before IOException, which they derive from.
                throw new RalsatraServiceFileNotFoundException(new RalsatraMessage(MessageKeys.ServiceUserAuthenticationService_FileNotFound), e);
            }
            catch (PathTooLongException e)
            {
                throw new RalsatraServiceFileNotFoundException(new RalsatraMessage(MessageKeys.ServiceUserAuthenticationService_FileNotFound), e);
            }
            catch (DirectoryNotFoundException e)
            {
                throw new RalsatraServiceFileNotFoundException(new RalsatraMessage(MessageKeys.ServiceUserAuthenticationService_FileNotFound), e);
            }
            catch (IOException e)
            {
                // Any other I/O failure, such as the file being locked by a writer, is reported as
                // a missing file.
                throw new RalsatraServiceFileNotFoundException(new RalsatraMessage(MessageKeys.ServiceUserAuthenticationService_FileNotFound), e);
            }
            catch (SecurityException e)
            {
                throw new RalsatraServiceFileUnauthorizedException(new RalsatraMessage(MessageKeys.ServiceUserAuthenticationService_UnauthorizedAccess), e);
            }
            catch (UnauthorizedAccessException e)
            {
                throw new RalsatraServiceFileUnauthorizedException(new RalsatraMessage(MessageKeys.ServiceUserAuthenticationService_UnauthorizedAccess), e);
            }
            catch (InvalidOperationException e)
            {
                throw new InvalidXMLDataException(new RalsatraMessage(MessageKeys.ServiceUserAuthenticationService_InvalidXmlData), e);
            }
        }
    }
}
