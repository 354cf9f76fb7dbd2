/*
 * Runs sign-in, sign-out, password recovery, account activation and token refresh through the
 * authentication gRPC service. Sign-in parses the JWT the service returns and stores the raw token
 * in session under "jwt-token". It then builds a cookie-authentication principal from the token's
 * claims. Logout and RefreshToken read and replace that same session entry, and the NameIdentifier
 * claim set here is what the other controllers use to stamp and filter records. Status and message
 * values for the sign-in page travel as query values on redirects.
 */
using Grpc.Net.Client;

using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.IdentityModel.JsonWebTokens;
using RMS.Utility;
using RMS.Utility.Helper;
using RMS.Utility.Models;
using RMS.Utility.Models.ReceivedModel;
using System.Security.Claims;


namespace RMS.Web.Controllers
{
    public class AuthenticationController : Controller
    {
        #region SignIn
        /// <summary>
        /// Keeps returnUrl on the model so it survives the round trip to the POST action.
        /// </summary>
        [HttpGet]
        [AllowAnonymous]
        public IActionResult SignIn(string returnUrl)
        {
            var user = new UserVM
            {
                ReturnUrl = returnUrl
            };

            return View(user);
        }

        [HttpPost]
        [AllowAnonymous]
        public async Task<IActionResult> SignIn(UserVM userVM)
        {
            // A return URL of "/" is treated as none, so the role-based redirect below is used
            // instead of a local redirect to the site root.
            if(userVM.ReturnUrl == "/")
            {
                userVM.ReturnUrl = null;
            }

            if (ModelState.IsValid)
            {
                using GrpcChannel grpcChannel = GrpcChannel.ForAddress(Utility.Constants.GrpcServiceUrl);
                var client = new AuthenticationGRPC.AuthenticationGRPCClient(grpcChannel);
                var authenticationResponse = await client.AuthenticateUserAsync(new AuthenticationRequest
                {
                    UserName = userVM.UserName,
                    Password = userVM.Password,
                    ReturnUrl = userVM.ReturnUrl
                });

                var token = authenticationResponse.Token;

                var handler = new JsonWebTokenHandler();
                JsonWebToken jsonWebToken = null;

                // CanReadToken is false for a null, empty or malformed token. In that case
                // jsonWebToken stays null, and the action redirects to SignIn with the service's
                // message.
                if (handler.CanReadToken(token))
                    jsonWebToken = handler.ReadJsonWebToken(token);

                // Returns the value of the first claim of the given type, or null when the token
                // or that claim is absent.
                string GetClaimValue(string claimType, JsonWebToken jsonWebToken)
                {
                    if (jsonWebToken == null)
                        return null;
                    return jsonWebToken.Claims.FirstOrDefault(claim => claim.Type == claimType)?.Value;
                }

                if (jsonWebToken != null)
                {

                    if (!string.IsNullOrEmpty(token))
                    {
                        // The raw token is stored in session before the user-name check, so it
                        // stays stored even when sign-in does not complete.
                        HttpContext.Session.SetString("jwt-token", token);

                        // Sign-in proceeds only when the token's jti claim equals the entered user
                        // name; a mismatch falls through to the plain redirect at the end. The
                        // claims map jti to Name, sub to NameIdentifier, typ to RoleId, iat to
                        // PrimaryId and unique_name to SecondaryId, and copy RoleName and img by
                        // name. Claim's constructor rejects a null value, so a token missing any
                        // of these claims makes the list construction throw.
                        if (GetClaimValue(JwtRegisteredClaimNames.Jti, jsonWebToken) == userVM.UserName)
                        {
                            // authentication :- means valid user
                            // authorization :- means what he can access
                            var claims = new List<Claim>
                            {
                                new Claim(ClaimTypes.Name, GetClaimValue(JwtRegisteredClaimNames.Jti, jsonWebToken)),
                                new Claim(ClaimTypes.NameIdentifier, GetClaimValue(JwtRegisteredClaimNames.Sub, jsonWebToken)),
                                new Claim("RoleId", GetClaimValue(JwtRegisteredClaimNames.Typ, jsonWebToken)),
                                new Claim(ClaimTypes.Role, GetClaimValue("RoleName", jsonWebToken)),
                                new Claim("img", GetClaimValue("img", jsonWebToken)),
                                new Claim("PrimaryId", GetClaimValue(JwtRegisteredClaimNames.Iat, jsonWebToken)),
                                new Claim("SecondaryId", GetClaimValue(JwtRegisteredClaimNames.UniqueName, jsonWebToken)),
                            };

                            // The identity is tagged with the cookie scheme so that SignInAsync
                            // below issues the authentication cookie for it.
                            var claimsIdentity = new ClaimsIdentity(claims, CookieAuthenticationDefaults.AuthenticationScheme);

                            // RememberMeFlag decides whether the cookie persists beyond the
                            // browser session. ExpiresUtc is the current time plus
                            // Constants.TokenExpirationTime seconds; for example, a value of 3600
                            // gives one hour. AllowRefresh lets the cookie handler renew the
                            // session.
                            var authProperties = new AuthenticationProperties
                            {
                                IsPersistent = userVM.RememberMeFlag,
                                ExpiresUtc = DateTimeOffset.UtcNow.AddSeconds(Constants.TokenExpirationTime),
                                AllowRefresh = true,
                            };

                            var claimsPrincipal = new ClaimsPrincipal(claimsIdentity);

                            await HttpContext.SignInAsync(CookieAuthenticationDefaults.AuthenticationScheme, claimsPrincipal, authProperties);
                            if (String.IsNullOrEmpty(userVM.ReturnUrl))
                            {
                                // claims[2] is the RoleId claim taken from typ, and Contains makes
                                // this a substring test against the role constants. Every branch
                                // here leads to Home/Index.
                                if (claims[2].Value.Contains(Utility.Constants.Role_SuperAdmin) || claims[2].Value.Contains(Utility.Constants.Role_Admin))
                                {
                                    return RedirectToAction("Index", "Home");
                                }
                                if (claims[2].Value.Contains(Utility.Constants.Role_Owner))
                                {
                                    return RedirectToAction("Index", "Home");
                                }
                                return RedirectToAction("Index", "Home");
                            }
                            // Only a local return URL is followed. Any other value falls through
                            // to the redirect to SignIn at the end.
                            if (Url.IsLocalUrl(userVM.ReturnUrl))
                            {
                                return LocalRedirect(userVM.ReturnUrl);
                            }
                        }
                    }
                    else
                    {
                        return RedirectToAction("SignIn", "Authentication", new { error = authenticationResponse.Message });
                    }
                }
                else
                {
                    // An unreadable or empty token lands here, and the service's Message is passed
                    // along with saveStatus "error".
                    return this.RedirectToAction("SignIn", "Authentication", new { saveStatus = "error", message = authenticationResponse.Message });
                }
            }
            // Reached when the model is invalid, the jti check fails, or the return URL is not
            // local.
            return RedirectToAction(nameof(SignIn), "Authentication");

        }

        /// <summary>
        /// Removes the stored token if there is one, then clears the authentication cookie and
        /// returns to the sign-in page.
        /// </summary>
        public async Task<IActionResult> Logout()
        {
            var token = HttpContext.Session.GetString("jwt-token");
            if (!string.IsNullOrEmpty(token))
                HttpContext.Session.Remove("jwt-token");

            await HttpContext.SignOutAsync(CookieAuthenticationDefaults.AuthenticationScheme);

            return RedirectToAction(nameof(SignIn), "Authentication");
        }

        #endregion SignIn

        #region ForgetPassword
        [AllowAnonymous]
        public IActionResult ForgotPassword()
        {
            return View();
        }

        /// <summary>
        /// Sends the confirmation email to the service and shows the reply's Success and Message on
        /// the sign-in page. An invalid form reloads ForgotPassword without the entered values.
        /// </summary>
        [AllowAnonymous]
        [HttpPost]
        public async Task<IActionResult> ForgotPassword(ForgotPasswordVM forgotPasswordVM)
        {
            if (ModelState.IsValid)
            {
                using GrpcChannel grpcChannel = GrpcChannel.ForAddress(Utility.Constants.GrpcServiceUrl);
                var client = new AuthenticationGRPC.AuthenticationGRPCClient(grpcChannel);
                var forgotPasswordResponse = await client.ForgotPasswordAsync(new ForgotPasswordRequest
                {
                    ConfirmationEmail = forgotPasswordVM.ConfirmationEmail,
                });

                // take it to SigIn 
                return RedirectToAction(nameof(SignIn), "Authentication", new { saveStatus = forgotPasswordResponse.Success, message = forgotPasswordResponse.Message });

            }
            else
            {
                return RedirectToAction(nameof(ForgotPassword), "Authentication");
            }

        }
        #endregion

        #region ResetPassword
        [AllowAnonymous]
        [HttpGet]
        public IActionResult ResetPassword(string token)
        {
            // The token from the query is placed on the model so that the form posts it back with
            // the new password.
            return View(new ResetPasswordVM { Token = token });
        }

        [AllowAnonymous]
        [HttpPost]
        public async Task<IActionResult> ResetPassword(ResetPasswordVM resetPasswordVM)
        {
            // The response starts empty, so an invalid form reaches the switch with a Success that
            // is not "Y" and the form is shown again.
            var resetResponse = new ResetPasswordResponse();
            if (ModelState.IsValid)
            {
                using GrpcChannel grpcChannel = GrpcChannel.ForAddress(Utility.Constants.GrpcServiceUrl);
                var client = new AuthenticationGRPC.AuthenticationGRPCClient(grpcChannel);
                resetResponse = await client.ResetPasswordAsync(new ResetPasswordRequest
                {
                    Email = resetPasswordVM.Email,
                    Token = resetPasswordVM.Token,
                    NewPassword = resetPasswordVM.NewPassword,
                    ConfirmPassword = resetPasswordVM.ConfirmPassword,
                });
            }
            // Only "Y" counts as success and redirects to SignIn. Any other value puts the
            // service's message into TempData["error"] and redisplays the form with the entered
            // values.
            switch (resetResponse.Success)
            {
                case "Y":
                    return RedirectToAction(nameof(SignIn), "Authentication", new { saveStatus = resetResponse.Success, message = resetResponse.Message }); ;
                default:
                    TempData["error"] = resetResponse.Message;
                    return View(resetPasswordVM);
            }
        }
        #endregion

        #region ActivateAccount
        [AllowAnonymous]
        [HttpGet]
        public IActionResult ActivateAccount()
        {
            return View();
        }

        /// <summary>
        /// Sends the email and token to ConfirmAccount, then passes the result to SignIn both
        /// through TempData and as query values. An invalid form redirects back to the empty
        /// ActivateAccount page.
        /// </summary>
        [AllowAnonymous]
        [HttpPost]
        public async Task<IActionResult> ActivateAccount(ActivateAccountVM activateAccountVM)
        {
            if (ModelState.IsValid)
            {
                using GrpcChannel grpcChannel = GrpcChannel.ForAddress(Utility.Constants.GrpcServiceUrl);
                var client = new AuthenticationGRPC.AuthenticationGRPCClient(grpcChannel);
                var confirmResponse = await client.ConfirmAccountAsync(new ConfirmAccountRequest
                {
                    Email = activateAccountVM.Email,
                    Token = activateAccountVM.Token
                });
                TempData["msg"] = confirmResponse.Message;
                TempData["status"] = confirmResponse.Success;

                return RedirectToAction(nameof(SignIn), "Authentication", new { saveStatus = confirmResponse.Success, message = confirmResponse.Message });
            }
            else
            {
                return RedirectToAction(nameof(ActivateAccount));
            }
        }
        #endregion

        #region RefreshToken
        /// <summary>
        /// Exchanges the token held in session for a new one. When the reply's token is non-empty,
        /// it replaces the session entry and the action returns 200 OK. An empty token, or any
        /// exception (whose message is written to the console), ends in a redirect to SignIn.
        /// </summary>
        public async Task<IActionResult> RefreshToken()
        {
            string oldToken = HttpContext.Session.GetString("jwt-token");

            try
            {
                using GrpcChannel grpcChannel = GrpcChannel.ForAddress(Utility.Constants.GrpcServiceUrl);
                var client = new AuthenticationGRPC.AuthenticationGRPCClient(grpcChannel);

                //token refresh call
                var refreshResponse = await client.RefreshTokenAsync(new TokenRefreshRequest
                {
                    ExpiredToken = oldToken,
                });

                if (!string.IsNullOrEmpty(refreshResponse.Token))
                {
                    HttpContext.Session.SetString("jwt-token", refreshResponse.Token);
                    return Ok();
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("Error during token refresh: " + ex.Message);
            }
            return RedirectToAction(nameof(SignIn), "Authentication");
        }
        #endregion
    }
}
